/*
 * Asks the paper logic to generate a chosen number of fixed paper sets from one template,
 * numbering them after the existing sets. The dialog closes with OK only when every requested set
 * was created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 按试卷模板生成若干套固化试卷：服务器按模板参数从题库中随机抽题
    /// </summary>
    public class DlgGenPaper : Form
    {
        private readonly PaperModeEntity paperMode;
        private readonly PaperLogic paperBll;
        private NumericUpDown numCount;
        private ComboBox cmbSort;
        private Label lblMessage;

        public DlgGenPaper(PaperModeEntity pme)
        {
            InitializeComponent();
            paperMode = pme;
            paperBll = new PaperLogic(pme.StoreId);
            cmbSort.SelectedIndex = 0;
            try
            {
                // GetMaxPaperNum is used as the next free set number, so one less is shown as the
                // count; for example 4 means 3 sets exist.
                lblMessage.Text = string.Format("试卷模板“{0}”已有 {1} 套试卷。", pme.ModeName, paperBll.GetMaxPaperNum(pme) - 1);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// 逐套生成，套号接在已有试卷之后；全部生成后返回OK
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int first = paperBll.GetMaxPaperNum(paperMode);
                for (int i = 0; i < numCount.Value; i++)
                    paperBll.CreatePaper(paperMode.ModeId, first + i, cmbSort.SelectedIndex.ToString());
                // Success is judged by how far the next number advanced. If the first number is 4,
                // three sets are requested and the number is now 7, made is 3 and the dialog
                // closes with OK; any shortfall keeps it open.
                int made = paperBll.GetMaxPaperNum(paperMode) - first;
                if (made == numCount.Value)
                    DialogResult = DialogResult.OK;
                else
                    lblMessage.Text = string.Format("只生成了 {0} 套试卷，请检查模板的试题设置。", made);
            }
            catch (Exception ex)
            {
                lblMessage.Text = "生成试卷失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Label lblCount = new Label();
            Label lblSort = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.numCount = new NumericUpDown();
            this.cmbSort = new ComboBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(20, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 36);
            lblCount.Location = new Point(20, 60);
            lblCount.Size = new Size(70, 20);
            lblCount.Text = "生成套数：";
            this.numCount.Location = new Point(95, 57);
            this.numCount.Maximum = 100;
            this.numCount.Minimum = 1;
            this.numCount.Name = "numCount";
            this.numCount.Size = new Size(80, 21);
            this.numCount.Value = 1;
            lblSort.Location = new Point(20, 92);
            lblSort.Size = new Size(70, 20);
            lblSort.Text = "试题顺序：";
            this.cmbSort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSort.Items.AddRange(new object[] { "按题库顺序", "随机顺序" });
            this.cmbSort.Location = new Point(95, 89);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Size = new Size(120, 21);
            btnOK.Location = new Point(160, 128);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "生成";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(245, 128);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(340, 170);
            this.Controls.AddRange(new Control[] { this.lblMessage, lblCount, this.numCount, lblSort, this.cmbSort, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgGenPaper";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "生成固化试卷";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
