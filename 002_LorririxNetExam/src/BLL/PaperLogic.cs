/*
 * Builds and manages exam papers for one question store. Paper lists, question rows and operation
 * steps are read, marks are changed and questions are swapped with SQL text through a
 * QuesStoreHandler, while paper creation, production and folder deletion go out as messages
 * through RequestHandler. Paper content is rendered three ways: answerable HTML from an XML paper,
 * review HTML from a graded XML paper, and HTML or RTF from the DataSet that ReadPaper builds.
 * Each RTF export first lays text and fonts into a RichTextBox created for that export, then calls
 * SaveRtf, which walks it character by character to write the file. Instance members that run SQL
 * need the storeId constructor; the static members use no store.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Lorririx.API.Common;
using System.Xml;

namespace Lorririx.NetExam.BLL
{
    public class PaperLogic
    {
        private PaperModeLogic modeBll = new PaperModeLogic();
        /// <summary>
        /// Set only by the storeId constructor. Every instance method that runs SQL goes through
        /// it, so an object made with the parameterless constructor can serve only CreatePaper and
        /// ProductPaper, which use RequestHandler instead.
        /// </summary>
        private QuesStoreHandler store = null;
        
        public PaperLogic()
        { }
        public PaperLogic(string storeId)
        {
            store = new QuesStoreHandler(storeId);

        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a SQL literal: it's
        /// becomes it''s. Null stays null, and concatenation or string.Format then treats it as
        /// empty, so a null ID produces = ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True only for text that decimal.TryParse accepts under the invariant culture with an
        /// optional leading sign and a decimal point. "12", "-3" and "2.5" pass; " 12", "1,000",
        /// "1e3", an empty string and null fail. Callers check with it before they put a value into
        /// SQL without quotes.
        /// </summary>
        private static bool IsNumber(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// 读取生成过的试卷列表
        /// </summary>
        /// <param name="ModeId">试卷模版ID</param>
        /// <returns>试卷列表</returns>
        public DataTable ReadPaperList(string ModeId)
        {
            // Returns one row per paper generated from the template. The result is null only when
            // the handler gives back no DataSet at all.
            string sql = "select PaperId,paperName,FilePath from Paper_List where ModeId = '" + SqlText(ModeId) + "'";
            DataSet dsStore = store.ExecuteQuery(sql, "Paper_List");
            if (dsStore == null)
                return null;
            else
                return dsStore.Tables[0];
        }

        /// <summary>
        /// 获取试卷数量
        /// </summary>
        /// <param name="ModeId">试卷模版ID</param>
        /// <returns>已经生成过的试卷数量</returns>
        public int getPaperCount(string ModeId)
        {
            // The count comes back from ExecuteScalar as text and is turned into an int by
            // Func.ConvertToInt32.
            string sql = "select count(*) from Paper_List where ModeId = '" + SqlText(ModeId) + "'";
            string count = store.ExecuteScalar(sql);
            return Func.ConvertToInt32(count);
        }

        /// <summary>
        /// 获取当前试卷最大套卷数
        /// </summary>
        /// <param name="mode">模板对象</param>
        /// <returns>最大套卷数</returns>
        public int GetMaxPaperNum(PaperModeEntity mode)
        {
            // This is the same count as getPaperCount, plus one. A template with three papers in
            // Paper_List gives 4, so only ModeId is read from the entity.
            string sql = "select count(*) from Paper_List where ModeId = '" + SqlText(mode.ModeId) + "'";
            string count = store.ExecuteScalar(sql);
            return Func.ConvertToInt32(count) + 1;
        }

        /// <summary>
        /// 更新试卷名称
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="paperName">试卷名称</param>
        public void UpdatePaperName(string paperId, string paperName)
        {
            // Both values are quoted and pass through SqlText. The row count from ExecCommand is
            // dropped, so a paperId that matches nothing goes unnoticed here.
            string sql = string.Format("update Paper_List set paperName = '{0}' where PaperId = '{1}'", SqlText(paperName), SqlText(paperId));
            store.ExecCommand(sql);
        }

        /// <summary>
        /// 删除试卷
        /// </summary>
        /// <param name="storeId">题库ID</param>
        /// <param name="paperId">试卷ID</param>
        public int DeletePaper(string storeId, string paperId)
        {
            // Rows in Paper_Questions are deleted before the Paper_List row, and both statements
            // are handed to ExecCommand together as one list.
            string[] sqlList = {string.Format("delete from Paper_Questions where PaperId = '{0}'", SqlText(paperId)),
                string.Format("delete from Paper_List where PaperId = '{0}'", SqlText(paperId))};

            int iRet = store.ExecCommand(sqlList);
            // A request to delete the folder ExamPage\storeId\paperId is sent only when
            // ExecCommand reports a positive result. storeId serves only to build this path; the
            // rows are deleted in the store given to the constructor.
            if(iRet > 0)
                RequestHandler.SendMsg("FILE", "DELDIR", new string[]{string.Format(@"ExamPage\{0}\{1}", storeId,paperId)});
            return iRet;
        }
        /// <summary>
        /// 按试卷模板设置生成试题信息 Mode_Param
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="storeId">题库ID</param>
        /// <param name="modeId">试卷模板ID</param>
        /// <returns>试卷明细数据</returns>
        public DataSet ReadPaper(string paperId, string storeId, string modeId)
        {
            // Collapses the template's parameter rows to one row per QuesType. Two type 1 rows
            // with Amount 5 and 10 and Score 10 and 20 give one row with Amount 15 and Score 30.
            string sql = "select QuesType,sum(Score) as Score,sum(Amount) as Amount from Mode_Param where ModeId = '" + SqlText(modeId) + "' group by QuesType";
            // Each query fills the table named at the same position in tableNameList. question
            // joins each paper slot's Id, OrderId and Score to the full stored question, and
            // oprateQuestion holds the step texts of every question on the paper.
            string[] sqlList ={ "select a.Id,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = '" + SqlText(paperId) + "'",
                  "select QuesId,StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = '" + SqlText(paperId) + "')"};
            string[] tableNameList = { "question", "oprateQuestion" };
            // The template totals are fetched through RequestHandler, not through the store
            // handler that reads the paper itself.
            DataSet dsMode = RequestHandler.ExecuteQuery(sql, "mode");
            DataSet dsStore = store.ExecuteQuery(sqlList, tableNameList);
            // The template's per-type totals come from a separate query source. They are copied in
            // as the "mode" table, because a DataTable cannot belong to two DataSets.
            // getHtmlPaperByDs and ExportPaperToWord read this table.
            dsStore.Tables.Add(dsMode.Tables["mode"].Copy());
            return dsStore;
        }

        /// <summary>
        /// 按试卷模板设置生成试题信息 MaxMark
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <returns>试卷明细数据</returns>
        public DataSet ReadPaper(string paperId)
        {
            // This overload returns the same two tables as the three-argument one but no mode
            // table. Its result therefore fails in getHtmlPaperByDs and ExportPaperToWord, which
            // both read ds.Tables["mode"].
            string[] sqlList ={ string.Format("select a.ID,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = '{0}'",SqlText(paperId)),
                  "select QuesId,StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = '" + SqlText(paperId) + "')"};
            string[] tableNameList = { "question", "oprateQuestion" };
            DataSet dsStore = store.ExecuteQuery(sqlList, tableNameList);
            return dsStore;
        }

        /// <summary>
        /// 获取当前换题所需要的相同试题数据集
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="questionType">试题类型</param>
        /// <returns>符合条件的相同类型的试题集</returns>
        public DataSet readSameQuestions(string paperId, string questionType)
        {
            // Finds candidates for a swap: every stored question of the given QuesType whose
            // QuesId is not already on the paper under that type. questionType is used twice, once
            // for the store and once inside the subquery.
            string sql = string.Format("select * from Store_Questions where QuesType ='{0}' and QuesId not in (select QuesId from  Paper_Questions where PaperId ='{1}' and QuesType = '{2}')", SqlText(questionType), SqlText(paperId), SqlText(questionType));
            DataSet dsStore = store.ExecuteQuery(sql, "Store_Questions");
            return dsStore;
        }

        /// <summary>
        /// 替换当前选择试题
        /// </summary>
        /// <param name="paperQuestionId">试卷试题ID</param>
        /// <param name="storeQuestionId">新的试题ID</param>
        /// <returns>替换后试卷试题完整信息</returns>
        public DataSet ExchangeQuestion(string paperQuestionId, string storeQuestionId)
        {
            // Both IDs go into the SQL without quotes, so each must pass IsNumber first. If either
            // fails, null is returned and nothing is changed.
            if (!IsNumber(paperQuestionId) || !IsNumber(storeQuestionId))
                return null;
            string exchgSql = string.Format("update Paper_Questions set QuesId ={0} where ID = {1}",storeQuestionId,paperQuestionId);
            // The paper is re-read only when at least one row was updated. If paperQuestionId
            // matches no slot, the method returns null, just as it does for bad input.
            if (store.ExecCommand(exchgSql) > 0)
            {
                // The result has the same question and oprateQuestion layout as ReadPaper, but
                // holds only the one slot and the steps of the new question, so a caller can
                // refresh just that row.
                string[] sqlList ={ "select a.ID,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.ID = " + paperQuestionId,
                      "select QuesId,StepDescript from Store_OprateStep where QuesId = " + storeQuestionId };
                string[] tableNameList = { "question", "oprateQuestion" };
                DataSet dsStore = store.ExecuteQuery(sqlList, tableNameList);
                return dsStore;
            }
            else
                return null;
        }

        public DataTable getOprateStepByQuestId(string QuestionId)
        {
            // A non-numeric id becomes QuesId = NULL. Under SQL comparison rules that matches no
            // row, so the result is an empty table.
            string sql = "select * from Store_OprateStep where QuesId = " + (IsNumber(QuestionId) ? QuestionId : "NULL");
            DataSet dsStore = store.ExecuteQuery(sql, "Store_OprateStep");
            return dsStore.Tables[0];
        }

        public string getQuestionMark(string paperQuestionId)
        {
            // As above, a non-numeric id turns into Id = NULL and selects no row. The score comes
            // back as text from ExecuteScalar.
            string sql = string.Format("select Score from Paper_Questions where Id = {0}", IsNumber(paperQuestionId) ? paperQuestionId : "NULL");
            return store.ExecuteScalar(sql);
        }

        public int setQuestionMark(string paperQuestionId, string mark)
        {
            // Returns 0 without touching the database when either value fails IsNumber. A caller
            // cannot tell this apart from an update that matched no row.
            if (!IsNumber(paperQuestionId) || !IsNumber(mark))
                return 0;
            string sql = string.Format("update Paper_Questions set Score = {0} where Id = {1}",mark, paperQuestionId);
            return store.ExecCommand(sql);
        }

        /// <summary>
        /// 生成试卷
        /// </summary>
        /// <param name="modeId">试卷模板ID</param>
        public void CreatePaper(string modeId, int serial, string sort)
        {
            // Creating a paper is only a message: the template id, serial as its decimal string
            // and the sort text go through RequestHandler, and nothing comes back to the caller.
            RequestHandler.SendMsg("PAPER", "CREATEPAPER", new string[] { modeId, serial.ToString(),sort });
        }

        /// <summary>
        /// 产生考试试卷
        /// </summary>
        public void ProductPaper(string storeId, string paperId)
        {
            // Like CreatePaper, this only sends the store and paper ids as a message and returns
            // nothing.
            RequestHandler.SendMsg("PAPER", "PRODUCTPAPER", new string[] { storeId, paperId });
        }

        /// <summary>
        /// 获取试卷数据源
        /// </summary>
        /// <param name="xdocPaper">试卷数据源</param>
        /// <returns>HTML格式的试卷</returns>
        public static string getHtmlPaper(XmlDocument xdocPaper)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id='div_paper' style='float:left'>");
            sb.Append(" <br/>");

            XmlNamespaceManager ns = new XmlNamespaceManager(xdocPaper.NameTable);
            ns.AddNamespace("mxh", "");
            // Subject elements are taken in document order from anywhere in the tree.
            XmlNodeList nodes = xdocPaper.SelectNodes("//Subject");
            // The root must carry ExamId, ExamneeId and StoreId, and each Subject must carry
            // QuesId, OrderNo, Score, QuesType, Key and Answer. If one is missing, .Value is read
            // on null and throws NullReferenceException.
            string paperId = xdocPaper.DocumentElement.Attributes["ExamId"].Value;
            string examneeId = xdocPaper.DocumentElement.Attributes["ExamneeId"].Value;
            string storeId = xdocPaper.DocumentElement.Attributes["StoreId"].Value;
            string sectionType = "";
            int sectionNo = 1;
            foreach (XmlNode node in nodes)
            {
                string quesId = node.Attributes["QuesId"].Value.Trim();
                string order = node.Attributes["OrderNo"].Value.Trim();
                string score = node.Attributes["Score"].Value.Trim();
                string quesType = node.Attributes["QuesType"].Value.Trim();
                string quesKey = node.Attributes["Key"].Value.Trim();
                string quesAnswer = node.Attributes["Answer"].Value.Trim();
                // The question text is the InnerText of the Subject's first child node. It is
                // written without HTML encoding, so any markup it holds renders in the page.
                string descript = node.ChildNodes[0].InnerText;

                // A heading is written whenever the type differs from the previous Subject's type,
                // so grouping depends on document order. Types 1, 2, 1 in that order give three
                // headings with sectionNo 1, 2 and 3, and type 1 appears twice.
                if (sectionType != quesType)
                {
                    sectionType = quesType;
                    sb.Append(string.Format(@"<br/><div style='float:left;font-weight: bold;font-size: 16px;color:#003399;'>{0}、{1}</div>", Func.numberToUpper(sectionNo),Func.GetQuestionTypeName(sectionType)));
                    sectionNo++;
                }
                // Each question box gets the id div_type_quesId, for example div_1_57 for question
                // 57 of type 1.
                sb.Append(string.Format("<div id=div_{0}_{1} style='background-color: #FFFFFF;border: 1px solid #F5F5F5;padding-left: 10px; padding-top: 10px;padding-bottom: 10px;width:910px;'>", quesType, quesId));
                sb.Append("<div style='float:left;'>" + order + "、</div>");
                sb.Append("<div style='float:left;font-weight: bold;'>" + descript + " (" + score + "分)</div><br/>");
                sb.Append("<div style='clear:both;'>");
                //选择
                if (quesType == "1")
                {
                    XmlNodeList items = node.SelectNodes("Items/Item");
                    if (items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            // Option i gets the letter 65 + i, so four items give A to D. All
                            // options share the name radioGroup_quesId, so only one can be chosen,
                            // and the one whose letter equals the stored answer is checked: answer
                            // C checks the third.
                            sb.Append(string.Format("<br/>&nbsp;&nbsp;&nbsp;&nbsp;<input type='radio' name='radioGroup_{0}' value='{1}' {3}/>{1}、{2}<br/>", quesId,(char)(65 + i),items[i].InnerText,quesAnswer == ((char)(65 + i)).ToString() ? "checked" : ""));
                        }
                    }
                }
                else if (quesType == "2")
                {//多选
                    XmlNodeList items = node.SelectNodes("Items/Item");
                    if (items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            // A box is checked when the answer contains its letter, so answer AC
                            // checks the first and third. Every box carries the name checkbox and
                            // the id chk_quesId, so the id is the only thing that ties a box to
                            // its question.
                            sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;<input type='checkbox' id='chk_{0}' name='checkbox' value='{1}'  {3}/>{1}、{2}<br/>", quesId, (char)(65 + i), items[i].InnerText, quesAnswer.Contains(((char)(65 + i)).ToString()) ? "checked" : ""));
                        }
                    }
                }
                else if (quesType == "3")
                {
                    // Value 1 is the 对 button and value 0 the 错 button. The trimmed answer must be
                    // exactly 1 or 0 for one of them to be preselected.
                    sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;<input type='radio' name='radioGroup_{0}' value='1'  {1}> 对 <br/>",quesId,quesAnswer == "1"?"checked":""));
                    sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;<input type='radio' name='radioGroup_{0}' value='0'  {1}> 错 <br/>", quesId, quesAnswer == "0" ? "checked" : ""));
                }
                else if (quesType == "4")
                {
                    // One text box is written per '|'-separated part of the key, and each is
                    // prefilled from the matching part of the answer. Key a|b|c with answer x|y
                    // gives three boxes holding x, y and empty. Box names join quesId and j, so
                    // question 12 gets txt_120, txt_121 and txt_122.
                    string[] keyParts = quesKey.Split('|');
                    string[] answerParts = quesAnswer.Split('|');

                    for (int j = 0; j < keyParts.Length; j++)
                    {
                        sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;{0}、<input type='text' name='txt_{1}{2}' style='width:600px;' maxlength='999' value='{3}'/><br/>", (char)(65 + j), quesId, j.ToString(), answerParts.Length>j?WebUtility.HtmlEncode(answerParts[j]):""));
                        //字符(A=65) 
                    }
                }
                else if (quesType == "6")
                {
                    // The answer is HTML-encoded, so text such as </textarea> in it stays inside
                    // the box.
                    sb.Append(string.Format(@"&nbsp;&nbsp;&nbsp;&nbsp;<textarea id='TextArea{0}' name='textarea' rows='2' style='width: 650px; height: 170px' >{1}</textarea>"
                      , quesId, WebUtility.HtmlEncode(quesAnswer)));
                }
                // Types with no branch above, such as 5 and 7, get only the number, text and
                // score.
                sb.Append("</div></div>");
            }
            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// 获取试卷数据源
        /// </summary>
        /// <param name="xdocPaper">试卷数据源</param>
        /// <returns>HTML格式的试卷</returns>
        public static string getHtmlPaperView(XmlDocument xdocPaper)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id='div_paper' style='float:left'>");
            sb.Append(" <br/>");

            XmlNamespaceManager ns = new XmlNamespaceManager(xdocPaper.NameTable);
            ns.AddNamespace("mxh", "");
            string paperId = xdocPaper.DocumentElement.Attributes["ExamId"].Value;
            string examneeId = xdocPaper.DocumentElement.Attributes["ExamneeId"].Value;
            string storeId = xdocPaper.DocumentElement.Attributes["StoreId"].Value;
            // Types 1 through 7 are gathered one XPath query at a time. Sections therefore follow
            // numeric type order whatever the document order, and a Subject with any other
            // QuesType is not shown.
            for (int i = 1; i < 8; i++)
            {
                XmlNodeList nodes = xdocPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (nodes.Count > 0)
                {
                    // The section number is the type code itself, not a running count, so a paper
                    // with only types 1 and 3 shows sections for 1 and 3 with a gap. The heading
                    // also counts the questions of that type.
                    sb.Append(string.Format(@"<br/><div style='float:left;font-weight: bold;font-size: 16px;color:#003399;'>{0}、{1} （共 {2} 题 ）</div>", Func.numberToUpper(i), Func.GetQuestionTypeName(i.ToString()), nodes.Count.ToString()));
                    foreach (XmlNode node in nodes)
                    {
                        string quesId = node.Attributes["QuesId"].Value.Trim();
                        string order = node.Attributes["OrderNo"].Value.Trim();
                        string score = node.Attributes["Score"].Value.Trim();
                        string quesType = node.Attributes["QuesType"].Value.Trim();
                        string quesKey = node.Attributes["Key"].Value.Trim();
                        string quesAnswer = node.Attributes["Answer"].Value.Trim();
                        string result = node.Attributes["Result"].Value.Trim();
                        // Every occurrence of the text UTF-8 in the question text is replaced by
                        // gb2312, and the text then goes into the page unencoded.
                        string descript = node.ChildNodes[0].InnerText.Replace("UTF-8", "gb2312");

                        sb.Append(string.Format("<br/><div id=div_{0}_{1} style='background-color: #FFFFFF;border: 1px solid #F5F5F5;padding-left: 10px; padding-top: 10px;padding-bottom: 10px;width:910px;'>", i, quesId));
                        sb.Append("<div style='float:left;'>" + order + "、</div>");
                        sb.Append("<div style='float:left;font-weight: bold;'>" + descript);
                        sb.Append("</div>");
                        decimal fullScore = Func.ConvertToDecimal(node.Attributes["Score"].Value);
                        decimal awarded = Func.ConvertToDecimal(node.Attributes["Result"].Value);
                        // The deduction is the full Score minus the awarded Result. Score 5 with
                        // Result 3 gives a deduction of 2, and both numbers are shown; when Result
                        // reaches or passes Score, only the full score is shown.
                        decimal deduction = fullScore - awarded;
                        if (deduction > 0)
                        {
                            sb.Append(" <div style='float:left;'>( " + fullScore.ToString() + "分  扣：" + deduction.ToString() + " 分)");
                            sb.Append("</div><br/>");
                        }
                        else
                        {
                            // Removing ".00" turns "5.00" into "5", but "5.50" stays as it is.
                            sb.Append("<div style='float:left;'>(" + node.Attributes["Score"].Value.Trim().Replace(".00", "") + "分)");
                            sb.Append("</div><br/>");
                        }

                        // Options are listed as plain lettered text, with no inputs, because this
                        // page is read-only.
                        if (quesType == "1" || quesType == "2")
                        {
                            XmlNodeList items = node.SelectNodes("Items/Item");
                            if (items.Count > 0)
                            {
                                sb.Append("<br/><div style='clear:both;'>");
                                for (int j = 0; j < items.Count; j++)
                                {
                                    sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;{0}、{1}<br/>", (char)(65 + j), items[j].InnerText));
                                }
                                sb.Append("</div>");
                            }
                        }
                        if (quesType == "5")
                        {
                            // The answer's line breaks become '|', outer '|' are trimmed and the
                            // rest is split. "open\nsave\n" gives step 1 open and step 2 save; a
                            // '|' typed inside an answer line also splits it.
                            string[] answerSteps = node.Attributes["Answer"].Value.Replace("\n", "|").Trim(new char[] { '|' }).Split('|');
                            sb.Append("<br/><div style='clear:both;'>");
                            sb.Append("<br/>&nbsp;&nbsp;&nbsp;&nbsp;您的操作结果：");
                            for (int j = 0; j < answerSteps.Length; j++)
                            {
                                sb.Append(string.Format("<br/>&nbsp;&nbsp;&nbsp;&nbsp;第{0}步：{1}", j + 1, WebUtility.HtmlEncode(answerSteps[j])));
                            }
                            sb.Append("</div>");
                        }
                        else
                        {
                            // The key and the analysis are written unencoded and the candidate's
                            // answer encoded. The analysis line appears only when the Analytic
                            // attribute is non-empty, and type 6 gets an extra break before the
                            // answer.
                            sb.Append("<br/><div style='clear:both;'>&nbsp;&nbsp;&nbsp;&nbsp;正确答案：" + node.Attributes["Key"].Value);
                            if (i.ToString() == "6")
                                sb.Append("<br/>");
                            sb.Append("<br/>&nbsp;&nbsp;&nbsp;&nbsp;您的答案：" + WebUtility.HtmlEncode(node.Attributes["Answer"].Value));
                            if ( node.Attributes["Analytic"].Value != string.Empty )
                            sb.Append("<br/>&nbsp;&nbsp;&nbsp;&nbsp;答案解析：" + node.Attributes["Analytic"].Value);
                            sb.Append("</div>");
                        }
                        sb.Append("</div>");
                    }
                }
            }
            sb.Append("</div>");
            return sb.ToString();
        }

        public static string getHtmlPaperByDs(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            // Produces a whole HTML document that declares gb2312, from the DataSet of the
            // three-argument ReadPaper. One section is written per row of the mode table, in that
            // table's row order.
            sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            sb.Append("<head>");
            sb.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\" />");
            sb.Append("</head>");
            sb.Append("<body>");
            sb.Append("<div id='div_paper' style='float:left'>");
            sb.Append(" <br/>");

            StringBuilder sbAnswer = new StringBuilder();
            sbAnswer.Append("\n\n参考答案：");
            int index = 0;
            foreach (DataRow modeRow in ds.Tables["mode"].Rows)
            {
                index++;
                string type = modeRow["QuesType"].ToString().Trim();
                
                string TypeName = Func.GetQuestionTypeName(type);
                // As in getHtmlPaperView, the section number shown is the type code. The count and
                // score come from the template's summed Amount and Score, not from the question
                // rows found below.
                sb.Append(string.Format(@"<br/><div style='float:left;font-weight: bold;font-size: 16px;color:#003399;'>{0}、{1} （共 {2} 题， {3} 分 ）</div>", type, TypeName, modeRow["Amount"].ToString().Trim(), modeRow["Score"].ToString().Trim()));

                sbAnswer.Append("\n" + TypeName + ":");
                // Rows are picked for the section by a DataTable filter on QuesType. Here the
                // question text comes from the Content column, while ExportPaperToWord reads
                // Descript.
                DataRow[] drList = ds.Tables["question"].Select(@"QuesType= '" + type + "'");
                foreach (DataRow dr in drList)
                {
                    sb.Append(string.Format("<br/><div id=div_{0}_{1} style='background-color: #FFFFFF;border: 1px solid #F5F5F5;padding-left: 10px; padding-top: 10px;padding-bottom: 10px;width:910px;'>",type,dr["OrderId"].ToString().Trim()));
                    sb.Append(dr["OrderId"].ToString().Trim() + "、");
                    sb.Append(dr["Content"].ToString().Trim() + "(--" + dr["Score"].ToString().Trim() + ")");
                    // Each question adds its order and key to the answer block, under a line
                    // naming its type.
                    sbAnswer.Append("  " + dr["OrderId"].ToString().Trim() + "：" + dr["QuesKey"].ToString());
                    switch (modeRow["QuesType"].ToString().Trim())
                    {
                        case "1":
                        case "2":
                            // Options A and B are always written, and C to F only when they are
                            // non-blank after trimming. A row with four options therefore shows A
                            // to D.
                            sb.Append("<br/><div style='clear:both;'>");
                            sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;A、{0}<br/>", dr["Option1"].ToString()));
                            sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;B、{0}<br/>", dr["Option2"].ToString()));
                            if (dr["Option3"].ToString().Trim() != string.Empty)
                                sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;C、{0}<br/>", dr["Option3"].ToString()));
                            if (dr["Option4"].ToString().Trim() != string.Empty)
                                sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;D、{0}<br/>", dr["Option4"].ToString()));
                            if (dr["Option5"].ToString().Trim() != string.Empty)
                                sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;E、{0}<br/>", dr["Option5"].ToString()));
                            if (dr["Option6"].ToString().Trim() != string.Empty)
                                sb.Append(string.Format("&nbsp;&nbsp;&nbsp;&nbsp;F、{0}<br/>", dr["Option6"].ToString()));
                            sb.Append("</div>");
                            break;
                        case "3":
                            // True/false rows get the 对/错 hint. Other types get nothing after the
                            // question text.
                            sb.Append("<div style='clear:both;'> (对/错)</div>");
                            break;

                    }
                    sb.Append("</div>");
                }
               
            }
            // The collected key goes after every section, in a div of its own.
            sb.Append("<br/><br/><div style='clear:both;'>");
            sb.Append(sbAnswer.ToString());
            sb.Append("</div>");
            sb.Append("</div>");
            sb.Append("</body>");
            sb.Append("</html>");
            return sb.ToString();
        }

        /// <summary>
        /// 将RichTextBox的内容写成RTF文件（文件名为.doc亦然）：每段的对齐方式，每个字的字体、字号与粗体，
        /// 非ASCII字符写作\uN?，字处理软件即可读出中文
        /// </summary>
        /// <param name="rtb">试卷内容</param>
        /// <param name="file">试卷Word文件</param>
        private static void SaveRtf(RichTextBox rtb, string file)
        {
            string text = rtb.Text;
            List<string> fonts = new List<string>();
            StringBuilder body = new StringBuilder();
            string format = "";
            // Each character is selected in turn so that its alignment and font are read from the
            // RichTextBox itself. What the export methods set through SelectionFont and
            // SelectionAlignment is exactly what reaches the file.
            for (int i = 0; i < text.Length; i++)
            {
                rtb.Select(i, 1);
                // A paragraph starts at the first character and after each '\n'. \pard resets the
                // paragraph format, and \qc or \qr adds centre or right alignment; left needs
                // nothing.
                if (i == 0 || text[i - 1] == '\n')
                    body.Append(rtb.SelectionAlignment == HorizontalAlignment.Center ? "\\pard\\qc " : rtb.SelectionAlignment == HorizontalAlignment.Right ? "\\pard\\qr " : "\\pard ");
                Font font = rtb.SelectionFont;
                // Fonts enter the table in order of first use, and a font's index there becomes
                // its \f number.
                string name = font.OriginalFontName ?? font.Name;
                if (!fonts.Contains(name))
                    fonts.Add(name);
                // Sizes are in half-points and bold is either on or \b0. The first font, 楷体 at 20
                // points without bold, gives \f0\fs40\b0.
                string f = string.Format("\\f{0}\\fs{1}\\b{2} ", fonts.IndexOf(name), (int)(font.SizeInPoints * 2), font.Bold ? "" : "0");
                // The format is written only when it differs from the previous character's, so a
                // run of identical characters carries one format group.
                if (f != format)
                    body.Append(format = f);
                // A '\n' ends the paragraph with \par and a line break in the file. Every other
                // character is escaped through RtfText.
                body.Append(text[i] == '\n' ? "\\par\r\n" : RtfText(text[i].ToString()));
            }
            // The header is built after the walk because the font table is known only then. \deff0
            // makes font 0 the default.
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
                rtf.Append("{\\f" + i + "\\fnil " + RtfText(fonts[i]) + ";}");
            rtf.Append("}\r\n" + body + "}");
            File.WriteAllText(file, rtf.ToString(), Encoding.ASCII);
        }

        /// <summary>
        /// RTF文本：\ { } 前加\，非ASCII字符写作\uN?（N为有符号16位值，?为读不懂\u者的替代字符）
        /// </summary>
        private static string RtfText(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append("\\" + c);
                else if (c > 127)
                    sb.Append("\\u" + (short)c + "?");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 导出试卷到Word
        /// </summary>
        /// <param name="file">试卷Word文件</param>
        /// <param name="ds">试卷数据源</param>
        public static void ExportPaperToWord(string file, DataSet ds)
        {
            HtmlToText hts = new HtmlToText();

            RichTextBox rtb = new RichTextBox();
            // The title uses 楷体 at 20 points, centred. The name and score line below it is centred
            // in 楷体 at 14 points, and left alignment applies from then on.
            rtb.SelectionFont = new System.Drawing.Font("楷体", 20);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            // Takes the file name between the last backslash (or slash, as Mono's dialog gives) and
            // the last dot as the title. "C:\\exam\\Math.rtf" gives "Math". If the last dot comes
            // before the last separator, or the name has no dot, Substring gets a negative length
            // and throws.
            rtb.AppendText(file.Substring(file.LastIndexOfAny(new char[] { '\\', '/' }) + 1, file.LastIndexOf('.') - file.LastIndexOfAny(new char[] { '\\', '/' }) - 1) + "\n\n");

            rtb.SelectionFont = new System.Drawing.Font("楷体", 14);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            rtb.AppendText("姓名：____________  得分：____________\n");
            rtb.SelectionAlignment = HorizontalAlignment.Left;

            StringBuilder sbAnswer = new StringBuilder();
            sbAnswer.Append("\n\n参考答案：");
            int index = 0;
            // Sections are numbered by a running count through Func.numberToUpper, so they run 1,
            // 2, 3 in the mode table's order whatever the type codes are.
            foreach (DataRow modeRow in ds.Tables["mode"].Rows)
            {
                index++;
                string type = modeRow["QuesType"].ToString().Trim();
                string TypeName = Func.GetQuestionTypeName(type);
                rtb.SelectionFont = new System.Drawing.Font("宋体", 12, FontStyle.Bold);
                rtb.AppendText("\n" + Func.numberToUpper(index) + "、" + TypeName + " （共 " + modeRow["Amount"].ToString().Trim() + " 题  " + modeRow["Score"].ToString().Trim() + " 分）");

                sbAnswer.Append("\n" + TypeName + ":");
                // Questions are picked by QuesType from the question table, and their text comes
                // from the Descript column. Both tables must exist, so ds has to come from the
                // three-argument ReadPaper.
                DataRow[] drList = ds.Tables["question"].Select(@"QuesType= '" + type + "'");
                foreach (DataRow dr in drList)
                {
                    rtb.SelectionFont = new System.Drawing.Font("宋体", 12);
                    rtb.AppendText("\n" + dr["OrderId"].ToString().Trim() + "、 ");
                    rtb.AppendText(dr["Descript"].ToString().Trim() + "(" + dr["Score"].ToString().Trim() + "分)");

                    sbAnswer.Append("  " + dr["OrderId"].ToString().Trim() + "：" + dr["QuesKey"].ToString());
                    switch (modeRow["QuesType"].ToString().Trim())
                    {
                        case "1":
                        case "2":
                            rtb.SelectionFont = new System.Drawing.Font("宋体", 12);
                            // Options share one line after the question, separated by spaces. C to
                            // F are skipped when blank after trimming.
                            rtb.AppendText("\n     A " + dr["Option1"].ToString());
                            rtb.AppendText("     B " + dr["Option2"].ToString());
                            if (dr["Option3"].ToString().Trim() != string.Empty)
                                rtb.AppendText("     C " + dr["Option3"].ToString());
                            if (dr["Option4"].ToString().Trim() != string.Empty)
                                rtb.AppendText("     D " + dr["Option4"].ToString());
                            if (dr["Option5"].ToString().Trim() != string.Empty)
                                rtb.AppendText("     E " + dr["Option5"].ToString());
                            if (dr["Option6"].ToString().Trim() != string.Empty)
                                rtb.AppendText("     F " + dr["Option6"].ToString());
                            break;
                        case "3":
                            rtb.AppendText("  (对/错)");
                            break;
                        // Types 4 and 5 and any other code add nothing after the question text.
                        case "4":
                            break;
                        case "5":
                            break;
                        default:
                            break;
                    }
                }
            }

            // The key collected across all sections is written at the end in 宋体 at 12 points, and
            // the whole box is then saved as RTF.
            rtb.SelectionFont = new System.Drawing.Font("宋体", 12);
            rtb.AppendText(sbAnswer.ToString());

            SaveRtf(rtb, file);
        }

        /// <summary>
        /// 导出试卷到Word
        /// </summary>
        /// <param name="xmlPaper">试卷数据源</param>
        /// <param name="file">试卷Word文件</param>
        public static void ExportPaperToWordByXml(XmlDocument xmlPaper, string file, string strExamName,
            string strStudentName, string score, string strDate, float fontsize, bool compactStyle, string font)
        {
            //方式一
            if (compactStyle)
            {
                // The compact style leaves out option lists and analysis and puts no blank line
                // between questions. The standard style prints options and, where marks were lost,
                // the candidate's answer and the analysis.
                ExportPaperToWordByXmlCompactStyle(xmlPaper, file, strExamName, strStudentName, score, strDate, fontsize, font);
            }
            else
            {//方式二
                ExportPaperToWordByXmlStandardStyle(xmlPaper, file, strExamName, strStudentName, score, strDate, fontsize, font);
            }
        }

        //试卷标准输出
        private static void ExportPaperToWordByXmlStandardStyle(XmlDocument xmlPaper, string file, string strExamName,
            string strStudentName, string score, string strDate, float fontsize, string font)
        {
            HtmlToText hts = new HtmlToText();

            RichTextBox rtb = new RichTextBox();
            // The title uses the exam name in 楷体 at 20 points. The name, date and score line uses
            // 楷体 at the caller's font size; both are centred.
            rtb.SelectionFont = new System.Drawing.Font("楷体", 20);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            rtb.AppendText(strExamName + "\n");

            rtb.SelectionFont = new System.Drawing.Font("楷体", fontsize);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            rtb.AppendText("姓名：" + strStudentName + "  时间:" + strDate + "   得分：" + score + "\n");

            int index = 0;
            rtb.SelectionAlignment = HorizontalAlignment.Left;
            // Types 1 to 7 are gathered by XPath in numeric order. index counts only the types
            // that are present, so a paper with types 1 and 3 numbers its sections 1 and 2.
            for (int i = 1; i < 8; i++)
            {
                XmlNodeList nodes = xmlPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (nodes.Count > 0)
                {
                    index++;
                    rtb.SelectionFont = new System.Drawing.Font(font, fontsize, FontStyle.Bold);
                    rtb.AppendText("\n\n" + Func.numberToUpper(index) + "、" + Func.GetQuestionTypeName(i.ToString()) + " （共 " + nodes.Count.ToString() + " 题 ）");
                    foreach (XmlNode node in nodes)
                    {
                        rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                        rtb.AppendText("\n" + node.Attributes["OrderNo"].Value.Trim() + "、 ");
                        rtb.AppendText(hts.Convert(node.SelectSingleNode("Descript").InnerText).TrimEnd('\n'));

                        // The mark suffix goes after the converted description, which ends in
                        // visible text (Convert and TrimEnd leave no line break), so nothing of
                        // it is overwritten.
                        rtb.SelectionStart = rtb.TextLength;
                        rtb.SelectionLength = 0;
                        // The suffix shows Result, the awarded mark, not the full Score. A Result
                        // of "2.00" prints as (2分).
                        rtb.SelectedText = "  (" + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)";
                        StringBuilder sb = new StringBuilder();
                        string strKey = "";
                        XmlNode nodeItems;

                        switch (i.ToString())
                        {
                            // Options go on one line, each lettered from 65 + j. Points count as
                            // lost when Score is above Result: Score 2 with Result 0 prints the
                            // key, the candidate's answer and the analysis, while Score 2 with
                            // Result 2 prints only the key.
                            case "1":
                                nodeItems = node.SelectSingleNode("Items");
                                sb.Append("\n");
                                for (int j = 0; j < nodeItems.ChildNodes.Count; j++)
                                {
                                    sb.Append("     " + ((char)(65 + j)).ToString() + "、" + nodeItems.ChildNodes[j].InnerText);
                                }
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value)>Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                    strKey += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value;
                                }
                                break;
                            case "2":
                                nodeItems = node.SelectSingleNode("Items");
                                sb.Append("\n");

                                for (int j = 0; j < nodeItems.ChildNodes.Count; j++)
                                {
                                    sb.Append("     " + ((char)(65 + j)).ToString() + "、" + nodeItems.ChildNodes[j].InnerText);
                                }
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                    strKey += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value;
                                }
                                break;
                            // True/false prints no options and follows the same lost-points rule
                            // for answer and analysis.
                            case "3":
                                nodeItems = node.SelectSingleNode("Items");
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "  考生答案：" + node.Attributes["Answer"].Value;
                                    strKey += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                }
                                break;
                            case "4":
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                    strKey += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                }
                                break;
                            case "5":
                                // With Descript "Open[br]Save[br]Close" and answer "ok\n\nok", the
                                // answer splits into ok, empty and ok, so Save prints 【未操作】. Outer
                                // line breaks are trimmed before splitting, so an answer that
                                // begins with a blank line pairs its first text with step 1. Steps
                                // beyond the answer's length print with no bracket.
                                string[] steps = node.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim(new char[] { '|' }).Split('|');
                                string[] answerSteps = node.Attributes["Answer"].Value.Replace("\n", "|").Trim(new char[] { '|' }).Split('|');
                                // Every step is printed, the last one after the final "[br]" too.
                                // Each step j is paired with the j-th line of the answer, and a
                                // blank answer line prints as "未操作".
                                for (int j = 0; j < steps.Length; j++)
                                {
                                    sb.Append("\n" + steps[j]);
                                    if (j < answerSteps.Length)
                                        sb.Append("   【" + (answerSteps[j] == "" ? "未操作" : answerSteps[j]) + "】");
                                }
                                break;
                            // For this type the candidate's answer is always printed; the analysis
                            // only when points were lost.
                            case "6":
                                strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                strKey += "\n    考生答案：" + node.Attributes["Answer"].Value;
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                                }
                                break;
                            // Type 7 prints the key and the answer but never an analysis, whatever
                            // the marks.
                            case "7":
                                strKey = "\n    标准答案：" + node.Attributes["Key"].Value;
                                strKey += "\n    考生答案：" + node.Attributes["Answer"].Value;
                                break;
                        }
                        rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                        rtb.AppendText(sb.ToString());
                            rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                            // Each question ends with '\n' and the next begins with one, so
                            // questions are separated by a blank line.
                            rtb.AppendText(strKey + "\n");
                    }

                }
            }

            SaveRtf(rtb, file);
        }

        //试卷简洁输出
        private static void ExportPaperToWordByXmlCompactStyle(XmlDocument xmlPaper, string file, string strExamName,
            string strStudentName, string score, string strDate, float fontsize, string font)
        {
            HtmlToText hts = new HtmlToText();

            RichTextBox rtb = new RichTextBox();
            // The title and the name, date and score line are the same as in the standard style.
            rtb.SelectionFont = new System.Drawing.Font("楷体", 20);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            rtb.AppendText(strExamName + "\n");

            rtb.SelectionFont = new System.Drawing.Font("楷体", fontsize);
            rtb.SelectionAlignment = HorizontalAlignment.Center;
            rtb.AppendText("姓名：" + strStudentName + "  时间:" + strDate + "   得分：" + score + "\n");

            int index = 0;
            rtb.SelectionAlignment = HorizontalAlignment.Left;
            for (int i = 1; i < 8; i++)
            {
                XmlNodeList nodes = xmlPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (nodes.Count > 0)
                {
                    index++;
                    rtb.SelectionFont = new System.Drawing.Font(font, fontsize, FontStyle.Bold);
                    // A section heading starts with one line break here, not two, so sections sit
                    // closer together.
                    rtb.AppendText("\n" + Func.numberToUpper(index) + "、" + Func.GetQuestionTypeName(i.ToString()) + " （共 " + nodes.Count.ToString() + " 题 ）");
                    foreach (XmlNode node in nodes)
                    {
                        rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                        rtb.AppendText("\n" + node.Attributes["OrderNo"].Value.Trim() + "、 ");
                        // The converted description is appended without TrimEnd.
                        rtb.AppendText(hts.Convert(node.SelectSingleNode("Descript").InnerText));
                        
                        // As in the standard style, the mark suffix goes after the description
                        // (Convert leaves no trailing line break), so nothing of it is overwritten.
                        rtb.SelectionStart = rtb.TextLength;
                        rtb.SelectionLength = 0;
                        rtb.SelectedText = "  (" + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)";
                        StringBuilder sb = new StringBuilder();
                        string strKey = "";
                        XmlNode nodeItems;

                        switch (i.ToString())
                        {
                            // Only key and answer lines are built for types 1 to 4, so no option
                            // list and no analysis are printed. The candidate's answer is added
                            // only when Score is above Result.
                            case "1":
                                nodeItems = node.SelectSingleNode("Items");
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value;
                                }
                                break;
                            case "2":
                                nodeItems = node.SelectSingleNode("Items");
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value;
                                }
                                break;
                            case "3":
                                nodeItems = node.SelectSingleNode("Items");
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                }
                                break;
                            case "4":
                                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) > Func.ConvertToDecimal(node.Attributes["Result"].Value))
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value + "    考生答案：" + node.Attributes["Answer"].Value;
                                }
                                else
                                {
                                    strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                }
                                break;
                            case "5":
                                // Steps are paired with answer lines exactly as in the standard
                                // style, blank lines included.
                                string[] steps = node.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim(new char[] { '|' }).Split('|');
                                string[] answerSteps = node.Attributes["Answer"].Value.Replace("\n", "|").Trim(new char[] { '|' }).Split('|');
                                for (int j = 0; j < steps.Length; j++)
                                {
                                    sb.Append("\n" + steps[j]);
                                    if (j < answerSteps.Length)
                                        sb.Append("   【" + (answerSteps[j] == "" ? "未操作" : answerSteps[j]) + "】");
                                }
                                break;
                            case "6":
                            // Types 6 and 7 always print both key and answer, with no analysis.
                            case "7":
                                strKey = "\n    标准答案：" + node.Attributes["Key"].Value; 
                                strKey += "\n    考生答案：" + node.Attributes["Answer"].Value;
                                break;
                        }
                        rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                        rtb.AppendText(sb.ToString());
                            rtb.SelectionFont = new System.Drawing.Font(font, fontsize);
                            // No line break follows the key, so the next question's leading '\n'
                            // starts it directly on the next line, with no blank line between.
                            rtb.AppendText(strKey);
                    }
                }
            }

            SaveRtf(rtb, file);
        }
    }
}
