// Stand-in server (see Program.cs): the PAPER gate, the papers made from a template's Mode_Param rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using Lorririx.API.Common;

namespace NetExamServer
{
    public partial class Server
    {
        static readonly Random random = new Random();

        byte[] Paper(RequestInfo req)
        {
            switch (req.Operate)
            {
                case "CREATEPAPER":
                    return Text(CreatePaper(Param(req, 0), Func.ConvertToInt32(Param(req, 1)), Param(req, 2)));
                case "PRODUCTPAPER":
                    ProductPaper(Param(req, 0), Param(req, 1));
                    return Text("OK");
                case "REFRESHMODE":
                case "REFRESHEXAM":
                    // The stand-in keeps no cache of templates or exams.
                    return Text("OK");
            }
            return Error("unknown operation " + req.Operate);
        }

        /// <summary>
        /// Makes paper number <paramref name="serial"/> of a template: for each Mode_Param row with
        /// questions, that many questions of its type, knowledge range and difficulty are picked at
        /// random from the bank (no question twice), each worth the row's total divided by its
        /// count; a row whose count the bank can't meet fails the paper and nothing is stored. Sort
        /// "1" keeps the questions of a type in random order, otherwise in bank order. OrderId runs
        /// through the paper in type order. Returns the new paper's id.
        /// </summary>
        string CreatePaper(string modeId, int serial, string sort)
        {
            SerialParameter[] mode = { new SerialParameter("@mode", modeId) };
            DataSet ds;
            using (Db sys = OpenSystem())
                ds = sys.Query(new[] { "select ModeName, StoreId from Mode_List where ModeId = @mode",
                    "select QuesType, KnowRange, EasyLevel, Amount, Score from Mode_Param where ModeId = @mode and Amount > 0 order by QuesType, ID" },
                    new[] { "Mode_List", "Mode_Param" }, mode);
            if (ds.Tables["Mode_List"].Rows.Count == 0)
                throw new Exception("试卷模板不存在。");
            if (ds.Tables["Mode_Param"].Rows.Count == 0)
                throw new Exception("试卷模板没有任何试题。");
            string storeId = ds.Tables["Mode_List"].Rows[0]["StoreId"].ToString();
            string paperId = Func.ShortGuid();
            List<string> sqls = new List<string>();
            List<SerialParameter> pms = new List<SerialParameter>();
            pms.Add(new SerialParameter("@paper", paperId));
            pms.Add(new SerialParameter("@name", ds.Tables["Mode_List"].Rows[0]["ModeName"] + "第" + serial + "套"));
            pms.Add(new SerialParameter("@path", @"ExamPage\" + storeId + @"\" + paperId));
            pms.Add(new SerialParameter("@mode", modeId));
            sqls.Add("insert into Paper_List(PaperId, paperName, FilePath, ModeId) values(@paper, @name, @path, @mode)");
            using (Db bank = Open(storeId))
            {
                HashSet<string> used = new HashSet<string>();
                int order = 0;
                foreach (DataRow row in ds.Tables["Mode_Param"].Rows)
                {
                    int amount = Func.ConvertToInt32(row["Amount"].ToString());
                    decimal score = Math.Round(Func.ConvertToDecimal(row["Score"].ToString()) / amount, 2);
                    List<SerialParameter> filter = new List<SerialParameter>();
                    filter.Add(new SerialParameter("@type", row["QuesType"].ToString()));
                    string where = "QuesType = @type and " + Filter("KnowRange", row["KnowRange"].ToString(), filter) + " and " + Filter("EasyLevel", row["EasyLevel"].ToString(), filter);
                    List<string> picked = new List<string>();
                    foreach (DataRow q in bank.Query(new[] { "select QuesId from Store_Questions where " + where + " order by random()" }, new[] { "q" }, filter.ToArray()).Tables[0].Rows)
                    {
                        if (picked.Count < amount && used.Add(q[0].ToString()))
                            picked.Add(q[0].ToString());
                    }
                    if (picked.Count < amount)
                        throw new Exception(string.Format("题库中的试题不足：{0}需要 {1} 题，只抽得 {2} 题。",
                            Func.GetQuestionTypeName(row["QuesType"].ToString()), amount, picked.Count));
                    if (sort != "1")
                        picked.Sort((a, b) => Func.ConvertToInt32(a).CompareTo(Func.ConvertToInt32(b)));
                    foreach (string quesId in picked)
                    {
                        order++;
                        string p = "@q" + order;
                        sqls.Add(string.Format("insert into Paper_Questions(PaperId, QuesId, OrderId, Score, QuesType) values(@paper, {0}id, {1}, {0}score, {0}type)", p, order));
                        pms.Add(new SerialParameter(p + "id", quesId));
                        pms.Add(new SerialParameter(p + "score", score.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        pms.Add(new SerialParameter(p + "type", row["QuesType"].ToString()));
                    }
                }
                bank.ExecCommand(sqls.ToArray(), pms.ToArray());
            }
            ProductPaper(storeId, paperId);
            return paperId;
        }

        /// <summary>
        /// A condition on a comma list of values: "_all_" matches anything, an empty item matches an
        /// empty or missing value.
        /// </summary>
        static string Filter(string column, string list, List<SerialParameter> pms)
        {
            List<string> terms = new List<string>();
            foreach (string item in list.Split(','))
            {
                if (item == "_all_")
                    return "1 = 1";
                if (item == string.Empty)
                {
                    terms.Add("ifnull(" + column + ", '') = ''");
                    continue;
                }
                string name = "@f" + pms.Count;
                pms.Add(new SerialParameter(name, item));
                terms.Add(column + " = " + name);
            }
            return "(" + string.Join(" or ", terms) + ")";
        }

        /// <summary>
        /// Writes the paper's folder ExamPage\store\paper afresh: Paper.xml with one Subject a
        /// question, in the form PaperLogic renders (a paper without an examinee's answers). A paper
        /// id with no Paper_List row in the bank is refused, so no other folder is touched.
        /// </summary>
        void ProductPaper(string storeId, string paperId)
        {
            DataSet ds;
            SerialParameter[] paper = { new SerialParameter("@paper", paperId) };
            using (Db bank = Open(storeId))
                ds = bank.Query(new[] { "select a.OrderId, a.Score, a.QuesType, b.* from Paper_Questions a inner join Store_Questions b on a.QuesId = b.QuesId where a.PaperId = @paper order by a.OrderId",
                    "select QuesId, StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = @paper)",
                    "select PaperId from Paper_List where PaperId = @paper" },
                    new[] { "question", "step", "paper" }, paper);
            if (ds.Tables["paper"].Rows.Count == 0)
                throw new Exception("试卷不存在：" + paperId);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Paper");
            root.SetAttribute("ExamId", paperId);
            root.SetAttribute("ExamneeId", "");
            root.SetAttribute("StoreId", storeId);
            doc.AppendChild(root);
            foreach (DataRow q in ds.Tables["question"].Rows)
            {
                XmlElement subject = doc.CreateElement("Subject");
                subject.SetAttribute("QuesId", q["QuesId"].ToString());
                subject.SetAttribute("OrderNo", q["OrderId"].ToString());
                subject.SetAttribute("Score", q["Score"].ToString());
                subject.SetAttribute("QuesType", q["QuesType"].ToString());
                subject.SetAttribute("Key", q["QuesKey"].ToString());
                subject.SetAttribute("Answer", "");
                subject.SetAttribute("Result", "");
                subject.SetAttribute("Analytic", q["Analytic"].ToString());
                string descript = q["Descript"].ToString();
                foreach (DataRow step in ds.Tables["step"].Select("QuesId = " + q["QuesId"]))
                    descript += "[br]" + step["StepDescript"];
                subject.AppendChild(doc.CreateElement("Descript")).InnerText = descript;
                XmlNode items = subject.AppendChild(doc.CreateElement("Items"));
                for (int i = 1; i <= 6; i++)
                {
                    if (q["Option" + i].ToString() != string.Empty)
                        items.AppendChild(doc.CreateElement("Item")).InnerText = q["Option" + i].ToString();
                }
                root.AppendChild(subject);
            }
            string dir = MapPath(@"ExamPage\" + storeId + @"\" + paperId);
            FileSystemHelper.DelTree(dir);
            Directory.CreateDirectory(dir);
            doc.Save(Path.Combine(dir, "Paper.xml"));
        }
    }
}
