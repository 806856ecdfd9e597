/*
 * Organizes exams: it reads the trees and lists the exam screens show, writes exam, sitting,
 * school and enrollment rows, and moves whole exams between databases and servers. Most methods
 * build SQL text and run it through RequestHandler, which returns a DataSet or an integer result.
 * SqlText doubles single quotes in the values it wraps. Students are scheduled by
 * getNoExamStudents followed by GenExamTime, which continues seat numbers after the highest one
 * already given. ExportExam packs an exam, its paper mode and its question store into a compressed
 * folder around an ExamInfo.db file, and ImportExam and ImportExamData unpack that folder. The
 * class keeps no state of its own and reads role, group and user from SysEnv.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorririx.API.Common;
using System.IO;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考试下发任务类
    /// 功能：组织考试任务，包括：考试时间及状态控制。考试下发
    /// </summary>
    public class ExamIssueLogic
    {
        /// <summary>
        /// 取得组织考试的初始化数据（用于做树）
        /// </summary>
        /// <returns></returns>
        public static DataSet getInitialData()
        {
   	        string[] strSql = null;
            DataSet dsTmp = null;

             // An empty role, role "1" or role "6" loads every Mode_List row. Any other role loads
             // only modes whose UserId is its own, empty or null. Both branches load the same
             // three tables under the same names, so the loop below can rely on Stdnt_Group and
             // Stdnt_Person being present.
             if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole =="6")   //系统管理员或中心管理部门
             {
                 // Stdnt_Group is narrowed to the user's groups in Sys_User_Group only when
                 // SysEnv.UserGroup is non-empty. Every group row gets a Person column starting at
                 // 0, for the loop to fill in. Stdnt_Person counts online students (OnlineState
                 // '1') per GroupId, and students with no group form one row with a null GroupId.
                 strSql = new string[]
                     {
                         "select * from Mode_List",
                         string.Format("select *,0 as Person from Stdnt_Group {0}", (SysEnv.UserGroup != string.Empty) ? " where groupId in (select groupId from Sys_User_Group where UserId='"+SysEnv.UserId+"')" : ""),
                         "select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId"
                     };
                 // The table names pair with the statements by position, and the code below looks
                 // the tables up by these names.
                 string[] tableName = new string[]
                     {
                         "Mode_List",
                         "Stdnt_Group",
                         "Stdnt_Person"
                     };
                 dsTmp = RequestHandler.ExecuteQuery(strSql, tableName);
             }
             else  //角色或其他角色
             {
                 strSql = new string[]
                     {
                         String.Format("select * from Mode_List where UserId = '{0}' or UserId = '' or UserId is null",SysEnv.UserId),
                         string.Format("select *,0 as Person from Stdnt_Group {0}",(SysEnv.UserGroup != string.Empty) ? " where groupId in (select groupId from Sys_User_Group where UserId='"+SysEnv.UserId+"')" : ""),
                         "select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId"
                     };
                 string[] tableName = new string[]
                     {
                         "Mode_List",
                         "Stdnt_Group",
                         "Stdnt_Person"
                     };
                 dsTmp = RequestHandler.ExecuteQuery(strSql, tableName);
             }

             // 显示还无组的人员
             foreach (DataRow row in dsTmp.Tables["Stdnt_Person"].Rows)
             {
                 // A count row whose GroupId reads as empty (DBNull.ToString gives "") becomes a
                 // synthetic "(未分组)" node under "root", but only when the user has no group
                 // restriction. For a restricted user, that row falls into the else branch
                 // instead. There the filter GroupId='' finds a row only if some group has an
                 // empty id, so normally the row is dropped.
                 if (row["GroupId"].ToString().Trim() == string.Empty && SysEnv.UserGroup == string.Empty)
                 {
                     // The synthetic node gets no GroupId value; only its name, its parent and its
                     // head count are set.
                     DataRow newrow = dsTmp.Tables["Stdnt_Group"].NewRow();
                     newrow["GroupName"] = "(未分组)";
                     newrow["ParentId"] = "root";
                     newrow["Person"] = row["Person"].ToString().Trim();

                     dsTmp.Tables["Stdnt_Group"].Rows.Add(newrow);
                }
                else
                {
                    // The head count is copied onto the group row with the same GroupId. Counts
                    // for groups that are not in the possibly filtered group table are ignored.
                    // Example: the count row (GroupId 'G1', Person 12) replaces the 0 on group G1
                    // with 12.
                    DataRow[] rows = dsTmp.Tables["Stdnt_Group"].Select(string.Format("GroupId='{0}'", row["GroupId"].ToString().Trim()));
                    if (rows.Length > 0)
                    {
                        rows[0]["Person"] = row["Person"].ToString().Trim();
                    }
                }
             }

             // AcceptChanges marks the added and edited rows as unchanged, so the DataSet reports
             // no pending changes to callers that inspect row state.
             dsTmp.AcceptChanges();
             return dsTmp;
        }

        /// <summary>
        /// 读取考试信息表
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadExamInfo()
        {
            // Exams come with the newest StartDate first and with the paper mode name joined in;
            // ModeName is null when the mode row is missing. The exam_group table holds the tree
            // that MoveGroup places exams into.
            string[] sqlStr = new string[]
                {
                     "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId order by StartDate desc",
                     "select * from exam_group"
                };
            string[] tableName = new string[]
                {
                    "Exam_List",
                    "exam_group"
                };
            return RequestHandler.ExecuteQuery(sqlStr, tableName);
        }

        /// <summary>
        /// 取得组织该考试的学校。
        /// </summary>
        /// <param name="ExamId"></param>
        /// <returns></returns>
        public static DataSet getExamSchoolList(string ExamId)
        {
            // Because of the inner joins, a school appears only if it has a Schl_BaseInfo row and
            // its Exam_School Status matches an ID in Code_SchoolStatus. The Name column comes
            // from that status code row.
            string sqlStr = string.Format("select a.SchoolId,a.SchoolName,a.Executer,a.Telephone,b.Status,c.Name from Schl_BaseInfo a inner join Exam_School b on a.SchoolId=b.SchoolId inner join Code_SchoolStatus c on b.Status=c.ID where b.ExamId = '{0}'", SqlText(ExamId));

            return RequestHandler.ExecuteQuery(sqlStr, "Exam_School");
        }

        /// <summary>
        /// 取得未被指定为考试的学校列表
        /// </summary>
        /// <param name="ExamId"></param>
        /// <returns></returns>
        public static DataSet getExamNoSchoolList(string ExamId)
        {
            // Loads the full school-group table plus the schools without an Exam_School row for
            // this exam, which is the complement of getExamSchoolList.
            string[] sqlStr = {
                        "select * from Schl_Group",
                        string.Format("select SchoolId,SchoolName,GroupId,GroupName from Schl_BaseInfo where SchoolId not in (select SchoolId from Exam_School where ExamId = '{0}')",SqlText(ExamId))
                };
             string[] tableName = {
                        "Schl_Group",
                        "Schl_BaseInfo"
                };
            return RequestHandler.ExecuteQuery(sqlStr,tableName);
        }

        /// <summary>
        /// 把学校指定为考试学校
        /// </summary>
        /// <param name="ExamId"></param>
        /// <param name="lstSchoolIds"></param>
        public static int AddSchoolToExam(string ExamId, List<string> lstSchoolIds)
        {
            // One insert per school id, each with Status 0. The whole batch goes to ExecCommand in
            // a single call, and its result is returned. An empty list sends an empty array.
            List<string> lstSql = new List<string>();
            foreach (string id in lstSchoolIds)
            {
                lstSql.Add(string.Format("insert into Exam_School(ExamId,SchoolId,Status) values('{0}','{1}',0)", SqlText(ExamId), SqlText(id)));
            }
            return RequestHandler.ExecCommand(lstSql.ToArray());
        }

        /// <summary>
        /// 把学员加入到考试中
        /// </summary>
        /// <param name="ExamId"></param>
        /// <param name="lstStudentIds"></param>
        /// <returns></returns>
        public static int AddStudentToExam(string ExamId, List<string> lstStudentIds)
        {
            List<string> lstSql = new List<string>();
            foreach (string id in lstStudentIds)
            {
                // The insert-select copies RetryTimes from the exam's own Exam_List row, so
                // nothing is inserted for an exam id that has no row. IsJudge and ExamType start
                // as '0', and UsedTime and OnlineState start as 0. No room, sitting or seat is set
                // here, unlike in GenExamTime.
                lstSql.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RetryTimes,IsJudge,ExamType,UsedTime,OnlineState) select '{0}','{1}',RetryTimes,'0','0',0,0 from Exam_List where ExamId='{1}'", SqlText(id), SqlText(ExamId)));
            }
            return RequestHandler.ExecCommand(lstSql.ToArray());
        }

        /// <summary>
        /// 从考试中删除学校指定
        /// </summary>
        /// <param name="ExamId"></param>
        /// <param name="lstSchoolIds"></param>
        public static int RemoveFromExam(string ExamId, List<string> lstSchoolIds)
        {
            List<string> lstSql = new List<string>();
            foreach (string id in lstSchoolIds)
            {
                // Only the Exam_School link is removed; the Stdnt_ExamInfo rows for the exam stay.
                lstSql.Add(string.Format("delete from Exam_School where ExamId='{0}' and SchoolId='{1}'", SqlText(ExamId), SqlText(id)));
            }
            return RequestHandler.ExecCommand(lstSql.ToArray());
        }
        
        /// <summary>
        /// Sets one numeric status on the Exam_School row of each listed school for this exam.
        /// status is written into the SQL as an integer, and its values are the IDs of
        /// Code_SchoolStatus that getExamSchoolList joins on.
        /// </summary>
        public static int IssueExam(string ExamId, List<string> lstSchoolIds, int status)
        {
            List<string> lstSql = new List<string>();
            foreach (string id in lstSchoolIds)
            {
                lstSql.Add(string.Format("update Exam_School set Status = {2} where ExamId='{0}' and SchoolId='{1}'", SqlText(ExamId), SqlText(id), status));
            }
            return RequestHandler.ExecCommand(lstSql.ToArray());
        }

        /// <summary>
        /// 为组织考试的参加学生安排考试场次
        /// </summary>
        public static void GenExamTime(string Range, string ExamId, string BeginTime, string EndTime, int iRtyTimes)
        {
            // Every student scheduled here lands in sitting 1 and room 1: ExamTimeId stays 1 and
            // RoomId is the literal 1.
            List<string> lstSql = new List<string>();
            int ExamTimeId = 1;
            int iSeatNo = 1;

            // Returns the online students in Range who have no Stdnt_ExamInfo row for this exam,
            // plus the largest SeatNo within the exam's highest sitting.
            DataSet ds = getNoExamStudents(Range, ExamId);
            // When nobody is left to schedule, neither the Exam_Time row nor any student row is
            // queued, and ExecCommand below still receives an empty array.
            if (ds.Tables["Stdnt_BaseInfo"].Rows.Count > 0)
            {
                // Seat numbers continue after the highest one in use. Example: if the highest
                // sitting's maximum SeatNo is 30, the first new student gets 31. The aggregate
                // query returns a row even when the exam has no enrollments, with a null SeatNo,
                // and the start seat then depends on what Func.ConvertToInt32 returns for empty
                // text.
                if (ds.Tables["Stdnt_ExamInfo"].Rows.Count > 0)
                    iSeatNo = Func.ConvertToInt32(ds.Tables["Stdnt_ExamInfo"].Rows[0]["SeatNo"].ToString()) + 1;

                // The sitting row is queued first, ahead of the student rows that refer to
                // ExamTimeId 1. Because it uses replace, a second run rewrites sitting 1's times
                // instead of adding a sitting.
                lstSql.Add(InsertNewExamTime(ExamId, ExamTimeId, BeginTime, EndTime));

                foreach (DataRow row in ds.Tables["Stdnt_BaseInfo"].Rows)
                {
                    // RoomName is left empty, and iRtyTimes becomes each student's RetryTimes.
                    // AddStudentToExam takes that value from Exam_List instead. Example: three
                    // students with 30 as the highest seat get seats 31, 32 and 33.
                    lstSql.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,RoomName,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RetryTimes,OnlineState) values('{0}','{1}',{2},'{3}',{4},{5},'0','0',0,{6},0)", SqlText(row["StudentId"].ToString()), SqlText(ExamId), "1", "", ExamTimeId, iSeatNo, iRtyTimes));
                    iSeatNo++;
                }
            }

            RequestHandler.ExecCommand(lstSql.ToArray());
        }

        /// <summary>
        /// 取得定制范围内参加考试还未安排座位的学生
        /// </summary>
        public static DataSet getNoExamStudents(string strRange, string ExamId)
        {
            string[] sqlStr;
            // The values "_ALL_", "root" and "|" mean no group filter. Any other string is passed
            // through Func.AddFormat and placed inside a GroupId IN (...) clause.
            if (strRange == "_ALL_" || strRange == "root" || strRange == "|")
            {
                // The second statement finds the exam's highest ExamTimeId in Stdnt_ExamInfo and
                // the largest SeatNo inside it. GenExamTime reads this row to continue the
                // numbering.
                sqlStr = new string[] {
                        "select StudentId from Stdnt_BaseInfo where OnlineState='1' and StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '"+ SqlText(ExamId) +"')",
                        "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '"+ SqlText(ExamId) +"' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '"+ SqlText(ExamId) +"')"
                    };
            }
            else
            { 
                sqlStr = new string[] {
                        string.Format("select StudentId from Stdnt_BaseInfo where OnlineState='1' and GroupId in ({0}) and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '{1}')",Func.AddFormat(strRange),SqlText(ExamId)), 
                        "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '"+ SqlText(ExamId) +"' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '"+ SqlText(ExamId) +"')"
                    };
            }

            string[] tableName = { 
                        "Stdnt_BaseInfo",
                        "Stdnt_ExamInfo"
                };
            return RequestHandler.ExecuteQuery(sqlStr, tableName);
        }

        /// <summary>
        /// Returns the highest ExamTimeId in Exam_Time for the exam, converted by
        /// Func.ConvertToInt32, or 0 when the scalar text is blank after trimming.
        /// </summary>
        private static int GetMaxExamTime(string ExamId)
        {
            string strSql = string.Format("select max(ExamTimeId) from Exam_Time where ExamId='{0}'", SqlText(ExamId));

            string maxTimeId = RequestHandler.ExecuteScalar(strSql);
            if (maxTimeId.Trim() != string.Empty)
                return Func.ConvertToInt32(maxTimeId);
            else
                return 0;
        }

        /// <summary>
        /// 产生新一场次的数据
        /// </summary>
        private static string InsertNewExamTime(string strExamID, int ExamTimes, string strBeginTime, string strEndTime)
        {
            // Only builds the statement; the caller adds it to its own batch. REPLACE INTO
            // replaces a row that conflicts on a unique key rather than failing. RoomId is fixed
            // at '1'.
            string sqlStr = string.Format("replace into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) values('{0}','1',{1},'{2}','{3}')", SqlText(strExamID), ExamTimes, SqlText(strBeginTime), SqlText(strEndTime));

            return sqlStr;
        }

        /// <summary>
        /// 取得指定状态的考试
        /// </summary>
        public static DataSet ReadExamInfo(string strType)
        {
            // Overload that filters exams by State text. AddExamInfo creates exams with State '1',
            // and UpdateExamState changes the state afterwards.
            string sqlStr = "select * from Exam_List where State='" + SqlText(strType) + "'";
            return RequestHandler.ExecuteQuery(sqlStr, "Exam_List");
        }

        /// <summary>
        /// 取考试实体
        /// </summary>
        /// <param name="examId"></param>
        /// <returns></returns>
        public static ExamEntity getExamEntityById(string examId)
        {
            string sqlStr = "select * from Exam_List where ExamId = '" + SqlText(examId) + "'";
            DataSet dsTmp = RequestHandler.ExecuteQuery(sqlStr, "Exam_List");
            // An unknown id returns an ExamEntity with default fields rather than null, so absence
            // shows in the fields, such as an empty ExamID.
            ExamEntity exam = new ExamEntity();
            if (dsTmp.Tables["Exam_List"].Rows.Count > 0)
            {
                DataRow dr = dsTmp.Tables["Exam_List"].Rows[0];

                exam.ExamID = dr["ExamId"].ToString().Trim();
                exam.ExamName = dr["ExamName"].ToString().Trim();
                exam.ExamStartTime = dr["StartDate"].ToString().Trim();
                exam.ExamStopTime = dr["EndDate"].ToString().Trim();
                exam.ExamTimeLength = dr["TimeSpan"].ToString().Trim();
                exam.ExamPageType = dr["PaperGiveType"].ToString().Trim();
                exam.ExamModeID = dr["ModeId"].ToString().Trim();
                exam.TrainMode = dr["TrainMode"].ToString().Trim();
                exam.Master = dr["Master"].ToString().Trim();
                exam.Option = dr["Option"].ToString().Trim();
                // Scores and RetryTimes go through the Func converters. The other columns are
                // copied as trimmed text, with DBNull reading as empty. MinTimeLen and GroupId are
                // not filled here.
                exam.TotalScore = Func.ConvertToDecimal(dr["TotalScore"].ToString().Trim());
                exam.PassScore = Func.ConvertToDecimal(dr["PassScore"].ToString().Trim());
                exam.Notice = dr["Notice"].ToString().Trim();
                exam.Range = dr["Range"].ToString().Trim();
                exam.RetryTimes = Func.ConvertToInt32(dr["RetryTimes"].ToString().Trim());
            }
            return exam;
        }

        /// <summary>
        /// Maps an Exam_List row the caller has already loaded. Unlike getExamEntityById, it also
        /// fills MinTimeLen and GroupId, and it leaves Range and GroupId untrimmed. The row must
        /// carry every column read here, or the DataRow indexer throws.
        /// </summary>
        public static ExamEntity GetExamEntity(DataRow row)
        {
            ExamEntity exam = new ExamEntity();
            exam.ExamID = row["ExamId"].ToString().Trim();
            exam.ExamName = row["ExamName"].ToString().Trim();
            exam.ExamStartTime = row["StartDate"].ToString().Trim();
            exam.ExamStopTime = row["EndDate"].ToString().Trim();
            exam.ExamTimeLength = row["TimeSpan"].ToString().Trim();
            exam.ExamPageType = row["PaperGiveType"].ToString().Trim();
            exam.ExamModeID = row["ModeId"].ToString().Trim();
            exam.TrainMode = row["TrainMode"].ToString().Trim();
            exam.Master = row["Master"].ToString().Trim();
            exam.Option = row["Option"].ToString().Trim();
            exam.TotalScore = Func.ConvertToDecimal(row["TotalScore"].ToString().Trim());
            exam.PassScore = Func.ConvertToDecimal(row["PassScore"].ToString().Trim());
            exam.Notice = row["Notice"].ToString().Trim();
            exam.RetryTimes = Func.ConvertToInt32(row["RetryTimes"].ToString().Trim());
            exam.Range = row["Range"].ToString();
            exam.MinTimeLen = Func.ConvertToInt32(row["MinTimeLen"].ToString());
            exam.GroupId = row["GroupId"].ToString();
            return exam;
        }

        /// <summary>
        /// 读取当前时间内的考试信息
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadExamInfoIntime()
        {
            // datetime('now','localtime') is SQLite syntax. The comparison is textual, so it
            // orders correctly only when StartDate and EndDate hold text in the same 'YYYY-MM-DD
            // HH:MM:SS' form.
            string sqlStr = "select * from Exam_List where StartDate <= datetime('now','localtime') and EndDate >= datetime('now','localtime')";
            return RequestHandler.ExecuteQuery(sqlStr, "Exam_List");
        }

        /// <summary>
        /// 取得所有学校列表
        /// </summary>
        /// <returns></returns>
        public static DataTable ReadSchoolList()
        {
            string sqlStr = "select SchoolId,SchoolName from Schl_BaseInfo";
            // The single query yields one table, so Tables[0] is that Schl_BaseInfo result.
            return RequestHandler.ExecuteQuery(sqlStr, "Schl_BaseInfo").Tables[0];
        }

        public static DataTable ReadExamSchoolList(string examId)
        {
            // Only school ids are returned, one row per Exam_School link of the exam.
            string sqlStr = "select SchoolId from Exam_School where ExamId = '" + SqlText(examId) + "'";
            return RequestHandler.ExecuteQuery(sqlStr, "Exam_School").Tables[0];
        }
        #region 考试分组

        /// <summary>取得考试的分组信息</summary>
        public static DataSet getGroupInfo()
        {
            // Starts from the online head counts. A group with no online student is absent, and
            // the row for ungrouped students, or for an id missing from Stdnt_Group, carries a
            // null GroupName and ParentId through the left join.
            string sqlStr = "select a.GroupId,b.GroupName,b.ParentId,a.Person from (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) a left join  Stdnt_Group b on a.GroupId = b.GroupId ";
            DataSet dsTmp = RequestHandler.ExecuteQuery(sqlStr, "Stdnt_Group");

            return dsTmp;
        }

        public static DataSet getGroupInfo(string userId)
        {
            // This overload links groups through Sys_User.GroupId rather than the Sys_User_Group
            // table used elsewhere. The inner join to the counts drops groups with no online
            // students, and the rows are ordered by GroupId.
            string sqlStr = string.Format("select a.GroupId,a.GroupName,a.ParentId,c.Person from Stdnt_Group a inner join Sys_User b on a.GroupId = b.GroupId inner join (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) c on a.GroupId=c.GroupId where b.UserId = '{0}' order by a.GroupId", SqlText(userId));
            DataSet dsTmp = RequestHandler.ExecuteQuery(sqlStr, "Stdnt_Group");

            return dsTmp;
        }

        public static int AddExamGroup(string groupId, string groupName, string parentId)
        {
            // exam_group nodes are separate from Stdnt_Group. Exams point to them through
            // Exam_List.GroupId, which MoveGroup sets.
            string sql = string.Format("insert into exam_group(GroupId,GroupName,ParentId) values('{0}','{1}','{2}')", SqlText(groupId), SqlText(groupName), SqlText(parentId));
            return RequestHandler.ExecCommand(sql);
        }

        public static int DelExamGroup(string groupId)
        {
            // Only this group row is deleted. Child groups keep their ParentId, and exams keep
            // their GroupId.
            string sql = string.Format("delete from  exam_group where GroupId='{0}'", SqlText(groupId));
            return RequestHandler.ExecCommand(sql);
        }

        public static int RenameExamGroup(string groupId, string groupName)
        {
            string sql = string.Format("update exam_group set GroupName='{1}'  where GroupId='{0}'", SqlText(groupId), SqlText(groupName));
            return RequestHandler.ExecCommand(sql);
        }

        public static int RenameExam(string examId,string name)
        {
            // The format indexes place the id at {0} and the new name at {1}, so the argument
            // order differs from the order in the SQL text.
            string sql = string.Format("update Exam_List set ExamName='{1}'  where ExamId='{0}'", SqlText(examId), SqlText(name));
            return RequestHandler.ExecCommand(sql);
        }

        public static int MoveGroup(string nodeId, string parentId, string type)
        {
            string sql;
            // A type of "GROUP" reparents an exam_group node. Any other value treats nodeId as an
            // ExamId and sets that exam's GroupId to parentId.
            if (type == "GROUP")
                sql = string.Format("update exam_group set ParentId='{0}'  where GroupId='{1}'", SqlText(parentId), SqlText(nodeId));
            else
                sql = string.Format("update Exam_List set GroupId='{0}'  where ExamId='{1}'",SqlText(parentId), SqlText(nodeId));

            return RequestHandler.ExecCommand(sql);
        }

        #endregion
        /// <summary>
        /// 读取试卷模型
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadPaperModeInfo()
        {
            // Unlike getInitialData, this loads every paper mode, whatever the user's role.
            string strSql = "select * from Mode_List";
            return RequestHandler.ExecuteQuery(strSql, "Mode_List");
        }

        /// <summary>
        /// 取得试卷模型对象
        /// </summary>
        /// <returns></returns>
        public static PaperModeEntity GetPaperMode(string ModeId)
        {
            PaperModeEntity oPaperMode = null;
            // The second query sums Amount over the mode's parameter rows into SubjectNumber. An
            // aggregate without GROUP BY returns one row, with null when no parameter rows exist.
            string[] sql = new string[] {"select * from Mode_List where ModeId= '" + SqlText(ModeId) + "'", 
                "select sum(Amount) from Mode_Param where ModeId ='" + SqlText(ModeId) + "'"};

            string[] tableName = { "Mode_List", "Mode_Param", };
            DataSet ds = RequestHandler.ExecuteQuery(sql, tableName);
            // Returns null when no Mode_List row matches the id. The table indexer would throw if
            // the Mode_List table were missing from a non-empty DataSet.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Mode_List"].Rows.Count > 0)
            {
                oPaperMode = new PaperModeEntity();
                DataRow row = ds.Tables[0].Rows[0];
                oPaperMode.ModeId = ModeId;
                oPaperMode.ModeName = row["ModeName"].ToString().Trim();
                oPaperMode.StoreId = row["StoreId"].ToString();
                oPaperMode.TotalScore = Func.ConvertToInt32(row["TotalScore"].ToString().Trim());
                oPaperMode.SubjectNumber = Func.ConvertToInt32(ds.Tables["Mode_Param"].Rows[0][0].ToString());

                // PaperNumber comes from a PaperLogic built for the mode's StoreId, not from the
                // queries above.
                PaperLogic logic = new PaperLogic(oPaperMode.StoreId);
                oPaperMode.PaperNumber = logic.getPaperCount(ModeId);
            }
            return oPaperMode;
        }

        /// <summary>
        /// 添加考试信息
        /// </summary>
        /// <param name="ee">考试组织条目</param>
        /// <returns>操作结果,1正常</returns>
        public static int AddExamInfo(ExamEntity ee)
        {
            // New exams start with State '1'. ExamTimeLength, TotalScore, MinTimeLen, RetryTimes
            // and PassScore are formatted unquoted, so their ToString text goes into the SQL as it
            // is. Master, Option and Range are backquoted as identifiers. StoreId is taken from
            // ExamQuestionStore, and ExecCommand's result is returned.
            string sqlStr = string.Format("insert into Exam_List(ExamId,ExamName,StartDate,EndDate,TimeSpan,PaperGiveType,ModeId,StoreId,TotalScore,State,TrainMode,`Master`,`Option`,Notice,GroupId,MinTimeLen,`Range`,RetryTimes,PassScore) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}',{8},'1','{9}','{10}','{11}','{12}','{13}',{14},'{15}',{16},{17})", SqlText(ee.ExamID), SqlText(ee.ExamName), SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(Convert.ToString(ee.ExamQuestionStore)), ee.TotalScore, SqlText(ee.TrainMode), SqlText(ee.Master), SqlText(ee.Option), SqlText(ee.Notice), SqlText(Convert.ToString(ee.GroupId)), ee.MinTimeLen, SqlText(ee.Range), ee.RetryTimes, ee.PassScore);
            return RequestHandler.ExecCommand(sqlStr);
        }

        /// <summary>
        /// 取得当前范围内的未参加考试的学生
        /// </summary>
        public static DataSet GetNoExamStudents(string ExamId)
        {
            string[] sqlStr ={string.Empty,string.Empty,string.Empty};

            // A user tied to groups sees only the students, groups and posts of the groups linked
            // to them in Sys_User_Group; a user with no group sees all of them. Students already
            // enrolled in the exam are excluded in both cases, and Stdnt_Post holds each distinct
            // non-empty Post.
            if(SysEnv.UserGroup!=string.Empty)
            {
                sqlStr[0] = string.Format(
                    @"select a.StudentId,a.Name,a.GroupId,b.GroupName,a.Post from Stdnt_BaseInfo a 
                    left join Stdnt_Group b on a.GroupId=b.GroupId where a.OnlineState='1' and 
                    a.StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '{0}') 
                    and a.GroupId in (select groupId from Sys_User_Group where userId='{1}')", SqlText(ExamId),SysEnv.UserId);
                sqlStr[1] = string.Format("select * from Stdnt_Group where GroupId in (select groupId from Sys_User_Group where userId='{0}')", SysEnv.UserId);
                sqlStr[2] = string.Format("select distinct Post from Stdnt_BaseInfo where (Post<>'' and Post is not null) and GroupId in (select groupId from Sys_User_Group where userId='{0}')", SysEnv.UserId);
            }
            else
            {
                sqlStr[0] = string.Format(
                    @"select a.StudentId,a.Name,a.GroupId,b.GroupName,a.Post from Stdnt_BaseInfo a 
                    left join Stdnt_Group b on a.GroupId=b.GroupId where a.OnlineState='1' and 
                    a.StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '{0}') ", SqlText(ExamId));
                sqlStr[1] = "select * from Stdnt_Group";
                sqlStr[2] = "select distinct Post from Stdnt_BaseInfo where Post<>'' and Post is not null";
            }

            string[] tableName = new string[] { "Stdnt_BaseInfo", "Stdnt_Group","Stdnt_Post" };
            return RequestHandler.ExecuteQuery(sqlStr, tableName);
        }

        /// <summary>
        /// 更新考试信息
        /// </summary>
        /// <param name="ee">考试组织条目</param>
        /// <returns>操作结果,1正常</returns>
        public static int UpdateExamInfo(ExamEntity ee)
        {
            // The second statement sets every sitting of the exam to the exam's new start and end.
            // GroupId, Master and State are not touched here; MoveGroup and UpdateExamState change
            // those.
            string[] sqlStr ={
                     string.Format("update Exam_List set ExamName='{0}',StartDate='{1}',EndDate='{2}',TimeSpan={3},PaperGiveType='{4}',ModeId='{5}',StoreId='{6}',TotalScore='{7}',TrainMode = '{8}',`Option` = '{9}',Notice='{10}',MinTimeLen={11},`Range`='{12}',RetryTimes={13},PassScore={14} where ExamId = '{15}'", SqlText(ee.ExamName), SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(Convert.ToString(ee.ExamQuestionStore)), ee.TotalScore, SqlText(ee.TrainMode), SqlText(ee.Option), SqlText(ee.Notice), ee.MinTimeLen, SqlText(ee.Range), ee.RetryTimes, ee.PassScore, SqlText(ee.ExamID)),
                     String.Format("update Exam_Time set StartTime='{0}',EndTime='{1}' where ExamId = '{2}'",SqlText(ee.ExamStartTime),SqlText(ee.ExamStopTime),SqlText(ee.ExamID))
                };

            return RequestHandler.ExecCommand(sqlStr);
        }
        /// <summary>
        /// 更新考试状态。
        /// </summary>
        /// <param name="ExamId"></param>
        /// <param name="state"></param>
        public static void UpdateExamState(string ExamId, string state)
        {
            // ExecCommand's result is discarded, so a missing ExamId goes unnoticed by the caller.
            string sql = "update Exam_List set State = '" + SqlText(state) + "' where ExamId='" + SqlText(ExamId) + "'";
            RequestHandler.ExecCommand(sql);
        }

        /// <summary>
        /// 删除考试信息
        /// </summary>
        /// <param name="ExamId"></param>
        public static void DelExamInfo(string ExamId)
        {
            // Removes the exam together with its sittings, its enrollments and its school links in
            // one batch. Its exam_group node, its paper mode and its question store are left in
            // place.
            string[] sqlStr ={
                     String.Format("delete from Exam_List where ExamId='{0}'",SqlText(ExamId)),
                     String.Format("delete from Exam_Time where ExamId='{0}'",SqlText(ExamId)),
                     String.Format("delete from Stdnt_ExamInfo where ExamId='{0}'",SqlText(ExamId)),
                     String.Format("delete from Exam_School where ExamId='{0}'",SqlText(ExamId))
                };

            RequestHandler.ExecCommand(sqlStr);
        }
        /// <summary>
        /// 成批删除考试信息
        /// </summary>
        /// <param name="lstExamId"></param>
        public static void DelExamInfo(List<string> lstExamId)
        {
            // Queues the same four deletes per id as the single-exam overload, all sent in one
            // batch. An empty list sends an empty batch.
            List<string> lstSql = new List<string>();
            foreach(string id in lstExamId)
            {
                lstSql.Add("delete from Exam_List where ExamId='"+SqlText(id)+"'");
                lstSql.Add("delete from Exam_Time where ExamId='" + SqlText(id) + "'");
                lstSql.Add("delete from Stdnt_ExamInfo where ExamId='" + SqlText(id) + "'");
                lstSql.Add("delete from Exam_School where ExamId='" + SqlText(id) + "'");
            }

            RequestHandler.ExecCommand(lstSql.ToArray());
        }
        /// <summary>
        /// 导出考试，将试题库的数据相关内容一起打包到TARGETFILE
        /// </summary>
        /// <param name="examId"></param>
        /// <param name="targetFile"></param>
        public static void ExportExam(string examId,string targetFile)
        {
             // The working folder is the target path without its extension, so 'D:\out\exam1.exm'
             // gives 'D:\out\exam1'. The archive is later written to that folder plus ".exm",
             // which equals targetFile only when its extension is .exm.
             string dirName = Path.ChangeExtension(targetFile, null);
             if (File.Exists(targetFile)) File.Delete(targetFile);
             if (!Directory.Exists(dirName)) Directory.CreateDirectory(dirName);

             // Loads the exam row, its paper mode, the mode's parameters and the mode's
             // question-store row, found by joining on ModeId and StoreId.
             string[] sql ={
                    string.Format("select * from Exam_List where ExamId = '{0}'",SqlText(examId)),
                    string.Format("select a.* from Mode_List as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",SqlText(examId)),
                    string.Format("select a.* from Mode_Param as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",SqlText(examId)),
                    string.Format("select a.* from Store_List as a inner join Mode_List as b on a.StoreId = b.StoreId inner join Exam_List as e on b.ModeId = e.ModeId  where e.ExamId = '{0}'",SqlText(examId))
                };

             string[] tableName = { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
             DataSet dsExam = RequestHandler.ExecuteQuery(sql, tableName);

             // These store tables are read whole, without an exam filter, from whichever database
             // holds the store.
             string[] storeSql ={
                    "select * from Paper_List",
                    "select * from Paper_Questions",
                    "select * from Store_Questions",
                    "select * from Store_OprateStep",
                    "select * from Store_KownPoint",
                    "select * from Store_Pwd"
                };
             string[] storeTables = { "Paper_List", "Paper_Questions", "Store_Questions", "Store_OprateStep", "Store_KownPoint", "Store_Pwd" };

             string storeId = "";
             string fileName = "";
             // storeId and fileName stay empty when the exam's mode has no Store_List row.
             if (dsExam.Tables["Store_List"].Rows.Count > 0) 
             {
                 fileName = dsExam.Tables["Store_List"].Rows[0]["FileName"].ToString().Trim();
                 storeId = dsExam.Tables["Store_List"].Rows[0]["StoreId"].ToString().Trim();
             }

             DataSet dsStore;
             // A store with a FileName is read through a QuesStoreHandler opened for that store
             // id. A store with no file name, or no store at all, is read from the main database
             // through RequestHandler.
             if (fileName != "")
             {
                 QuesStoreHandler handler = new QuesStoreHandler(storeId);
                 dsStore = handler.ExecuteQuery(storeSql, storeTables);
             }
             else
             {
                 dsStore = RequestHandler.ExecuteQuery(storeSql, storeTables);
             }

             //将数据文件写入相应的中间文件
             SQLiteStore store = new SQLiteStore(dirName+"\\ExamInfo.db");
             // After CreateNewStore, the existence check below confirms that ExamInfo.db was
             // written before any table is copied into it. Otherwise an exception naming the path
             // is thrown.
             store.CreateNewStore();
             if (File.Exists(dirName + "\\ExamInfo.db"))
             {
                 foreach (DataTable dt in dsExam.Tables)
                 {
                     store.ImportInto(dt);
                 }
                 foreach (DataTable dt in dsStore.Tables)
                 {
                     store.ImportInto(dt);
                 }

                 // Copies the store's material files from Material\store_<id> under the
                 // application folder into the package's Material subfolder. The store is closed
                 // before the folder is compressed.
                 FileSystemHelper.CopyDirectory(Application.StartupPath + "\\Material\\store_" + storeId, dirName+"\\Material");
                 store.Close();

                 // On success the working folder is deleted, leaving only the .exm archive. On
                 // failure the folder is kept and an exception is thrown.
                 bool result = FileSystemHelper.Compress2(dirName + "\\", dirName + ".exm");
                 if (result)
                     FileSystemHelper.DelTree(dirName);
                 else
                     throw new Exception("数据文件压缩失败！");
             }
             else
             {
                 throw new Exception("数据文件创建失败：" + dirName + "\\ExamInfo.db");
             }
        }

        /// <summary>
        /// 导入考试
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static int ImportExam(string fileName)
        {
            FileInfo oFile = new FileInfo(fileName);
            // The temp folder uses the bare file name between the last '\' and the last '.'.
            // Example: 'C:\in\exam1.exm' unpacks into TEMP\exam1 under the application folder.
            string dirName = Application.StartupPath + "\\TEMP\\" + fileName.Substring(fileName.LastIndexOf('\\') + 1, fileName.LastIndexOf('.') - fileName.LastIndexOf('\\') - 1);
            FileSystemHelper.DeCompress(fileName, dirName);

            SQLiteStore store = new SQLiteStore(dirName+"\\ExamInfo.db");
            string[] sql = { 
                            "select * from Exam_List",
                            "select * from Mode_List",
                            "select ModeId,QuesType,EasyLevel,KnowRange,EasyText,KnowText,Score,Amount from Mode_Param",
                            "select * from Store_List"
                        };
            string[] tableName = { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
            // Reads back four of the tables that ExportExam packed. Mode_Param is read with its
            // columns named in the statement.
            DataSet ds = store.ExecuteQuery(sql, tableName);

            store.Close();

            // Nothing else is imported unless ImportInto reports at least one Exam_List row, and
            // that count is also the method's return value.
            int importedCount = RequestHandler.ImportInto(ds.Tables["Exam_List"]);
            if (importedCount > 0)
            {
                if (RequestHandler.ImportInto(ds.Tables["Mode_List"]) > 0)
                {
                    // Only the first mode row is used. Its existing Mode_Param rows are deleted
                    // before the packed ones are imported, so the parameters are replaced rather
                    // than merged.
                    string modeId = ds.Tables["Mode_List"].Rows[0]["ModeId"].ToString().Trim();
                    RequestHandler.ExecCommand(string.Format("delete from Mode_Param where ModeId='{0}'",SqlText(modeId)));
                    RequestHandler.ImportInto(ds.Tables["Mode_Param"]);

                    QuestionStoreBll bll = new QuestionStoreBll();
                    string examId = ds.Tables["Exam_List"].Rows[0]["ExamId"].ToString().Trim();

                    string storeName = ds.Tables["Store_List"].Rows[0]["StoreName"].ToString().Trim();
                    // The unpacked ExamInfo.db is attached as a local question store. When that
                    // yields a non-blank id, both the mode and the exam are pointed at the new
                    // StoreId.
                    string newStoreId = bll.AttachLocalStore(storeName, dirName + "\\ExamInfo.db", SysEnv.UserId, SysEnv.ProdID);

                    if (newStoreId.Trim() != string.Empty)
                    {
                        string[] sql1 = new string[] { "update Mode_List set StoreId='" + SqlText(newStoreId) + "' where ModeId = '" + SqlText(modeId) + "'",
                            "update Exam_List set StoreId='" + SqlText(newStoreId) + "' where ExamId = '" + SqlText(examId) + "'"};
                        RequestHandler.ExecCommand(sql1);
                    }
                }
            }
            // The temp folder is removed once the import steps finish, whether or not any rows
            // were imported.
            FileSystemHelper.DelTree(dirName);
            return importedCount;
        }

        /// <summary>
        /// 导入考试.,作为服务端登录到当前服务器，上传考试数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static int ImportExamData(string fileName)
        {
            FileInfo oFile = new FileInfo(fileName);
            string dirName = Application.StartupPath + "\\TEMP\\" + fileName.Substring(fileName.LastIndexOf('\\') + 1, fileName.LastIndexOf('.') - fileName.LastIndexOf('\\') - 1);
            FileSystemHelper.DeCompress(fileName, dirName);

            SQLiteStore store = new SQLiteStore(dirName + "\\ExamInfo.db");
            string[] sql = { 
                            "select * from Exam_List",
                            "select * from Mode_List",
                            "select ModeId,QuesType,EasyLevel,KnowRange,EasyText,KnowText,Score,Amount from Mode_Param",
                            "select * from Store_List"
                        };
            string[] tableName = { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
            DataSet ds = store.ExecuteQuery(sql, tableName);

            store.Close();

            // Unpacks and imports the same way as ImportExam, but registers the store on the
            // current server. The Store_List row is imported with the exported StoreId, and the
            // database file is sent as data\Store_<id>.db.
            int importedCount = RequestHandler.ImportInto(ds.Tables["Exam_List"]);
            if (importedCount > 0)
            {
                if (RequestHandler.ImportInto(ds.Tables["Mode_List"]) > 0)
                {
                    string modeId = ds.Tables["Mode_List"].Rows[0]["ModeId"].ToString().Trim();
                    RequestHandler.ExecCommand(string.Format("delete from Mode_Param where ModeId='{0}'", SqlText(modeId)));
                    RequestHandler.ImportInto(ds.Tables["Mode_Param"]);
                    
                    string storeId = ds.Tables["Store_List"].Rows[0]["StoreId"].ToString().Trim();
                    // GroupId is set to "root" on the Store_List row, and AcceptChanges then marks
                    // the edited row as unchanged before ImportInto receives the table.
                    ds.Tables["Store_List"].Rows[0]["GroupId"] = "root";
                    ds.Tables["Store_List"].AcceptChanges();
                    RequestHandler.ImportInto(ds.Tables["Store_List"]);
                    RequestHandler.SendFile(dirName + "\\ExamInfo.db", "data\\Store_" + storeId + ".db");
                }
            }
            FileSystemHelper.DelTree(dirName);
            return importedCount;
        }

        /// <summary>
        /// 读取oniline目录下的可用考试清单
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="schoolId"></param>
        /// <returns></returns>
        public static DataSet DownLoadExamList(string serverIP,string schoolId)
        {
            // Sends a REMOTE/LOADEXAM request carrying the server address and school id, then
            // turns the reply bytes back into a DataSet through Serializer.
            byte[] bits = RequestHandler.SendMsg(new RequestInfo("REMOTE", "LOADEXAM", null, new string[] { serverIP, schoolId }));
            
            return Serializer.DataSetFromByte(bits);
        }

        /// <summary>
        /// 本机执行下载考试命令
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="examID"></param>
        /// <param name="schoolId"></param>
        /// <returns></returns>
        public static string DownLoadExam(string serverIP, string examID,string schoolId)
        {
            // The DOWNEXAM reply is returned as text decoded with Encoding.Default.
            byte[] bits = RequestHandler.SendMsg(new RequestInfo("REMOTE","DOWNEXAM",null,new string[]{serverIP,examID,schoolId}));
            
            return System.Text.Encoding.Default.GetString(bits);
        }

        /// <summary>
        /// 下载所有考试，返回已下载考试个数
        /// </summary>
        public static int DownLoadAllExam(string serverIP,string schoolId)
        {
            int iCount=0;
            DataSet ds = DownLoadExamList(serverIP, schoolId);
            if (ds != null && ds.Tables.Count > 0) 
            {
                // Exams are requested one at a time from the rows of the first table, with a 500
                // ms pause after each. The reply message is not inspected, so the count is the
                // number of requests made.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string message = DownLoadExam(serverIP, row["ExamID"].ToString().Trim(),schoolId);
                    Thread.Sleep(500);
                    iCount++;
                }
            }
            return iCount;
        }

        public static int UpdateExamSchoolStatus(string serverIP, int iPort, string examId, string schoolId, int status)
        {
            // Runs the same status update as IssueExam for one school, but sends it to the given
            // server and port.
            string sql = string.Format("update Exam_School set Status = {2} where ExamId = '{0}' and SchoolId='{1}'", SqlText(examId), SqlText(schoolId), status);

            return RequestHandler.ExecCommand(serverIP, iPort, sql);
        }

        /// <summary>
        /// Doubles each single quote so a value fits inside a '...' SQL literal, so it's becomes
        /// it''s. A null input returns null, which string.Format and concatenation render as empty
        /// text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
