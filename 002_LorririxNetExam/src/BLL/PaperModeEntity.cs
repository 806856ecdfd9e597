/*
 * Holds one paper template as a plain data object that XmlSerializer can write and read. Each
 * property maps to a named XML element, and ParaCollection is written as an array element holding
 * the template's parameter rows. PaperModeLogic fills the object from Mode_List and Mode_Param
 * rows and reads it back to build insert and update statements. SourseStoreId is XmlIgnore and
 * forwards to StoreId, so the store id appears once in the XML, under the element name
 * SourseStoreId.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    ///  试卷模板实体类
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("PaperModeEntity")]
    public class PaperModeEntity
    {
        private string modeId;
        private string modeName;
        private string sourseStoreId;
        private string sourseStoreName;
        private int subjectNumber;
        private int totalScore;
        private int paperNumber;
        /// <summary>
        /// Master and SubjectId start as empty strings rather than null, so a template built in
        /// code without setting them still has a string value for them. The other string fields
        /// start as null.
        /// </summary>
        private string master = "";
        private string knowPoint;
        private string paperTypeId;
        private string subjectId = "";
        private string userid;
        /// <summary>
        /// 模板参数列表
        /// </summary>
        [XmlArray("ParaCollection")]
        public List<PaperModeParaEntity> ParaCollection = new List<PaperModeParaEntity>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object when
        /// reading XML.
        /// </summary>
        public PaperModeEntity()
        {
        }

        /// <summary>
        /// 模板ID
        /// </summary>
        [System.Xml.Serialization.XmlElement("ModeId")]
        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("ModeName")]
        public string ModeName
        {
            get { return modeName; }
            set { modeName = value; }
        }

        /// <summary>
        /// 试题库Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("SourseStoreId")]
        public string StoreId
        {
            // The C# name is StoreId, but the XML element is SourseStoreId. Renaming either side
            // changes what existing XML maps to.
            get { return sourseStoreId; }
            set { sourseStoreId = value; }
        }

        /// <summary>
        /// 试题库名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("SourseStoreName")]
        public string SourseStoreName
        {
            get { return sourseStoreName; }
            set { sourseStoreName = value; }
        }

        /// <summary>
        /// 总分
        /// </summary>
        [System.Xml.Serialization.XmlElement("TotalScore")]
        public int TotalScore
        {
            // GetModeDetail, GetModeEntity and getMode set this to 0 when the Mode_List column is
            // empty.
            get { return totalScore; }
            set { totalScore = value; }
        }

        /// <summary>
        /// 知识点
        /// </summary>
        [System.Xml.Serialization.XmlElement("KnowPoint")]
        public string KnowPoint
        {
            get { return knowPoint; }
            set { knowPoint = value; }
        }

        /// <summary>
        /// 主模板（父模板）
        /// </summary>
        [System.Xml.Serialization.XmlElement("Master")]
        public string Master
        {
            get { return master; }
            set { master = value; }
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        [System.Xml.Serialization.XmlElement("UserId")]
        public string UserId
        {
            get { return userid; }
            set { userid = value; }
        }

        [System.Xml.Serialization.XmlElement("SubjectId")]
        public string SubjectId
        {
            get { return subjectId; }
            set { subjectId = value; }
        }

        [System.Xml.Serialization.XmlElement("PaperTypeId")]
        public string PaperTypeId
        {
            get { return paperTypeId; }
            set { paperTypeId = value; }
        }

        [System.Xml.Serialization.XmlElement("SubjectNumber")]
        public int SubjectNumber
        {
            get { return subjectNumber; }
            set { subjectNumber = value; }
        }

        [System.Xml.Serialization.XmlElement("PaperNumber")]
        public int PaperNumber
        {
            get { return paperNumber; }
            set { paperNumber = value; }
        }

        /// <summary>
        /// 试题库Id（旧名，即 StoreId）
        /// </summary>
        [XmlIgnore]
        public string SourseStoreId
        {
            // Reads and writes go through StoreId, so both names always share the single
            // sourseStoreId field.
            get { return StoreId; }
            set { StoreId = value; }
        }
    }
}
