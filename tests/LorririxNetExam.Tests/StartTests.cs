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
        public StartTests()
        {
            StandIn.Site.ToString();
        }

        [Fact]
        public void StartReadsTheLicenceAndOpensTheBankPage()
        {
            Ui.Call(typeof(FmMain).Assembly.GetType("Lorririx.NetExam.UI.Program"), "LoadLicence");
            Assert.False(SysEnv.IsReg);
            Assert.Equal("", SysEnv.RegCode);
            Assert.Equal('0', SysEnv.Authorize[2]);
            Assert.NotEqual("", SysEnv.ProdID);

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
            SysEnv.UserId = SysEnv.UserRole = SysEnv.UserGroup = string.Empty;
        }

        [Fact]
        public void BankPageRunsEachOperation()
        {
            SysEnv.UserRole = SysEnv.UserId = string.Empty;
            using (FmStoreManage page = new FmStoreManage())
            {
                TreeView tree = Ui.Get<TreeView>(page, "tvTree");
                ToolStripComboBox value = Ui.Get<ToolStripComboBox>(page, "cmbValue");
                ToolStripComboBox target = Ui.Get<ToolStripComboBox>(page, "cmbTarget");
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(page, "lblStatus");
                PropertyGrid grid = Ui.Get<PropertyGrid>(page, "pgDetail");
                TreeNode root = tree.Nodes[0];
                int before = root.Nodes.Count;

                tree.SelectedNode = root;
                Ui.Click(page, "btnNewFolder_Click");
                Ui.Click(page, "btnNewStore_Click");
                Assert.Equal(before + 2, tree.Nodes[0].Nodes.Count);
                string storeId = status.Text.Substring("操作结果：".Length);
                tree.SelectedNode = tree.Nodes.Find(storeId, true)[0];
                QuestionStoreEntity entity = (QuestionStoreEntity)grid.SelectedObject;
                Assert.Equal(storeId, entity.题库代码);
                Assert.Equal(0, entity.题目总数);
                Assert.Equal(new[] { "1", "2" }, System.ComponentModel.TypeDescriptor.GetProperties(entity)["所属科目"].Converter.GetStandardValues().Cast<string>());

                value.Text = "语文";
                Ui.Click(page, "btnRename_Click");
                Ui.Click(page, "btnSetPwd_Click");
                Ui.Click(page, "btnOpenFlag_Click");
                Assert.Equal("语文", tree.SelectedNode.Text);
                Assert.Equal("是", ((QuestionStoreEntity)grid.SelectedObject).开放练习);

                string folderId = ((DataRow)tree.Nodes[0].Nodes.Cast<TreeNode>().Last(n => ((DataRow)n.Tag)["Type"].ToString() == "1").Tag)["StoreId"].ToString();
                target.SelectedItem = target.Items.Cast<MyListItem>().First(i => i.ValueField == folderId);
                Ui.Click(page, "btnMove_Click");
                Assert.Equal(folderId, tree.SelectedNode.Parent.Name);

                string otherId = new QuestionStoreBll().CreateNewStore("", "root");
                Ui.Click(page, "btnRename_Click");
                target.SelectedItem = target.Items.Cast<MyListItem>().First(i => i.ValueField == otherId);
                Ui.Click(page, "btnCopy_Click");
                Assert.Equal("操作结果：OK", status.Text);
                Ui.Click(page, "btnUpgrade_Click");
                Assert.Equal("操作结果：OK", status.Text);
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
                Assert.StartsWith("操作结果：题库文件不存在", status.Text);
            }
        }
    }
}
