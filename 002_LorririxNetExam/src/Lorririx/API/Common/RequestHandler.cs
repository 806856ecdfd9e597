/*
 * Client for the exam-site server: each request opens one TCP connection, writes a
 * BinaryFormatter-serialized RequestInfo, half-closes the socket and reads the whole reply as
 * bytes. Database, store and file methods fill in a RequestInfo with a gate, an operation, an
 * optional store ID and string parameters, then send it through Call, which turns an error reply
 * into an exception. Methods built on the string SendMsg overload skip that check and return the
 * server text as it is, error text included. The address and port come from SysEnv at call time,
 * except in the overloads that take them as arguments.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 向考点服务器发送请求：每个请求一个TCP连接，发送序列化的RequestInfo，收回应答的字节。
    /// 出错的应答是以"ERR:"开头的文本，数据库与文件方法据此抛出异常。
    /// </summary>
    public static class RequestHandler
    {
        /// <summary>
        /// Compared with the first bytes of the reply after decoding them with Encoding.Default.
        /// </summary>
        private const string ErrorPrefix = "ERR:";

        #region 发送
        /// <summary>
        /// 发送请求到指定服务器，返回应答的原始字节
        /// </summary>
        public static byte[] SendMsg(string serverIP, int port, RequestInfo req)
        {
            using (TcpClient client = new TcpClient(serverIP, port))
            using (NetworkStream stream = client.GetStream())
            {
                new BinaryFormatter().Serialize(stream, req);
                // Closes only the send side, so the server sees end of stream after the request
                // while the connection stays open for the reply.
                client.Client.Shutdown(SocketShutdown.Send);
                using (MemoryStream reply = new MemoryStream())
                {
                    // Reads until the server closes the connection; the whole reply is buffered in
                    // memory before it is returned.
                    stream.CopyTo(reply);
                    return reply.ToArray();
                }
            }
        }

        /// <summary>
        /// 发送请求到考点服务器，返回应答的原始字节
        /// </summary>
        public static byte[] SendMsg(RequestInfo req)
        {
            return SendMsg(SysEnv.ServerIP, SysEnv.ServerPort, req);
        }

        /// <summary>
        /// 发送请求到考点服务器，返回应答的文本
        /// </summary>
        public static string SendMsg(string gate, string operate, string[] prms)
        {
            // StoreId is null here, and no error check is done, so an error reply comes back as
            // ordinary text starting with the prefix.
            return Encoding.Default.GetString(SendMsg(new RequestInfo(gate, operate, null, prms)));
        }

        /// <summary>
        /// 发送请求；应答为错误时抛出异常
        /// </summary>
        private static byte[] Call(string serverIP, int port, RequestInfo req)
        {
            byte[] reply = SendMsg(serverIP, port, req);
            // Math.Min lets replies shorter than the prefix, such as two bytes, be decoded whole
            // and fail to match instead of reading past the end.
            string head = Encoding.Default.GetString(reply, 0, Math.Min(reply.Length, ErrorPrefix.Length));
            if (head == ErrorPrefix)
                throw new Exception(Encoding.Default.GetString(reply).Substring(ErrorPrefix.Length));
            return reply;
        }

        private static string CallText(RequestInfo req)
        {
            return Encoding.Default.GetString(Call(SysEnv.ServerIP, SysEnv.ServerPort, req));
        }
        #endregion

        #region 数据库
        internal static DataSet ExecuteQuery(string storeId, string[] sqls, string[] tableNames, SerialParameter[] pms = null)
        {
            // Queries and table names are interleaved in pairs: sqls {"a","b"} with names
            // {"T1","T2"} gives {"a","T1","b","T2"}; tableNames needs at least as many items as
            // sqls.
            string[] prms = new string[sqls.Length * 2];
            for (int i = 0; i < sqls.Length; i++)
            {
                prms[i * 2] = sqls[i];
                prms[i * 2 + 1] = tableNames[i];
            }
            RequestInfo req = new RequestInfo("DATABASE", "QUERY", storeId, prms);
            // One parameter set is attached to the whole request and applies to every query in it.
            req.Parameters = pms;
            // Serializer returns null for an empty reply, so callers may receive a null DataSet.
            return Serializer.DataSetFromByte(Call(SysEnv.ServerIP, SysEnv.ServerPort, req));
        }

        internal static string ExecuteScalar(string storeId, string sql, SerialParameter[] pms)
        {
            RequestInfo req = new RequestInfo("DATABASE", "SCALAR", storeId, new string[] { sql });
            req.Parameters = pms;
            return CallText(req);
        }

        internal static int ExecCommand(string serverIP, int port, string storeId, string[] sqls, SerialParameter[] pms)
        {
            RequestInfo req = new RequestInfo("DATABASE", "COMMAND", storeId, sqls);
            req.Parameters = pms;
            // The reply text holds the affected-row count and is converted to an int.
            return Func.ConvertToInt32(Encoding.Default.GetString(Call(serverIP, port, req)));
        }

        internal static int ImportInto(string storeId, DataTable tbl)
        {
            DataSet ds = new DataSet();
            // Copy is used because a DataTable can belong to only one DataSet; adding tbl itself
            // fails if it already has one, and it would otherwise change the caller's table.
            ds.Tables.Add(tbl.Copy());
            RequestInfo req = new RequestInfo("DATABASE", "IMPORTINTO", storeId, null);
            // The table travels as schema-bearing XML in Data, and Params stays null for this
            // operation.
            req.Data = Serializer.DataSetToByte(ds);
            return Func.ConvertToInt32(CallText(req));
        }

        /// <summary>
        /// 查询系统数据库
        /// </summary>
        public static DataSet ExecuteQuery(string sql, string tableName)
        {
            // A null store ID addresses the system database; the other public database overloads
            // below use it the same way.
            return ExecuteQuery(null, new string[] { sql }, new string[] { tableName });
        }

        /// <summary>
        /// 带参数的查询
        /// </summary>
        public static DataSet ExecuteQuery(string sql, string tableName, params SerialParameter[] pms)
        {
            return ExecuteQuery(null, new string[] { sql }, new string[] { tableName }, pms);
        }

        /// <summary>
        /// 多条查询，第i条填入第i个表
        /// </summary>
        public static DataSet ExecuteQuery(string[] sqls, string[] tableNames)
        {
            return ExecuteQuery(null, sqls, tableNames);
        }

        /// <summary>
        /// 查询单个值；无结果为空串
        /// </summary>
        public static string ExecuteScalar(string sql)
        {
            return ExecuteScalar(null, sql, null);
        }

        /// <summary>
        /// 执行一条命令，返回受影响的行数
        /// </summary>
        public static int ExecCommand(string sql)
        {
            return ExecCommand(new string[] { sql });
        }

        /// <summary>
        /// 在一个事务中执行多条命令，返回受影响的总行数
        /// </summary>
        public static int ExecCommand(string[] sqls)
        {
            return ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, null, sqls, null);
        }

        /// <summary>
        /// 执行带参数的命令
        /// </summary>
        public static int ExecCommand(string sql, params SerialParameter[] pms)
        {
            return ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, null, new string[] { sql }, pms);
        }

        /// <summary>
        /// 在指定服务器（如考试中心）的系统数据库上执行命令
        /// </summary>
        public static int ExecCommand(string serverIP, int port, string sql)
        {
            return ExecCommand(serverIP, port, null, new string[] { sql }, null);
        }

        /// <summary>
        /// 把表中全部行写入系统数据库的同名表，返回写入的行数
        /// </summary>
        public static int ImportInto(DataTable tbl)
        {
            return ImportInto(null, tbl);
        }

        /// <summary>
        /// 备份系统数据库到 data_bak
        /// </summary>
        public static string BackupSysDataBase()
        {
            return SendMsg("DATABASE", "BACKUP", null);
        }

        /// <summary>
        /// 用服务器上的备份文件还原系统数据库
        /// </summary>
        public static string RestoreDataBase(string serverPath)
        {
            return SendMsg("DATABASE", "RESTORE", new string[] { serverPath });
        }

        /// <summary>
        /// 上传本地备份文件到服务器的临时路径，再还原系统数据库
        /// </summary>
        public static string RestoreDataBase(string localFile, string serverTempPath)
        {
            string result = SendFile(localFile, serverTempPath);
            // The restore runs only when the upload reply is exactly "OK"; any other reply text is
            // returned unchanged.
            return result == "OK" ? RestoreDataBase(serverTempPath) : result;
        }
        #endregion

        #region 题库
        /// <summary>
        /// 创建系统题库（题目存于系统数据库），返回其ID
        /// </summary>
        public static string CreateSystemStore()
        {
            // Uses the two-argument constructor, so StoreId and Params are both null.
            return CallText(new RequestInfo("DATABASE", "CREATESYSSTORE"));
        }

        /// <summary>
        /// 创建空题库，返回新题库的ID
        /// </summary>
        public static string CreateNewStore(string userId, string groupId, string storeName)
        {
            // The server reads parameters by position: userId, groupId, storeName. AttachStore
            // uses a different order.
            return CallText(new RequestInfo("DATABASE", "CREATSTORE", null, new string[] { userId, groupId, storeName }));
        }

        /// <summary>
        /// 把服务器 data 目录下已有的题库文件附加为题库，返回新题库的ID
        /// </summary>
        public static string AttachStore(string storeName, string storeFileName, string userId, string groupId)
        {
            return CallText(new RequestInfo("DATABASE", "ATTACHSTORE", null, new string[] { storeName, storeFileName, userId, groupId }));
        }

        /// <summary>
        /// 删除题库：记录、数据文件与素材目录
        /// </summary>
        public static string DeleteStore(string storeId, string storeFileName)
        {
            return SendMsg("DATABASE", "DELSTORE", new string[] { storeId, storeFileName });
        }

        /// <summary>
        /// 关闭题库
        /// </summary>
        public static void Close(string storeId)
        {
            // The ID is sent both as StoreId and as the only parameter; the reply text is
            // discarded, but an error reply still throws.
            CallText(new RequestInfo("DATABASE", "CLOSESTORE", storeId, new string[] { storeId }));
        }

        /// <summary>
        /// 把源题库的题目与知识点复制到目标题库
        /// </summary>
        public static string CopyStore(string sourceStoreId, string targetStoreId)
        {
            return SendMsg("DATABASE", "COPYSTORE", new string[] { sourceStoreId, targetStoreId });
        }
        #endregion

        #region 文件
        /// <summary>
        /// 上传文件；成功为"OK"
        /// </summary>
        public static string SendFile(string localPath, string remotePath)
        {
            RequestInfo req = new RequestInfo("FILE", "UPLOAD", null, new string[] { remotePath });
            // The whole file is read into memory and sent in one request.
            req.Data = File.ReadAllBytes(localPath);
            return CallText(req);
        }

        /// <summary>
        /// 下载文件；服务器上没有该文件时抛出异常，本地不留文件
        /// </summary>
        public static void DownFile(string localPath, string remotePath)
        {
            // The request runs before anything touches the disk, so an error reply throws before
            // any local directory or file is created.
            byte[] content = Call(SysEnv.ServerIP, SysEnv.ServerPort, new RequestInfo("FILE", "DOWNLOAD", null, new string[] { remotePath }));
            // GetFullPath gives a relative file name with no folder part a real parent directory
            // to create.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localPath)));
            File.WriteAllBytes(localPath, content);
        }

        /// <summary>
        /// 下载文件夹的全部内容到本地文件夹；服务器上没有该文件夹时本地文件夹为空
        /// </summary>
        public static void DownFolder(string localDir, string remoteDir)
        {
            byte[] zip = Call(SysEnv.ServerIP, SysEnv.ServerPort, new RequestInfo("FILE", "DOWNFOLDER", null, new string[] { remoteDir }));
            // The zip bytes go to a temporary file because extraction works from a file path.
            string zipFile = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(zipFile, zip);
                FileSystemHelper.DeCompress(zipFile, localDir);
            }
            finally
            {
                // Runs even when extraction throws, so the temporary zip does not remain on disk.
                File.Delete(zipFile);
            }
        }

        /// <summary>
        /// 服务器文件夹中符合名称的文件："名称:大小|名称:大小"；没有时为空串
        /// </summary>
        public static string GetFileList(string remoteDir, string pattern)
        {
            // No error check; the reply text is returned as it is.
            return SendMsg("FILE", "GETFILELIST", new string[] { remoteDir, pattern });
        }
        #endregion
    }
}
