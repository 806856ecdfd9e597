/*
 * Handles login. OK runs CheckUser, which asks the server through RequestHandler.ExecuteQuery for
 * a Sys_User row that matches the name and password, both passed as parameters. A match fills
 * SysEnv.UserId, UserRole and UserGroup and closes the dialog with OK. No match, or an exception,
 * shows a message and selects the password for retyping.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 登录：用户名与密码在服务器的 Sys_User 中核对，成功后记入 SysEnv
    /// </summary>
    public class DlgLogin : Form
    {
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Label lblMessage;

        public DlgLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 核对用户名与密码；成功则记下用户、角色与所辖分组
        /// </summary>
        private bool CheckUser()
        {
            // Only the user name is trimmed, so spaces around the password count as part of it.
            DataTable user = RequestHandler.ExecuteQuery("select UserId, UserRole, GroupId from Sys_User where UserName = @name and Password = @pwd", "Sys_User",
                new SerialParameter("@name", txtUserName.Text.Trim()), new SerialParameter("@pwd", txtPassword.Text)).Tables[0];
            // When several rows match, only the first one is read.
            if (user.Rows.Count == 0)
                return false;
            SysEnv.UserId = user.Rows[0]["UserId"].ToString();
            SysEnv.UserRole = user.Rows[0]["UserRole"].ToString();
            SysEnv.UserGroup = user.Rows[0]["GroupId"].ToString();
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckUser())
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                lblMessage.Text = "用户名或密码错误。";
            }
            catch (Exception ex)
            {
                lblMessage.Text = "登录失败：" + ex.Message;
            }
            // Reached only on failure, since a successful check returns above.
            txtPassword.SelectAll();
            txtPassword.Focus();
        }

        private void InitializeComponent()
        {
            Label lblUser = new Label();
            Label lblPwd = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            lblUser.Location = new Point(30, 28);
            lblUser.Size = new Size(60, 20);
            lblUser.Text = "用户名：";
            lblPwd.Location = new Point(30, 63);
            lblPwd.Size = new Size(60, 20);
            lblPwd.Text = "密  码：";
            this.txtUserName.Location = new Point(95, 25);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(160, 21);
            this.txtPassword.Location = new Point(95, 60);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(160, 21);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(30, 92);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(230, 20);
            btnOK.Location = new Point(95, 118);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "登录";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(180, 118);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(290, 160);
            this.Controls.AddRange(new Control[] { lblUser, lblPwd, this.txtUserName, this.txtPassword, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
