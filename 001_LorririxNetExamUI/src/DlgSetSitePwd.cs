/*
 * Sets a new login password. The new value must be non-empty and typed the same way twice, and
 * then UserDal.setPassword is called with the old and new passwords. A false return is shown as a
 * wrong old password, and only true closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 设置登录密码：登录用户的密码；匿名管理员（尚无用户）设置时建立超级用户 admin（ID 为产品ID）
    /// </summary>
    public class DlgSetSitePwd : Form
    {
        private TextBox txtOldPwd;
        private TextBox txtNewPwd;
        private TextBox txtConfirm;
        private Label lblMessage;

        public DlgSetSitePwd()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The old password is not checked here; matching it is left to setPassword.
            if (txtNewPwd.Text == string.Empty)
            {
                lblMessage.Text = "新密码不能为空。";
                return;
            }
            if (txtNewPwd.Text != txtConfirm.Text)
            {
                lblMessage.Text = "两次输入的新密码不一致。";
                return;
            }
            try
            {
                // An empty UserId means no one has logged in, so the product ID is used as the
                // user ID.
                string userId = SysEnv.UserId == string.Empty ? SysEnv.ProdID : SysEnv.UserId;
                if (UserDal.setPassword(userId, txtOldPwd.Text, txtNewPwd.Text, "admin", "1"))
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                lblMessage.Text = "原密码不正确。";
            }
            catch (Exception ex)
            {
                lblMessage.Text = "设置失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtOldPwd = new TextBox();
            this.txtNewPwd = new TextBox();
            this.txtConfirm = new TextBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            string[] captions = { "原 密 码：", "新 密 码：", "确认密码：" };
            TextBox[] boxes = { this.txtOldPwd, this.txtNewPwd, this.txtConfirm };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Location = new Point(25, 28 + i * 35);
                label.Size = new Size(70, 20);
                label.Text = captions[i];
                boxes[i].Location = new Point(100, 25 + i * 35);
                boxes[i].PasswordChar = '*';
                boxes[i].Size = new Size(160, 21);
                this.Controls.Add(label);
            }
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtConfirm.Name = "txtConfirm";
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(25, 127);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(250, 20);
            btnOK.Location = new Point(100, 152);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(185, 152);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(300, 195);
            this.Controls.AddRange(new Control[] { this.txtOldPwd, this.txtNewPwd, this.txtConfirm, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetSitePwd";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置登录密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
