using System.Xml.Serialization;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 模板参数实体类
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("ParaCollection")]
    public class PaperModeParaEntity
    {
        private string modeId;
        private string questionType;
        private string questionTypeName;
        private string easyLevel;
        private string knowPoint;
        private string knowPointName;
        private int questionCount;
        private int enableCount;
        /// <summary>
        /// In GetModeEntity and getMode, Score is per question and SumScore is the stored total. In
        /// GetModeDetail and UpdateMode, the value written and read is Score; AddMode and
        /// UpdateModePara write SumScore when it is set, else Score.
        /// </summary>
        private decimal score;
        private decimal sumScore;
        [System.Xml.Serialization.XmlElement("Id")]
        public int Id { get; set; }


        /// <summary>
        /// 模板Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("ModeId")]
        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        /// <summary>
        /// 题型Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("QuestionType")]
        public string QuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }

        /// <summary>
        /// 题型名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("QuestionTypeName")]
        public string QuestionTypeName
        {
            get { return questionTypeName; }
            set { questionTypeName = value; }
        }

        /// <summary>
        /// 难度
        /// </summary>
        [System.Xml.Serialization.XmlElement("EasyLevel")]
        public string EasyLevel
        {
            get { return easyLevel; }
            set { easyLevel = value; }
        }

        /// <summary>
        /// 难度
        /// </summary>
        [System.Xml.Serialization.XmlElement("EasyText")]
        public string EasyText { get; set; }

        /// <summary>
        /// 知识点
        /// </summary>
        [System.Xml.Serialization.XmlElement("KnowRange")]
        public string KnowRange
        {
            get { return knowPoint; }
            set { knowPoint = value; }
        }
        [System.Xml.Serialization.XmlElement("KnowText")]
        public string KnowText
        {
            get { return knowPointName; }
            set { knowPointName = value; }
        }
        /// <summary>
        /// 分值
        /// </summary>
        [System.Xml.Serialization.XmlElement("Score")]
        public decimal Score
        {
            get { return score; }
            set { score = value; }
        }

        [System.Xml.Serialization.XmlElement("SumScore")]
        public decimal SumScore
        {
            get { return sumScore; }
            set { sumScore = value; }
        }

        /// <summary>
        /// 总数
        /// </summary>
        [System.Xml.Serialization.XmlElement("EnableCount")]
        public int EnableCount
        {
            get { return enableCount; }
            set { enableCount = value; }
        }

        [System.Xml.Serialization.XmlElement("QuestionCount")]
        public int QuestionCount
        {
            get { return questionCount; }
            set { questionCount = value; }
        }

        /// <summary>
        /// 知识点（旧名，即 KnowRange）
        /// </summary>
        [XmlIgnore]
        public string KownPoint
        {
            get { return KnowRange; }
            set { KnowRange = value; }
        }

        public PaperModeParaEntity()
        {
        }
    }
}
