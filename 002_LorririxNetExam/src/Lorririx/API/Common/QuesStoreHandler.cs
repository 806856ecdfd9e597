/*
 * Binds one question-store ID to RequestHandler's database calls. Each method forwards its SQL,
 * parameters or table to the matching RequestHandler method, with the stored ID as the target
 * store. The server address is read from SysEnv on every call, not when the handler is created.
 */
using System.Data;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 一个题库的数据库请求：与RequestHandler相同，只是发往该题库（系统题库即系统数据库）
    /// </summary>
    public class QuesStoreHandler
    {
        /// <summary>
        /// Passed through as the store ID on every request; the public RequestHandler methods for
        /// the system database pass null in this slot.
        /// </summary>
        private readonly string storeId;

        public QuesStoreHandler(string storeId)
        {
            this.storeId = storeId;
        }

        public DataSet ExecuteQuery(string sql, string tableName)
        {
            // A single query is wrapped in one-element arrays, so the result DataSet holds one
            // table named tableName.
            return RequestHandler.ExecuteQuery(storeId, new string[] { sql }, new string[] { tableName });
        }

        public DataSet ExecuteQuery(string[] sqls, string[] tableNames)
        {
            return RequestHandler.ExecuteQuery(storeId, sqls, tableNames);
        }

        public string ExecuteScalar(string sql)
        {
            return RequestHandler.ExecuteScalar(storeId, sql, null);
        }

        /// <summary>
        /// 带参数；可含多条语句（如 insert…;select last_insert_rowid()），返回最后一条的值
        /// </summary>
        public string ExecuteScalar(string sql, SerialParameter[] pms)
        {
            return RequestHandler.ExecuteScalar(storeId, sql, pms);
        }

        public int ExecCommand(string sql)
        {
            return ExecCommand(new string[] { sql });
        }

        public int ExecCommand(string[] sqls)
        {
            // Goes through RequestHandler's overload that takes an explicit server address, filled
            // with the current SysEnv values, so commands reach the same server as the other
            // calls.
            return RequestHandler.ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, storeId, sqls, null);
        }

        public int ExecCommand(string sql, SerialParameter[] pms)
        {
            return RequestHandler.ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, storeId, new string[] { sql }, pms);
        }

        public int ImportInto(DataTable tbl)
        {
            return RequestHandler.ImportInto(storeId, tbl);
        }
    }
}
