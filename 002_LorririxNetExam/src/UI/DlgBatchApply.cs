/*
 * A modal dialog that takes the grid's selected question rows and lets the user pick one
 * difficulty level or, when a knowledge-point table is given, one knowledge point. On OK it writes
 * that value for all the rows through a single QuestionBll call. Only after the call succeeds are
 * the same DataRows updated in place, so the list shows the new value without reloading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 为题目列表中选中的题目批量设置难易度或知识点，并改写列表中的这些行
    /// </summary>
    public class DlgBatchApply : Form
    {
        private ComboBox cmbValue;
        private Label lblTitle;
        private Label lblMessage;
        private readonly string storeId;
        /// <summary>
        /// True when a knowledge-point table was passed; it chooses the caption, the list source,
        /// the BLL call and the column written.
        /// </summary>
        private readonly bool kownMode;
        private readonly List<DataRow> rows = new List<DataRow>();

        /// <summary>
        /// 批量设置难易度
        /// </summary>
        public DlgBatchApply(string storeId, DataGridView dgv, DataView dv)
            : this(storeId, dgv, dv, null)
        {
        }

        /// <summary>
        /// 批量设置知识点（tblKown：DM代码，MC名称）
        /// </summary>
        public DlgBatchApply(string storeId, DataGridView dgv, DataView dv, DataTable tblKown)
        {
            this.storeId = storeId;
            kownMode = tblKown != null;
            InitializeComponent();
            foreach (DataGridViewRow r in dgv.SelectedRows)
            {
                // The grid row's index is used to read the DataView, so the grid must show dv's
                // rows in the same order. Rows with an empty QuesId are left out.
                DataRow row = dv[r.Index].Row;
                if (row["QuesId"].ToString() != string.Empty)
                    rows.Add(row);
            }
            Text = kownMode ? "批量设置知识点" : "批量设置难易度";
            lblTitle.Text = string.Format("为选中的 {0} 道题设置{1}：", rows.Count, kownMode ? "知识点" : "难易度");
            if (kownMode)
                Func.ComboBoxBinder(cmbValue, tblKown.Copy(), "MC", "DM");
            else
            {
                cmbValue.DisplayMember = "TextField";
                cmbValue.ValueMember = "ValueField";
                cmbValue.DataSource = Func.getEasyLevel(false);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rows.Count == 0)
            {
                lblMessage.Text = "请先选择题目。";
                return;
            }
            if (cmbValue.SelectedValue == null)
            {
                lblMessage.Text = "请选择要设置的值。";
                return;
            }
            string code = cmbValue.SelectedValue.ToString();
            List<string> ids = new List<string>();
            foreach (DataRow row in rows)
                ids.Add(row["QuesId"].ToString());
            try
            {
                QuestionBll bll = new QuestionBll();
                if (kownMode)
                    bll.BatchUpdateKownPoint(storeId, ids, code);
                else
                    bll.BatchUpdateEasyLevel(storeId, ids, code);
            }
            catch (Exception ex)
            {
                // On failure the message is shown, no row is changed and the dialog stays open for
                // another try.
                lblMessage.Text = "设置失败：" + ex.Message;
                return;
            }
            foreach (DataRow row in rows)
            {
                row[kownMode ? "KnowRange" : "EasyLevel"] = code;
                // Accepting the change keeps the edited rows from being counted as pending changes
                // of their table.
                row.AcceptChanges();
            }
            // Setting DialogResult closes a dialog shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.lblTitle = new Label();
            this.cmbValue = new ComboBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.lblTitle.Location = new Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(260, 20);
            this.cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbValue.Location = new Point(12, 36);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new Size(260, 20);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 64);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(260, 20);
            btnOK.Location = new Point(116, 88);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 88);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(284, 125);
            this.Controls.AddRange(new Control[] { this.lblTitle, this.cmbValue, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBatchApply";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
