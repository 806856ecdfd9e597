/*
 * Shows the product ID, customer and registration state held in SysEnv. It sends the entered code
 * to the server as a LICENSE/REGISTER message through RequestHandler.SendMsg. A reply of "OK"
 * calls Program.LoadLicence and then refreshes the state label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.UI;

namespace Lorririx.API.Security
{
    /// <summary>
    /// 产品注册：注册码交服务器核对，服务器接受后重新读取注册信息
    /// </summary>
    public class DlgRegistry : Form
    {
        private Label lblState;
        private TextBox txtRegCode;
        private Label lblMessage;

        public DlgRegistry()
        {
            InitializeComponent();
            ShowState();
        }

        private void ShowState()
        {
            lblState.Text = string.Format("产品ID：{0}\n用户单位：{1}\n状态：{2}", SysEnv.ProdID, SysEnv.Customer, SysEnv.IsReg ? "已注册" : "未注册");
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (txtRegCode.Text.Trim() == string.Empty)
            {
                lblMessage.Text = "请输入注册码。";
                return;
            }
            try
            {
                string reply = RequestHandler.SendMsg("LICENSE", "REGISTER", new string[] { txtRegCode.Text.Trim() });
                if (reply == "OK")
                {
                    // ShowState only reads SysEnv, so it runs after LoadLicence to show the values
                    // as they stand after the reload.
                    Program.LoadLicence();
                    ShowState();
                    reply = "注册成功。";
                }
                // Any reply other than "OK" is shown exactly as the server sent it.
                lblMessage.Text = reply;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "注册失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Label lblCode = new Label();
            Button btnRegister = new Button();
            Button btnClose = new Button();
            this.lblState = new Label();
            this.txtRegCode = new TextBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.lblState.Location = new Point(25, 20);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(330, 60);
            lblCode.Location = new Point(25, 93);
            lblCode.Size = new Size(60, 20);
            lblCode.Text = "注册码：";
            this.txtRegCode.Location = new Point(90, 90);
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new Size(265, 21);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(25, 122);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(330, 20);
            btnRegister.Location = new Point(195, 150);
            btnRegister.Size = new Size(75, 25);
            btnRegister.Text = "注册";
            btnRegister.Click += new EventHandler(this.btnRegister_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(280, 150);
            btnClose.Size = new Size(75, 25);
            btnClose.Text = "关闭";
            this.AcceptButton = btnRegister;
            this.CancelButton = btnClose;
            this.ClientSize = new Size(380, 195);
            this.Controls.AddRange(new Control[] { this.lblState, lblCode, this.txtRegCode, this.lblMessage, btnRegister, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRegistry";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "产品注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
