-- System database of the exam site server and of the exam centre (SQLite); the system bank's tables come from StoreDB.sql.

-- site details: FmSystemManage (Id, SchoolID ... Telephone; upload adds ZoneCode, Master), ExamIssueLogic.getExamSchoolList/getExamNoSchoolList;
-- AuditState: at the centre, its audit of an uploaded site ('0' not yet approved, '1' approved), the reply to REMOTE CONNECT
CREATE TABLE IF NOT EXISTS Schl_BaseInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    SchoolId TEXT,
    SchoolName TEXT,
    ZoneCode TEXT,
    Address TEXT,
    Telephone TEXT,
    `Master` TEXT,
    Executer TEXT,
    GroupId TEXT,
    GroupName TEXT,
    AuditState TEXT DEFAULT '0'
);

-- site groups: ExamIssueLogic.getExamNoSchoolList (select *)
CREATE TABLE IF NOT EXISTS Schl_Group (
    GroupId TEXT PRIMARY KEY,
    GroupName TEXT,
    ParentId TEXT
);

-- users: FmSystemManage user list (userId, UserName, RoleName, GroupId), ExamIssueLogic.getGroupInfo(userId); Password, UserRole for the login
CREATE TABLE IF NOT EXISTS Sys_User (
    UserId TEXT PRIMARY KEY,
    UserName TEXT,
    Password TEXT,
    UserRole TEXT,
    RoleName TEXT,
    GroupId TEXT
);

-- roles and their module permissions ('1' a module: 题库管理, 试卷模板, 考试管理, 系统设置): DlgAddUser, DlgRolePower, DlgSetSitePwd
CREATE TABLE IF NOT EXISTS Sys_Role (
    RoleId TEXT PRIMARY KEY,
    RoleName TEXT,
    Power TEXT
);

-- user -> student groups: ExamIssueLogic.getInitialData/GetNoExamStudents
CREATE TABLE IF NOT EXISTS Sys_User_Group (
    UserId TEXT,
    GroupId TEXT
);

-- options: FmSystemManage.bindOptionSet / SchoolLogic.setSysParam
CREATE TABLE IF NOT EXISTS Sys_Param (
    ParaName TEXT PRIMARY KEY,
    ParaValue TEXT
);

-- banks (Type 0) and bank folders (Type 1): QuestionStoreBll, PaperModeLogic, FmPaperModeSet, ExamIssueLogic.ExportExam/ImportExamData
CREATE TABLE IF NOT EXISTS Store_List (
    StoreId TEXT PRIMARY KEY,
    StoreName TEXT,
    CreateDate TEXT,
    UserId TEXT,
    GroupId TEXT,
    Type INTEGER,
    Flag INTEGER,
    passwords TEXT,
    FileName TEXT
);

-- question types: QuestionBll.getQuestionTypeList, PaperModeLogic (join on DM)
CREATE TABLE IF NOT EXISTS Store_QuestionType (
    DM TEXT PRIMARY KEY,
    MC TEXT
);

-- paper templates: PaperModeLogic, FmPaperModeSet, FmPaperMode, ExamIssueLogic
CREATE TABLE IF NOT EXISTS Mode_List (
    ModeId TEXT PRIMARY KEY,
    ModeName TEXT,
    StoreId TEXT,
    TotalScore NUMERIC,
    KnowRange TEXT,
    `Master` TEXT,
    SubjectId TEXT,
    PaperTypeId TEXT,
    UserId TEXT
);

-- template rows (Score = the row's total): PaperModeLogic, PaperLogic.ReadPaper, ExamIssueLogic
CREATE TABLE IF NOT EXISTS Mode_Param (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ModeId TEXT,
    QuesType TEXT,
    EasyLevel TEXT,
    KnowRange TEXT,
    EasyText TEXT,
    KnowText TEXT,
    Amount INTEGER,
    Score NUMERIC
);

-- exams: ExamIssueLogic, EntityFactory.getExamEntity, FmSystemManage centre exam list
CREATE TABLE IF NOT EXISTS Exam_List (
    ExamId TEXT PRIMARY KEY,
    ExamName TEXT,
    StartDate TEXT,
    EndDate TEXT,
    TimeSpan INTEGER,
    PaperGiveType TEXT,
    ModeId TEXT,
    StoreId TEXT,
    TotalScore NUMERIC,
    State TEXT,
    TrainMode TEXT,
    `Master` TEXT,
    `Option` TEXT,
    Notice TEXT,
    GroupId TEXT,
    MinTimeLen INTEGER,
    `Range` TEXT,
    RetryTimes INTEGER,
    PassScore NUMERIC
);

-- exam sittings: ExamIssueLogic (replace into ... needs the key)
CREATE TABLE IF NOT EXISTS Exam_Time (
    ExamId TEXT,
    RoomId TEXT,
    ExamTimeId INTEGER,
    StartTime TEXT,
    EndTime TEXT,
    PRIMARY KEY (ExamId, RoomId, ExamTimeId)
);

-- exam -> site, with its status: ExamIssueLogic (also sent straight to the centre)
CREATE TABLE IF NOT EXISTS Exam_School (
    ExamId TEXT,
    SchoolId TEXT,
    Status INTEGER
);

-- site status names: ExamIssueLogic.getExamSchoolList (join b.Status = c.ID), FmSystemManage ColStatus "Name"
CREATE TABLE IF NOT EXISTS Code_SchoolStatus (
    ID INTEGER PRIMARY KEY,
    Name TEXT
);

-- exam folders: ExamIssueLogic.ReadExamInfo, Add/Del/RenameExamGroup, MoveGroup
CREATE TABLE IF NOT EXISTS exam_group (
    GroupId TEXT PRIMARY KEY,
    GroupName TEXT,
    ParentId TEXT
);

-- candidates: ExamIssueLogic, FmSystemManage (SchoolId update, upload to the centre)
CREATE TABLE IF NOT EXISTS Stdnt_BaseInfo (
    StudentId TEXT,
    Name TEXT,
    GroupId TEXT,
    Post TEXT,
    OnlineState TEXT,
    SchoolId TEXT
);

-- candidate groups: ExamIssueLogic, DlgExamIssue
CREATE TABLE IF NOT EXISTS Stdnt_Group (
    GroupId TEXT PRIMARY KEY,
    GroupName TEXT,
    ParentId TEXT
);

-- candidate sittings: ExamIssueLogic.GenExamTime/AddStudentToExam/getNoExamStudents/DelExamInfo; Score and Answer (the answered paper) from the exam terminal: SchoolLogic.EmptyData, ResultLogic
CREATE TABLE IF NOT EXISTS Stdnt_ExamInfo (
    StudentId TEXT,
    ExamId TEXT,
    RoomId INTEGER,
    RoomName TEXT,
    ExamTimeId INTEGER,
    SeatNo INTEGER,
    IsJudge TEXT,
    ExamType TEXT,
    UsedTime INTEGER,
    RetryTimes INTEGER,
    OnlineState INTEGER,
    Score NUMERIC,
    Answer TEXT
);

INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('1', '单选题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('2', '多选题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('3', '判断题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('4', '填空题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('5', '操作题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('6', '简答题');
INSERT OR IGNORE INTO Store_QuestionType (DM, MC) VALUES ('7', '文字录入题');

INSERT OR IGNORE INTO Sys_Param (ParaName, ParaValue) VALUES ('AutoBakSpan', '0');
INSERT OR IGNORE INTO Sys_Param (ParaName, ParaValue) VALUES ('ErrLogFlag', '0');
INSERT OR IGNORE INTO Sys_Param (ParaName, ParaValue) VALUES ('RegistOpenFlag', '0');
INSERT OR IGNORE INTO Sys_Param (ParaName, ParaValue) VALUES ('ClosePwdFlag', '0');

INSERT OR IGNORE INTO Sys_Role (RoleId, RoleName, Power) VALUES ('1', '系统管理员', '1111');
INSERT OR IGNORE INTO Sys_Role (RoleId, RoleName, Power) VALUES ('2', '题库管理员', '1100');
INSERT OR IGNORE INTO Sys_Role (RoleId, RoleName, Power) VALUES ('3', '教师', '1110');
INSERT OR IGNORE INTO Sys_Role (RoleId, RoleName, Power) VALUES ('6', '中心管理部门', '0011');

INSERT OR IGNORE INTO Code_SchoolStatus (ID, Name) VALUES (0, '未下发');
INSERT OR IGNORE INTO Code_SchoolStatus (ID, Name) VALUES (1, '已下发');
INSERT OR IGNORE INTO Code_SchoolStatus (ID, Name) VALUES (2, '已接收');
INSERT OR IGNORE INTO Code_SchoolStatus (ID, Name) VALUES (9, '成绩已上传');
