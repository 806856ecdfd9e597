// Stand-in server (see Program.cs): one SQLite database, the system database or a bank.
using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;
using Mono.Data.Sqlite;

namespace NetExamServer
{
    public class Db : SQLiteStore, IDisposable
    {
        public Db(string fileName) : base(fileName)
        {
        }

        public void Dispose()
        {
            Close();
        }

        public void Script(string scriptName)
        {
            RunScript(scriptName);
        }

        /// <summary>
        /// Runs the script, then adds each column of the script's tables that this database's table lacks.
        /// </summary>
        public void Upgrade(string scriptName)
        {
            Script(scriptName);
            string fresh = Path.GetTempFileName();
            try
            {
                using (Db model = new Db(fresh))
                {
                    model.Script(scriptName);
                    foreach (DataRow table in model.Query("select name from sqlite_master where type = 'table' and name not like 'sqlite%'", "t").Tables[0].Rows)
                    {
                        string info = "pragma table_info([" + table[0] + "])";
                        DataTable have = Query(info, "c").Tables[0];
                        foreach (DataRow col in model.Query(info, "c").Tables[0].Rows)
                        {
                            if (have.Select("name = '" + col["name"] + "'").Length == 0)
                                ExecCommand(new[] { string.Format("alter table [{0}] add column [{1}] {2}", table[0], col["name"], col["type"]) }, null);
                        }
                    }
                }
            }
            finally
            {
                File.Delete(fresh);
            }
        }

        SqliteCommand Command(string sql, SerialParameter[] pms, SqliteTransaction tran)
        {
            SqliteCommand cmd = new SqliteCommand(sql, Connection, tran);
            if (pms != null)
            {
                foreach (SerialParameter p in pms)
                    cmd.Parameters.AddWithValue(p.Name, (object)p.Value ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>
        /// The first column of the last statement's first row; "" when there is none.
        /// </summary>
        public string ExecuteScalar(string sql, SerialParameter[] pms)
        {
            using (SqliteTransaction tran = Connection.BeginTransaction())
            using (SqliteCommand cmd = Command(sql, pms, tran))
            {
                string result = string.Empty;
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0 && reader.Read())
                            result = reader.IsDBNull(0) ? string.Empty : reader.GetValue(0).ToString();
                    } while (reader.NextResult());
                }
                tran.Commit();
                return result;
            }
        }

        /// <summary>
        /// All statements in one transaction; the total of the rows they changed.
        /// </summary>
        public int ExecCommand(string[] sqls, SerialParameter[] pms)
        {
            int count = 0;
            using (SqliteTransaction tran = Connection.BeginTransaction())
            {
                foreach (string sql in sqls)
                {
                    using (SqliteCommand cmd = Command(sql, pms, tran))
                        count += cmd.ExecuteNonQuery();
                }
                tran.Commit();
            }
            return count;
        }

        public DataSet Query(string sql, string tableName)
        {
            return Query(new[] { sql }, new[] { tableName }, null);
        }

        public DataSet Query(string[] sqls, string[] tableNames, SerialParameter[] pms)
        {
            DataSet ds = new DataSet();
            for (int i = 0; i < sqls.Length; i++)
            {
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(Command(sqls[i], pms, null)))
                    adapter.Fill(ds, tableNames[i]);
            }
            return ds;
        }
    }
}
