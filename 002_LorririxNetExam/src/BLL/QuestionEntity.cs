/*
 * Holds one question as the editor and QuestionBll exchange it: text fields, options, type,
 * knowledge point, answer, flags and the list of operation steps. The constructor sets most fields
 * to empty strings, so calls such as optionA.Trim() in QuestionBll do not hit null. QuestionID and
 * the picture bytes are left unset. Steps can be added one at a time, with duplicate descriptions
 * rejected, or reloaded from Store_OprateStep rows, which replaces the whole list.
 */
using System.Data;
using System.Collections.Generic;
namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 题目数据结构
    /// </summary>
    public class QuestionEntity
    {
        /// <summary>
        /// The constructor assigns the backing fields directly. QuestionID is not among them, so
        /// questionID stays null until set; SqlNumber then turns it into NULL.
        /// </summary>
        public QuestionEntity()
        {
            storeId = "";
            storeFile = "";
            QuestNum = "";
            QuestionDescript = "";
            QuestionContent = "";
            OptionA = "";
            OptionB = "";
            OptionC = "";
            OptionD = "";
            OptionE = "";
            OptionF = "";
            QuestionType = "";
            Knowpoint = "";
            KnowText = "";
            EasyLevel = "";
            Answer = "";
            ImageFile = "";
            analytic = "";
            createDate = "";
            // 0 is the starting audit value.
            auditFlag = 0;
            repeatFlag = "";
            // The list is created here, so Count, Add and Clear work on a new entity without a
            // null check.
            OprateStepCollection = new List<QuestionStore.OprateStepEntity>();
        }

        #region 属性
        private string storeId, storeFile;
        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }
        public string StoreFile
        {
            get { return storeFile;}
            set { storeFile = value; }
        }

        /// <summary>
        /// QuestionBll's update matches Store_Questions.QuesId against this value.
        /// </summary>
        private string QuestionID;
        public string questionID
        {
            get { return QuestionID; }
            set { QuestionID = value; }
        }

        private string QuestNum;
        public string questNum
        {
            get { return QuestNum; }
            set { QuestNum = value; }
        }


        private string QuestionDescript;
        public string questionDescript
        {
            get { return QuestionDescript; }
            set { QuestionDescript = value; }
        }

        private string QuestionContent;
        public string questionContent
        {
            get { return QuestionContent; }
            set { QuestionContent = value; }
        }

        private string OptionA;
        public string optionA
        {
            get { return OptionA; }
            set { OptionA = value; }
        }


        private string OptionB;
        public string optionB
        {
            get { return OptionB; }
            set { OptionB = value; }
        }


        private string OptionC;
        public string optionC
        {
            get { return OptionC; }
            set { OptionC = value; }
        }

        private string OptionD;
        public string optionD
        {
            get { return OptionD; }
            set { OptionD = value; }
        }


        private string OptionE;
        public string optionE
        {
            get { return OptionE; }
            set { OptionE = value; }
        }

        private string OptionF;
        public string optionF
        {
            get { return OptionF; }
            set { OptionF = value; }
        }

        private string QuestionType;
        public string questionType
        {
            get { return QuestionType; }
            set { QuestionType = value; }
        }

        private string Knowpoint;
        public string knowPoint
        {
            get { return Knowpoint; }
            set { Knowpoint = value; }
        }

        /// <summary>
        /// 文本
        /// </summary>
        private string KnowText;
        public string knowText
        {
            get { return KnowText; }
            set { KnowText = value; }
        }
        

        private string EasyLevel;
        public string easyLevel
        {
            get { return EasyLevel; }
            set { EasyLevel = value; }
        }


        private string ImageFile;
        public string imageFile
        {
            get { return ImageFile; }
            set { ImageFile = value; }
        }

        private string Answer;
        /// <summary>
        /// QuestionBll binds this value to the QuesKey column.
        /// </summary>
        public string Key
        {
            get { return Answer; }
            set { Answer = value; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public byte[] Content
        {
            // Returns bitContent, which the constructor does not set, so it is null until
            // assigned.
            get { return bitContent; }
            set { bitContent = value; }
        }
        /// <summary>
        /// 试题解析
        /// </summary>
        private string analytic;
        public string Analytic
        {
            get { return analytic; }
            set { analytic = value; }
        }
        /// <summary>
        /// 附加图片数据流
        /// </summary>
        private byte[] bitContent;
        /// <summary>
        /// 录题时间
        /// </summary>
        private string CreateDate;
        public string createDate
        {
            get { return CreateDate; }
            set { CreateDate = value; }
        }

        /// <summary>
        /// 审题结果
        /// </summary>
        private int AuditFlag;
        public int auditFlag
        {
            get { return AuditFlag; }
            set { AuditFlag = value; }
        }
        /// <summary>
        /// 重题情况
        /// </summary>
        private string repeatFlag;
        public string RepeatFlag
        {
            get { return repeatFlag; }
            set { repeatFlag = value; }
        }
        #endregion

        /// <summary>
        /// 操作步骤集合
        /// </summary>
        public List<QuestionStore.OprateStepEntity> OprateStepCollection;

        /// <summary>
        /// 判断是不是在操作步骤里面存在这个步骤
        /// </summary>
        /// <param name="stepDescript"></param>
        /// <returns></returns>
        public bool IsOprateStepExists(string stepDescript)
        {
            foreach (QuestionStore.OprateStepEntity it in OprateStepCollection)
            {
                // The comparison is an exact, case-sensitive string match.
                if (it.StepDescript == stepDescript)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 增加操作步骤
        /// </summary>
        /// <param name="se"></param>
        /// <returns></returns>
        public bool AddOprateStep(QuestionStore.OprateStepEntity se)
        {
            foreach (QuestionStore.OprateStepEntity it in OprateStepCollection)
            {
                // A step whose description matches an existing one is refused, and the method
                // returns false with the list unchanged.
                if (it.StepDescript == se.StepDescript)
                    return false;
            }
            OprateStepCollection.Add(se);
            return true;
        }
        /// <summary>
        /// 根据数据行创建操作步骤数据集
        /// </summary>
        /// <param name="drs"></param>
        public void AddOprateStep(DataRow[] drs)
        {
            // Clears the old list, so the rows given here replace every existing step.
            OprateStepCollection.Clear();

            foreach (DataRow dr in drs)
            {
                QuestionStore.OprateStepEntity _StepEntity = new QuestionStore.OprateStepEntity();
                // Column names follow Store_OprateStep, with OprateCode stored in OprateStepID. A
                // DBNull cell gives an empty string through ToString.
                _StepEntity.StepDescript = dr["StepDescript"].ToString();
                _StepEntity.OprateStepID = dr["OprateCode"].ToString();
                _StepEntity.Para1 = dr["Param1"].ToString();
                _StepEntity.Para2 = dr["Param2"].ToString();
                _StepEntity.Para3 = dr["Param3"].ToString();
                _StepEntity.Para4 = dr["Param4"].ToString();
                _StepEntity.Para5 = dr["Param5"].ToString();
                _StepEntity.Para6 = dr["Param6"].ToString();
                _StepEntity.Para7 = dr["Param7"].ToString();
                _StepEntity.Para8 = dr["Param8"].ToString();
                _StepEntity.HasScore = dr["HasScore"].ToString();
                OprateStepCollection.Add(_StepEntity);

             }
        }
        /// <summary>
        /// 根据数据表创建操作步骤数据集
        /// </summary>
        /// <param name="tbl"></param>
        public void AddOprateStep(DataTable tbl)
        {
            // Same mapping as the row-array overload, but it takes every row of the table.
            OprateStepCollection.Clear();

            foreach (DataRow dr in tbl.Rows)
            {
                QuestionStore.OprateStepEntity _StepEntity = new QuestionStore.OprateStepEntity();
                _StepEntity.StepDescript = dr["StepDescript"].ToString();
                _StepEntity.OprateStepID = dr["OprateCode"].ToString();
                _StepEntity.Para1 = dr["Param1"].ToString();
                _StepEntity.Para2 = dr["Param2"].ToString();
                _StepEntity.Para3 = dr["Param3"].ToString();
                _StepEntity.Para4 = dr["Param4"].ToString();
                _StepEntity.Para5 = dr["Param5"].ToString();
                _StepEntity.Para6 = dr["Param6"].ToString();
                _StepEntity.Para7 = dr["Param7"].ToString();
                _StepEntity.Para8 = dr["Param8"].ToString();
                _StepEntity.HasScore = dr["HasScore"].ToString();
                OprateStepCollection.Add(_StepEntity);

            }
        }
        /// <summary>
        /// 删除操作步骤
        /// </summary>
        /// <param name="idx"></param>
        public void RemoveOprateStep(int idx)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            OprateStepCollection.RemoveAt(idx);
        }
    }
}
