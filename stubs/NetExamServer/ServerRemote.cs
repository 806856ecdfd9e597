// Stand-in server (see Program.cs): the link between a site and the exam centre. A site answers the
// client's REMOTE requests by sending CENTRE requests to the centre, the same program on
// <centre ip>:1103, which answers them from its own system database.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Lorririx.API.Common;

namespace NetExamServer
{
    public partial class Server
    {
        public const int CentrePort = 1103;

        static readonly string[] examTables = { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
        static readonly string[] storeTables = { "Store_Questions", "Store_OprateStep", "Store_KownPoint", "Store_Pwd", "Paper_List", "Paper_Questions" };

        /// <summary>
        /// REMOTE, on a site: Params[0] is the centre's address; the rest goes to the centre.
        /// </summary>
        byte[] Remote(RequestInfo req)
        {
            string centre = Param(req, 0);
            string[] rest = req.Params == null ? new string[0] : new List<string>(req.Params).GetRange(1, req.Params.Length - 1).ToArray();
            switch (req.Operate)
            {
                case "TESTCON":
                case "CONNECT":
                case "LOADEXAM":
                    return ToCentre(centre, req.Operate, rest, null);
                case "UPLOADDATA":
                    // [sql, table] sends that query's rows, [table] the whole table.
                    string table = rest[rest.Length - 1];
                    using (Db db = OpenSystem())
                        return ToCentre(centre, "UPLOADDATA", null, Serializer.DataSetToByte(db.Query(rest.Length > 1 ? rest[0] : "select * from [" + table + "]", table)));
                case "UPLOADRESULT":
                    using (Db db = OpenSystem())
                    {
                        DataSet results = db.Query(new[] { "select * from Stdnt_ExamInfo where ExamId = @exam" }, new[] { "Stdnt_ExamInfo" }, new[] { new SerialParameter("@exam", rest[0]) });
                        if (results.Tables[0].Rows.Count == 0)
                            return Text("该考试没有考生成绩。");
                        return ToCentre(centre, "UPLOADRESULT", rest, Serializer.DataSetToByte(results));
                    }
                case "DOWNEXAM":
                    return Text(DownloadExam(centre, rest));
            }
            return Error("unknown operation " + req.Operate);
        }

        static byte[] ToCentre(string centre, string operate, string[] prms, byte[] data)
        {
            RequestInfo req = new RequestInfo("CENTRE", operate, null, prms);
            req.Data = data;
            return RequestHandler.SendMsg(centre, CentrePort, req);
        }

        /// <summary>
        /// Takes the exam with its template and bank from the centre: the exam and template rows, the
        /// bank as data\Store_&lt;id&gt;.db with its material and paper folders.
        /// </summary>
        string DownloadExam(string centre, string[] prms)
        {
            byte[] reply = ToCentre(centre, "DOWNEXAM", prms, null);
            if (Encoding.Default.GetString(reply, 0, Math.Min(4, reply.Length)) == "ERR:")
                return Encoding.Default.GetString(reply).Substring(4);
            DataSet ds = Serializer.DataSetFromByte(reply);
            DataRow store = ds.Tables["Store_List"].Rows[0];
            string storeId = store["StoreId"].ToString(), fileName = store["FileName"].ToString();
            string bankFile = MapPath(@"data\Store_" + storeId + ".db");
            File.Delete(bankFile);
            using (Db bank = new Db(bankFile))
            {
                bank.Script("StoreDB.sql");
                foreach (string table in storeTables)
                    bank.ImportInto(ds.Tables[table]);
            }
            string[,] folders = { { @"material\" + Path.GetFileNameWithoutExtension(fileName == "" ? "Store_" + storeId : fileName), @"material\Store_" + storeId }, { @"ExamPage\" + storeId, @"ExamPage\" + storeId } };
            for (int i = 0; i < folders.GetLength(0); i++)
            {
                string zip = Path.Combine(MapPath("temp"), Func.ShortGuid() + ".zip");
                File.WriteAllBytes(zip, RequestHandler.SendMsg(centre, CentrePort, new RequestInfo("FILE", "DOWNFOLDER", null, new[] { folders[i, 0] })));
                FileSystemHelper.DeCompress(zip, MapPath(folders[i, 1]));
                File.Delete(zip);
            }
            store["FileName"] = "Store_" + storeId + ".db";
            store["GroupId"] = "root";
            store["UserId"] = "";
            ds.Tables["Mode_Param"].Columns.Remove("ID");
            using (Db db = OpenSystem())
            {
                db.ExecCommand(new[] { "delete from Mode_Param where ModeId = @mode" }, new[] { new SerialParameter("@mode", ds.Tables["Mode_List"].Rows[0]["ModeId"]) });
                foreach (string table in examTables)
                    db.ImportInto(ds.Tables[table]);
            }
            return "OK";
        }

        /// <summary>
        /// CENTRE, on the centre: the requests that sites relay.
        /// </summary>
        byte[] Centre(RequestInfo req)
        {
            using (Db db = OpenSystem())
            {
                SerialParameter[] pms = { new SerialParameter("@p0", Param(req, 0)), new SerialParameter("@p1", Param(req, 1)) };
                switch (req.Operate)
                {
                    case "TESTCON":
                        return Text("OK");
                    case "CONNECT":
                        // The site's audit status: "" unknown, "0" not yet approved, "1" approved.
                        return Text(db.ExecuteScalar("select AuditState from Schl_BaseInfo where SchoolId = @p0", pms));
                    case "LOADEXAM":
                        // The exams issued to the site (Exam_School status 1 or later), with the status name.
                        return Serializer.DataSetToByte(db.Query(new[] { "select a.ExamId, a.ExamName, a.StartDate, a.EndDate, c.Name from Exam_List a inner join Exam_School b on a.ExamId = b.ExamId left join Code_SchoolStatus c on b.Status = c.ID where b.SchoolId = @p0 and b.Status >= 1 order by a.StartDate" }, new[] { "Exam_List" }, pms));
                    case "DOWNEXAM":
                        if (db.ExecuteScalar("select count(*) from Exam_School where ExamId = @p0 and SchoolId = @p1 and Status >= 1", pms) == "0")
                            return Error("考试中心没有向该考点发布此考试。");
                        DataSet ds = db.Query(new[] {
                            "select * from Exam_List where ExamId = @p0",
                            "select m.* from Mode_List m inner join Exam_List e on m.ModeId = e.ModeId where e.ExamId = @p0",
                            "select p.* from Mode_Param p inner join Exam_List e on p.ModeId = e.ModeId where e.ExamId = @p0",
                            "select s.* from Store_List s inner join Exam_List e on s.StoreId = e.StoreId where e.ExamId = @p0" }, examTables, pms);
                        using (Db bank = Open(ds.Tables["Store_List"].Rows[0]["StoreId"].ToString()))
                            ds.Merge(bank.Query(Array.ConvertAll(storeTables, t => "select * from " + t), storeTables, null));
                        return Serializer.DataSetToByte(ds);
                    case "UPLOADDATA":
                        return Text(ImportSiteRows(db, Serializer.DataSetFromByte(req.Data).Tables[0]));
                    case "UPLOADRESULT":
                        DataTable results = Serializer.DataSetFromByte(req.Data).Tables[0];
                        foreach (DataRow row in results.Rows)
                            db.ExecCommand(new[] { "delete from Stdnt_ExamInfo where ExamId = @p0 and StudentId = @student" }, new[] { pms[0], new SerialParameter("@student", row["StudentId"]) });
                        db.ImportInto(results);
                        return Text("OK");
                }
            }
            return Error("unknown operation " + req.Operate);
        }

        /// <summary>
        /// A site's rows of Schl_BaseInfo or Stdnt_BaseInfo replace the rows the centre holds for
        /// that site; a known site keeps its audit status, a new one is not yet approved.
        /// </summary>
        static string ImportSiteRows(Db db, DataTable rows)
        {
            Dictionary<string, string> audits = new Dictionary<string, string>();
            foreach (DataRow row in rows.Rows)
            {
                SerialParameter[] pms = { new SerialParameter("@school", row["SchoolId"]) };
                if (rows.TableName == "Schl_BaseInfo")
                    audits[row["SchoolId"].ToString()] = db.ExecuteScalar("select AuditState from Schl_BaseInfo where SchoolId = @school", pms);
                db.ExecCommand(new[] { "delete from [" + rows.TableName + "] where SchoolId = @school" }, pms);
            }
            db.ImportInto(rows);
            foreach (KeyValuePair<string, string> audit in audits)
            {
                db.ExecCommand(new[] { "update Schl_BaseInfo set AuditState = @audit where SchoolId = @school" },
                    new[] { new SerialParameter("@audit", audit.Value == "" ? "0" : audit.Value), new SerialParameter("@school", audit.Key) });
            }
            return "OK";
        }
    }
}
