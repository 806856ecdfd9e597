/*
 * Changes the server address and port. OK validates the input, puts the new values into SysEnv and
 * calls Program.LoadLicence as a test. The dialog closes with OK only if that call and the config
 * writes succeed; otherwise SysEnv gets its old values back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 切换考点服务器：连上新服务器并读取其注册信息后，地址与端口存入 App.config 与 SysEnv
    /// </summary>
    public class DlgSetServer : Form
    {
        private TextBox txtServerIP;
        private TextBox txtPort;
        private Label lblMessage;

        public DlgSetServer()
        {
            InitializeComponent();
            txtServerIP.Text = SysEnv.ServerIP;
            txtPort.Text = SysEnv.ServerPort.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int port = Func.ConvertToInt32(txtPort.Text.Trim());
            // Rejects an empty address and any port outside 1–65535, for example 0 or 70000.
            if (txtServerIP.Text.Trim() == string.Empty || port <= 0 || port > 65535)
            {
                lblMessage.Text = "请输入服务器地址与端口（1-65535）。";
                return;
            }
            string oldIP = SysEnv.ServerIP;
            int oldPort = SysEnv.ServerPort;
            SysEnv.ServerIP = txtServerIP.Text.Trim();
            SysEnv.ServerPort = port;
            try
            {
                Program.LoadLicence();
                // App.config is written only after LoadLicence has returned without an exception.
                ConfigHelper.setServerIP(SysEnv.ServerIP);
                ConfigHelper.setServerPort(port);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                SysEnv.ServerIP = oldIP;
                SysEnv.ServerPort = oldPort;
                lblMessage.Text = "无法连接该服务器：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Label lblIP = new Label();
            Label lblPort = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtServerIP = new TextBox();
            this.txtPort = new TextBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            lblIP.Location = new Point(25, 28);
            lblIP.Size = new Size(80, 20);
            lblIP.Text = "服务器地址：";
            lblPort.Location = new Point(25, 63);
            lblPort.Size = new Size(80, 20);
            lblPort.Text = "端      口：";
            this.txtServerIP.Location = new Point(110, 25);
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Size = new Size(160, 21);
            this.txtPort.Location = new Point(110, 60);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new Size(60, 21);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(25, 92);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(260, 32);
            btnOK.Location = new Point(110, 128);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(195, 128);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(300, 170);
            this.Controls.AddRange(new Control[] { lblIP, lblPort, this.txtServerIP, this.txtPort, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetServer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "切换服务器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
