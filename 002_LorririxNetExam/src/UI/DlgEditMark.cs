/*
 * Lets the user edit one question's mark in a spinner from 0 to 1000 with 0.5 steps, starting from
 * the current mark, and returns the new value through Mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 修改一道试题的分数
    /// </summary>
    public class DlgEditMark : Form
    {
        private NumericUpDown numMark;

        public DlgEditMark(string currentMark)
        {
            InitializeComponent();
            // The value is clamped because setting Value outside the spinner's range throws; for
            // example "1500" shows as 1000.
            numMark.Value = Math.Min(numMark.Maximum, Math.Max(0, Func.ConvertToDecimal(currentMark)));
        }

        /// <summary>
        /// 新的分数
        /// </summary>
        public decimal Mark
        {
            get { return numMark.Value; }
        }

        private void InitializeComponent()
        {
            Label lblMark = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.numMark = new NumericUpDown();
            this.SuspendLayout();
            lblMark.Location = new Point(20, 25);
            lblMark.Size = new Size(70, 20);
            lblMark.Text = "试题分数：";
            this.numMark.DecimalPlaces = 1;
            this.numMark.Increment = 0.5M;
            this.numMark.Location = new Point(95, 22);
            this.numMark.Maximum = 1000;
            this.numMark.Name = "numMark";
            this.numMark.Size = new Size(100, 21);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(40, 62);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(125, 62);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(240, 105);
            this.Controls.AddRange(new Control[] { lblMark, this.numMark, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditMark";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改分数";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
