/*
 * Holds an exam paper as a plain mutable record: ids, name and total score sit in backing fields
 * behind pass-through properties with no checks, the file path is an auto-property, and each
 * instance gets its own empty question list.
 */
using System.Collections.Generic;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
    /// 试卷模型
	/// </summary>
    public class PaperEntity
	{
        /// <summary>
        /// String fields start empty, not null; FilePath has no default and reads null until set.
        /// </summary>
        private string paperId = "";
        private string paperName = "";
        private string modeId = "";
        private string storeId = "";
        /// <summary>
        /// Starts at 0 and is never derived from the questions; any int is accepted.
        /// </summary>
        private int score = 0;

        /// <summary>
        /// 取得或设置试卷ID
        /// </summary>
        public string PaperId
        {
            get { return paperId; }
            set { paperId = value; }
        }

        /// <summary>
        /// 取得或设置试卷名称
        /// </summary>
        public string PaperName
        {
            get { return paperName; }
            set { paperName = value; }
        }

        /// <summary>
        /// 取得或设置试卷模板ID
        /// </summary>
        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        /// <summary>
        /// 取得试卷的题库
        /// </summary>
        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }

        /// <summary>
        /// 取得或设置试卷总分
        /// </summary>
        public int TotalScore
        {
			get { return score; }
			set { score = value;}
        }

		/// <summary>
        /// 取得或设置试卷保存的文件路径
		/// </summary>
		public string FilePath { get; set; }

        /// <summary>
        /// 试卷题目集合
        /// </summary>
        public List<PaperQuestionEntity> QuestionCollection = new List<PaperQuestionEntity>();
    }
}
