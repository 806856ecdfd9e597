/*
 * Asks for the name of a copied paper template. OK checks the trimmed name and closes the dialog
 * only when the name is not empty and no other template already uses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 输入复制出的试卷模板的名称；名称为空或已被使用时不能确定
    /// </summary>
    public class DlgNewModeName : Form
    {
        private TextBox txtModeName;
        private Label lblMessage;

        public DlgNewModeName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新模板名称
        /// </summary>
        public string ModeName
        {
            get { return txtModeName.Text.Trim(); }
        }

        /// <summary>
        /// The OK button has no DialogResult, so the form stays open until these checks pass; a
        /// failed name lookup shows its message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ModeName == string.Empty)
                    lblMessage.Text = "请输入模板名称。";
                else if (new PaperModeLogic().ModeNameIsExist(ModeName))
                    lblMessage.Text = "该名称已被使用，请重新命名。";
                else
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Label lblName = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtModeName = new TextBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            lblName.Location = new Point(20, 25);
            lblName.Size = new Size(70, 20);
            lblName.Text = "模板名称：";
            this.txtModeName.Location = new Point(95, 22);
            this.txtModeName.MaxLength = 30;
            this.txtModeName.Name = "txtModeName";
            this.txtModeName.Size = new Size(200, 21);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(20, 55);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(275, 20);
            btnOK.Location = new Point(135, 82);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(220, 82);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(320, 120);
            this.Controls.AddRange(new Control[] { lblName, this.txtModeName, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNewModeName";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "复制试卷模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
