/*
 * Runs the site client against a second server that plays the exam centre, so every REMOTE request
 * the site relays lands in a system database the tests can also read and write directly. Centre
 * data is set up with OnCentre's raw SQL or with Publish, which builds a whole exam for the site.
 * The tests then act as the client does, through the system-management page, the BLL logic classes
 * or plain REMOTE requests, and check both sides. The centre is started once for the class and its
 * tables are shared, so each test clears only the tables it counts.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using NetExamServer;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// 连接考试中心: a second stand-in on 127.0.0.1:1103 is the centre; the site stand-in relays to it.
    /// </summary>
    public class CentreTests
    {
        const string Ip = "127.0.0.1", School = "KD-C";
        /// <summary>
        /// Shared by all tests: its system database and its request handler are used directly,
        /// without going through the site.
        /// </summary>
        static readonly Server Centre;

        static CentreTests()
        {
            // Only the side effect matters: Site is read so that the site server is in place
            // before the centre is started in the sibling centre folder.
            StandIn.Site.ToString();
            int port;
            // The port handed back is not needed, because the site reaches the centre on
            // Server.CentrePort.
            Centre = StandIn.Start(Path.Combine(StandIn.ClientDir, "..", "centre"), Server.CentrePort, out port);
        }

        public CentreTests()
        {
            // The site keeps just this one school, so an upload of Schl_BaseInfo sends a single
            // row, for KD-C.
            RequestHandler.ExecCommand("delete from Schl_BaseInfo");
            SchoolLogic.setSchoolInfo(new SchoolEntity { SchoolId = School, SchoolName = "中心考点" });
        }

        static string OnCentre(string sql)
        {
            using (Db db = Centre.OpenSystem())
                return sql.StartsWith("select") ? db.ExecuteScalar(sql, null) : db.ExecCommand(new[] { sql }, null).ToString();
        }

        /// <summary>
        /// An exam at the centre with its template and a bank of one question (and a material file),
        /// given to the site with the status.
        /// </summary>
        static string Publish(int status)
        {
            string exam = Func.ShortGuid();
            // The bank is made by the centre's own DATABASE handler, which answers with the new id
            // as text; the params are user "", folder root and the bank's name.
            string store = Encoding.Default.GetString(Centre.Handle(new RequestInfo("DATABASE", "CREATSTORE", null, new[] { "", "root", "中心题库" })));
            using (Db bank = Centre.Open(store))
                bank.ExecCommand(new[] { "insert into Store_Questions(QuesType,Descript,QuesKey) values('1','中心的题','A')" }, null);
            // The file goes where a download looks for it: the bank's FileName is Store_<id>.db,
            // so the material folder fetched is the name without extension, material\Store_<id>.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Centre.MapPath(@"material\Store_" + store)).FullName, "a.png"), "png");
            // The template id is the exam id with an m in front, so each Publish gets its own
            // template and template parameters.
            OnCentre("insert into Mode_List(ModeId,ModeName,StoreId) values('m" + exam + "','中心模板','" + store + "')");
            OnCentre("insert into Mode_Param(ModeId,QuesType,Amount,Score) values('m" + exam + "','1',1,100)");
            OnCentre("insert into Exam_List(ExamId,ExamName,StartDate,ModeId,StoreId) values('" + exam + "','中心考试" + status + "','2030-01-01','m" + exam + "','" + store + "')");
            // At the centre, status 1 or higher counts as issued to the site, so Publish(0) makes
            // an exam the site must not see.
            OnCentre("insert into Exam_School(ExamId,SchoolId,Status) values('" + exam + "','" + School + "'," + status + ")");
            return exam;
        }

        static FmSystemManage Page()
        {
            FmSystemManage page = new FmSystemManage(false);
            Ui.Get<ToolStripTextBox>(page, "txtCenterServer").Text = Ip;
            return page;
        }

        [Fact]
        public void ConnectFollowsTheSiteAuditAndDisconnectResets()
        {
            // An empty Schl_BaseInfo at the centre makes the site unknown, and with no Exam_School
            // rows nothing is issued, which gives the message checked at the end.
            OnCentre("delete from Schl_BaseInfo");
            OnCentre("delete from Exam_School");
            using (FmSystemManage page = Page())
            {
                Ui.Get<ToolStripTextBox>(page, "txtCenterServer").Text = "127.0.0.2";
                Assert.NotEqual("OK", Ui.Call(page, "TestConnection"));
                Ui.Get<ToolStripTextBox>(page, "txtCenterServer").Text = Ip;

                Ui.Click(page, "btnConnectCenter_Click");
                Assert.True(Ui.Get<ToolStripButton>(page, "btnUpPlaceInfo").Available);
                Assert.True(Ui.Get<ToolStripButton>(page, "btnDisConnect").Available);
                Assert.False(Ui.Get<ToolStripButton>(page, "btnConnectCenter").Available);

                // AuditState is not selected, so an upload never carries the site's own audit
                // state to the centre.
                string upload = "select SchoolId,SchoolName,ZoneCode,Address,Telephone,Master,Executer from Schl_BaseInfo";
                // After the address, the params are [sql, table]: the site runs the query, and the
                // centre replaces KD-C's rows with the result. A site the centre did not know gets
                // AuditState 0.
                Assert.Equal("OK", RequestHandler.SendMsg("REMOTE", "UPLOADDATA", new[] { Ip, upload, "Schl_BaseInfo" }));
                Assert.Equal("中心考点", OnCentre("select SchoolName from Schl_BaseInfo where SchoolId='" + School + "'"));
                Assert.Equal("0", Ui.Call(page, "getSchoolAudit"));
                // Once the centre approves the site, a second upload must keep AuditState 1 and
                // leave a single row, since a duplicate row would show as 1,1.
                OnCentre("update Schl_BaseInfo set AuditState='1'");
                Assert.Equal("OK", RequestHandler.SendMsg("REMOTE", "UPLOADDATA", new[] { Ip, upload, "Schl_BaseInfo" }));
                Assert.Equal("1", OnCentre("select group_concat(AuditState) from Schl_BaseInfo"));

                Ui.Click(page, "btnDisConnect_Click");
                Assert.True(Ui.Get<ToolStripButton>(page, "btnConnectCenter").Available);
                Assert.False(Ui.Get<ToolStripButton>(page, "btnUpPlaceInfo").Available);
                // Reconnecting once the site is approved shows the buttons for refreshing exams
                // and uploading candidates, and locks the address.
                Ui.Click(page, "btnConnectCenter_Click");
                Assert.True(Ui.Get<ToolStripButton>(page, "btnRefresh").Available);
                Assert.True(Ui.Get<ToolStripButton>(page, "btnUpStdntInfo").Available);
                Assert.True(Ui.Get<ToolStripTextBox>(page, "txtCenterServer").ReadOnly);
                Assert.Equal("(所连接的考试中心当前未发布任何考试)", Ui.Get<Label>(page, "lblMsg").Text);
            }
        }

        [Fact]
        public void RefreshListsTheExamsIssuedToTheSite()
        {
            // Leaves only the rows added below: an exam with status 1 for KD-C, one with status 0,
            // and a row for another school that must not add a second copy of the first exam.
            OnCentre("delete from Exam_School");
            string issued = Publish(1);
            Publish(0);
            OnCentre("insert into Exam_School(ExamId,SchoolId,Status) values('" + issued + "','other',1)");
            using (FmSystemManage page = Page())
            {
                Ui.Click(page, "btnRefresh_Click");
                DataTable exams = (DataTable)Ui.Get<DataGridView>(page, "dgvCenterExamList").DataSource;
                Assert.Single(exams.Rows);
                // Name is the status text joined from Code_SchoolStatus for status 1.
                Assert.Equal(new object[] { issued, "中心考试1", "已下发" }, new[] { exams.Rows[0]["ExamId"], exams.Rows[0]["ExamName"], exams.Rows[0]["Name"] });
                Assert.Equal("", Ui.Get<Label>(page, "lblMsg").Text);
            }
        }

        [Fact]
        public void DownloadedExamStandsInTheSiteDatabaseAndBank()
        {
            string exam = Publish(1), unissued = Publish(0);
            Assert.Equal("OK", ExamIssueLogic.DownLoadExam(Ip, exam, School));
            Assert.Equal("中心考试1", ExamIssueLogic.getExamEntityById(exam).ExamName);
            DataRow store = RequestHandler.ExecuteQuery("select s.* from Store_List s inner join Exam_List e on s.StoreId = e.StoreId where e.ExamId='" + exam + "'", "Store_List").Tables[0].Rows[0];
            // A download names the bank file after its id and files it under root, whatever the
            // centre held.
            Assert.Equal("Store_" + store["StoreId"] + ".db", store["FileName"]);
            Assert.Equal("root", store["GroupId"]);
            Assert.Equal("中心的题", new QuesStoreHandler(store["StoreId"].ToString()).ExecuteScalar("select Descript from Store_Questions"));
            Assert.Equal("1", RequestHandler.ExecuteScalar("select count(*) from Mode_Param where ModeId='m" + exam + "'"));
            Assert.True(File.Exists(StandIn.OnServer(@"material\Store_" + store["StoreId"] + @"\a.png")));

            // A second download deletes and rebuilds the bank file and the template's parameters,
            // so the bank still holds one question.
            Assert.Equal("OK", ExamIssueLogic.DownLoadExam(Ip, exam, School));
            Assert.Equal("1", new QuesStoreHandler(store["StoreId"].ToString()).ExecuteScalar("select count(*) from Store_Questions"));
            Assert.Equal(1, ExamIssueLogic.UpdateExamSchoolStatus(Ip, 1103, exam, School, 2));
            // Status 2, set at the centre, appears by name in the list the site downloads.
            Assert.Equal("已接收", ExamIssueLogic.DownLoadExamList(Ip, School).Tables[0].Select("ExamId='" + exam + "'")[0]["Name"]);
            // An exam with status 0 fails the centre's Exam_School check.
            Assert.Equal("考试中心没有向该考点发布此考试。", ExamIssueLogic.DownLoadExam(Ip, unissued, School));
        }

        [Fact]
        public void ResultsAreUploadedOnceAndRefusedWithoutAny()
        {
            string exam = Publish(2);
            RequestHandler.ExecCommand("insert into Stdnt_ExamInfo(StudentId,ExamId,Score,IsJudge) values('c1','" + exam + "',88,'1')");
            Assert.Equal("OK", ResultLogic.UploadResult(Ip, exam, School));
            RequestHandler.ExecCommand("update Stdnt_ExamInfo set Score=90 where ExamId='" + exam + "'");
            // The centre deletes each uploaded student's row for the exam before importing, so 90
            // replaces 88 instead of adding a second row.
            Assert.Equal("OK", ResultLogic.UploadResult(Ip, exam, School));
            Assert.Equal("90", OnCentre("select group_concat(Score) from Stdnt_ExamInfo where ExamId='" + exam + "'"));
            Assert.Equal(1, ExamIssueLogic.UpdateExamSchoolStatus(Ip, 1103, exam, School, 9));
            Assert.Equal("9", OnCentre("select Status from Exam_School where ExamId='" + exam + "'"));
            // A fresh exam has no results at the site, so the site refuses before contacting the
            // centre.
            Assert.Equal("该考试没有考生成绩。", ResultLogic.UploadResult(Ip, Publish(2), School));
        }

        [Fact]
        public void CandidatesReplaceTheSiteRowsAtTheCentre()
        {
            RequestHandler.ExecCommand("delete from Stdnt_BaseInfo");
            RequestHandler.ExecCommand("insert into Stdnt_BaseInfo(StudentId,Name) values('c1','甲')");
            RequestHandler.ExecCommand("insert into Stdnt_BaseInfo(StudentId,Name) values('c2','乙')");
            OnCentre("delete from Stdnt_BaseInfo");
            OnCentre("insert into Stdnt_BaseInfo(StudentId,Name,SchoolId) values('x1','丙','other')");
            for (int i = 0; i < 2; i++)
            {
                // The centre deletes by each uploaded row's SchoolId, so every site row carries
                // KD-C before it is sent.
                RequestHandler.ExecCommand(string.Format("update Stdnt_BaseInfo set SchoolId='{0}' ", School));
                // A table name alone after the address sends the whole table. Two uploads must
                // still leave two rows for KD-C and the other school's row untouched.
                Assert.Equal("OK", RequestHandler.SendMsg("REMOTE", "UPLOADDATA", new[] { Ip, "Stdnt_BaseInfo" }));
            }
            Assert.Equal("2", OnCentre("select count(*) from Stdnt_BaseInfo where SchoolId='" + School + "'"));
            Assert.Equal("1", OnCentre("select count(*) from Stdnt_BaseInfo where SchoolId='other'"));
        }

        [Fact]
        public void DownLoadAllExamTakesEveryIssuedExam()
        {
            OnCentre("delete from Exam_School");
            string first = Publish(1), second = Publish(2);
            // With the site's exams gone, the count below finds only what this download brought.
            RequestHandler.ExecCommand("delete from Exam_List");
            // Status 1 and status 2 both count as issued, so both exams come down.
            Assert.Equal(2, ExamIssueLogic.DownLoadAllExam(Ip, School));
            Assert.Equal("2", RequestHandler.ExecuteScalar("select count(*) from Exam_List where ExamId in ('" + first + "','" + second + "')"));
        }
    }
}
