/*
 * Local SQLite database file that is opened on first use and kept open until Close. CreateNewStore
 * deletes and rebuilds the file from two embedded scripts. ExecuteQuery fills one DataSet table
 * per query, and ImportInto upserts a DataTable's rows into the table with the same name. Every
 * member shares one lazily created connection.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 本地的SQLite数据库文件（如考试包中的 ExamInfo.db）
    /// </summary>
    public class SQLiteStore
    {
        private readonly string fileName;
        /// <summary>
        /// Null means closed; Connection opens it again on its next use.
        /// </summary>
        private SqliteConnection connection;

        public SQLiteStore(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 打开的连接
        /// </summary>
        protected SqliteConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    // The path is made absolute here, so a relative name is resolved against the
                    // current directory at the moment the connection opens.
                    connection = new SqliteConnection("Data Source=" + Path.GetFullPath(fileName) + ";Version=3;");
                    connection.Open();
                }
                return connection;
            }
        }

        /// <summary>
        /// 新建数据库文件，建立系统库与题库的全部表
        /// </summary>
        public void CreateNewStore()
        {
            // The connection is closed first so the file is not held open when it is deleted.
            Close();
            if (File.Exists(fileName))
                File.Delete(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            // Running the first script opens a new connection, which creates the empty file; the
            // system tables are created before the store tables.
            RunScript("SysDB.sql");
            RunScript("StoreDB.sql");
        }

        /// <summary>
        /// 执行随程序发布的建表脚本（SysDB.sql 或 StoreDB.sql）
        /// </summary>
        protected void RunScript(string scriptName)
        {
            // The manifest resource name must match scriptName exactly; the whole script is passed
            // as the text of one command.
            using (Stream s = typeof(SQLiteStore).Assembly.GetManifestResourceStream(scriptName))
            using (StreamReader reader = new StreamReader(s, Encoding.UTF8))
            using (SqliteCommand cmd = new SqliteCommand(reader.ReadToEnd(), Connection))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 多条查询，第i条填入第i个表
        /// </summary>
        public DataSet ExecuteQuery(string[] sqls, string[] tableNames)
        {
            DataSet ds = new DataSet();
            for (int i = 0; i < sqls.Length; i++)
            {
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(sqls[i], Connection))
                {
                    // Each query fills its own named table in the same DataSet.
                    adapter.Fill(ds, tableNames[i]);
                }
            }
            return ds;
        }

        /// <summary>
        /// 把表中全部行写入同名表（同一主键的行被替换），只写两边都有的列；返回写入的行数
        /// </summary>
        public int ImportInto(DataTable tbl)
        {
            List<string> target = new List<string>();
            // table_info returns one row per column; a missing table returns no rows, which ends
            // in the exception below.
            using (SqliteCommand cmd = new SqliteCommand("pragma table_info([" + tbl.TableName + "])", Connection))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    target.Add(reader["name"].ToString().ToLowerInvariant());
            }
            List<DataColumn> columns = new List<DataColumn>();
            foreach (DataColumn col in tbl.Columns)
            {
                // Column names are matched without regard to case, and columns on only one side
                // are skipped.
                if (target.Contains(col.ColumnName.ToLowerInvariant()))
                    columns.Add(col);
            }
            if (columns.Count == 0)
                throw new DataException("表 " + tbl.TableName + " 不存在或没有相同的列。");

            StringBuilder names = new StringBuilder(), values = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                // Example: shared columns ID and Name give "insert or replace into
                // [T]([ID],[Name]) values(@p0,@p1)".
                names.Append(i > 0 ? "," : "").Append("[").Append(columns[i].ColumnName).Append("]");
                values.Append(i > 0 ? "," : "").Append("@p").Append(i);
            }
            int count = 0;
            using (SqliteTransaction tran = Connection.BeginTransaction())
            using (SqliteCommand cmd = new SqliteCommand(string.Format("insert or replace into [{0}]({1}) values({2})", tbl.TableName, names, values), Connection, tran))
            {
                foreach (DataRow row in tbl.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    // One prepared command is reused, so the parameters are rebuilt for each row.
                    cmd.Parameters.Clear();
                    for (int i = 0; i < columns.Count; i++)
                        cmd.Parameters.AddWithValue("@p" + i, row[columns[i]]);
                    // Sums the rows each statement reports as changed.
                    count += cmd.ExecuteNonQuery();
                }
                // If a row fails before this point, disposing the transaction rolls back every row
                // inserted so far.
                tran.Commit();
            }
            return count;
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void Close()
        {
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                // Resetting the field lets the store be reused; the next access opens a new
                // connection.
                connection = null;
            }
        }
    }
}
