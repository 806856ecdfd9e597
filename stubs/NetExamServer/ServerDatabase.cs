// Stand-in server (see Program.cs): the DATABASE gate, on data\SysDB.db and the banks data\<FileName>.
using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;

namespace NetExamServer
{
    public partial class Server
    {
        string SystemFile
        {
            get { return Path.Combine(Root, "data", "SysDB.db"); }
        }

        /// <summary>
        /// Makes the system database from SysDB.sql and StoreDB.sql (it holds the system bank too),
        /// or adds what it lacks.
        /// </summary>
        void MakeSystem()
        {
            using (Db db = OpenSystem())
            {
                db.Script("SysDB.sql");
                db.Script("StoreDB.sql");
            }
        }

        public Db OpenSystem()
        {
            return new Db(SystemFile);
        }

        /// <summary>
        /// The database of a bank: none given, or a bank whose FileName is empty, is the system database.
        /// </summary>
        public Db Open(string storeId)
        {
            if (string.IsNullOrEmpty(storeId))
                return OpenSystem();
            string fileName = "Store_" + storeId + ".db";
            using (Db sys = OpenSystem())
            {
                DataTable row = sys.Query(string.Format("select FileName from Store_List where StoreId = '{0}'", storeId.Replace("'", "''")), "Store_List").Tables[0];
                if (row.Rows.Count > 0)
                {
                    fileName = row.Rows[0][0].ToString();
                    if (fileName == string.Empty)
                        return OpenSystem();
                }
            }
            string path = MapPath(@"data\" + fileName);
            if (!File.Exists(path))
                throw new FileNotFoundException("题库文件不存在：" + fileName);
            return new Db(path);
        }

        byte[] Database(RequestInfo req)
        {
            switch (req.Operate)
            {
                case "QUERY":
                case "SCALAR":
                case "COMMAND":
                case "IMPORTINTO":
                    using (Db db = Open(req.StoreId))
                        return Sql(db, req);
                case "BACKUP":
                    File.Copy(SystemFile, Path.Combine(MapPath("data_bak"), DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak"), true);
                    return Text("OK");
                case "RESTORE":
                    string bak = MapPath(Param(req, 0));
                    if (!File.Exists(bak))
                        return Text("备份文件不存在。");
                    if (!IsDatabase(bak))
                        return Text("备份文件不是数据库。");
                    File.Copy(bak, SystemFile, true);
                    MakeSystem();
                    return Text("OK");
            }
            return Store(req);
        }

        /// <summary>
        /// Whether the file is an SQLite database that holds tables.
        /// </summary>
        static bool IsDatabase(string file)
        {
            try
            {
                using (Db db = new Db(file))
                    return db.ExecuteScalar("select count(*) from sqlite_master where type = 'table'", null) != "0";
            }
            catch (Exception)
            {
                return false;
            }
        }

        static byte[] Sql(Db db, RequestInfo req)
        {
            switch (req.Operate)
            {
                case "QUERY":
                    string[] sqls = new string[req.Params.Length / 2], tables = new string[req.Params.Length / 2];
                    for (int i = 0; i < sqls.Length; i++)
                    {
                        sqls[i] = req.Params[i * 2];
                        tables[i] = req.Params[i * 2 + 1];
                    }
                    return Serializer.DataSetToByte(db.Query(sqls, tables, req.Parameters));
                case "SCALAR":
                    return Text(db.ExecuteScalar(req.Params[0], req.Parameters));
                case "COMMAND":
                    return Text(db.ExecCommand(req.Params, req.Parameters).ToString());
                default:
                    return Text(db.ImportInto(Serializer.DataSetFromByte(req.Data).Tables[0]).ToString());
            }
        }
    }
}
