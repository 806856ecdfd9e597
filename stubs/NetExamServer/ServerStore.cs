// Stand-in server (see Program.cs): the bank operations of the DATABASE gate.
using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;

namespace NetExamServer
{
    public partial class Server
    {
        static readonly string[] bankTables = { "Store_KownPoint", "Store_Questions", "Store_OprateStep" };

        byte[] Store(RequestInfo req)
        {
            switch (req.Operate)
            {
                case "CREATESYSSTORE":
                    using (Db sys = OpenSystem())
                    {
                        string id = sys.ExecuteScalar("select StoreId from Store_List where Type = 0 and ifnull(FileName,'') = '' limit 1", null);
                        if (id == string.Empty)
                        {
                            id = Func.ShortGuid();
                            AddStore(sys, id, "系统题库", "", "", "root");
                        }
                        return Text(id);
                    }
                case "CREATSTORE":
                    {
                        // Params: user, folder, name. The bank's file is Store_<id>.db; a later upload may replace it.
                        string id = Func.ShortGuid();
                        using (Db bank = new Db(MapPath(@"data\Store_" + id + ".db")))
                            bank.Script("StoreDB.sql");
                        using (Db sys = OpenSystem())
                            AddStore(sys, id, Param(req, 2), "Store_" + id + ".db", Param(req, 0), Param(req, 1));
                        return Text(id);
                    }
                case "ATTACHSTORE":
                    {
                        // Params: name, file under data\, user, folder.
                        string file = Path.GetFileName(Param(req, 1));
                        if (!File.Exists(MapPath(@"data\" + file)))
                            return Error("题库文件不存在：" + file);
                        using (Db sys = OpenSystem())
                        {
                            if (sys.ExecuteScalar("select count(*) from Store_List where FileName = @file collate nocase", new[] { new SerialParameter("@file", file) }) != "0")
                                return Error("题库文件已被其他题库使用：" + file);
                            using (Db bank = new Db(MapPath(@"data\" + file)))
                                bank.Script("StoreDB.sql");
                            string id = Func.ShortGuid();
                            AddStore(sys, id, Param(req, 0), file, Param(req, 2), Param(req, 3));
                            return Text(id);
                        }
                    }
                case "UPGRADESTORE":
                    using (Db bank = Open(Param(req, 0)))
                        bank.Upgrade("StoreDB.sql");
                    return Text("OK");
                case "CLOSESTORE":
                    // Connections live for one request only, so there is nothing left open.
                    return Text("OK");
                case "DELSTORE":
                    {
                        string file = Path.GetFileName(Param(req, 1) ?? "");
                        using (Db sys = OpenSystem())
                            sys.ExecCommand(new[] { "delete from Store_List where StoreId = @id" }, new[] { new SerialParameter("@id", Param(req, 0)) });
                        if (file != string.Empty)
                        {
                            File.Delete(MapPath(@"data\" + file));
                            FileSystemHelper.DelTree(MapPath(@"material\" + Path.GetFileNameWithoutExtension(file)));
                        }
                        return Text("OK");
                    }
                case "COPYSTORE":
                    using (Db source = Open(Param(req, 0)))
                    using (Db target = Open(Param(req, 1)))
                        CopyQuestions(source, target);
                    FileSystemHelper.CopyDirectory(MapPath(@"material\Store_" + Param(req, 0)), MapPath(@"material\Store_" + Param(req, 1)));
                    return Text("OK");
            }
            return Error("unknown operation " + req.Operate);
        }

        static void AddStore(Db sys, string id, string name, string file, string userId, string groupId)
        {
            sys.ExecCommand(new[] { "insert into Store_List(StoreId,StoreName,CreateDate,UserId,GroupId,Type,Flag,FileName) values(@id,@name,@date,@user,@group,0,0,@file)" },
                new[] { new SerialParameter("@id", id), new SerialParameter("@name", name), new SerialParameter("@date", DateTime.Now.ToString("yyyy-MM-dd")),
                        new SerialParameter("@user", userId ?? ""), new SerialParameter("@group", groupId ?? "root"), new SerialParameter("@file", file) });
        }

        /// <summary>
        /// Adds the source bank's knowledge points that the target lacks, its questions and their
        /// steps to the target bank; the questions get new ids there.
        /// </summary>
        static void CopyQuestions(Db source, Db target)
        {
            DataSet ds = source.ExecuteQuery(Array.ConvertAll(bankTables, t => "select * from " + t), bankTables);
            foreach (DataRow point in ds.Tables["Store_KownPoint"].Select())
            {
                if (target.ExecuteScalar("select count(*) from Store_KownPoint where DM = @dm", new[] { new SerialParameter("@dm", point["DM"].ToString()) }) != "0")
                    point.Delete();
            }
            target.ImportInto(ds.Tables["Store_KownPoint"]);
            DataTable steps = ds.Tables["Store_OprateStep"];
            foreach (DataRow question in ds.Tables["Store_Questions"].Rows)
            {
                string oldId = question["QuesId"].ToString();
                DataTable one = ds.Tables["Store_Questions"].Clone();
                one.Rows.Add(question.ItemArray);
                one.Columns.Remove("QuesId");
                target.ImportInto(one);
                string newId = target.ExecuteScalar("select last_insert_rowid()", null);
                DataTable own = steps.Clone();
                foreach (DataRow step in steps.Select("QuesId = " + oldId))
                    own.Rows.Add(step.ItemArray);
                foreach (DataRow step in own.Rows)
                    step["QuesId"] = newId;
                if (own.Rows.Count > 0)
                    target.ImportInto(own);
            }
        }
    }
}
