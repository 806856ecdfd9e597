-- One question bank (SQLite): data\Store_<id>.db; also run on the system database, which holds the system bank (Store_List.FileName '').

-- questions: QuestionBll, FmQuestionEditor, PaperModeLogic, PaperLogic, EntityFactory (ErrTimes: FmQuestionEditor RowFilter)
CREATE TABLE IF NOT EXISTS Store_Questions (
    QuesId INTEGER PRIMARY KEY AUTOINCREMENT,
    QuesType TEXT,
    Descript TEXT,
    Content TEXT,
    Option1 TEXT,
    Option2 TEXT,
    Option3 TEXT,
    Option4 TEXT,
    Option5 TEXT,
    Option6 TEXT,
    KnowRange TEXT,
    KnowText TEXT,
    EasyLevel TEXT,
    imagePath TEXT,
    QuesKey TEXT,
    Analytic TEXT,
    RepeatFlag TEXT,
    ErrTimes INTEGER
);

-- operation steps: QuestionBll.AddQuestion/UpdateQuestion, QuestionEntity.AddOprateStep, PaperLogic, EntityFactory
CREATE TABLE IF NOT EXISTS Store_OprateStep (
    QuesId INTEGER,
    StepDescript TEXT,
    OprateCode TEXT,
    Param1 TEXT,
    Param2 TEXT,
    Param3 TEXT,
    Param4 TEXT,
    Param5 TEXT,
    Param6 TEXT,
    Param7 TEXT,
    Param8 TEXT,
    HasScore TEXT
);

-- knowledge points: QuestionBll, FmQuestionEditor, DlgQuestionEditor, PaperModeLogic
CREATE TABLE IF NOT EXISTS Store_KownPoint (
    DM TEXT,
    MC TEXT
);

-- bank password: QuestionBll.setPassword/getPassword, ExamIssueLogic.ExportExam
CREATE TABLE IF NOT EXISTS Store_Pwd (
    passwords TEXT
);

-- papers: PaperLogic, FmPaperViewer, ExamIssueLogic.ExportExam (rows made by the server's CREATEPAPER)
CREATE TABLE IF NOT EXISTS Paper_List (
    PaperId TEXT PRIMARY KEY,
    paperName TEXT,
    FilePath TEXT,
    ModeId TEXT
);

-- paper questions: PaperLogic, FmPaperViewer, QuestionBll.UpdateSchema (Title)
CREATE TABLE IF NOT EXISTS Paper_Questions (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    PaperId TEXT,
    QuesId INTEGER,
    OrderId INTEGER,
    Score NUMERIC,
    QuesType TEXT,
    Title TEXT
);

-- question results: QuestionBll.DelQuestion/EmptyQuestion/UpdateSchema
CREATE TABLE IF NOT EXISTS Rslt_Questions (
    QuesId INTEGER,
    Score NUMERIC,
    Result NUMERIC
);
