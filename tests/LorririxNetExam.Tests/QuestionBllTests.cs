using System;
using System.Data;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class QuestionBllTests
    {
        readonly QuestionBll bll = new QuestionBll();
        readonly string storeId;

        public QuestionBllTests()
        {
            StandIn.Site.ToString();
            storeId = new QuestionStoreBll().CreateNewStore("", "root");
        }

        QuestionEntity Question(string type, string text)
        {
            QuestionEntity q = new QuestionEntity();
            q.questionType = type;
            q.questionDescript = text;
            q.optionA = "甲";
            q.Key = "A";
            q.easyLevel = "1";
            q.knowPoint = "";
            return q;
        }

        [Fact]
        public void QuestionsAreAddedUpdatedListedAndDeleted()
        {
            QuestionEntity q = Question("5", "打开'文件'");
            OprateStepEntity step = new OprateStepEntity();
            step.StepDescript = "第一步";
            step.OprateStepID = "20";
            step.Para1 = "a.doc";
            q.AddOprateStep(step);
            string id = bll.AddQuestion(storeId, q);
            Assert.True(int.Parse(id) > 0);

            DataSet ds = bll.ReadQuestionList(storeId);
            Assert.Equal("打开'文件'", ds.Tables["Store_Questions"].Rows[0]["Descript"]);
            Assert.Equal("a.doc", bll.getOprateStepByQuestId(storeId, id).Rows[0]["Param1"]);

            q.questionID = id;
            q.questionDescript = "改过";
            q.RemoveOprateStep(0);
            Assert.True(bll.UpdateQuestion(storeId, q));
            Assert.Empty(bll.getOprateStepByQuestId(storeId, id).Rows);
            q.questionID = "999999";
            Assert.False(bll.UpdateQuestion(storeId, q));

            bll.AddQuestion(storeId, Question("1", "单选"));
            QuestionStoreEntity capacity = new QuestionStoreEntity();
            capacity.题库代码 = storeId;
            bll.GetStoreCapacity(ref capacity);
            Assert.Equal(2, capacity.题目总数);
            Assert.Equal(1, capacity.操作题);

            Assert.Equal(1, bll.DelQuestion(storeId, id));
            Assert.Single(bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows);
            Assert.Equal("单选题", bll.getQuestionTypeList()[0].TextField);
        }

        [Fact]
        public void KnowledgePointsAreKeptUniqueAndFollowedByQuestions()
        {
            bll.AddKownPoint(storeId, "K1", "函数");
            Assert.Equal("知识点重复！", Assert.ThrowsAny<Exception>(() => bll.AddKownPoint(storeId, "K2", "函数")).Message);
            QuestionEntity q = Question("1", "题");
            q.knowPoint = "K1";
            bll.AddQuestion(storeId, q);

            bll.UpdateKownPoint(storeId, "K1", "K9", "函数与方程");
            Assert.Equal("K9", bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows[0]["KnowRange"]);
            bll.AddKownPoint(storeId, "K2", "几何");
            Assert.Equal("信息重复！", Assert.ThrowsAny<Exception>(() => bll.UpdateKownPoint(storeId, "K2", "K9", "x")).Message);

            bll.DelKownPoint(storeId, "K9");
            Assert.Single(bll.ReadStoreKownPoint(storeId).Rows);
            Assert.Equal("", bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows[0]["KnowRange"]);
        }
    }
}
