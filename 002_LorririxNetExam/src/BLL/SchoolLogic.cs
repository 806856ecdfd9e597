/*
 * Site-level administration of the server's SQLite database, all through RequestHandler. It loads
 * the settings page's three tables, saves site information and system parameters, clears chosen
 * data, initializes the system and upgrades store schemas. setSysParam overwrites a value with
 * replace into, while resetSysParam uses insert or ignore so existing values survive.
 * DataInitialize deletes store files first and stops at the first refusal, before any table is
 * emptied. It then empties the remaining tables and restores the four default parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考点管理：考点信息、系统参数、数据清理、初始化与升级
    /// </summary>
    public static class SchoolLogic
    {
        /// <summary>
        /// 系统参数及其默认值
        /// </summary>
        private static readonly string[,] defaultParams = { { "AutoBakSpan", "0" }, { "ErrLogFlag", "0" }, { "RegistOpenFlag", "0" }, { "ClosePwdFlag", "0" } };

        /// <summary>
        /// 系统设置页的数据：表 Schl_Baseinfo、Sys_User、Sys_Param
        /// </summary>
        public static DataSet InitializeLoad()
        {
            // limit 1 returns only the lowest-Id site row, which the settings page edits as the
            // single site record.
            return RequestHandler.ExecuteQuery(
                new string[] { "select * from Schl_BaseInfo order by Id limit 1", UserDal.UserListSql, "select ParaName, ParaValue from Sys_Param" },
                new string[] { "Schl_Baseinfo", "Sys_User", "Sys_Param" });
        }

        /// <summary>
        /// 保存考点信息：没有行号时新增并记下行号，否则更新该行
        /// </summary>
        public static bool setSchoolInfo(SchoolEntity school)
        {
            // Both statements get all six parameters; the insert simply leaves @id unused.
            SerialParameter[] pms = {
                new SerialParameter("@id", school.ID), new SerialParameter("@schoolId", school.SchoolId), new SerialParameter("@name", school.SchoolName),
                new SerialParameter("@executer", school.Executer), new SerialParameter("@address", school.Address), new SerialParameter("@phone", school.Phone) };
            if (string.IsNullOrEmpty(school.ID))
            {
                // The insert and select last_insert_rowid() run in one ExecuteScalar call. The new
                // row id is kept in school.ID so the next save updates that row.
                school.ID = RequestHandler.ExecuteScalar(null, "insert into Schl_BaseInfo(SchoolId, SchoolName, Executer, Address, Telephone) values(@schoolId, @name, @executer, @address, @phone); select last_insert_rowid()", pms);
                return school.ID != string.Empty;
            }
            // Succeeds only if a row changed, for example false when the Id no longer exists.
            return RequestHandler.ExecCommand("update Schl_BaseInfo set SchoolId = @schoolId, SchoolName = @name, Executer = @executer, Address = @address, Telephone = @phone where Id = @id", pms) > 0;
        }

        /// <summary>
        /// 保存一个系统参数
        /// </summary>
        public static void setSysParam(string paraName, string paraValue)
        {
            RequestHandler.ExecCommand("replace into Sys_Param(ParaName, ParaValue) values(@name, @value)",
                new SerialParameter("@name", paraName), new SerialParameter("@value", paraValue));
        }

        /// <summary>
        /// 补上缺少的系统参数（取默认值），已有的不变
        /// </summary>
        public static void resetSysParam()
        {
            // GetLength(0) counts the name/value pairs: four here.
            for (int i = 0; i < defaultParams.GetLength(0); i++)
            {
                RequestHandler.ExecCommand("insert or ignore into Sys_Param(ParaName, ParaValue) values(@name, @value)",
                    new SerialParameter("@name", defaultParams[i, 0]), new SerialParameter("@value", defaultParams[i, 1]));
            }
        }

        /// <summary>
        /// 清空所选的数据：考点信息、考生信息、考试成绩、试卷模板、考试信息、考试答卷
        /// </summary>
        public static void EmptyData(bool siteInfo, bool student, bool result, bool paperMode, bool examInfo, bool paper)
        {
            List<string> sqls = new List<string>();
            if (siteInfo)
                sqls.Add("delete from Schl_BaseInfo");
            if (student)
                sqls.AddRange(new string[] { "delete from Stdnt_BaseInfo", "delete from Stdnt_Group", "delete from Sys_User_Group", "delete from Stdnt_ExamInfo" });
            if (result)
                sqls.Add("update Stdnt_ExamInfo set Score = null, IsJudge = '0'");
            if (paperMode)
                sqls.AddRange(new string[] { "delete from Mode_List", "delete from Mode_Param" });
            if (examInfo)
                sqls.AddRange(new string[] { "delete from Exam_List", "delete from Exam_Time", "delete from Exam_School", "delete from exam_group", "delete from Stdnt_ExamInfo" });
            if (paper)
                sqls.Add("update Stdnt_ExamInfo set Answer = null");
            // With every flag false nothing is sent; otherwise the statements go as one batch in
            // the order added.
            if (sqls.Count > 0)
                RequestHandler.ExecCommand(sqls.ToArray());
        }

        /// <summary>
        /// 系统初始化：删除全部题库与系统数据库中的数据（题型与状态代码除外），系统参数恢复默认
        /// </summary>
        public static void DataInitialize()
        {
            // Only stores (Type 0) with a non-empty FileName have a file to delete.
            foreach (DataRow row in RequestHandler.ExecuteQuery("select StoreId, FileName from Store_List where Type = 0 and ifnull(FileName, '') <> ''", "Store_List").Tables[0].Rows)
            {
                string reply = RequestHandler.DeleteStore(row["StoreId"].ToString(), row["FileName"].ToString());
                // Stops at the first reply other than "OK". Earlier deletions stay done and no
                // table has been cleared yet.
                if (reply != "OK")
                    throw new Exception(reply);
            }
            List<string> sqls = new List<string>();
            // Lists user tables from sqlite_master, leaving out SQLite's internal tables and the
            // three code tables. Each name is bracketed in the delete.
            foreach (DataRow row in RequestHandler.ExecuteQuery("select name from sqlite_master where type = 'table' and name not like 'sqlite%' and name not in ('Store_QuestionType', 'Code_SchoolStatus', 'Sys_Role')", "Tables").Tables[0].Rows)
                sqls.Add("delete from [" + row[0] + "]");
            RequestHandler.ExecCommand(sqls.ToArray());
            // Sys_Param was just emptied, so every default parameter is inserted again.
            resetSysParam();
        }

        /// <summary>
        /// 数据升级：每个题库的表结构升到当前版本
        /// </summary>
        public static void DatabaseUpgrade()
        {
            foreach (DataRow row in RequestHandler.ExecuteQuery("select StoreId from Store_List where Type = 0", "Store_List").Tables[0].Rows)
                UpgradeStore(row["StoreId"].ToString());
        }

        /// <summary>
        /// 升级一个题库：先做旧题库的修补（含旧成绩填入 Result），再补齐当前版本的表结构
        /// </summary>
        public static void UpgradeStore(string storeId)
        {
            // Order matters: UpdateSchema runs before UpgradeStore brings the store to the current
            // schema.
            new QuestionBll().UpdateSchema(storeId);
            new QuestionStoreBll().UpgradeStore(storeId);
        }
    }
}
