/*
 * Converts ADO.NET DataRows from exam and question queries into ExamEntity and PaperQuestionEntity
 * objects by reading each column by name and storing its ToString value, trimmed. getExamEntity
 * maps one exam row field by field. getPaperQuestionEntity takes a question row plus an array of
 * step rows and picks one of three layouts from the QuesType and KnowRange values. Both methods
 * are static and keep no state, so they can be called in any order. A required column missing from
 * the row's table makes the DataRow indexer throw an ArgumentException.
 */
namespace Lorririx.NetExam.BLL
{
    using System;
    using System.Data;

    public class EntityFactory
    {
        /// <summary>
        /// Every column named here must exist in the row's table. DBNull values turn into empty
        /// strings through ToString. Only the two score columns are converted, through
        /// ConvertToDecimal; every other value stays a string.
        /// </summary>
        public static ExamEntity getExamEntity(DataRow row)
        {
            ExamEntity entity = new ExamEntity();
            entity.ExamID = row["ExamId"].ToString().Trim();
            entity.ExamName = row["ExamName"].ToString().Trim();
            entity.ExamModeID = row["ModeId"].ToString().Trim();
            entity.StoreId = row["StoreId"].ToString().Trim();
            entity.ExamPageType = row["PaperGiveType"].ToString().Trim();
            entity.ExamStartTime = row["StartDate"].ToString().Trim();
            entity.ExamStopTime = row["EndDate"].ToString().Trim();
            entity.ExamState = row["State"].ToString().Trim();
            entity.ExamTimeLength = row["TimeSpan"].ToString().Trim();
            entity.TotalScore = Lorririx.API.Common.Func.ConvertToDecimal(row["TotalScore"].ToString().Trim());
            entity.PassScore = Lorririx.API.Common.Func.ConvertToDecimal(row["PassScore"].ToString().Trim());
            // ExamQuestionStore reads the same StoreId column as StoreId above, so after this
            // method both properties hold the same text.
            entity.ExamQuestionStore = row["StoreId"].ToString().Trim();
            entity.TrainMode = row["TrainMode"].ToString().Trim();
            entity.Option = row["Option"].ToString().Trim();
            return entity;
        }

        /// <summary>
        /// drsOp supplies the step rows and is read only when QuesType is "5"; on that path it must
        /// not be null, and its order sets the order of Params.
        /// </summary>
        public static PaperQuestionEntity getPaperQuestionEntity(DataRow row, DataRow[] drsOp)
        {
            PaperQuestionEntity entity = new PaperQuestionEntity();
            // Any QuesType other than "5", including an empty one, takes this branch. It fills the
            // image, the six options, the key, the analytic text and the answer, and never touches
            // drsOp.
            if (row["QuesType"].ToString().Trim() != "5")
            {
                entity.QuestionID = row["QuesId"].ToString().Trim();
                entity.QuestionImagePath = row["imagePath"].ToString().Trim();
                entity.QuestionKnowpoint = row["KnowRange"].ToString().Trim();
                // Score, Answer and Result are optional columns. When one is absent, the defaults
                // "0", "" and "0" are used, so rows with and without these columns both work.
                entity.QuestionMark = row.Table.Columns.Contains("Score") ? row["Score"].ToString().Trim() : "0";
                entity.QuestionDescript = row["Descript"].ToString().Trim();
                // Content falls back to Descript when it trims to empty. For example, Content "  "
                // with Descript "Sum" gives "Sum".
                entity.QuestionContent = row["Content"].ToString().Trim() != string.Empty ? row["Content"].ToString().Trim() : row["Descript"].ToString().Trim();
                entity.QuestionStraitGrade = row["EasyLevel"].ToString().Trim();
                entity.QuestionType = row["QuesType"].ToString().Trim();
                entity.QuestionXX1 = row["Option1"].ToString().Trim();
                entity.QuestionXX2 = row["Option2"].ToString().Trim();
                entity.QuestionXX3 = row["Option3"].ToString().Trim();
                entity.QuestionXX4 = row["Option4"].ToString().Trim();
                entity.QuestionXX5 = row["Option5"].ToString().Trim();
                entity.QuestionXX6 = row["Option6"].ToString().Trim();
                entity.QuestionKey = row["QuesKey"].ToString().Trim();
                entity.Analytic = row["Analytic"].ToString().Trim();
                entity.Answer = row.Table.Columns.Contains("Answer") ? row["Answer"].ToString().Trim() : "";
                entity.Result = row.Table.Columns.Contains("Result") ? row["Result"].ToString().Trim() : "0";
                return entity;
            }
            // QuesType "5" rows skip the options, key and answer. OrderNum is set to an empty
            // string, and the step rows fill Params instead.
            entity.QuestionID = row["QuesId"].ToString().Trim();
            entity.OrderNum = "";
            entity.QuestionKnowpoint = row["KnowRange"].ToString().Trim();
            entity.QuestionMark = row.Table.Columns.Contains("Score") ? row["Score"].ToString().Trim() : "0";
            entity.QuestionDescript = row["Descript"].ToString().Trim();
            entity.QuestionContent = row["Content"].ToString().Trim() != string.Empty ? row["Content"].ToString().Trim() : row["Descript"].ToString().Trim();
            entity.QuestionStraitGrade = row["EasyLevel"].ToString().Trim();
            entity.QuestionType = row["QuesType"].ToString().Trim();
            entity.Analytic = row["Analytic"].ToString().Trim();
            entity.Result = row.Table.Columns.Contains("Result") ? row["Result"].ToString().Trim() : "0";
            // For any KnowRange other than "6", Params holds only each step's StepDescript. A
            // KnowRange of "0" also keeps Option1.
            if (entity.QuestionKnowpoint.Trim() != "6")
            {
                string[] stepDescripts = new string[drsOp.Length];
                for (int i = 0; i < drsOp.Length; i++)
                {
                    stepDescripts[i] = drsOp[i]["StepDescript"].ToString().Trim();
                }
                if (entity.QuestionKnowpoint.Trim() == "0")
                {
                    entity.QuestionXX1 = row["Option1"].ToString().Trim();
                }
                entity.Params = stepDescripts;
                return entity;
            }
            // For KnowRange "6", each step becomes four fields joined by "$". For example,
            // StepDescript "Open", OprateCode "12", Param1 "a" and Param2 "b" give "Open$12$a$b".
            string[] stepFields = new string[drsOp.Length];
            for (int j = 0; j < drsOp.Length; j++)
            {
                stepFields[j] = drsOp[j]["StepDescript"].ToString().Trim() + "$" + drsOp[j]["OprateCode"].ToString().Trim() + "$" + drsOp[j]["Param1"].ToString().Trim() + "$" + drsOp[j]["Param2"].ToString().Trim();
            }
            entity.Params = stepFields;
            return entity;
        }
    }
}
