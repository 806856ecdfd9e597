/*
 * Tests drive the exam-publishing dialogs, the exam management page and ExamIssueLogic against a
 * running server, then check both the controls' state and the rows left in the tables. A second
 * server, centre, is started once for the class, and its port is kept in centrePort. Tests that
 * must work on it swap SysEnv.ServerPort to that port and restore it in a finally block, so later
 * tests still reach the first server. Each test seeds its own groups and candidates with fresh
 * ids, builds a bank and template through Papers, works the dialog or the logic, and then queries
 * the tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using NetExamServer;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class ExamTests
    {
        /// <summary>
        /// Has no initializer of its own; the centre field's initializer below fills it through the
        /// out argument, so it must stay declared before centre.
        /// </summary>
        static readonly int centrePort;
        /// <summary>
        /// Runs once, when the class is first used, so all tests share one centre server. Its data
        /// lives in a fresh folder under the temp path, named with a short guid so runs do not
        /// share files. Port 0 is passed in, and the port in use comes back in centrePort.
        /// </summary>
        static readonly Server centre = StandIn.Start(Path.Combine(Path.GetTempPath(), "netexam-" + Func.ShortGuid(), "centre"), 0, out centrePort);

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets four unique group ids and
        /// its inserts never collide with another test's rows. NewCandidates makes g11 and g12
        /// subgroups of g1.
        /// </summary>
        readonly string g1 = "g" + Func.ShortGuid(), g11 = "g" + Func.ShortGuid(), g12 = "g" + Func.ShortGuid(), g2 = "g" + Func.ShortGuid();

        /// <summary>
        /// Runs before each test.
        /// </summary>
        public ExamTests()
        {
            // The result is discarded; the call is made only for what evaluating Site does before
            // the test body runs.
            StandIn.Site.ToString();
            // Blanks the user role, id, group and product values so no test sees values left
            // behind by an earlier one.
            SysEnv.UserRole = SysEnv.UserId = SysEnv.UserGroup = SysEnv.ProdID = string.Empty;
        }

        /// <summary>
        /// Groups 一年级 (g1) with its classes g11 and g12, and 二年级 (g2); a candidate in each and a second in g11.
        /// </summary>
        void NewCandidates()
        {
            // Builds the tree root → g1 → {g11, g12} and root → g2, so checks on a parent can
            // reach its subgroups.
            RequestHandler.ExecCommand(string.Format("insert into Stdnt_Group(GroupId,GroupName,ParentId) values('{0}','一年级','root'),('{1}','一班','{0}'),('{2}','二班','{0}'),('{3}','二年级','root')", g1, g11, g12, g2));
            // Five candidates, each with an id made of a letter plus its group id: a in g1, b and
            // c in g11, e in g12, d in g2. All are marked online ('1').
            RequestHandler.ExecCommand(string.Format("insert into Stdnt_BaseInfo(StudentId,Name,GroupId,OnlineState) values('a{0}','甲','{0}','1'),('b{1}','乙','{1}','1'),('c{1}','丙','{1}','1'),('e{2}','戊','{2}','1'),('d{3}','丁','{3}','1')", g1, g11, g12, g2));
        }

        /// <summary>
        /// Finds a group's node in the dialog's tvGroup tree by group id. The tests pass "" to
        /// reach the node for ungrouped candidates.
        /// </summary>
        static TreeNode Node(DlgExamIssue dlg, string groupId)
        {
            return Papers.Find(Ui.Get<TreeView>(dlg, "tvGroup").Nodes, groupId);
        }

        static DataTable Seats(string examId)
        {
            // Sorted by SeatNo so the assertions can compare seat numbers as an ordered sequence.
            return RequestHandler.ExecuteQuery("select StudentId, SeatNo from Stdnt_ExamInfo where ExamId='" + examId + "' order by SeatNo", "s").Tables[0];
        }

        [Fact]
        public void PublishChecksTimesModesFlagsAndTheCandidateRange()
        {
            // Seeds the candidates first; the dialog builds its group tree from Stdnt_Group when
            // it is created.
            NewCandidates();
            // A new bank under root and a template in it give the dialog a real ModeId.
            PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
            using (DlgExamIssue dlg = new DlgExamIssue(pme.ModeId, "期中试卷"))
            {
                // The exam name comes from the paper name: "期中试卷" opens as "期中考试".
                Assert.Equal("期中考试", Ui.Get<TextBox>(dlg, "txtExamName").Text);
                ErrorProvider errors = Ui.Get<ErrorProvider>(dlg, "errorProvider1");
                DateTimePicker start = Ui.Get<DateTimePicker>(dlg, "dtpStartTime"), stop = Ui.Get<DateTimePicker>(dlg, "dtpStopTime");
                // Equal start and stop times must be rejected, with the error shown on the stop
                // picker.
                start.Value = stop.Value;
                Ui.Click(dlg, "btnAdd_Click");
                Assert.Equal("结束时间应该晚于开始时间", errors.GetError(stop));
                stop.Value = start.Value.AddHours(2);
                // With valid times, a zero length is rejected next; that error sits on the
                // lblTimeSpan label, not on the numeric box.
                Ui.Get<NumericUpDown>(dlg, "txtTimeLen").Value = 0;
                Ui.Click(dlg, "btnAdd_Click");
                Assert.Equal("考试时量至少应大于0", errors.GetError(Ui.Get<Label>(dlg, "lblTimeSpan")));

                // Exam mode takes away the answer hint and the pass score; practice gives them back.
                CheckBox seeKey = Ui.Get<CheckBox>(dlg, "chkAllowSeeKey");
                NumericUpDown pass = Ui.Get<NumericUpDown>(dlg, "numPassScore");
                // Practice mode is chosen first, so both controls are enabled and can be set
                // before exam mode is shown to clear them.
                Ui.Get<RadioButton>(dlg, "rdbTrainMode").Checked = true;
                Assert.True(seeKey.Enabled && pass.Enabled);
                seeKey.Checked = true;
                pass.Value = 60;
                Ui.Get<RadioButton>(dlg, "rdbExamMode").Checked = true;
                Assert.False(seeKey.Checked || seeKey.Enabled || pass.Enabled);
                // Exam mode resets the pass score to 0 as well as disabling it.
                Assert.Equal(0, pass.Value);

                // Options are eight 0/1 flags joined by '|'. A fresh dialog gives
                // "1|1|0|0|0|1|0|0", and setOptionFromString followed by getOptionString returns
                // its input unchanged.
                Assert.Equal("1|1|0|0|0|1|0|0", Ui.Call(dlg, "getOptionString"));
                Ui.Call(dlg, "setOptionFromString", "0|0|0|1|1|1|1|1");
                Assert.Equal("0|0|0|1|1|1|1|1", Ui.Call(dlg, "getOptionString"));

                // A checked group takes its subgroups along; all groups checked is everyone.
                Node(dlg, g1).Checked = true;
                // Checking g1 also checks its subgroup g11.
                Assert.True(Node(dlg, g11).Checked);
                // The range lists the checked parent and each checked subgroup, comma-separated in
                // tree order: g1,g11,g12.
                Assert.Equal(g1 + "," + g11 + "," + g12, Ui.Call(dlg, "getStdntRangeString"));
                Node(dlg, g1).Checked = false;
                Node(dlg, g11).Checked = true;
                // Unchecking g1 must have cleared its subgroups as well, or re-checking g11 alone
                // would not give just g11.
                Assert.Equal(g11, Ui.Call(dlg, "getStdntRangeString"));
                // Checking the top node turns the range into the "_ALL_" marker instead of a list
                // of ids.
                Ui.Get<TreeView>(dlg, "tvGroup").Nodes[0].Checked = true;
                Assert.Equal("_ALL_", Ui.Call(dlg, "getStdntRangeString"));

                // The group search marks the groups whose name holds the key.
                Ui.Get<TextBox>(dlg, "txtKey").Text = "二年";
                // Only groups whose name contains the key are coloured orange; "二年" matches 二年级
                // (g2) but not 一年级 (g1).
                Assert.Equal(Color.Orange, Node(dlg, g2).BackColor);
                Assert.Equal(Color.White, Node(dlg, g1).BackColor);
                Ui.Get<TextBox>(dlg, "txtKey").Text = "";
                // Clearing the key sets every node back to white.
                Assert.Equal(Color.White, Node(dlg, g2).BackColor);
            }

            // What 确定 stores: the exam, then a seat for each candidate of the range.
            ExamEntity exam = new ExamEntity { ExamID = Func.ShortGuid(), ExamName = "期中考试", ExamStartTime = "2030-01-01 08:00:00", ExamStopTime = "2030-01-01 10:00:00",
                ExamTimeLength = "90", ExamPageType = "0", ExamModeID = pme.ModeId, ExamQuestionStore = pme.StoreId, TotalScore = 16, TrainMode = "0",
                Master = "", Option = "1|1|0|0|0|1|0|0", Range = g1 + "," + g11, Notice = "", RetryTimes = 2, GroupId = "root", MinTimeLen = 10 };
            // AddExamInfo returns 1 here, with one exam added.
            Assert.Equal(1, ExamIssueLogic.AddExamInfo(exam));
            // For the range "g1,g11", seats go to a (g1), b and c (g11), numbered 1 to 3. e is
            // left out because g12 is not listed; the stored range is not widened to subgroups. d
            // in g2 is left out too.
            ExamIssueLogic.GenExamTime(exam.Range, exam.ExamID, exam.ExamStartTime, exam.ExamStopTime, exam.RetryTimes);
            Assert.Equal(new[] { "1", "2", "3" }, Seats(exam.ExamID).Rows.Cast<DataRow>().Select(r => r["SeatNo"].ToString()));
            Assert.DoesNotContain(Seats(exam.ExamID).Rows.Cast<DataRow>(), r => r["StudentId"].ToString() == "d" + g2);
            // The sitting written to Exam_Time starts at the exam's start time.
            Assert.Equal("2030-01-01 08:00:00", RequestHandler.ExecuteScalar("select StartTime from Exam_Time where ExamId='" + exam.ExamID + "'"));
        }

        [Fact]
        public void CandidateRangeHoldsWholeGroupIdsAndTheUngrouped()
        {
            NewCandidates();
            // g10 begins with g1's id, so any substring match on the range would wrongly take in
            // g1's candidates.
            string g10 = g1 + "0";
            RequestHandler.ExecCommand(string.Format("insert into Stdnt_Group(GroupId,GroupName,ParentId) values('{0}','十班','root')", g10));
            // x is in g10. n has an empty GroupId, which makes it an ungrouped candidate.
            RequestHandler.ExecCommand(string.Format("insert into Stdnt_BaseInfo(StudentId,Name,GroupId,OnlineState) values('x{0}','己','{0}','1'),('n{0}','庚','','1')", g10));
            PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
            ExamEntity exam = new ExamEntity { ExamID = Func.ShortGuid(), ExamName = "统考", ExamStartTime = "2030-05-01 08:00:00", ExamStopTime = "2030-05-01 10:00:00",
                ExamTimeLength = "60", ExamPageType = "0", ExamModeID = pme.ModeId, ExamQuestionStore = pme.StoreId, TrainMode = "0", Master = "", Option = "", Notice = "", GroupId = "root" };
            using (DlgExamIssue dlg = new DlgExamIssue(pme.ModeId, "统考试卷"))
            {
                Node(dlg, g10).Checked = true;
                // The ungrouped node is found by the empty id.
                Node(dlg, "").Checked = true;
                exam.Range = (string)Ui.Call(dlg, "getStdntRangeString");
            }
            // The ticked (未分组) stays in the range as an empty id, so its candidates are enrolled.
            Assert.Equal(g10 + ",", exam.Range);
            ExamIssueLogic.AddExamInfo(exam);
            // A retry count of 0 is passed; seating must still work.
            ExamIssueLogic.GenExamTime(exam.Range, exam.ExamID, exam.ExamStartTime, exam.ExamStopTime, 0);
            string[] seated = Seats(exam.ExamID).Rows.Cast<DataRow>().Select(r => r["StudentId"].ToString()).ToArray();
            Assert.Contains("x" + g10, seated);
            Assert.Contains("n" + g10, seated);
            // a in g1 is not seated, although g1 is a prefix of g10: ids are compared whole.
            Assert.DoesNotContain("a" + g1, seated);

            // On edit, a group is ticked only when its whole id is in the range.
            DataRow row = ExamIssueLogic.ReadExamInfo().Tables["Exam_List"].Select("ExamId='" + exam.ExamID + "'")[0];
            using (DlgExamIssue dlg = new DlgExamIssue(ExamIssueLogic.GetExamEntity(row)))
            {
                // On reopening, g1 stays unticked even though its id occurs inside the range text.
                Assert.False(Node(dlg, g1).Checked);
                Assert.True(Node(dlg, g10).Checked);
                Assert.True(Node(dlg, "").Checked);
                // Reading the range into the tree and writing it back gives the stored string
                // unchanged.
                Assert.Equal(exam.Range, Ui.Call(dlg, "getStdntRangeString"));
            }
        }

        [Fact]
        public void ExamIsEditedAndNewCandidatesGetFreeSeats()
        {
            NewCandidates();
            PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
            ExamEntity exam = new ExamEntity { ExamID = Func.ShortGuid(), ExamName = "练习", ExamStartTime = "2030-02-01 08:00:00", ExamStopTime = "2030-02-02 08:00:00",
                ExamTimeLength = "30", ExamPageType = "0", ExamModeID = pme.ModeId, ExamQuestionStore = pme.StoreId, TotalScore = 16, TrainMode = "1", PassScore = 60,
                Master = "", Option = "1|0|0|1|0|1|0|0", Range = g11, Notice = "须知", RetryTimes = 3, GroupId = "root", MinTimeLen = 20 };
            // The exam covers g11 only, so its first seating places b and c.
            ExamIssueLogic.AddExamInfo(exam);
            // Another exam's candidates, seated up to 40 in its sitting 1, leave this exam's seat numbers as they are.
            RequestHandler.ExecCommand("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,ExamTimeId,SeatNo) values('z" + exam.ExamID + "','z" + exam.ExamID + "',1,1,40)");
            // Gives b and c seats 1 and 2.
            ExamIssueLogic.GenExamTime(exam.Range, exam.ExamID, exam.ExamStartTime, exam.ExamStopTime, exam.RetryTimes);

            // The page opens the edit dialog with the exam as stored, minimum time and folder included.
            DataRow row = ExamIssueLogic.ReadExamInfo().Tables["Exam_List"].Select("ExamId='" + exam.ExamID + "'")[0];
            // GetExamEntity has to carry MinTimeLen and the folder (GroupId) over from the
            // Exam_List row.
            ExamEntity loaded = ExamIssueLogic.GetExamEntity(row);
            Assert.Equal(20, loaded.MinTimeLen);
            Assert.Equal("root", loaded.GroupId);
            // The edit constructor fills the controls from the entity: practice mode, pass score,
            // minimum time, the option flags and the checked groups.
            using (DlgExamIssue dlg = new DlgExamIssue(loaded))
            {
                Assert.True(Ui.Get<RadioButton>(dlg, "rdbTrainMode").Checked);
                Assert.Equal(60, Ui.Get<NumericUpDown>(dlg, "numPassScore").Value);
                Assert.Equal(20, Ui.Get<NumericUpDown>(dlg, "numMinTimespan").Value);
                Assert.Equal("1|0|0|1|0|1|0|0", Ui.Call(dlg, "getOptionString"));
                Assert.True(Node(dlg, g11).Checked);
                Assert.False(Node(dlg, g2).Checked);
                // Update is available when the dialog is opened on an existing exam.
                Assert.True(Ui.Get<Button>(dlg, "btnUpdate").Enabled);
                // Adds g2, so the range becomes g11 plus g2 and brings candidate d in.
                Node(dlg, g2).Checked = true;
                loaded.Range = (string)Ui.Call(dlg, "getStdntRangeString");
            }

            // What 确定 stores: the changes, and a new seat for each candidate brought in.
            loaded.ExamName = "练习二";
            loaded.ExamQuestionStore = pme.StoreId;
            // UpdateExamInfo returns 2 for this update.
            Assert.Equal(2, ExamIssueLogic.UpdateExamInfo(loaded));
            // Running the seating again keeps seats 1 and 2 for b and c and gives d the next free
            // seat, 3.
            ExamIssueLogic.GenExamTime(loaded.Range, loaded.ExamID, loaded.ExamStartTime, loaded.ExamStopTime, loaded.RetryTimes);
            // The stored minimum time survives the update.
            Assert.Equal("20", RequestHandler.ExecuteScalar("select MinTimeLen from Exam_List where ExamId='" + exam.ExamID + "'"));
            Assert.Equal(new[] { "1", "2", "3" }, Seats(exam.ExamID).Rows.Cast<DataRow>().Select(r => r["SeatNo"].ToString()));
            // The server answers "OK" to the PAPER/REFRESHEXAM message for this exam.
            Assert.Equal("OK", RequestHandler.SendMsg("PAPER", "REFRESHEXAM", new[] { exam.ExamID }));
        }

        [Fact]
        public void ExamPageRunsTheFolderAndExamOperations()
        {
            PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
            // GroupId "nowhere" names no folder, which is how an exam outside any folder is set
            // up.
            ExamEntity exam = new ExamEntity { ExamID = Func.ShortGuid(), ExamName = "月考", ExamStartTime = "2030-03-01 08:00:00", ExamStopTime = "2030-03-01 09:00:00",
                ExamTimeLength = "60", ExamPageType = "0", ExamModeID = pme.ModeId, ExamQuestionStore = pme.StoreId, TrainMode = "0", Master = "", Option = "", Range = "", Notice = "", GroupId = "nowhere" };
            ExamIssueLogic.AddExamInfo(exam);
            using (FmMain main = new FmMain())
            {
                // The navigation item is picked by its caption; ShowPage must place an
                // FmExamManage inside pnlPage.
                ToolStripItem item = Ui.Get<ToolStrip>(main, "tsNavigate").Items.Cast<ToolStripItem>().First(i => i.Text == "考试管理");
                Ui.Call(main, "ShowPage", item);
                Assert.Contains(Ui.Get<Panel>(main, "pnlPage").Controls.Cast<Control>(), c => c is FmExamManage);
            }
            using (FmExamManage page = new FmExamManage())
            {
                TreeView tree = Ui.Get<TreeView>(page, "tvTree");
                ToolStripComboBox name = Ui.Get<ToolStripComboBox>(page, "cmbValue");
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(page, "lblStatus");
                // An exam outside any folder shows at the root.
                Assert.Equal("root", tree.Nodes.Find(exam.ExamID, true)[0].Parent.Name);

                // The combo's text gives the new folder its name. The exam id is appended so the
                // name can be looked up unambiguously below.
                name.Text = "期末" + exam.ExamID;
                Ui.Click(page, "btnNewFolder_Click");
                // The status line reports the operation's result, here 1.
                Assert.Equal("操作结果：1", status.Text);
                string folder = RequestHandler.ExecuteScalar("select GroupId from exam_group where GroupName='" + name.Text + "'");
                tree.SelectedNode = tree.Nodes.Find(exam.ExamID, true)[0];
                ComboBox targets = Ui.Get<ToolStripComboBox>(page, "cmbTarget").ComboBox;
                // The target list holds MyListItem entries, and the one whose ValueField is the
                // new folder is chosen.
                targets.SelectedItem = targets.Items.Cast<MyListItem>().First(i => i.ValueField == folder);
                Ui.Click(page, "btnMove_Click");
                Assert.Equal(folder, tree.Nodes.Find(exam.ExamID, true)[0].Parent.Name);
                // A folder is not moved into itself or below itself.
                string sub = "s" + exam.ExamID;
                // Adds a subfolder directly, then reloads the page so the tree and the target list
                // include it.
                ExamIssueLogic.AddExamGroup(sub, "子", folder);
                Ui.Call(page, "Reload");
                tree.SelectedNode = tree.Nodes.Find(folder, true)[0];
                Assert.Contains(targets.Items.Cast<MyListItem>(), i => i.ValueField == "root");
                // With a folder selected, the targets still include root but leave out the folder
                // itself and its subfolder.
                Assert.DoesNotContain(targets.Items.Cast<MyListItem>(), i => i.ValueField == folder || i.ValueField == sub);
                tree.SelectedNode = tree.Nodes.Find(exam.ExamID, true)[0];
                name.Text = "月考改";
                Ui.Click(page, "btnRename_Click");
                // The exam node's text starts with the new name; more text may follow it.
                Assert.StartsWith("月考改", tree.Nodes.Find(exam.ExamID, true)[0].Text);
                // Selecting an exam shows its ExamEntity in the property grid.
                Assert.IsType<ExamEntity>(Ui.Get<PropertyGrid>(page, "pgDetail").SelectedObject);

                tree.SelectedNode = tree.Nodes.Find(folder, true)[0];
                name.Text = "期末改";
                Ui.Click(page, "btnRename_Click");
                Assert.Equal("期末改", tree.Nodes.Find(folder, true)[0].Text);
                // Deleting the folder removes its node. The exam in it then appears under root.
                Ui.Click(page, "btnDelFolder_Click");
                Assert.Empty(tree.Nodes.Find(folder, true));
                tree.SelectedNode = tree.Nodes.Find(exam.ExamID, true)[0];
                Assert.Equal("root", tree.SelectedNode.Parent.Name);

                Ui.Click(page, "btnDelExam_Click");
                Assert.Empty(tree.Nodes.Find(exam.ExamID, true));
                // ExecuteScalar gives "" when no row matches, which shows the exam row is gone.
                Assert.Equal("", RequestHandler.ExecuteScalar("select ExamId from Exam_List where ExamId='" + exam.ExamID + "'"));
            }
        }

        [Fact]
        public void ExamPackageIsExportedAndImported()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity pme = Papers.NewTemplate(bank);
            // Page type "1" is used below, so the template gets one ready-made paper first.
            new PaperLogic(bank).CreatePaper(pme.ModeId, 1, "0");
            ExamEntity exam = new ExamEntity { ExamID = Func.ShortGuid(), ExamName = "统考", ExamStartTime = "2030-04-01 08:00:00", ExamStopTime = "2030-04-01 09:00:00",
                ExamTimeLength = "60", ExamPageType = "1", ExamModeID = pme.ModeId, ExamQuestionStore = bank, TrainMode = "0", Master = "", Option = "", Range = "_ALL_", Notice = "", GroupId = "root" };
            ExamIssueLogic.AddExamInfo(exam);
            // A Windows path, as the program gets from its file dialog (MONO_IOMAP maps it); a dot in
            // the name stays in it.
            string file = StandIn.ClientDir + "\\exam v1.2 " + exam.ExamID + ".exm";
            // The package is written to the given file, and no directory named after the file
            // without its extension is left beside it.
            ExamIssueLogic.ExportExam(exam.ExamID, file);
            Assert.True(File.Exists(file));
            Assert.False(Directory.Exists(StandIn.ClientDir + "\\exam v1.2 " + exam.ExamID));

            // Imported here, the exam comes back with a new copy of its bank.
            ExamIssueLogic.DelExamInfo(exam.ExamID);
            new PaperModeLogic().DelModes(new List<string> { pme.ModeId });
            Assert.Equal(1, ExamIssueLogic.ImportExam(file));
            string storeId = RequestHandler.ExecuteScalar("select StoreId from Exam_List where ExamId='" + exam.ExamID + "'");
            // The import puts the exam on a new bank id, and the recreated template points at that
            // same bank.
            Assert.NotEqual(bank, storeId);
            Assert.Equal(storeId, RequestHandler.ExecuteScalar("select StoreId from Mode_List where ModeId='" + pme.ModeId + "'"));
            // The copied bank holds 9 questions, and the template has 5 subjects and 1 paper.
            Assert.Equal(9, new QuestionBll().ReadQuestionList(storeId).Tables["Store_Questions"].Rows.Count);
            Assert.Equal(5, ExamIssueLogic.GetPaperMode(pme.ModeId).SubjectNumber);
            Assert.Equal(1, ExamIssueLogic.GetPaperMode(pme.ModeId).PaperNumber);

            // Imported as data on another server, it keeps its bank's id.
            int site = SysEnv.ServerPort;
            // From here, requests go to the centre server.
            SysEnv.ServerPort = centrePort;
            try
            {
                // ImportExamData keeps the original bank id and brings the template's one paper
                // with it.
                Assert.Equal(1, ExamIssueLogic.ImportExamData(file));
                Assert.Equal(bank, RequestHandler.ExecuteScalar("select StoreId from Store_List where StoreId='" + bank + "'"));
                Assert.Equal(1, new PaperLogic(bank).getPaperCount(pme.ModeId));
            }
            finally
            {
                // The original server port is restored even if an assertion fails, so later tests
                // reach the first server.
                SysEnv.ServerPort = site;
            }
        }

        [Fact]
        public void CentrePublishesAnExamAndAssignsItToSites()
        {
            int site = SysEnv.ServerPort;
            // Publishing to sites is done on the centre server.
            SysEnv.ServerPort = centrePort;
            try
            {
                string s1 = "s" + Func.ShortGuid(), s2 = "s" + Func.ShortGuid(), zone = "z" + Func.ShortGuid();
                RequestHandler.ExecCommand("insert into Schl_Group(GroupId,GroupName,ParentId) values('" + zone + "','城区','root')");
                // Two schools in one new zone give the site tree a group with two children.
                RequestHandler.ExecCommand("insert into Schl_BaseInfo(SchoolId,SchoolName,Executer,Telephone,GroupId) values('" + s1 + "','一中','刘','1','" + zone + "'),('" + s2 + "','二中','陈','2','" + zone + "')");
                PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
                using (DlgExamInfo dlg = new DlgExamInfo(pme.ModeId, "联考试卷"))
                {
                    Label status = Ui.Get<Label>(dlg, "lblStatus");
                    DateTimePicker start = Ui.Get<DateTimePicker>(dlg, "dtpStartTime"), stop = Ui.Get<DateTimePicker>(dlg, "dtpStopTime");
                    // Equal times are rejected in the status label, before anything is stored.
                    stop.Value = start.Value;
                    Ui.Click(dlg, "btnPublish_Click");
                    Assert.Equal("结束时间应该晚于开始时间。", status.Text);
                    stop.Value = start.Value.AddHours(2);
                    // Choosing index 1 for page type draws from existing papers; it fails because
                    // this template has none.
                    Ui.Get<ComboBox>(dlg, "cmbPageType").SelectedIndex = 1;
                    Ui.Click(dlg, "btnPublish_Click");
                    Assert.Equal("该模板没有任何现有试卷，无法使用抽取试卷方式！", status.Text);
                    Ui.Get<ComboBox>(dlg, "cmbPageType").SelectedIndex = 0;
                    // With index 0 the exam is published and stored under the name "联考考试", derived
                    // from "联考试卷".
                    Ui.Click(dlg, "btnPublish_Click");
                    Assert.Equal("考试发布成功，请指定考点。", status.Text);
                    // The dialog keeps the published exam's id in its examId field.
                    string examId = Ui.Get<string>(dlg, "examId");
                    Assert.Equal("联考考试", RequestHandler.ExecuteScalar("select ExamName from Exam_List where ExamId='" + examId + "'"));
                    // Publishing is disabled once the exam is stored.
                    Assert.False(Ui.Get<Button>(dlg, "btnPublish").Enabled);

                    // Sites are listed by site group; the chosen ones are assigned, issued and removed.
                    TreeView sites = Ui.Get<TreeView>(dlg, "tvSchool");
                    // Site-group nodes are named "g_" plus the group id. School nodes hang below
                    // them, with the school id in Tag.
                    TreeNode zoneNode = sites.Nodes.Find("g_" + zone, true)[0];
                    Assert.Equal(2, zoneNode.Nodes.Count);
                    zoneNode.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == s1).Checked = true;
                    Ui.Click(dlg, "btnAddSchool_Click");
                    // Assigning moves the ticked school into lvExamSchool. Its fourth column shows
                    // 未下发, and it leaves the site tree, so only one school remains under the zone.
                    Assert.Equal("已指定 1 个考点。", status.Text);
                    ListView assigned = Ui.Get<ListView>(dlg, "lvExamSchool");
                    Assert.Equal("一中", assigned.Items[0].Text);
                    Assert.Equal("未下发", assigned.Items[0].SubItems[3].Text);
                    Assert.Single(sites.Nodes.Find("g_" + zone, true)[0].Nodes);

                    Ui.Click(dlg, "btnIssue_Click");
                    // Issuing with no site ticked only reports 请先勾选考点。 in the status label.
                    Assert.Equal("请先勾选考点。", status.Text);
                    assigned.Items[0].Checked = true;
                    Ui.Click(dlg, "btnIssue_Click");
                    // Issuing changes the ticked site's status column to 已下发.
                    Assert.Equal("已下发", assigned.Items[0].SubItems[3].Text);
                    // The site is ticked again before removal.
                    assigned.Items[0].Checked = true;
                    Ui.Click(dlg, "btnRemoveSchool_Click");
                    Assert.Empty(assigned.Items);
                    // Removing clears both the list and the exam's site rows on the server.
                    Assert.Empty(ExamIssueLogic.getExamSchoolList(examId).Tables[0].Rows);
                }
            }
            finally
            {
                // The port is restored even if an assertion fails, so later tests reach the first
                // server.
                SysEnv.ServerPort = site;
            }
        }
    }
}
