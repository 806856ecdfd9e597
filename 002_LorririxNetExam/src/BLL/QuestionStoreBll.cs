/*
 * Builds SQL text against the Store_List and Mode_List tables and sends it, along with bank files
 * and store requests, through RequestHandler. Reads are filtered by SysEnv.UserRole: an empty
 * role, "1" or "2" sees every bank in a group, and any other role sees only its own rows and
 * unowned rows. Most methods catch exceptions and return the message text in place of their normal
 * string result, so callers must compare against the expected value, such as "OK". Backup and
 * restore share the temp\store_bak folder under SysEnv.AppPath and clear it before use. Every
 * string value placed inside a quoted SQL literal goes through EscapeSql first.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
	public class QuestionStoreBll
	{
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each quote keeps the value inside its literal, so O'Brien becomes O''Brien;
            // a null stays null, and string.Format then renders it as an empty string, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取指定名称前缀的记录数
        /// </summary>
        /// <param name="storeName"></param>
        /// <returns></returns>
        private int getStoreSameNameCount(string storeName)
        {

			// The trailing % matches every name that starts with storeName, so "Math" counts both
			// "Math" and "Math 2".
			string sql = string.Format("select count(StoreName) from Store_List where StoreName like '{0}%'", EscapeSql(storeName));
            string result = RequestHandler.ExecuteScalar(sql);
            return Func.ConvertToInt32(result);
       }
        /// <summary>
        /// 获取题库列表
        /// </summary>
        /// <param name="groupId">分类id</param>
        /// <returns>题库</returns>
        public DataSet getStoreList(string groupId)
        {
            string sql = null;
            // An empty role, "1" or "2" takes the unfiltered branch; any other role value falls to
            // the per-user query.
            if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" ||SysEnv.UserRole=="2")
            {//管理员和匿名用户
                sql = string.Format("select * from Store_List where  GroupId='{0}'", EscapeSql(groupId));
            }
            else
            {//个人
                // Rows with an empty or null UserId are shared banks, so they are shown to every
                // user next to that user's own banks.
                sql = string.Format("select * from Store_List where (UserId = '{0}' or UserId = '' or UserId is null) and GroupId='{1}'", EscapeSql(SysEnv.UserId), EscapeSql(groupId));
            }

            return RequestHandler.ExecuteQuery(sql, "Store_List");
        }

        /// <summary>
        /// 获得除指定题库外的题库列表
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public DataTable getOtherStoreList(string storeId)
        {
            try
            {
                string sql;
                if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2")
                {//管理员身份
                    // Only this branch drops rows with Flag of -1 or lower; the per-user branch
                    // below applies no Flag filter.
                    sql = string.Format("select * from Store_List where StoreId <> '{0}' and Flag>-1", EscapeSql(storeId));
                }
                else
                {//用户身份
                    sql = string.Format("select * from Store_List where StoreId <> '{0}' and (UserId = '{1}' or UserId = '' or UserId is null)", EscapeSql(storeId), EscapeSql(SysEnv.UserId));
                }
                DataSet ds = RequestHandler.ExecuteQuery(sql, "Store_List");
                // Any failure in building, running or reading the query ends in null rather than
                // an exception, so callers must check for null.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 创建系统题库
        /// </summary>
        /// <returns></returns>
       public string CreateSystemStore()
        {
            try
            {
                // On failure the exception message comes back through the same string return, so
                // it cannot be told apart by type from a successful result.
                return RequestHandler.CreateSystemStore();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 创建新题库
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public string CreateNewStore(string userId, string groupId)
        {
            try
            {
                // Each new bank gets the same placeholder name, which the caller is expected to
                // change later through Rename.
                return RequestHandler.CreateNewStore(userId, groupId, "新题库(未命名)");
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 创建新的文件夹
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public int CreateNewFolder(string userId, string groupId)
        {
            try
            {
                string folderId = Func.ShortGuid();
                string foldername = "新文件夹(未命名)";

                // Type = 1 marks the row as a folder rather than a bank, and CreateDate is stored
                // as text such as 2020-03-05. The return is the affected row count from
                // ExecCommand, or -1 if anything throws.
                return RequestHandler.ExecCommand(string.Format("insert into Store_List(StoreId,StoreName,CreateDate,UserId,GroupId,Type) values('{0}','{1}','{2}','{3}','{4}',1)", folderId, foldername, DateTime.Now.ToString("yyyy-MM-dd"), EscapeSql(userId), EscapeSql(groupId)));
            }
            catch (Exception)
            {
                return -1;
            }
        }


        public string AttachStore(string storeName, string storeFileName, string userId, string groupId)
        {
           try
            {
                // Exceptions become the returned string, as in the other create methods.
                return RequestHandler.AttachStore(storeName, storeFileName, userId,groupId);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

        /// <summary>
        /// 题库附加到题库,备份到服务器
        /// </summary>
        /// <param name="storeName"></param>
        /// <param name="storeFile"></param>
        /// <param name="userId"></param>
        /// <param name="prodId"></param>
        /// <returns></returns>
        public string AttachLocalStore(string storeName, string storeFile, string userId, string prodId)
        {
            try
            {
                // The CREATSTORE request must run first, because its reply names the server file
                // that the upload below writes to.
                RequestInfo op = new RequestInfo("DATABASE", "CREATSTORE");
                op.Params = new string[] { userId, "root", storeName };
                // The reply bytes are decoded with the system default encoding; the resulting text
                // is both the return value and part of the remote path, for example a reply of abc
                // gives data\Store_abc.db.
                string result = System.Text.Encoding.Default.GetString(RequestHandler.SendMsg(op));
                RequestHandler.SendFile(storeFile, "data\\Store_" + result + ".db");
                return result;
            }
           catch (Exception ex)
           {
               return ex.Message;
               
           }
        }

        /// <summary>
        /// 题库备份
        /// </summary>
        /// <param name="backFile"></param>
        /// <param name="storeFile"></param>
        /// <returns></returns>
        public bool BackupStore(string backFile, string storeFile)
        {
            if (!string.IsNullOrEmpty(storeFile))
            {
                // A null or empty storeFile skips everything and returns false.
                string backupPath = SysEnv.AppPath + @"\temp\store_bak";
                // The material subfolder is named after the data file without its extension, for
                // example Store_abc.db maps to material\Store_abc.
                string storeFolder = Path.GetFileNameWithoutExtension(storeFile);
                // Leftovers of an earlier restore, or of a backup that failed, are cleared first,
                // so only this bank's files go into the archive.
                FileSystemHelper.DelTree(backupPath);
                // The data file and its material folder are downloaded into the same temp layout
                // that RestoreStore later expects to find under store_bak.
                RequestHandler.DownFile(backupPath + @"\data\" + storeFile, @"data\" + storeFile);
                RequestHandler.DownFolder(backupPath + @"\material", @"material\" + storeFolder);

                FileSystemHelper.Compress2(backupPath, backFile);
                // Temp files are removed once the archive is written; success is judged only by
                // whether backFile now exists.
                FileSystemHelper.DelTree(backupPath);
                return File.Exists(backFile);
            }
            return false;
        }

        /// <summary>
        /// 题库还原
        /// </summary>
        /// <param name="backFile"></param>
        /// <param name="storeFile"></param>
        /// <returns></returns>
        public string RestoreStore(string backFile, string storeFile)
        {
            // An empty storeFile is taken to mean the system bank, which gets the refusal message
            // at the end.
            if (!string.IsNullOrEmpty(storeFile))
            {
                string backupPath = SysEnv.AppPath + @"\temp\store_bak";
                string storeFolder = Path.GetFileNameWithoutExtension(storeFile);

                FileSystemHelper.DelTree(backupPath);
                // The archive is extracted into temp\, and only the presence of a store_bak folder
                // afterwards marks it as a bank backup.
                FileSystemHelper.DeCompress(backFile, SysEnv.AppPath + @"\temp\");
                if (Directory.Exists(backupPath))
                {
                    string[] dataFiles = Directory.GetFiles(backupPath + @"\data");
                    foreach (string file in dataFiles)
                    {
                        // Every file in the data folder is sent to the one target name
                        // data\storeFile, so the backup's own file name does not matter.
                        RequestHandler.SendFile(file, @"data\" + storeFile);
                    }

                    string[] materialFiles = Directory.GetFiles(backupPath + @"\material");
                    foreach (string file in materialFiles)
                    {
                        // Material files keep their own names under material\<storeFolder>, where
                        // storeFolder is the target file name without its extension.
                        RequestHandler.SendFile(file, @"material\" + storeFolder + @"\" + Path.GetFileName(file));
                    }
                    return "OK";
                }
                else
                {
                    return "不是有效的备份文件。";
                }
            }
            return "系统题库不可还原。";
        }
	    
        /// <summary>
        /// 删除题库
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="storeFileName"></param>
        /// <returns></returns>
        public string DelStore(string storeId, string storeFileName)
		{
          // The delete call's result string is passed back unchanged, with no exception handling
          // here.
          return RequestHandler.DeleteStore(storeId,storeFileName);
		}

       /// <summary>
        /// 关闭题库，删除题库记录
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public string AbruptStore(string storeId)
        {
            try
            {
                // The bank is closed before its row is deleted; if Close throws, the row stays and
                // the message is returned.
                RequestHandler.Close(storeId);
                RequestHandler.ExecCommand("delete from Store_List where StoreId = '" + EscapeSql(storeId) + "'");
               // "OK" is returned whatever row count the delete reports, including zero.
               return "OK";

            }
            catch (Exception ex)
            {
               return ex.Message;

            }
        }

        /// <summary>
        /// 复制题库
        /// </summary>
        /// <param name="sourceStoreId"></param>
        /// <param name="targetStoreId"></param>
        /// <returns></returns>
       public string CopyStore(string sourceStoreId, string targetStoreId)
       {
           return RequestHandler.CopyStore(sourceStoreId,targetStoreId);
       }

		/// <summary>
		///是否已被引用
		/// </summary>
		/// <param name="storeId"></param>
		/// <returns></returns>
		public bool IsInUsed(string storeId)
		{
			string sql=string.Format("select count(*) from Mode_List where StoreId = '{0}'",EscapeSql(storeId));
            string result = RequestHandler.ExecuteScalar(sql);
            // A bank counts as used when at least one Mode_List row refers to its StoreId.
            return Func.ConvertToInt32(result) > 0;			
		}

		/// <summary>
		/// 改名
		/// </summary>
		/// <param name="storeId"></param>
		/// <param name="newStoreName"></param>
		/// <returns></returns>
		public bool Rename(string storeId,string newStoreName)
		{
            string sql = string.Format("update Store_List  set StoreName = '{0}' where StoreId = '{1}'",EscapeSql(newStoreName),EscapeSql(storeId));
            // Returns false when no row matches storeId, as well as when the update changes
            // nothing.
            return RequestHandler.ExecCommand(sql)>0;			
		}

        public void SetPwd(string storeId, string password)
        {
            // The password is bound as the @pwd parameter rather than formatted into the text, so
            // EscapeSql is applied only to storeId.
            string sql = string.Format("update Store_List  set passwords = @pwd  where StoreId = '{0}'", EscapeSql(storeId));
            SerialParameter prm = new SerialParameter("@pwd",password);
            RequestHandler.ExecCommand(sql, prm);
        }
        /// <summary>
        /// 设置题库的开放
        /// </summary>
        /// <param name="storeId">题库标识</param>
        /// <param name="flag">开放标识,0-题库被锁定;1-题库开放练习;</param>
        /// <returns>更改结果,收到影响的记录数</returns>
        public int setOpenFlag(string storeId, int flag)
        {
            // The flag is an int and is formatted directly into the statement: 0 locks the bank
            // and 1 opens it for practice.
            string sql = string.Format("update Store_List  set flag = {0}  where StoreId = '{1}'", flag, EscapeSql(storeId));
            // The return is the affected row count, so 0 means no bank has that id.
            return RequestHandler.ExecCommand(sql);
        }

		/// <summary>
		/// 移动数据库到指定分类
		/// </summary>
		/// <param name="arrStoreId"></param>
		/// <param name="groupId"></param>
		public void MoveToGroup(string[] arrStoreId,string groupId)
		{
            // The group id is quoted here, while the IN list is built entirely by Func.AddFormat
            // from the id array.
            string sql = string.Format("update Store_List set GroupId = '{0}' where StoreId in ({1})", EscapeSql(groupId), Func.AddFormat(arrStoreId)); 
            RequestHandler.ExecCommand(sql);
	    }

        /// <summary>
        /// 在Ver3.0中用于转换数据库类型
        /// </summary>
        /// <param name="storeId"></param>
        public void UpgradeStore(string storeId) 
        {
            // The store id is set both on the request and as its only parameter, and the reply
            // from SendMsg is discarded.
            RequestInfo ri = new RequestInfo();
            ri.StoreId = storeId;
            ri.Gate = "DATABASE";
            ri.Operate = "UPGRADESTORE";
            ri.Params = new string[] { storeId };
            RequestHandler.SendMsg(ri);
        }
	}
}
