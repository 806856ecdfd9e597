/*
 * Reads and writes exam arrangements through DbHandler, building every SQL statement as a string
 * whose text values pass through EscapeSql. Reading methods return DataSets or entities for exams,
 * paper modes, student groups and exam times. The arranging methods get online students not yet
 * placed in an exam from GetNonArrageStudents and give them seat numbers in room 1, adding a new
 * Exam_Time row whenever the seat number passes the room capacity. ExportExam packs an exam, its
 * mode and its question store into a SQLite file and compresses it to .exm. ImportExam unpacks
 * such a file, loads its rows into the main database and attaches the store. Role, user and
 * product values come from SysEnv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL.QuestionLogic;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// Declares only static members and holds no state of its own, so every call works directly
    /// against the database.
    /// </summary>
    public class ExamLogic
    {
        /// <summary>
        /// 用户登陆-加载考生组信息及试卷模型信息
        /// </summary>
        public static DataSet getInitizeData()
        {
            string[] sqls;
            DataSet dsResult = null;            
            // An empty role or role "1" or "2" sees every paper mode and every group. Any other
            // role sees only the modes whose UserId is the current user and the groups linked to
            // that user through Sys_User.
            if ((SysEnv.UserRole == string.Empty)||(SysEnv.UserRole == "1")||(SysEnv.UserRole == "2"))
            {
                // Person is the number of students with OnlineState '1' in each group. The left
                // join keeps a group that has online students but no Stdnt_Group row, and that
                // group gets a null GroupName.
                sqls = new string[] { "select * from Mode_List", "select a.GroupId,b.GroupName,a.Person from (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) a left join  Stdnt_Group b on a.GroupId = b.GroupId order by a.GroupId" };
                string[] tables = new string[] { "Mode_List", "Stdnt_Group" };
                // The two queries fill the tables in the order given, so the first query's result
                // goes into "Mode_List" and the group counts go into "Stdnt_Group".
                dsResult = DbHandler.ExecuteQuery(sqls, tables);
                // Only this branch marks the loaded rows as unchanged. The restricted branch
                // returns its DataSet without this call.
                dsResult.AcceptChanges();
            }
            else
            {
                //根据角色得到班级列表
                sqls = new string[] { string.Format("select * from Mode_List where UserId = '{0}'", EscapeSql(SysEnv.UserId)), string.Format("select a.GroupId,a.GroupName,c.Person from Stdnt_Group a inner join Sys_User b on a.GroupId = b.GroupId inner join (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) c on a.GroupId=c.GroupId where b.UserId = '{0}' order by a.GroupId", EscapeSql(SysEnv.UserId)) };
                string[] tables = new string[] { "Mode_List", "Stdnt_Group" };
                dsResult = DbHandler.ExecuteQuery(sqls, tables);
            }
            return dsResult;
        }
        /// <summary>
        /// 读取考试信息
        /// </summary>
        public static DataSet ReadExamInfo()
        {
            string strSQL;
            strSQL = "select * from Exam_List";
            return DbHandler.ExecuteQuery(strSQL, "Exam_List");
        }
        /// <summary>
        /// Filters on the State text. AddExamInfo and DistributeExam store '1' for new exams, and
        /// UpdateExamState can change it later.
        /// </summary>
        public static DataSet ReadExamInfo(string strType)
        {
            string strSQL;
            strSQL = "select * from Exam_List where State='" + EscapeSql(strType) + "'";
            return DbHandler.ExecuteQuery(strSQL, "Exam_List");
        }
        /// <summary>
        /// Always returns an ExamEntity. When no row matches, the entity keeps the defaults from
        /// its constructor, so callers cannot test for null to detect a missing exam.
        /// </summary>
        public static ExamEntity getExamInfoById(string examId)
        {
            string strSQL;
            strSQL = "select * from Exam_List where ExamId = '" + EscapeSql(examId) + "'";
            
            DataSet ds = DbHandler.ExecuteQuery(strSQL, "Exam_List");
            ExamEntity ee = new ExamEntity();
            // Only the first matching row is read. Every text field is trimmed, the scores go
            // through Func.ConvertToDecimal and RetryTimes goes through Func.ConvertToInt32.
            if (ds.Tables["Exam_List"].Rows.Count > 0)
            {
                DataRow dr = ds.Tables["Exam_List"].Rows[0];
                ee.ExamID = dr["ExamId"].ToString().Trim();
                ee.ExamName = dr["ExamName"].ToString().Trim();
                ee.ExamStartTime = dr["StartDate"].ToString().Trim();
                ee.ExamStopTime = dr["EndDate"].ToString().Trim();
                ee.ExamTimeLength = dr["TimeSpan"].ToString().Trim();
                ee.ExamPageType = dr["PaperGiveType"].ToString().Trim();
                ee.ExamModeID = dr["ModeId"].ToString().Trim();
                ee.TrainMode = dr["TrainMode"].ToString().Trim();
                ee.Master = dr["Master"].ToString().Trim();
                ee.Option = dr["Option"].ToString().Trim();
                ee.TotalScore = Func.ConvertToDecimal(dr["TotalScore"].ToString().Trim());
                ee.PassScore = Func.ConvertToDecimal(dr["PassScore"].ToString().Trim());
                ee.Notice = dr["Notice"].ToString().Trim();
                ee.Range = dr["Range"].ToString().Trim();
                ee.RetryTimes = Func.ConvertToInt32(dr["RetryTimes"].ToString().Trim());
            }
            return ee;
        }
        public static DataSet ReadExamInfoIntime()
        {
            string strSQL;
            // datetime('now','localtime') is SQLite syntax and returns text such as "2000-01-31
            // 08:00:00". The range test therefore relies on StartDate and EndDate being stored as
            // text that sorts the same way.
            strSQL = "select * from Exam_List where StartDate <= datetime('now','localtime') and EndDate >= datetime('now','localtime')";
            return DbHandler.ExecuteQuery(strSQL, "Exam_List");
        }

        public static DataTable ReadSchoolList()
        {
            string strSQL = "select SchoolId,SchoolName from Schl_BaseInfo";
            // Tables[0] is the single table this query fills.
            return DbHandler.ExecuteQuery(strSQL, "Schl_BaseInfo").Tables[0];
        }
        public static DataTable ReadExamSchoolList(string examId)
        {
            string strSQL = "select SchoolId from Exam_School where ExamId = '" + EscapeSql(examId) + "'";
            return DbHandler.ExecuteQuery(strSQL, "Exam_School").Tables[0];
        }

        /// <summary>
        /// 读取班级列表
        /// </summary>
        /// <returns></returns>
        public static DataSet getGroupInfo()
        {
            string strSQL;
            // Uses the same unrestricted group query as the first branch of getInitizeData. A
            // group is listed only if it has at least one online student.
            strSQL = "select a.GroupId,b.GroupName,a.Person from (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) a left join  Stdnt_Group b on a.GroupId = b.GroupId order by a.GroupId";
            DataSet dsResult = DbHandler.ExecuteQuery(strSQL, "Stdnt_Group");
            return dsResult;
        }

        /// <summary>
        /// 根据用户得到班级列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static DataSet getGroupInfo(string userId)
        {
            string strSQL;
            // Both joins are inner joins. A group appears only if Sys_User links it to userId and
            // it has at least one online student, so a linked group with nobody online is left
            // out.
            strSQL = string.Format("select a.GroupId,a.GroupName,c.Person from Stdnt_Group a inner join Sys_User b on a.GroupId = b.GroupId inner join (select GroupId,count(*) Person from Stdnt_BaseInfo where OnlineState='1' group by GroupId) c on a.GroupId=c.GroupId where b.UserId = '{0}' order by a.GroupId", EscapeSql(userId));
            return DbHandler.ExecuteQuery(strSQL, "Stdnt_Group");
        }
        /// <summary>
        /// 读取试卷模型信息
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadPaperModeInfo()
        {
            string strSQL;
            strSQL = "select * from Mode_List";
            return DbHandler.ExecuteQuery(strSQL, "Mode_List");
        }

        /// <summary>
        /// Returns null when ds is null, when it has no tables, or when no Mode_List row has this
        /// ModeId. The caller must check for null before using the result.
        /// </summary>
        public static PaperModeEntity GetPaperMode(string ModeId)
        {
            PaperModeEntity pm = null;            
            // The second query adds up Amount over all Mode_Param rows of the mode. That total
            // becomes SubjectNumber.
            string[] sqls = { "select * from Mode_List where ModeId= '" + EscapeSql(ModeId) + "'", "select sum(Amount) from Mode_Param where ModeId ='" + EscapeSql(ModeId) + "'" };
            string[] tables = { "Mode_List", "Mode_Param" };
            DataSet ds = DbHandler.ExecuteQuery(sqls, tables);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Mode_List"].Rows.Count>0)
            {
                pm = new PaperModeEntity();
                // Tables[0] is Mode_List because the queries fill the tables in the order given.
                DataRow dr = ds.Tables[0].Rows[0];
                pm.ModeId = ModeId;
                pm.ModeName = dr["ModeName"].ToString().Trim();
                pm.SourseStoreId = dr["StoreId"].ToString();
                pm.TotalScore = Func.ConvertToInt32(dr["TotalScore"].ToString().Trim());
                pm.SubjectNumber = Func.ConvertToInt32(ds.Tables["Mode_Param"].Rows[0][0].ToString());
                // The paper count comes from a PaperLogic built on the mode's own StoreId, not on
                // any store passed in by the caller.
                PaperLogic pl = new PaperLogic(pm.SourseStoreId);
                pm.PaperNumber = pl.getPaperCount(ModeId);
            }
            return pm;
        }

        /// <summary>
        /// 添加考试安排
        /// </summary>
        public static int AddExamInfo(ExamEntity ee)
        {
            // State is fixed to '1'. {4} and {8} are numeric and left unquoted. Unlike
            // DistributeExam, this insert leaves out RetryTimes and Range.
            string strSQL = "insert into Exam_List(ExamId,ExamName,StartDate,EndDate,TimeSpan,PaperGiveType,ModeId,StoreId,TotalScore,State,TrainMode,[Master],[Option],Notice) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}',{8},'1','{9}','{10}','{11}','{12}')";
            string sql = string.Format(strSQL, EscapeSql(ee.ExamID),
                EscapeSql(ee.ExamName),
                EscapeSql(ee.ExamStartTime),
                EscapeSql(ee.ExamStopTime),
                Func.ConvertToDecimal(ee.ExamTimeLength),
                EscapeSql(ee.ExamPageType),
                EscapeSql(ee.ExamModeID),
                EscapeSql(ee.ExamQuestionStore),
                ee.TotalScore,EscapeSql(ee.TrainMode),EscapeSql(ee.Master),EscapeSql(ee.Option),EscapeSql(ee.Notice));
            // Returns whatever DbHandler.ExecCommand reports for the single insert.
            return DbHandler.ExecCommand(sql);
        }

        /// <summary>
        /// 考试安排（手动）
        /// </summary>        
        public static int DistributeExam(ExamEntity ee, int iRoomCapacity)
        {

            UniqueID uid = new UniqueID();
            List<string> sqlParams = new List<string>();

            // Collects online students in ee.Range who have no Stdnt_ExamInfo row for this exam
            // yet. Only the Stdnt_BaseInfo table of the result is read below.
            DataSet ds = ExamLogic.GetNonArrageStudents(ee.Range, ee.ExamID);
            int iExamTimeId = 0;
            int iExamTimes = 1;
            int iStudentCount = 0;
            int iSeatNo = 1;
            // iExamTimeId stays 0 in this method, so exam-time ids start at 1 and go up by one for
            // each extra sitting.
            int ExamTimes = iExamTimeId + iExamTimes;
            //添加考试信息
            sqlParams.Add(string.Format("insert into Exam_List(ExamId,ExamName,StartDate,EndDate,TimeSpan,PaperGiveType,ModeId,StoreId,TotalScore,State,TrainMode,[Master],[Option],Notice,RetryTimes,[Range]) values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}',{8},'1','{9}','{10}','{11}','{12}',{13},'{14}')",
                EscapeSql(ee.ExamID),
                EscapeSql(ee.ExamName),
                EscapeSql(ee.ExamStartTime),
                EscapeSql(ee.ExamStopTime),
                Func.ConvertToDecimal(ee.ExamTimeLength),
                EscapeSql(ee.ExamPageType),
                EscapeSql(ee.ExamModeID),
                EscapeSql(ee.ExamQuestionStore),
                ee.TotalScore,
                EscapeSql(ee.TrainMode), EscapeSql(ee.Master), EscapeSql(ee.Option), EscapeSql(ee.Notice),ee.RetryTimes,EscapeSql(ee.Range)));
            //添加考次信息
            sqlParams.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) values('{0}','{1}',{2},'{3}','{4}')",
                EscapeSql(ee.ExamID), "1", ExamTimes, EscapeSql(ee.ExamStartTime), EscapeSql(ee.ExamStopTime)));

            // Each student is inserted with the current sitting and seat, and then the seat number
            // moves on. Example with capacity 30 and 65 students: students 1 to 30 get sitting 1,
            // seats 1 to 30. Students 31 to 60 get sitting 2. Students 61 to 65 get sitting 3,
            // seats 1 to 5.
            foreach (DataRow dr in ds.Tables["Stdnt_BaseInfo"].Rows)
            {
                sqlParams.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RetryTimes,OnlineState) values('{0}','{1}',{2},{3},{4},'0','0',0,{5},0)",
                    EscapeSql(dr["StudentId"].ToString()), EscapeSql(ee.ExamID), "1", ExamTimes, iSeatNo, ee.RetryTimes));
                iStudentCount++;
                iSeatNo++;
                // The student-count test stops an empty sitting from being added after the last
                // student. With exactly 60 students and capacity 30, iStudentCount reaches 60
                // after the last insert, so no sitting 3 row is written.
                if (iSeatNo > iRoomCapacity && iStudentCount < ds.Tables["Stdnt_BaseInfo"].Rows.Count)
                {
                    iExamTimes++;
                    ExamTimes = iExamTimeId + iExamTimes;
                    sqlParams.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) values('{0}','{1}',{2},'{3}','{4}')",
                        EscapeSql(ee.ExamID), "1", ExamTimes, EscapeSql(ee.ExamStartTime), EscapeSql(ee.ExamStopTime)));
                    // Each new sitting starts again at seat 1. A capacity of 1 puts every student
                    // in a sitting of their own.
                    iSeatNo = 1;
                }
            }

            // Every statement is sent in one ExecCommand call, in the order built. With no
            // eligible students, only the exam row and sitting 1 are inserted.
            return DbHandler.ExecCommand(sqlParams.ToArray());
        }
        /// <summary>
        /// Rewrites an existing exam and resets the usage data of students already arranged. It
        /// then appends newly eligible students after the last seat of the exam's highest sitting.
        /// Nothing is returned.
        /// </summary>
        public static void RedistributeExam(ExamEntity ee, int iRoomCapacity)
        {
            UniqueID uid = new UniqueID();
            List<string> sqlParams = new List<string>();

            int iExamTimeId = 0;
            int iExamTimes = 1;
            int iStudentCount = 0;
            int iSeatNo = 1;
            int ExamTimes = iExamTimeId + iExamTimes;

            // Writes PassScore, RetryTimes and Range along with the other fields, so a changed
            // Range decides who GetNonArrageStudents treats as eligible below.
            sqlParams.Add(string.Format("update Exam_List set ExamName='{0}',StartDate='{1}',EndDate='{2}',TimeSpan={3},PaperGiveType='{4}',ModeId='{5}',StoreId='{6}',TotalScore={7},PassScore = {8},TrainMode = '{9}',[Option] = '{10}',Notice = '{11}',RetryTimes={12},[Range]='{13}' where ExamId = '{14}'",
                EscapeSql(ee.ExamName),
                EscapeSql(ee.ExamStartTime),
                EscapeSql(ee.ExamStopTime),
                Func.ConvertToDecimal(ee.ExamTimeLength),
                EscapeSql(ee.ExamPageType),
                EscapeSql(ee.ExamModeID),
                EscapeSql(ee.ExamQuestionStore),
                ee.TotalScore,
                ee.PassScore,
                EscapeSql(ee.TrainMode),
                EscapeSql(ee.Option),
                EscapeSql(ee.Notice),
                ee.RetryTimes,
                EscapeSql(ee.Range),
                EscapeSql(ee.ExamID)));
            // Moves every sitting of the exam to the new start and end times, whatever its
            // ExamTimeId.
            sqlParams.Add(string.Format("update Exam_Time set StartTime='{0}',EndTime='{1}' where ExamId = '{2}'", EscapeSql(ee.ExamStartTime), EscapeSql(ee.ExamStopTime), EscapeSql(ee.ExamID)));
            // Students already arranged get the new retry count, and their used time and login and
            // leave times are cleared.
            sqlParams.Add(string.Format("update Stdnt_ExamInfo set RetryTimes = {0},UsedTime=0,LoginTime='',LeaveTime='' where ExamId = '{1}'",ee.RetryTimes,EscapeSql(ee.ExamID)));
            
            // This query runs before the batch is executed. The updates above insert no students,
            // so the set of unarranged students it sees is unaffected by them.
            DataSet ds = ExamLogic.GetNonArrageStudents(ee.Range, ee.ExamID);
            if (ds.Tables["Stdnt_BaseInfo"].Rows.Count > 0)
            {
                if (ds.Tables["Stdnt_ExamInfo"].Rows.Count > 0)
                {
                    // 接着该考试的最后一个考次编排：iExamTimeId为它之前的考次数，座位号接着已排的最大座位号
                    iExamTimeId = Math.Max(Func.ConvertToInt32(ds.Tables["Stdnt_ExamInfo"].Rows[0]["ExamTimeId"].ToString()) - 1, 0);
                    // Example: if the highest sitting is 3 and its largest seat is 12, then
                    // iExamTimeId is 2, iSeatNo is 13 and ExamTimes stays 3, so new students
                    // continue in sitting 3.
                    iSeatNo = Func.ConvertToInt32(ds.Tables["Stdnt_ExamInfo"].Rows[0]["SeatNo"].ToString()) + 1;
                    ExamTimes = iExamTimeId + iExamTimes;
                }
                foreach (DataRow dr in ds.Tables["Stdnt_BaseInfo"].Rows)
                {
                    // The seat check runs before each insert, so a sitting that is already full
                    // rolls over before the first new student is written. Inside the loop
                    // iStudentCount is always below the row count, so only the seat test decides.
                    if (iSeatNo > iRoomCapacity && iStudentCount < ds.Tables["Stdnt_BaseInfo"].Rows.Count)
                    {
                        iExamTimes++;
                        ExamTimes = iExamTimeId + iExamTimes; 
                        sqlParams.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) values('{0}','{1}',{2},'{3}','{4}')",
                            EscapeSql(ee.ExamID), "1", ExamTimes, EscapeSql(ee.ExamStartTime), EscapeSql(ee.ExamStopTime)));
                        iSeatNo = 1;
                    }
                    // This insert also sets RoomName to an empty string, which the insert in
                    // DistributeExam does not do.
                    sqlParams.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,RoomName,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RetryTimes,OnlineState) values('{0}','{1}',{2},'{3}',{4},{5},'0','0',0,{6},0)",
                        EscapeSql(dr["StudentId"].ToString()), EscapeSql(ee.ExamID), "1", "", ExamTimes, iSeatNo, ee.RetryTimes));
                    iStudentCount++;
                    iSeatNo++;
                }
            }
            // The batch runs even when no new students were found, so the exam, sitting and reset
            // updates are still applied.
            DbHandler.ExecCommand(sqlParams.ToArray());            
        }
        /// <summary>
        /// The value "_ALL_" means every group. Any other value is a group list that is escaped and
        /// then passed through Func.AddFormat to build the IN clause.
        /// </summary>
        public static DataSet GetNonArrageStudents(string strRange, string ExamId)
        {
            string[] sqls;

            if (strRange == "_ALL_")
            {
                sqls = new string[] { 
                    "select StudentId from Stdnt_BaseInfo where OnlineState='1' and StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')",
                    "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')" 
                };
            }
            else
            {
                // Both branches return students with OnlineState '1' who are not yet in
                // Stdnt_ExamInfo for this exam. The second query gets the highest ExamTimeId of
                // the exam and the largest SeatNo used in it.
                sqls = new string[] { 
                    string.Format("select StudentId from Stdnt_BaseInfo where OnlineState='1' and GroupId in ({0}) and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '{1}')", Func.AddFormat(EscapeSql(strRange)), EscapeSql(ExamId)),
                    "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')" 
                };
            }
            // Callers look the results up by these two table names.
            string[] tables = new string[] { "Stdnt_BaseInfo", "Stdnt_ExamInfo" };
            return DbHandler.ExecuteQuery(sqls, tables);
        }
        /// <summary>
        /// 修改考试安排
        /// </summary>
        public static void UpdateExamInfo(ExamEntity ee)
        {

            // Unlike RedistributeExam, this method leaves student rows, PassScore, RetryTimes and
            // Range unchanged.
            string[] sqls = new string[2];
            sqls[0] = string.Format("update Exam_List set ExamName='{0}',StartDate='{1}',EndDate='{2}',TimeSpan={3},PaperGiveType='{4}',ModeId='{5}',StoreId='{6}',TotalScore='{7}',TrainMode = '{8}',[Option] = '{9}',Notice='{10}' where ExamId = '{11}'",
                EscapeSql(ee.ExamName),
                EscapeSql(ee.ExamStartTime),
                EscapeSql(ee.ExamStopTime),
                Func.ConvertToDecimal(ee.ExamTimeLength),
                EscapeSql(ee.ExamPageType),
                EscapeSql(ee.ExamModeID),
                EscapeSql(ee.ExamQuestionStore),
                ee.TotalScore,
                EscapeSql(ee.TrainMode),
                EscapeSql(ee.Option),
                EscapeSql(ee.Notice),
                EscapeSql(ee.ExamID));

            // Every sitting of the exam gets the exam's new start and end times.
            sqls[1] = string.Format("update Exam_Time set StartTime='{0}',EndTime='{1}' where ExamId = '{2}'", EscapeSql(ee.ExamStartTime), EscapeSql(ee.ExamStopTime), EscapeSql(ee.ExamID));

            DbHandler.ExecCommand(sqls);
        }

        /// <summary>
        /// Sets State to any text given. Only exams with State '1' are returned by the exam list in
        /// ReadExamBaseInfo.
        /// </summary>
        public static void UpdateExamState(string ExamId, string state)
        {
            string sql;
            sql = "update Exam_List set State = '" + EscapeSql(state) + "' where ExamId='" + EscapeSql(ExamId) + "'";
            DbHandler.ExecCommand(sql);
        }
        /// <summary>
        /// 删除考试安排
        /// </summary>
        public static void DelExamInfo(string ExamId)
        {
            string[] sqls;
            // Removes the exam row, its sittings and its student placements together in one
            // ExecCommand batch.
            sqls = new string[]
            {
                "delete from Exam_List where ExamId='"+EscapeSql(ExamId)+"'",
                "delete from Exam_Time where ExamId='"+EscapeSql(ExamId)+"'",
                 "delete from Stdnt_ExamInfo  where ExamId='"+EscapeSql(ExamId)+"'",
            };
            DbHandler.ExecCommand(sqls);            
        }

        /// <summary>
        /// Adds three deletes for each id and sends them in a single batch. An empty list sends an
        /// empty array.
        /// </summary>
        public static void DelExamInfo(List<string> lstExamId)
        {
            List<string> sqls = new List<string>();
            foreach (string ExamId in lstExamId)
            {
                sqls.Add("delete from Exam_List where ExamId='" + EscapeSql(ExamId) + "'");
                sqls.Add("delete from Exam_Time where ExamId='" + EscapeSql(ExamId) + "'");
                sqls.Add("delete from Stdnt_ExamInfo where ExamId='" + EscapeSql(ExamId) + "'");
            }

            DbHandler.ExecCommand(sqls.ToArray());
        }

        /// <summary>
        /// 读取考场安排的基本信息
        /// </summary>
        public static DataSet ReadExamBaseInfo()
        {
            DataSet ds = new DataSet();
            string[] sqls;
            string[] tables;
            sqls = new string[]
            {
                "select RoomId,RoomName,Rows,Cols,Capacity from Schl_Place order by RoomId",
                "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId where State='1' order by ExamId",                
                "select GroupId,GroupName from Stdnt_Group order by GroupId",
                "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time order by ExamTimeId"
            };
            // Names are given in query order: rooms from Schl_Place go into "ExamTimeId", exams
            // with State '1' and their mode names into "ks", groups into "bj" and sittings into
            // "Times".
            tables = new string[] { "ExamTimeId", "ks", "bj", "Times" };
            try
            {
                return DbHandler.ExecuteQuery(sqls, tables);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 读取考场安排的基本信息
        /// </summary>
        public static DataSet ReadExamBaseInfo(string str)
        {
            string strSQL;
            strSQL = "select StartDate,EndDate,TimeSpan from Exam_List where ExamId='" + EscapeSql(str) + "'";
            // The single row is returned in a table named "KSXX".
            return DbHandler.ExecuteQuery(strSQL, "KSXX");
        }

        /// <summary>
        /// 读取考次信息
        /// </summary>        
        public static DataSet ReadExamTimesInfo()
        {
            string strSQL;
            strSQL = "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time order by ExamTimeId";
            return DbHandler.ExecuteQuery(strSQL, "kcsj");
        }

        public static DataSet ReadExamTimesInfo(string strKSH, string strKCH, string strKSSJ)
        {
            string strSQL = "";
            // The empty parameter array is used when the query has no placeholder.
            SerialParameter[] pms = new SerialParameter[0];
            if (strKSSJ == string.Empty)
            {
                strSQL = "select StartTime,EndTime from Exam_Time where ExamId='" + EscapeSql(strKSH) + "' and RoomId=" + Func.ConvertToInt32(strKCH) + " and TimeSpan is not null";
            }
            else
            {
                strSQL = "select StartTime,EndTime from Exam_Time where ExamId='" + EscapeSql(strKSH) + "' and RoomId=" + Func.ConvertToInt32(strKCH) + " and TimeSpan<>@TimeSpan";
                pms = new SerialParameter[] { new SerialParameter("@TimeSpan", strKSSJ) };
            }
            return DbHandler.ExecuteQuery(strSQL, "ExamTimeId", pms);
        }
        /// <summary>
        /// 读取考生考次信息
        /// </summary>        
        public static DataSet ReadExamTimeInfo()
        {
            // The code tables supply the names for ExamType and OnlineState. The constant column
            // ok starts at 0 in every row and CreateExamTimesAndSeatNo uses it as an in-memory
            // marker.
            string strSQL = "select s.StudentId,s.ExamneeId,s.Name,s.Sex,s.GroupId,s.ExamId,s.RoomId,s.RoomName,s.ExamTimeId,s.SeatNo,c.Name as ExamType,d.Name as OnlineState,s.IsJudge,0 as ok from (Stdnt_ExamInfo as  s left join Code_ExamType as c on s.ExamType = c.ID) left join Code_OnlineState as d on s.OnlineState = d.ID ";
            return DbHandler.ExecuteQuery(strSQL, "KCI");
        }

        // 创建考试编排，对考生进行安排
        // 输入参数：
        // m：安排的考次
        // Capacity：考试中心的容量（座位数）
        // j：考场号
        // k：考位号
        // cbb：考生组名
        // ExamId：考试号，
        // RoomId：考场号
        public static void CreateExamTimesAndSeatNo(int m, int Capacity, int j, int k, ComboBox cbb, string ExamId, string RoomId, int ExamTimes, string ClassNo, DataRow dr)
        {
            //读取考生考次信息
            DataSet ds = new DataSet();
            // Each call reloads all student placements, so every ok marker is back to 0 when the
            // method starts.
            ds = ReadExamTimeInfo();
            DataRow aRow;
            string strSQL;
            // 当考生组为：所有考生时
            if (cbb.Text == "所有考生")
            {
                // 选择关于考生组的集合
                DataRow[] drExamTimes = ds.Tables["KCI"].Select("ok='0'");
                for (int i = 0; i < drExamTimes.Length; i++)
                {
                    aRow = drExamTimes[i];
                    // When m has reached Capacity, the loop stops before any student is written.
                    if (m == Capacity)
                    {
                        break;
                    }
                    // 设置ok=1
                    aRow["ok"] = 1;
                    // 更新该考生所属的考试
                    strSQL = "update Stdnt_ExamInfo set ExamId='" + EscapeSql(ExamId) + "',RoomId=" + Convert.ToInt32(RoomId) + ",ExamTimeId=" + ExamTimes + ",SeatNo='" + j + "," + k + "' where StudentId='" + EscapeSql(aRow["StudentId"].ToString().Trim()) + "'";
                    DbHandler.ExecCommand(strSQL);
                    m = m + 1;
                    // The break after the first write means one call places at most one student.
                    // The increase of m is local to this call.
                    break;
                }
            }
            // 当考生组不是所有考生时
            else
            {
                // 读取所选择的考生组，组名是通过cbb传过来的
                DataRow[] drExamTimes = ds.Tables["KCI"].Select("GroupId='" + EscapeSql(ClassNo) + "' and ok='0'");
                for (int i = 0; i < drExamTimes.Length; i++)
                {
                    aRow = drExamTimes[i];
                    if (m == Capacity)
                    {
                        break;
                    }
                    // 设置ok=1
                    ds.Tables["KCI"].Rows.Find(aRow["StudentId"])["ok"] = 1;
                    // 更新该考生的考试安排
                    strSQL = "update Stdnt_ExamInfo set ExamId='" + EscapeSql(ExamId) + "',RoomId=" + Convert.ToInt32(RoomId) + ",ExamTimeId=" + ExamTimes + ",SeatNo='" + j + "," + k + "' where StudentId='" + EscapeSql(aRow["StudentId"].ToString().Trim()) + "'";
                    DbHandler.ExecCommand(strSQL);
                    m = m + 1;
                    break;
                }
            }
        }

        /// <summary>
        /// 导出操作
        /// </summary>        
        public static void ExportExam(string examId, string targetFile)
        {
            // The work folder is the target path without its extension, for example out\exam1.exm
            // gives out\exam1. The archive is then written to that folder path plus ".exm".
            string dbFile = targetFile;
            string tmpDir = Path.ChangeExtension(dbFile, null);
            if (File.Exists(targetFile)) File.Delete(targetFile);
            if (!Directory.Exists(tmpDir)) Directory.CreateDirectory(tmpDir);

            // Each query is limited to the given exam: the exam itself, its paper mode, the mode's
            // parameters and the store the mode uses.
            string[] sqls1 = {
                                 string.Format("select * from Exam_List where ExamId = '{0}'",EscapeSql(examId)),
                                 string.Format("select a.* from Mode_List as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",EscapeSql(examId)),
                                 string.Format("select a.* from Mode_Param as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",EscapeSql(examId)),
                                 string.Format("select a.* from Store_List as a inner join Mode_List as b on a.StoreId = b.StoreId inner join Exam_List as e on b.ModeId = e.ModeId  where e.ExamId = '{0}'",EscapeSql(examId))
                             };
            string[] tables1 = 
                                 {
                                       "Exam_List", "Mode_List", "Mode_Param" ,"Store_List"
                                 };
            DataSet ds1 = DbHandler.ExecuteQuery(sqls1, tables1);
            // These queries have no filter, so every paper, question and operation step in the
            // chosen source is copied.
            string[] sqls2 = { 
                                 "select * from Paper_List", 
                                 "select * from Paper_Questions", 
                                 "select * from Store_Questions", 
                                 "select * from Store_OprateStep" 
                             };
            string[] tables2 = new string[]{
                                 "Paper_List",
                                 "Paper_Questions", 
                                 "Store_Questions",
                                 "Store_OprateStep" 
                             };

            string storeId = "";
            string storeFile = "";
            // Only the first Store_List row is used. With no row, storeId and storeFile stay
            // empty.
            if (ds1.Tables["Store_List"].Rows.Count > 0)
            {
                storeFile = ds1.Tables["Store_List"].Rows[0]["FileName"].ToString().Trim();
                storeId = ds1.Tables["Store_List"].Rows[0]["StoreId"].ToString().Trim();
            }
            DataSet ds2;
            // A store with a file name is read through QuestionStoreDacRemote. Without one, the
            // same tables are read from the main database.
            if (storeFile != "")
            {
                QuestionStoreDacRemote qs = new QuestionStoreDacRemote(storeId);
                ds2 = qs.ExecuteQuery(sqls2, tables2);
            }
            else
            {
                ds2 = DbHandler.ExecuteQuery(sqls2, tables2);
            }

            // Creates a new ExamInfo.db inside the work folder to receive every table of ds1 and
            // ds2.
            SQLiteStore exam = new SQLiteStore(tmpDir + "\\ExamInfo.db");
            exam.CreateNewStore();
            
            if (File.Exists(tmpDir + "\\ExamInfo.db"))
            {
                foreach (DataTable dt in ds1.Tables)
                {
                    exam.ImportInto(dt);
                }
                foreach (DataTable dt in ds2.Tables)
                {
                    exam.ImportInto(dt);
                }
                // Copies the store's material folder from the application's Material directory
                // into the package.
                FileSystemHelper.CopyDirectory(Application.StartupPath + "\\Material\\store_" + storeId, tmpDir + "\\Material");
                // Closes the SQLite store before compressing, so the archive holds the finished
                // database file.
                exam.Close();
                bool compressed=FileSystemHelper.Compress2(tmpDir + "\\", tmpDir + ".exm");
                if (compressed)
                {
                    // The work folder is removed only after compression succeeds. On failure it is
                    // left on disk and an exception is thrown.
                    FileSystemHelper.DelTree(tmpDir);
                }
                else
                {
                    throw new Exception("数据文件压缩失败！");
                }
            }
            else
            {
                throw new Exception("数据文件创建失败：" + tmpDir + "\\ExamInfo.db");
            }
        }

        public static int ImportExam(string fileName)
        {
            FileInfo f = new FileInfo(fileName);
            // The extraction folder is TEMP under the startup path plus the file name without
            // folder or extension, for example a path ending in exam1.exm gives TEMP\exam1. A name
            // with no dot after its last backslash gives a negative Substring length and throws.
            string dir = Application.StartupPath + "\\TEMP\\" + fileName.Substring(fileName.LastIndexOf('\\') + 1, fileName.LastIndexOf('.') - fileName.LastIndexOf('\\') - 1);
            
            FileSystemHelper.DeCompress(fileName, dir);
            SQLiteStore exam = new SQLiteStore(dir + "\\ExamInfo.db");

            string[] sqls = {
                                       "select * from Exam_List",
                                       "select * from Mode_List",
                                       "select * from Mode_Param",
                                       "select * from Store_List",
                                   };
            string[] tables = 
                                 {
                                       "Exam_List", "Mode_List", "Mode_Param","Store_List"
                                 };
            // Only the exam, mode, parameter and store rows are read here. Papers and questions
            // stay in the extracted file, which is later attached as a store.
            DataSet ds = exam.ExecuteQuery(sqls, tables);
            exam.Close();
            
            // The later steps run only if the Exam_List import reports more than zero, and then
            // only if the Mode_List import also reports more than zero.
            int returnValue = DbHandler.ImportInto(ds.Tables["Exam_List"]);
            if (returnValue > 0)
            {
                if (DbHandler.ImportInto(ds.Tables["Mode_List"]) > 0)
                {
                    DbHandler.ImportInto(ds.Tables["Mode_Param"]);
                    QuestionStoreBll qs = new QuestionStoreBll();
                    // Reads the first row of Exam_List, Mode_List and Store_List, so each of these
                    // tables must have at least one row at this point.
                    string examid = ds.Tables["Exam_List"].Rows[0]["ExamId"].ToString().Trim();
                    string modeid = ds.Tables["Mode_List"].Rows[0]["ModeId"].ToString().Trim();
                    string storeName = ds.Tables["Store_List"].Rows[0]["StoreName"].ToString().Trim();
                    // Registers the extracted database as a local store under the store's name,
                    // the current user and the product id. The result is the new store id.
                    string storeId = qs.AttachLocalStore(storeName, dir + "\\ExamInfo.db",SysEnv.UserId,SysEnv.ProdID);
                    if (storeId.Trim() != string.Empty)
                    {
                        // Points the imported mode and exam at the newly attached store instead of
                        // the store id they had when exported.
                        string[] sqls2 = new string[] { "update Mode_List set StoreId='" + EscapeSql(storeId) + "' where ModeId = '" + EscapeSql(modeid) + "'", "update Exam_List set StoreId='" + EscapeSql(storeId) + "' where ExamId = '" + EscapeSql(examid) + "'" };
                        DbHandler.ExecCommand(sqls2);
                    }
                }
            }
            // The extraction folder is deleted on every path that reaches this line, whether or
            // not the rows were imported.
            FileSystemHelper.DelTree(dir);
            // Returns the Exam_List import result, so 0 or less means nothing further was
            // imported.
            return returnValue;
        }

        public static string DownLoadExam(string serverIP, string examID)
        {
            // Sends one text request made of "DOWNEXAM", the server and the exam id joined by
            // colons, and returns the service's reply as it is.
            return SocketClient.CallRemoteService("DOWNEXAM:" + serverIP + ":" + examID);
        }

        /// <summary>
        /// With no ExamId and Range "_ALL_", the default query counts every student whatever their
        /// online state. With no ExamId and a specific Range, it counts online students whose
        /// GroupId equals Range. With an ExamId, it uses the same filters as GetNonArrageStudents.
        /// </summary>
        public static int GetNonArrageStudentCount(string Range, string ExamId)
        {
            string sql = "select count(*) from Stdnt_BaseInfo";
            if (ExamId == string.Empty)
            {
                if (Range != "_ALL_")
                    sql = "select count(*) from Stdnt_BaseInfo where OnlineState='1' and GroupId = '" + EscapeSql(Range) + "'";
            }
            else
            {
                if (Range == "_ALL_")
                {
                    sql = "select count(*) from Stdnt_BaseInfo where OnlineState='1' and StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')";
                }
                else
                {
                    sql = string.Format("select count(*) from Stdnt_BaseInfo where OnlineState='1' and GroupId in ({0}) and StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '{1}')", Func.AddFormat(EscapeSql(Range)), EscapeSql(ExamId));
                }
            }
            string count = DbHandler.ExecuteScalar(sql);
            // The scalar comes back as text and is converted with Func.ConvertToInt32.
            return Func.ConvertToInt32(count);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// it's becomes it''s. Null is returned as null, which string.Format and concatenation
        /// write as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
