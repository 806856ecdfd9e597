/*
 * Drives client start-up and the bank management page against the site server. It covers loading
 * the licence, the main window's first page and the login dialog. It also covers FmStoreManage's
 * handlers for folders and banks, including which move and copy targets its combo boxes offer.
 * Controls and handlers are named as strings, and each result is checked on the controls, the
 * status line or the database. All of this is shared with the other tests through SysEnv.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class StartTests
    {
        /// <summary>
        /// xUnit builds the class once per test, so touching StandIn.Site here starts the site
        /// server and points SysEnv at it before any form is made.
        /// </summary>
        public StartTests()
        {
            StandIn.Site.ToString();
        }

        [Fact]
        public void StartReadsTheLicenceAndOpensTheBankPage()
        {
            // After LoadLicence the unregistered state shows in SysEnv: IsReg false, an empty
            // RegCode, '0' at index 2 of Authorize, and a filled ProdID.
            Ui.Call(typeof(FmMain).Assembly.GetType("Lorririx.NetExam.UI.Program"), "LoadLicence");
            Assert.False(SysEnv.IsReg);
            Assert.Equal("", SysEnv.RegCode);
            Assert.Equal('0', SysEnv.Authorize[2]);
            Assert.NotEqual("", SysEnv.ProdID);

            // With every user deleted, getUser is false, and FmMain must still open with
            // FmStoreManage as the first page in pnlPage.
            RequestHandler.ExecCommand("delete from Sys_User");
            Assert.False(UserDal.getUser());
            using (FmMain main = new FmMain())
            {
                Panel pages = Ui.Get<Panel>(main, "pnlPage");
                Assert.IsType<FmStoreManage>(pages.Controls[0]);
                Assert.Equal("题库管理", Ui.Get<ToolStrip>(main, "tsNavigate").Items[0].Text);
            }
        }

        [Fact]
        public void LoginAcceptsOnlyTheRightPassword()
        {
            RequestHandler.ExecCommand("replace into Sys_User(UserId,UserName,Password,UserRole,RoleName,GroupId) values('t1','teacher','secret','3','教师','g1')");
            Assert.True(UserDal.getUser());
            using (DlgLogin login = new DlgLogin())
            {
                Ui.Get<TextBox>(login, "txtUserName").Text = "teacher";
                Ui.Get<TextBox>(login, "txtPassword").Text = "wrong";
                // A wrong password leaves the dialog without OK and shows the error in lblMessage.
                // The right one closes it with OK and copies the row's UserId, UserRole and
                // GroupId into SysEnv.
                Ui.Click(login, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
                Assert.Equal("用户名或密码错误。", Ui.Get<Label>(login, "lblMessage").Text);

                Ui.Get<TextBox>(login, "txtPassword").Text = "secret";
                Ui.Click(login, "btnOK_Click");
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.Equal("t1", SysEnv.UserId);
            Assert.Equal("3", SysEnv.UserRole);
            Assert.Equal("g1", SysEnv.UserGroup);
            Assert.True(UserDal.DelUser("t1"));
            // SysEnv is static, so the logged-in values are cleared for the tests that follow.
            SysEnv.UserId = SysEnv.UserRole = SysEnv.UserGroup = string.Empty;
        }

        [Fact]
        public void BankPageRunsEachOperation()
        {
            // Cleared so the page is not built with a role or user left by another test.
            SysEnv.UserRole = SysEnv.UserId = string.Empty;
            using (FmStoreManage page = new FmStoreManage())
            {
                TreeView tree = Ui.Get<TreeView>(page, "tvTree");
                ToolStripComboBox value = Ui.Get<ToolStripComboBox>(page, "cmbValue");
                ToolStripComboBox target = Ui.Get<ToolStripComboBox>(page, "cmbTarget");
                ToolStripComboBox copyTarget = Ui.Get<ToolStripComboBox>(page, "cmbCopyTarget");
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(page, "lblStatus");
                PropertyGrid grid = Ui.Get<PropertyGrid>(page, "pgDetail");
                TreeNode root = tree.Nodes[0];
                int before = root.Nodes.Count;

                tree.SelectedNode = root;
                Ui.Click(page, "btnNewFolder_Click");
                Ui.Click(page, "btnNewStore_Click");
                // Both the new folder and the new bank go under the selected root, so its child
                // count grows by 2.
                Assert.Equal(before + 2, tree.Nodes[0].Nodes.Count);
                // The status line reads "操作结果：" followed by the new bank's id, which is cut out
                // here. Nodes are named by store id, so Find with true locates the bank at any
                // depth.
                string storeId = status.Text.Substring("操作结果：".Length);
                tree.SelectedNode = tree.Nodes.Find(storeId, true)[0];
                QuestionStoreEntity entity = (QuestionStoreEntity)grid.SelectedObject;
                Assert.Equal(storeId, entity.题库代码);
                Assert.Equal(0, entity.题目总数);
                // The grid holds a QuestionStoreEntity for the selected bank; a new bank has 0
                // questions, and its 所属科目 property offers exactly "1" and "2".
                Assert.Equal(new[] { "1", "2" }, System.ComponentModel.TypeDescriptor.GetProperties(entity)["所属科目"].Converter.GetStandardValues().Cast<string>());

                value.Text = "语文";
                // cmbValue supplies the new name; the rename, password and open-flag handlers all
                // act on the selected bank.
                Ui.Click(page, "btnRename_Click");
                Ui.Click(page, "btnSetPwd_Click");
                Ui.Click(page, "btnOpenFlag_Click");
                Assert.Equal("语文", tree.SelectedNode.Text);
                Assert.Equal("是", ((QuestionStoreEntity)grid.SelectedObject).开放练习);

                // Rows with Type "1" are folders; the last folder under the root becomes the move
                // target, found in cmbTarget by its ValueField.
                string folderId = ((DataRow)tree.Nodes[0].Nodes.Cast<TreeNode>().Last(n => ((DataRow)n.Tag)["Type"].ToString() == "1").Tag)["StoreId"].ToString();
                target.SelectedItem = target.Items.Cast<MyListItem>().First(i => i.ValueField == folderId);
                Ui.Click(page, "btnMove_Click");
                Assert.Equal(folderId, tree.SelectedNode.Parent.Name);

                // A second bank in the root serves as the copy target.
                string otherId = new QuestionStoreBll().CreateNewStore("", "root");
                Ui.Click(page, "btnRename_Click");
                copyTarget.SelectedItem = copyTarget.Items.Cast<MyListItem>().First(i => i.ValueField == otherId);
                Ui.Click(page, "btnCopy_Click");
                Assert.Equal("操作结果：OK", status.Text);
                // MakeOldBank drops KnowText, RepeatFlag, Title and Result and adds one result row
                // holding only Score 5. The upgrade must bring Result back, and the check finds 5
                // in it.
                QuesStoreHandler oldBank = StandIn.MakeOldBank(storeId);
                Ui.Click(page, "btnUpgrade_Click");
                Assert.Equal("操作结果：OK", status.Text);
                Assert.Equal("5", oldBank.ExecuteScalar("select Result from Rslt_Questions"));
                // A Mode_List row naming the bank makes the delete refuse; once that row is
                // removed, the delete takes the node out of the tree.
                RequestHandler.ExecCommand("insert into Mode_List(ModeId,StoreId) values('" + storeId + "','" + storeId + "')");
                Ui.Click(page, "btnDelete_Click");
                Assert.Equal("该题库已被试卷模板使用，不能删除。", status.Text);
                RequestHandler.ExecCommand("delete from Mode_List where ModeId='" + storeId + "'");
                Ui.Click(page, "btnDelete_Click");
                Assert.Empty(tree.Nodes.Find(storeId, true));

                tree.SelectedNode = tree.Nodes.Find(otherId, true)[0];
                Ui.Click(page, "btnClose_Click");
                Assert.Empty(tree.Nodes.Find(otherId, true));
                Ui.Click(page, "btnSystemStore_Click");
                value.Text = "none.db";
                Ui.Click(page, "btnAttach_Click");
                // With the system store chosen, attaching a file name that does not exist is
                // refused.
                Assert.StartsWith("操作结果：题库文件不存在", status.Text);
                // A file that a bank already uses is not attached a second time.
                string file = "Store_" + new QuestionStoreBll().CreateNewStore("", "root") + ".db";
                value.Text = file;
                Ui.Click(page, "btnAttach_Click");
                Assert.StartsWith("操作结果：题库文件已被其他题库使用", status.Text);
                Assert.Equal("1", RequestHandler.ExecuteScalar("select count(*) from Store_List where FileName='" + file + "'"));
            }
        }

        [Fact]
        public void BankPageOffersOnlyValidTargetsAndKeepsFoldersWhole()
        {
            SysEnv.UserRole = SysEnv.UserId = string.Empty;
            QuestionStoreBll bll = new QuestionStoreBll();
            string outer = "o" + Func.ShortGuid(), inner = "i" + Func.ShortGuid();
            // Two folders of Type 1, inner inside outer, are inserted directly; bank then goes
            // into inner and other into the root.
            RequestHandler.ExecCommand("insert into Store_List(StoreId,StoreName,GroupId,Type) values('" + outer + "','外','root',1),('" + inner + "','内','" + outer + "',1)");
            string bank = bll.CreateNewStore("", inner), other = bll.CreateNewStore("", "root");
            string local = System.IO.Path.Combine(StandIn.ClientDir, "attach.db");
            // A new bank file on the client, attached at the end of the test.
            new SQLiteStore(local).CreateNewStore();
            using (FmStoreManage page = new FmStoreManage())
            {
                TreeView tree = Ui.Get<TreeView>(page, "tvTree");
                // Lists the ValueField ids that a combo box offers.
                System.Func<string, string[]> targets = combo => Ui.Get<ToolStripComboBox>(page, combo).Items.Cast<MyListItem>().Select(i => i.ValueField).ToArray();

                // A folder moves to the root or another folder, never into itself or below itself.
                tree.SelectedNode = tree.Nodes.Find(outer, true)[0];
                // For a folder the move targets include root, but not the folder itself, its child
                // folder or the bank other.
                Assert.Contains("root", targets("cmbTarget"));
                Assert.DoesNotContain(outer, targets("cmbTarget"));
                Assert.DoesNotContain(inner, targets("cmbTarget"));
                Assert.DoesNotContain(other, targets("cmbTarget"));
                // A bank copies into another bank only.
                tree.SelectedNode = tree.Nodes.Find(bank, true)[0];
                // For a bank the move targets include folders; copy targets include another bank,
                // but not the bank itself or a folder.
                Assert.Contains(inner, targets("cmbTarget"));
                Assert.Contains(other, targets("cmbCopyTarget"));
                Assert.DoesNotContain(bank, targets("cmbCopyTarget"));
                Assert.DoesNotContain(inner, targets("cmbCopyTarget"));

                // A folder that still holds a folder or a bank is not deleted.
                tree.SelectedNode = tree.Nodes.Find(outer, true)[0];
                // outer still holds inner, so the delete is refused with this message and its row
                // stays.
                Ui.Click(page, "btnDelete_Click");
                Assert.Equal("文件夹不为空，不能删除。", Ui.Get<ToolStripStatusLabel>(page, "lblStatus").Text);
                Assert.Equal(outer, RequestHandler.ExecuteScalar("select StoreId from Store_List where StoreId='" + outer + "'"));

                // A bank file on this computer is uploaded and filed in the selected folder.
                tree.SelectedNode = tree.Nodes.Find(inner, true)[0];
                Ui.Get<ToolStripComboBox>(page, "cmbValue").Text = local;
                Ui.Click(page, "btnAttach_Click");
                // The full local path in cmbValue is uploaded and the bank is filed under inner.
                // Its node is named from the file name without extension, and it is the only node
                // there besides bank.
                Assert.Equal("attach", tree.Nodes.Find(inner, true)[0].Nodes.Cast<TreeNode>().Single(n => n.Name != bank).Text);
            }
        }
    }
}
