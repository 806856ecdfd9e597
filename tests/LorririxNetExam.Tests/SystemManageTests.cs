/*
 * Tests the system settings page FmSystemManage, its dialogs, and the SchoolLogic and UserDal
 * calls beneath them, all against the site server and its system database. The dialogs cover
 * login, adding users, group choice, role powers, images, the site password, the server and
 * registration. Each test sets up rows or params through RequestHandler or
 * SchoolLogic.setSysParam, builds the form, fills controls and runs handlers by name, then checks
 * both the form and the database. Params that other tests read are put back afterwards in several
 * tests, since the database and SysEnv are shared by every test class.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.API.Security;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// 系统设置: FmSystemManage (its handlers that raise no message box), its dialogs and SchoolLogic beneath.
    /// </summary>
    public class SystemManageTests
    {
        public SystemManageTests()
        {
            // As in the other classes, touching StandIn.Site starts the site server and points
            // SysEnv at it.
            StandIn.Site.ToString();
            // LoadLicence fills SysEnv.ProdID and Customer, which the page shows when no site info
            // is saved.
            Ui.Call(typeof(FmMain).Assembly.GetType("Lorririx.NetExam.UI.Program"), "LoadLicence");
            // Cleared so each page and dialog starts with no user left by another test.
            SysEnv.UserId = SysEnv.UserRole = SysEnv.UserGroup = string.Empty;
        }

        /// <summary>
        /// Reads one value from the site database; no row gives "".
        /// </summary>
        static string Scalar(string sql)
        {
            return RequestHandler.ExecuteScalar(sql);
        }

        static void AddUser(string id, string name)
        {
            // replace into lets a rerun overwrite the row; the empty GroupId is what the page
            // lists as "(默认全部)".
            RequestHandler.ExecCommand("replace into Sys_User(UserId,UserName,Password,UserRole,RoleName,GroupId) values('" + id + "','" + name + "','pw','3','教师','')");
        }

        /// <summary>
        /// True when the login dialog closed with OK; on success SysEnv holds the user, which later
        /// role checks read.
        /// </summary>
        static bool Login(string name, string password)
        {
            using (DlgLogin login = new DlgLogin())
            {
                Ui.Get<TextBox>(login, "txtUserName").Text = name;
                Ui.Get<TextBox>(login, "txtPassword").Text = password;
                Ui.Click(login, "btnOK_Click");
                return login.DialogResult == DialogResult.OK;
            }
        }

        [Fact]
        public void PageLoadsSiteUsersOptionsAndBackups()
        {
            // With Schl_BaseInfo empty, the page falls back to SysEnv.ProdID and SysEnv.Customer
            // for place id and site name.
            RequestHandler.ExecCommand("delete from Schl_BaseInfo");
            AddUser("u-load", "载入");
            // ErrLogFlag "1" must tick chkErrLog, and AutoBakSpan "2" must select index 2.
            SchoolLogic.setSysParam("ErrLogFlag", "1");
            SchoolLogic.setSysParam("AutoBakSpan", "2");
            // One character, so the backup list shows its size as "1".
            File.WriteAllText(StandIn.OnServer(@"data_bak\load.bak"), "x");
            using (FmSystemManage page = new FmSystemManage(false))
            {
                Assert.Equal(SysEnv.ProdID, Ui.Get<TextBox>(page, "txtPlaceId").Text);
                Assert.Equal(SysEnv.Customer, Ui.Get<TextBox>(page, "txtSchoolName").Text);
                ListViewItem user = Ui.Get<ListView>(page, "lvUser").Items.Cast<ListViewItem>().Single(i => i.Text == "u-load");
                Assert.Equal(new[] { "载入", "教师", "(默认全部)" }, new[] { user.SubItems[1].Text, user.SubItems[2].Text, user.SubItems[3].Text });
                Assert.True(Ui.Get<CheckBox>(page, "chkErrLog").Checked);
                Assert.Equal(2, Ui.Get<ComboBox>(page, "cmbAutoBakSpan").SelectedIndex);
                Assert.Contains(Ui.Get<ListView>(page, "lvBakList").Items.Cast<ListViewItem>(), i => i.Text == "load.bak" && i.SubItems[1].Text == "1");
                Assert.True(Ui.Get<bool>(page, "isLoaded"));
            }
            UserDal.DelUser("u-load");
            SchoolLogic.setSysParam("ErrLogFlag", "0");
            File.Delete(StandIn.OnServer(@"data_bak\load.bak"));
        }

        [Fact]
        public void SiteInfoIsSavedOnceAndRefusedWithoutId()
        {
            // Starts from no site row so the saves below can be counted.
            RequestHandler.ExecCommand("delete from Schl_BaseInfo");
            using (FmSystemManage page = new FmSystemManage(false))
            {
                TextBox id = Ui.Get<TextBox>(page, "txtPlaceId");
                id.Text = "";
                // An empty place id both disables the save button and makes SaveSchoolInfo return
                // false.
                Assert.False(Ui.Get<Button>(page, "btnSavePointInfo").Enabled);
                Assert.False((bool)Ui.Call(page, "SaveSchoolInfo"));
                id.Text = "S01";
                Ui.Get<TextBox>(page, "txtSchoolName").Text = "第一考点";
                Ui.Get<TextBox>(page, "txtPhone").Text = "0731-1";
                Assert.True(Ui.Get<Button>(page, "btnSavePointInfo").Enabled);
                Assert.True((bool)Ui.Call(page, "SaveSchoolInfo"));
                Ui.Get<TextBox>(page, "txtMaster").Text = "张三";
                // This second save updates the row the first one inserted, so the count below is
                // 1, not 2.
                Assert.True((bool)Ui.Call(page, "SaveSchoolInfo"));
            }
            Assert.Equal("1", Scalar("select count(*) from Schl_BaseInfo"));
            // A fresh page reads the saved values back from the database.
            using (FmSystemManage page = new FmSystemManage(false))
            {
                Assert.Equal("S01", Ui.Get<TextBox>(page, "txtPlaceId").Text);
                Assert.Equal("张三", Ui.Get<TextBox>(page, "txtMaster").Text);
                Assert.Equal("0731-1", Ui.Get<TextBox>(page, "txtPhone").Text);
            }
        }

        [Fact]
        public void UsersAreAddedEditedAndDeleted()
        {
            // Leftovers are removed by id and by both names, since AddUser refuses a name already
            // in use.
            UserDal.DelUser("u-add");
            RequestHandler.ExecCommand("delete from Sys_User where UserName in ('李四','李老师')");
            using (DlgAddUser add = new DlgAddUser())
            {
                Ui.Get<TextBox>(add, "txtUserId").Text = "u-add";
                Ui.Get<TextBox>(add, "txtUserName").Text = "李四";
                Ui.Get<TextBox>(add, "txtPassword").Text = "p1";
                // Checks run in order: id, name and role first, then the password and its
                // confirmation; only when all pass does the dialog close with OK.
                Ui.Click(add, "btnOK_Click");
                Assert.Equal("请填写用户ID、用户名并选择角色。", Ui.Get<Label>(add, "lblMessage").Text);
                ComboBox role = Ui.Get<ComboBox>(add, "cmbRole");
                role.SelectedIndex = role.FindStringExact("教师");
                Ui.Click(add, "btnOK_Click");
                Assert.Equal("请输入密码，两次输入须一致。", Ui.Get<Label>(add, "lblMessage").Text);
                Ui.Get<TextBox>(add, "txtConfirm").Text = "p1";
                Ui.Click(add, "btnOK_Click");
                Assert.Equal(DialogResult.OK, add.DialogResult);
            }
            // The new user logs in by name, and role 教师 becomes UserRole "3".
            Assert.True(Login("李四", "p1"));
            Assert.Equal("3", SysEnv.UserRole);
            // The same user name under another id is refused.
            Assert.False(UserDal.AddUser("u-other", "李四", "x", "3", "教师"));

            // The edit form takes id, name, role name and group text; the id is read-only and the
            // role is preselected.
            using (DlgAddUser edit = new DlgAddUser("u-add", "李四", "教师", "(默认全部)"))
            {
                Assert.Equal("教师", Ui.Get<ComboBox>(edit, "cmbRole").Text);
                Assert.True(Ui.Get<TextBox>(edit, "txtUserId").ReadOnly);
                Ui.Get<TextBox>(edit, "txtUserName").Text = "李老师";
                ComboBox role = Ui.Get<ComboBox>(edit, "cmbRole");
                role.SelectedIndex = role.FindStringExact("题库管理员");
                Ui.Click(edit, "btnOK_Click");
                Assert.Equal(DialogResult.OK, edit.DialogResult);
            }
            // The password p1 survives the edit, and 题库管理员 gives role "2".
            Assert.True(Login("李老师", "p1"));
            Assert.Equal("2", SysEnv.UserRole);
            Assert.Contains(UserDal.getUserList().Rows.Cast<DataRow>(), r => r["userId"].ToString() == "u-add" && r["RoleName"].ToString() == "题库管理员");
            Assert.True(UserDal.DelUser("u-add"));
            // The second delete finds no row and returns false.
            Assert.False(UserDal.DelUser("u-add"));
        }

        [Fact]
        public void UserGroupsAreChosenAndShown()
        {
            AddUser("u-grp", "分组用户");
            // replace into keeps exactly these two groups under root whatever earlier runs left.
            RequestHandler.ExecCommand("replace into Stdnt_Group(GroupId,GroupName,ParentId) values('g1','一班','root')");
            RequestHandler.ExecCommand("replace into Stdnt_Group(GroupId,GroupName,ParentId) values('g2','二班','root')");
            using (DlgSelectGroup dlg = new DlgSelectGroup("u-grp"))
            {
                // The dialog places itself, so its start position is Manual.
                Assert.Equal(FormStartPosition.Manual, dlg.StartPosition);
                CheckedListBox groups = Ui.Get<CheckedListBox>(dlg, "clbGroup");
                groups.SetItemChecked(groups.FindStringExact("一班"), true);
                groups.SetItemChecked(groups.FindStringExact("二班"), true);
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // One Sys_User_Group row per ticked group; reopening ticks both, and unticking 一班
            // leaves only g2.
            Assert.Equal("2", Scalar("select count(*) from Sys_User_Group where UserId='u-grp'"));
            using (DlgSelectGroup dlg = new DlgSelectGroup("u-grp"))
            {
                CheckedListBox groups = Ui.Get<CheckedListBox>(dlg, "clbGroup");
                Assert.Equal(2, groups.CheckedItems.Count);
                groups.SetItemChecked(groups.FindStringExact("一班"), false);
                Ui.Click(dlg, "btnOK_Click");
            }
            using (FmSystemManage page = new FmSystemManage(false))
            {
                Ui.Call(page, "bindUserList", UserDal.getUserList());
                // The user list shows the group id, g2, in the fourth column.
                Assert.Equal("g2", Ui.Get<ListView>(page, "lvUser").Items.Cast<ListViewItem>().Single(i => i.Text == "u-grp").SubItems[3].Text);
            }
            Assert.True(UserDal.DelUser("u-grp"));
            // DelUser also removes the user's group rows.
            Assert.Equal("0", Scalar("select count(*) from Sys_User_Group where UserId='u-grp'"));
        }

        [Fact]
        public void RolePowersAreSaved()
        {
            using (DlgRolePower dlg = new DlgRolePower())
            {
                DataGridView grid = Ui.Get<DataGridView>(dlg, "dgvPower");
                // Each row's Tag is a role id; the cells are the role name and then four power
                // flags.
                DataGridViewRow teacher = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Tag == "3");
                Assert.Equal(new object[] { "教师", true, true, true, false }, teacher.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                teacher.Cells[4].Value = true;
                // The flags map in order to the characters of Power. The teacher's 1110 with flag
                // 1 cleared and flag 4 set becomes 0111, while role 1 keeps 1111.
                teacher.Cells[1].Value = false;
                Ui.Click(dlg, "btnSave_Click");
                Assert.Equal("权限已保存。", Ui.Get<Label>(dlg, "lblMessage").Text);
            }
            Assert.Equal("0111", Scalar("select Power from Sys_Role where RoleId='3'"));
            Assert.Equal("1111", Scalar("select Power from Sys_Role where RoleId='1'"));
            // Puts the teacher's powers back to the value read at the start.
            UserDal.setRolePower("3", "1110");
        }

        [Fact]
        public void OptionFlagsAreSavedOnceLoaded()
        {
            SchoolLogic.setSysParam("ClosePwdFlag", "0");
            SchoolLogic.setSysParam("RegistOpenFlag", "1");
            using (FmSystemManage page = new FmSystemManage(false))
            {
                // RegistOpenFlag "1" ticks the box; each change to a box then writes Sys_Param at
                // once, with no save step.
                Assert.True(Ui.Get<CheckBox>(page, "chkRegistFlag").Checked);
                Ui.Get<CheckBox>(page, "chkRegistFlag").Checked = false;
                Assert.Equal("0", Scalar("select ParaValue from Sys_Param where ParaName='RegistOpenFlag'"));
                Ui.Get<CheckBox>(page, "chkClosePwdBox").Checked = true;
                Assert.Equal("1", Scalar("select ParaValue from Sys_Param where ParaName='ClosePwdFlag'"));
                Ui.Get<CheckBox>(page, "chkErrLog").Checked = true;
                // Ticking and then unticking leaves ErrLogFlag "0".
                Ui.Get<CheckBox>(page, "chkErrLog").Checked = false;
                Assert.Equal("0", Scalar("select ParaValue from Sys_Param where ParaName='ErrLogFlag'"));
            }
            // The page set ClosePwdFlag to "1", so it is put back.
            SchoolLogic.setSysParam("ClosePwdFlag", "0");
        }

        [Fact]
        public void EachImageKindIsUploadedAndShownAgain()
        {
            // A 40 by 20 PNG on the client is the source for all four kinds.
            string png = Path.Combine(StandIn.ClientDir, "cover.png");
            using (Bitmap bmp = new Bitmap(40, 20))
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            // Server file names by kind, 0 to 3, under images.
            string[] files = { "ManageCover.jpg", "ExamCover.jpg", "ExamHeader.jpg", "WebCover.jpg" };
            for (int kind = 0; kind < 4; kind++)
            {
                // Deleted first so the dialog opens with the not-set message.
                File.Delete(StandIn.OnServer(@"images\" + files[kind]));
                using (DlgSetImage dlg = new DlgSetImage(kind))
                {
                    Assert.Equal("尚未设置图片。", Ui.Get<Label>(dlg, "lblMessage").Text);
                    Ui.Call(dlg, "SelectImage", png);
                    Ui.Click(dlg, "btnSave_Click");
                    Assert.Equal("图片已保存。", Ui.Get<Label>(dlg, "lblMessage").Text);
                }
                // The server file is JPEG although a PNG was chosen, and reopening the dialog
                // shows the image again at width 40.
                using (Image saved = Image.FromFile(StandIn.OnServer(@"images\" + files[kind])))
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, saved.RawFormat);
                using (DlgSetImage dlg = new DlgSetImage(kind))
                    Assert.Equal(40, Ui.Get<PictureBox>(dlg, "pbImage").Image.Width);
            }
        }

        [Fact]
        public void AutoBackupPeriodIsStoredAsTheListIndex()
        {
            // The stored value is the list index: "3" selects index 3.
            SchoolLogic.setSysParam("AutoBakSpan", "3");
            using (FmSystemManage page = new FmSystemManage(false))
                Assert.Equal(3, Ui.Get<ComboBox>(page, "cmbAutoBakSpan").SelectedIndex);
            SchoolLogic.setSysParam("AutoBakSpan", "0");
        }

        [Fact]
        public void BackupIsListedDownloadedRestoredAndDeleted()
        {
            // Emptied so the one backup made below is the first list item.
            foreach (string old in Directory.GetFiles(StandIn.OnServer("data_bak")))
                File.Delete(old);
            // BakMark is "before" inside the backup and "after" when restoring, so a successful
            // restore shows in its value.
            SchoolLogic.setSysParam("BakMark", "before");
            Assert.Equal("OK", RequestHandler.BackupSysDataBase());
            SchoolLogic.setSysParam("BakMark", "after");
            using (FmSystemManage page = new FmSystemManage(false))
            {
                ListView list = Ui.Get<ListView>(page, "lvBakList");
                string name = list.Items[0].Text;

                string local = Path.Combine(StandIn.ClientDir, "down.bak");
                FileTransfer.DownFile(local, @"\data_bak\" + name);
                // The downloaded and server copies have the same length.
                Assert.Equal(new FileInfo(StandIn.OnServer(@"data_bak\" + name)).Length, new FileInfo(local).Length);
                Assert.StartsWith("OK", RequestHandler.RestoreDataBase(@"\data_bak\" + name));
                Assert.Equal("before", Scalar("select ParaValue from Sys_Param where ParaName='BakMark'"));
                Assert.NotEqual("OK", RequestHandler.RestoreDataBase(@"\data_bak\none.bak"));

                // After the list is refilled, the buttons that need a selected backup follow the selection.
                list.Handle.ToString();
                // The list's window handle exists before the item is selected, and the delete
                // button must follow that selection.
                list.Items[0].Selected = true;
                Assert.True(Ui.Get<Button>(page, "btnDelBakFile").Enabled);
                // With the server file gone and the list refilled empty, all three backup buttons
                // turn off.
                RequestHandler.SendMsg("FILE", "DELFILE", new[] { @"data_bak\" + name });
                Ui.Call(page, "BindBakList");
                Assert.Empty(list.Items);
                Assert.False(Ui.Get<Button>(page, "btnDelBakFile").Enabled || Ui.Get<Button>(page, "btnDownBak").Enabled || Ui.Get<Button>(page, "btnRestore").Enabled);

                // A download of a backup that is gone from the server, and a delete while the
                // server is down, are reported, and the page is enabled again.
                Assert.Equal("OK", RequestHandler.BackupSysDataBase());
                Ui.Call(page, "BindBakList");
                list.Items[0].Selected = true;
                // The listed backup is removed on the server, so the download must show exactly
                // one message, not the success text, and leave the page enabled.
                File.Delete(StandIn.OnServer(@"data_bak\" + list.Items[0].Text));
                string shown = Assert.Single(Ui.Modal(() => Ui.Click(page, "btnDownBak_Click"), f => Ui.ChooseFile(f, Path.Combine(StandIn.ClientDir, "gone.bak"))));
                Assert.NotEqual("下载完成!", shown);
                Assert.True(page.Enabled);
                int port = SysEnv.ServerPort;
                // A listener on port 0 gets a free port and is stopped at once, so nothing answers
                // there while SysEnv points at it.
                System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                closed.Start();
                SysEnv.ServerPort = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                try
                {
                    // Two messages are expected from the delete against that port; finally
                    // restores the site port whatever happens.
                    Assert.Equal(2, Ui.Modal(() => Ui.Click(page, "miDelete_Click")).Count);
                }
                finally
                {
                    SysEnv.ServerPort = port;
                }
                Assert.True(page.Enabled);
            }
        }

        [Fact]
        public void LocalBackupIsRestored()
        {
            SchoolLogic.setSysParam("BakMark", "local");
            string local = Path.Combine(StandIn.ClientDir, "local.bak");
            // The live system database file becomes a local backup while BakMark is "local"; the
            // two-argument restore uploads it to the temp path and restores it.
            FileTransfer.DownFile(local, @"\data\SysDB.db");
            SchoolLogic.setSysParam("BakMark", "changed");
            Assert.Equal("OK", RequestHandler.RestoreDataBase(local, @"\temp\temp.bak"));
            Assert.Equal("local", Scalar("select ParaValue from Sys_Param where ParaName='BakMark'"));
        }

        [Fact]
        public void CleanUpEmptiesOnlyTheTickedKinds()
        {
            // One student with a marked result and answer, one mode and one exam, inserted in one
            // batch.
            RequestHandler.ExecCommand(new[] {
                "insert into Stdnt_BaseInfo(StudentId,Name) values('s1','甲')",
                "insert into Stdnt_ExamInfo(StudentId,ExamId,Score,IsJudge,Answer) values('s1','e1',90,'1','<paper/>')",
                "insert into Mode_List(ModeId) values('m-clean')",
                "insert into Exam_List(ExamId) values('e-clean')" });
            using (FmSystemManage page = new FmSystemManage(false))
            {
                // Ticking chkResult enables btnDataDelete.
                Ui.Get<CheckBox>(page, "chkResult").Checked = true;
                Assert.True(Ui.Get<Button>(page, "btnDataDelete").Enabled);
            }
            // Flags by position: the third clears Score but keeps Answer.
            SchoolLogic.EmptyData(false, false, true, false, false, false);
            Assert.Equal("", Scalar("select Score from Stdnt_ExamInfo where StudentId='s1'"));
            Assert.Equal("<paper/>", Scalar("select Answer from Stdnt_ExamInfo where StudentId='s1'"));
            // The sixth clears Answer.
            SchoolLogic.EmptyData(false, false, false, false, false, true);
            Assert.Equal("", Scalar("select Answer from Stdnt_ExamInfo where StudentId='s1'"));
            // The fourth empties Mode_List and leaves students and exams.
            SchoolLogic.EmptyData(false, false, false, true, false, false);
            Assert.Equal("0", Scalar("select count(*) from Mode_List"));
            Assert.NotEqual("0", Scalar("select count(*) from Stdnt_BaseInfo"));
            Assert.NotEqual("0", Scalar("select count(*) from Exam_List"));
            // The second and fifth together empty students, exams and their results.
            SchoolLogic.EmptyData(false, true, false, false, true, false);
            Assert.Equal("0", Scalar("select (select count(*) from Stdnt_BaseInfo) + (select count(*) from Exam_List) + (select count(*) from Stdnt_ExamInfo)"));
        }

        [Fact]
        public void InitialiseEmptiesEverythingButTheCodes()
        {
            // A bank and a user that the initialisation below has to remove.
            string bank = new QuestionStoreBll().CreateNewStore("", "root");
            AddUser("u-init", "初始化");
            // One click on the link asks the double confirmation alone; cancelled, it empties nothing.
            using (FmSystemManage page = new FmSystemManage(false))
            {
                LinkLabel link = Ui.Get<LinkLabel>(page, "linkDataInitialize");
                link.Handle.ToString();
                // The only message shown is the confirmation; answered with Cancel it empties
                // nothing, so getUser is still true below.
                Assert.Equal(new[] { "您确定要初始化系统数据库吗？所有数据都将丢失！" }, Ui.Modal(delegate
                {
                    Ui.Call(link, "WndProc", Message.Create(link.Handle, 0x201, (System.IntPtr)1, (System.IntPtr)0x00050005));
                    Ui.Call(link, "WndProc", Message.Create(link.Handle, 0x202, System.IntPtr.Zero, (System.IntPtr)0x00050005));
                }, null, DialogResult.Cancel));
            }
            Assert.True(UserDal.getUser());
            SchoolLogic.setSysParam("ErrLogFlag", "1");
            // Empties Store_List, Sys_User and Schl_BaseInfo and deletes the bank's file. It
            // resets ErrLogFlag to "0" with 4 Sys_Param rows left, and keeps the 7 question types.
            SchoolLogic.DataInitialize();
            Assert.Equal("0", Scalar("select (select count(*) from Store_List) + (select count(*) from Sys_User) + (select count(*) from Schl_BaseInfo)"));
            Assert.False(File.Exists(StandIn.OnServer(@"data\Store_" + bank + ".db")));
            Assert.Equal("0", Scalar("select ParaValue from Sys_Param where ParaName='ErrLogFlag'"));
            Assert.Equal("4", Scalar("select count(*) from Sys_Param"));
            Assert.Equal("7", Scalar("select count(*) from Store_QuestionType"));
            Assert.False(UserDal.getUser());
        }

        [Fact]
        public void UpgradeMendsBanksAndAddsMissingParams()
        {
            string bank = new QuestionStoreBll().CreateNewStore("", "root");
            // An old bank that also lacks Store_Pwd, a missing ClosePwdFlag, and an AutoBakSpan of
            // "1".
            StandIn.MakeOldBank(bank).ExecCommand("drop table Store_Pwd");
            RequestHandler.ExecCommand("delete from Sys_Param where ParaName='ClosePwdFlag'");
            SchoolLogic.setSysParam("AutoBakSpan", "1");
            SchoolLogic.DatabaseUpgrade();
            // DatabaseUpgrade mends the bank; resetSysParam adds missing params.
            SchoolLogic.resetSysParam();
            // The old results get their Result, and the bank then has the current columns.
            Assert.Equal("5", new QuesStoreHandler(bank).ExecuteScalar("select Result from Rslt_Questions"));
            // The count would fail if the columns were still missing; the old rows hold no values
            // in them, so it reads 0.
            Assert.Equal("0", new QuesStoreHandler(bank).ExecuteScalar("select count(RepeatFlag) + count(KnowText) from Store_Questions"));
            Assert.Equal("0", new QuesStoreHandler(bank).ExecuteScalar("select count(*) from Store_Pwd"));
            // ClosePwdFlag is added back as "0", while the existing AutoBakSpan keeps "1".
            Assert.Equal("0", Scalar("select ParaValue from Sys_Param where ParaName='ClosePwdFlag'"));
            Assert.Equal("1", Scalar("select ParaValue from Sys_Param where ParaName='AutoBakSpan'"));
            SchoolLogic.setSysParam("AutoBakSpan", "0");
        }

        [Fact]
        public void SitePasswordMakesTheSuperUserThenChangesIt()
        {
            // With no user under SysEnv.ProdID, only new password and confirmation are filled; a
            // mismatch is refused.
            UserDal.DelUser(SysEnv.ProdID);
            using (DlgSetSitePwd dlg = new DlgSetSitePwd())
            {
                Ui.Get<TextBox>(dlg, "txtNewPwd").Text = "n1";
                Ui.Get<TextBox>(dlg, "txtConfirm").Text = "n2";
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal("两次输入的新密码不一致。", Ui.Get<Label>(dlg, "lblMessage").Text);
                Ui.Get<TextBox>(dlg, "txtConfirm").Text = "n1";
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // The super user logs in as admin, with the ProdID as id and role "1".
            Assert.True(Login("admin", "n1"));
            Assert.Equal(SysEnv.ProdID, SysEnv.UserId);
            Assert.Equal("1", SysEnv.UserRole);
            using (DlgSetSitePwd dlg = new DlgSetSitePwd())
            {
                // Now the old password is checked, and a wrong one is refused.
                Ui.Get<TextBox>(dlg, "txtOldPwd").Text = "wrong";
                Ui.Get<TextBox>(dlg, "txtNewPwd").Text = Ui.Get<TextBox>(dlg, "txtConfirm").Text = "n3";
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal("原密码不正确。", Ui.Get<Label>(dlg, "lblMessage").Text);
                Ui.Get<TextBox>(dlg, "txtOldPwd").Text = "n1";
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            Assert.True(Login("admin", "n3"));
            // Removes the super user again.
            Assert.True(UserDal.DelUser(SysEnv.ProdID));
        }

        [Fact]
        public void ServerIsSwitchedOnlyWhenTheNewOneAnswers()
        {
            int sitePort = SysEnv.ServerPort, otherPort;
            // A second server with its own root beside the client folder.
            StandIn.Start(Path.Combine(StandIn.ClientDir, "..", "other-" + Func.ShortGuid()), 0, out otherPort);
            try
            {
                using (DlgSetServer dlg = new DlgSetServer())
                {
                    // The dialog shows the current port; port 1 gets no answer, so it shows the
                    // error and leaves SysEnv.ServerPort as it was.
                    Assert.Equal(sitePort.ToString(), Ui.Get<TextBox>(dlg, "txtPort").Text);
                    Ui.Get<TextBox>(dlg, "txtPort").Text = "1";
                    Ui.Click(dlg, "btnOK_Click");
                    Assert.StartsWith("无法连接该服务器：", Ui.Get<Label>(dlg, "lblMessage").Text);
                    Assert.Equal(sitePort, SysEnv.ServerPort);
                }

                // From the page: the new server asks for a login, and the main window's status line
                // shows the server and the user in use.
                RequestHandler.ExecCommand("127.0.0.1", otherPort, "insert into Sys_User(UserId,UserName,Password,UserRole,RoleName,GroupId) values('t-other','other','pw','1','管理员','')");
                // The port is switched just long enough to make a bank on the other server.
                SysEnv.ServerPort = otherPort;
                string otherBank = new QuestionStoreBll().CreateNewStore("", "root");
                SysEnv.ServerPort = sitePort;
                using (FmMain main = new FmMain())
                {
                    Ui.Call(main, "ShowPage", Ui.Get<ToolStrip>(main, "tsNavigate").Items.Cast<ToolStripItem>().First(i => i.Text == "系统设置"));
                    FmSystemManage page = Ui.Get<Panel>(main, "pnlPage").Controls.OfType<FmSystemManage>().Single();
                    // The server dialog is answered with the other port, then the login dialog
                    // that follows with the other server's user.
                    Ui.Modal(() => Ui.Click(page, "tBtnSetServerIp_Click"), dlg =>
                    {
                        if (dlg is DlgSetServer)
                            Ui.Get<TextBox>(dlg, "txtPort").Text = otherPort.ToString();
                        else
                        {
                            Ui.Get<TextBox>(dlg, "txtUserName").Text = "other";
                            Ui.Get<TextBox>(dlg, "txtPassword").Text = "pw";
                        }
                        Ui.Click(dlg, "btnOK_Click");
                    });
                    Assert.Equal(otherPort, SysEnv.ServerPort);
                    // The status line shows the new server's address and the logged-in user id.
                    Assert.Equal("考点服务器：127.0.0.1:" + otherPort + "    用户：t-other", Ui.Get<ToolStripStatusLabel>(main, "lblServer").Text);

                    // The bank page made before the switch is made afresh from the new server.
                    Ui.Call(main, "ShowPage", Ui.Get<ToolStrip>(main, "tsNavigate").Items[0]);
                    FmStoreManage banks = Ui.Get<Panel>(main, "pnlPage").Controls.OfType<FmStoreManage>().Single();
                    TreeView tree = Ui.Get<TreeView>(banks, "tvTree");
                    // The bank made on the other server is in the new tree, and the rename lands
                    // there; ExecuteScalar now reads that server too.
                    tree.SelectedNode = tree.Nodes.Find(otherBank, true)[0];
                    Ui.Get<ToolStripComboBox>(banks, "cmbValue").Text = "彼处";
                    Ui.Click(banks, "btnRename_Click");
                    Assert.Equal("彼处", RequestHandler.ExecuteScalar("select StoreName from Store_List where StoreId='" + otherBank + "'"));
                }
            }
            finally
            {
                // The site port is restored whatever happens.
                SysEnv.ServerPort = sitePort;
            }
        }

        [Fact]
        public void RegistrationCodeIsSentAndRefused()
        {
            using (DlgRegistry dlg = new DlgRegistry())
            {
                // An empty code gets its own message; an invalid one is refused, and the state
                // label still reads 未注册.
                Ui.Click(dlg, "btnRegister_Click");
                Assert.Equal("请输入注册码。", Ui.Get<Label>(dlg, "lblMessage").Text);
                Ui.Get<TextBox>(dlg, "txtRegCode").Text = "ABCD-1234";
                Ui.Click(dlg, "btnRegister_Click");
                Assert.Equal("注册码无效，注册失败。", Ui.Get<Label>(dlg, "lblMessage").Text);
                Assert.Contains("未注册", Ui.Get<Label>(dlg, "lblState").Text);
            }
            Assert.False(SysEnv.IsReg);
            // SysEnv keeps the unregistered values.
            Assert.Equal("", SysEnv.RegCode);
        }
    }
}
