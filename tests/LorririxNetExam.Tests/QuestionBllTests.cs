/*
 * Runs QuestionBll directly against a bank of its own for each fact: the constructor creates a new
 * bank under "root" and every call takes its id first. The facts cover adding, updating, listing
 * and deleting questions, keeping knowledge points unique, carrying an exported sheet into a
 * second bank, and upgrading an older bank. Results are read back through ReadQuestionList's
 * Store_Questions table and ReadStoreKownPoint, where DM holds a point's code and MC its name. The
 * assertions therefore check what was stored, not only what the calls return.
 */
using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class QuestionBllTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so these fields are never shared and each
        /// fact works on a bank it created itself.
        /// </summary>
        readonly QuestionBll bll = new QuestionBll();
        readonly string storeId;

        public QuestionBllTests()
        {
            // The value is discarded; only the read of Site takes place here, before any bank is
            // created.
            StandIn.Site.ToString();
            // CreateNewStore returns the new bank's id, which every BLL call below takes as its
            // first argument.
            storeId = new QuestionStoreBll().CreateNewStore("", "root");
        }

        /// <summary>
        /// Builds a minimal question of the given type code: one option, key A, level 1 and no
        /// knowledge point. Callers set knowPoint when a fact needs one.
        /// </summary>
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
            // Type 5 carries operation steps. The single quote in the text must come back
            // unchanged in Descript.
            QuestionEntity q = Question("5", "打开'文件'");
            OprateStepEntity step = new OprateStepEntity();
            step.StepDescript = "第一步";
            step.OprateStepID = "20";
            step.Para1 = "a.doc";
            // Step 20 is stored with the question, and its Para1 comes back in the Param1 column
            // of getOprateStepByQuestId.
            q.AddOprateStep(step);
            string id = bll.AddQuestion(storeId, q);
            // AddQuestion returns the new id as a string, which must parse to a positive number.
            Assert.True(int.Parse(id) > 0);

            DataSet ds = bll.ReadQuestionList(storeId);
            Assert.Equal("打开'文件'", ds.Tables["Store_Questions"].Rows[0]["Descript"]);
            Assert.Equal("a.doc", bll.getOprateStepByQuestId(storeId, id).Rows[0]["Param1"]);

            q.questionID = id;
            q.questionDescript = "改过";
            // After the only step is removed, the update must also clear the stored step rows, not
            // just rewrite the question row.
            q.RemoveOprateStep(0);
            Assert.True(bll.UpdateQuestion(storeId, q));
            Assert.Empty(bll.getOprateStepByQuestId(storeId, id).Rows);
            // An id with no matching row makes UpdateQuestion return false rather than throw.
            q.questionID = "999999";
            Assert.False(bll.UpdateQuestion(storeId, q));

            // A second question of type 1, so the capacity below counts 2 in all and 1 operation
            // question.
            bll.AddQuestion(storeId, Question("1", "单选"));
            QuestionStoreEntity capacity = new QuestionStoreEntity();
            capacity.题库代码 = storeId;
            // GetStoreCapacity fills the entity passed by ref, looking the bank up by its 题库代码
            // field.
            bll.GetStoreCapacity(ref capacity);
            Assert.Equal(2, capacity.题目总数);
            Assert.Equal(1, capacity.操作题);

            // DelQuestion returns the number of rows it removed, here 1, which leaves only the
            // type-1 question.
            Assert.Equal(1, bll.DelQuestion(storeId, id));
            Assert.Single(bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows);
            Assert.Equal("单选题", bll.getQuestionTypeList()[0].TextField);
        }

        [Fact]
        public void KnowledgePointsAreKeptUniqueAndFollowedByQuestions()
        {
            bll.AddKownPoint(storeId, "K1", "函数");
            // A new code with a name already in use is refused with this message, so names must be
            // unique as well as codes.
            Assert.Equal("知识点重复！", Assert.ThrowsAny<Exception>(() => bll.AddKownPoint(storeId, "K2", "函数")).Message);
            QuestionEntity q = Question("1", "题");
            q.knowPoint = "K1";
            bll.AddQuestion(storeId, q);

            // Recoding K1 to K9 also rewrites KnowRange on the questions that pointed at K1.
            bll.UpdateKownPoint(storeId, "K1", "K9", "函数与方程");
            Assert.Equal("K9", bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows[0]["KnowRange"]);
            bll.AddKownPoint(storeId, "K2", "几何");
            // Moving K2 onto K9, a code already taken, fails with a different message from the
            // duplicate-name case.
            Assert.Equal("信息重复！", Assert.ThrowsAny<Exception>(() => bll.UpdateKownPoint(storeId, "K2", "K9", "x")).Message);

            // Deleting a point keeps its questions and leaves their KnowRange empty.
            bll.DelKownPoint(storeId, "K9");
            Assert.Single(bll.ReadStoreKownPoint(storeId).Rows);
            Assert.Equal("", bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows[0]["KnowRange"]);
        }

        [Fact]
        public void ExportedFileIsImportedIntoAnotherBank()
        {
            bll.AddKownPoint(storeId, "K1", "地理");
            QuestionEntity q = Question("3", "地球<是>圆的");
            q.knowPoint = "K1";
            bll.AddQuestion(storeId, q);
            // A fresh short guid gives each run a file of its own under the client folder.
            string xls = Path.Combine(StandIn.ClientDir, Func.ShortGuid() + ".xls");
            bll.ExportQuestions(storeId, xls);

            string target = new QuestionStoreBll().CreateNewStore("", "root");
            bll.ImportQuestions(target, xls);
            DataRow row = bll.ReadQuestionList(target).Tables["Store_Questions"].Rows[0];
            // Descript keeps the angle brackets as typed, Content holds them HTML-escaped, and
            // type and key survive the round trip.
            Assert.Equal("3|地球<是>圆的|地球&lt;是&gt;圆的|A", row["QuesType"] + "|" + row["Descript"] + "|" + row["Content"] + "|" + row["QuesKey"]);
            // The point arrives under a code of the target bank, and looking that code up by DM
            // must give back the name 地理.
            Assert.Equal("地理", bll.ReadStoreKownPoint(target).Select("DM = '" + row["KnowRange"] + "'")[0]["MC"]);
        }

        [Fact]
        public void KnowledgePointsOfLaterImportsGetCodesOfTheirOwn()
        {
            // 数学 and 诗学 have the same pinyin initials.
            foreach (string know in new[] { "数学", "诗学" })
            {
                // Each pass imports a separate in-memory table with only type, text and the
                // point's name in KnowText. No code is supplied, so the import has to make one.
                DataTable tbl = new DataTable();
                foreach (string col in new[] { "QuesType", "Descript", "KnowText" })
                    tbl.Columns.Add(col);
                tbl.Rows.Add("3", know + "题", know);
                bll.ImportQuestions(storeId, tbl);
            }
            DataTable points = bll.ReadStoreKownPoint(storeId);
            // The second import must not reuse the first point's code, and each question's
            // KnowRange must lead back to its own name.
            Assert.Equal(2, points.Rows.Count);
            Assert.NotEqual(points.Rows[0]["DM"], points.Rows[1]["DM"]);
            foreach (DataRow q in bll.ReadQuestionList(storeId).Tables["Store_Questions"].Rows)
                Assert.Equal(q["KnowText"], points.Select("DM = '" + q["KnowRange"] + "'")[0]["MC"]);
        }

        [Fact]
        public void SchemaUpdateGoesOnPastAColumnTheBankHas()
        {
            // An older bank that has KnowText but no Result, with a result that holds only its Score.
            QuesStoreHandler bank = new QuesStoreHandler(storeId);
            // ExecCommand takes several statements at once; the insert runs after Result has been
            // dropped, so only Score is filled.
            bank.ExecCommand(new[] { "alter table Rslt_Questions drop column Result", "insert into Rslt_Questions(QuesId, Score) values(1, 5)" });
            // UpdateSchema must not stop at a column the bank already has. It goes on to add
            // Result, which ends up holding the Score, 5.
            bll.UpdateSchema(storeId);
            Assert.Equal("5", bank.ExecuteScalar("select Result from Rslt_Questions"));
        }
    }
}
