/*
 * Holds one question of a paper as public string fields, each starting empty except Result, which
 * starts at "0". Params stores its own trimmed copy of whatever array it is given.
 */
using System;


namespace Lorririx.NetExam.BLL
{
    public class PaperQuestionEntity
    {
        private string[] pr;//试题参数
        /// <summary>
        ///  试题选项
        /// </summary>
        public string[] Params
        {
            get { return pr; }
            set
            {
                // The setter copies into a new array and trims each element. Later changes to the
                // caller's array therefore do not reach this one.
                pr = new string[value.Length];
                for (int i = 0; i < pr.Length; i++)
                {
                    pr[i] = value[i].Trim();
                }
            }
        }


        public string QuestionType = "";			// 试题类型
        public string OrderNum = "";			// 题序
        public string QuestionID = "";			// 试题ID
        public string QuestionMark = "";			// 标题
        public string QuestionDescript = "";		// 问题
        public string QuestionContent = "";		// 选择题A,B,C,D,F
        public string QuestionKnowpoint = "";	// 知识点
        public string QuestionXX1 = "";
        public string QuestionXX2 = "";
        public string QuestionXX3 = "";
        public string QuestionXX4 = "";
        public string QuestionXX5 = "";
        public string QuestionXX6 = "";
        public string QuestionStraitGrade = "";	// 试题难度等级
        public string QuestionImagePath = "";	// 附件图片路径
        public string MaterialFile = "";      //附件文件集 
        public string QuestionKey = "";		// 答案,模糊题型此字段为关键字
        public string Analytic = "";
        public string Answer = "";			//学生答案
        public string Result = "0";			// 考生答题结果 0错误、1正确、2尚未作答
    }

}
