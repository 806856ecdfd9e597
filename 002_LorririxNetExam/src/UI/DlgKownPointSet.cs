/*
 * Lists a question store's knowledge points in a read-only grid and lets the user add, rename,
 * recode or delete them. Selecting a row copies its code and name into the text boxes. Every
 * action runs through Apply, which requires a name, calls the store logic, reloads the grid and
 * records that something changed. On closing, a recorded change makes the dialog return OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 题库知识点的维护：新增、改名、改代码（题目随之改代码）、删除；有改动时返回OK
    /// </summary>
    public class DlgKownPointSet : Form
    {
        private DataGridView dgvKown;
        private TextBox txtCode;
        private TextBox txtName;
        private Label lblMessage;
        private readonly string storeId;
        private readonly QuestionBll store = new QuestionBll();
        /// <summary>
        /// Set only after a change succeeds, and read when the form closes.
        /// </summary>
        private bool changed = false;

        public DlgKownPointSet(string storeId)
        {
            // Assigned before LoadKownPoint, which reads by this id.
            this.storeId = storeId;
            InitializeComponent();
            LoadKownPoint();
        }

        /// <summary>
        /// 读取知识点列表
        /// </summary>
        private void LoadKownPoint()
        {
            dgvKown.DataSource = store.ReadStoreKownPoint(storeId);
        }

        /// <summary>
        /// 所选知识点的代码；未选时为null
        /// </summary>
        private string SelectedCode
        {
            get { return dgvKown.CurrentRow == null ? null : dgvKown.CurrentRow.Cells["colDM"].Value.ToString(); }
        }

        private void dgvKown_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvKown.CurrentRow != null)
            {
                txtCode.Text = dgvKown.CurrentRow.Cells["colDM"].Value.ToString();
                txtName.Text = dgvKown.CurrentRow.Cells["colMC"].Value.ToString();
            }
        }

        /// <summary>
        /// 执行一项改动，成功后刷新列表
        /// </summary>
        private void Apply(Action change, string done)
        {
            // The name is required for every action, delete included, because this check reads the
            // name box.
            if (txtName.Text.Trim() == string.Empty)
            {
                lblMessage.Text = "请输入知识点名称。";
                return;
            }
            try
            {
                change();
                // Reached only when the change returns without throwing; a failure shows its
                // message and leaves the grid as it was.
                changed = true;
                lblMessage.Text = done;
                LoadKownPoint();
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // 代码不填时自动生成
            string code = txtCode.Text.Trim() == string.Empty ? Func.ShortGuid() : txtCode.Text.Trim();
            Apply(() => store.AddKownPoint(storeId, code, txtName.Text.Trim()), "已新增。");
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            string oldCode = SelectedCode;
            if (oldCode == null)
                return;
            // A blank code box keeps the old code, so only the name changes.
            string code = txtCode.Text.Trim() == string.Empty ? oldCode : txtCode.Text.Trim();
            Apply(() => store.UpdateKownPoint(storeId, oldCode, code, txtName.Text.Trim()), "已修改。");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string code = SelectedCode;
            if (code != null && MessageBox.Show(string.Format("您确定要删除 {0} 知识点吗？", txtName.Text), "请确认",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Apply(() => store.DelKownPoint(storeId, code), "已删除。");
        }

        private void DlgKownPointSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with 关闭, Esc or the window's close box still returns OK once any change has
            // succeeded.
            if (changed)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only the DM and MC fields of the bound
        /// data, in the columns colDM and colMC that the code looks up by name.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewTextBoxColumn colDM = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn colMC = new DataGridViewTextBoxColumn();
            Label lblCode = new Label();
            Label lblName = new Label();
            Button btnAdd = new Button();
            Button btnUpdate = new Button();
            Button btnDelete = new Button();
            Button btnClose = new Button();
            this.dgvKown = new DataGridView();
            this.txtCode = new TextBox();
            this.txtName = new TextBox();
            this.lblMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKown)).BeginInit();
            this.SuspendLayout();
            colDM.DataPropertyName = "DM";
            colDM.HeaderText = "代码";
            colDM.Name = "colDM";
            colDM.Width = 120;
            colMC.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colMC.DataPropertyName = "MC";
            colMC.HeaderText = "知识点";
            colMC.Name = "colMC";
            this.dgvKown.AllowUserToAddRows = false;
            this.dgvKown.AllowUserToDeleteRows = false;
            this.dgvKown.AutoGenerateColumns = false;
            this.dgvKown.BackgroundColor = Color.White;
            this.dgvKown.Columns.AddRange(new DataGridViewColumn[] { colDM, colMC });
            this.dgvKown.Location = new Point(12, 12);
            this.dgvKown.MultiSelect = false;
            this.dgvKown.Name = "dgvKown";
            this.dgvKown.ReadOnly = true;
            this.dgvKown.RowHeadersVisible = false;
            this.dgvKown.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvKown.Size = new Size(360, 220);
            this.dgvKown.SelectionChanged += new EventHandler(this.dgvKown_SelectionChanged);
            lblCode.Location = new Point(12, 243);
            lblCode.Size = new Size(40, 20);
            lblCode.Text = "代码：";
            this.txtCode.Location = new Point(52, 240);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(110, 21);
            lblName.Location = new Point(170, 243);
            lblName.Size = new Size(52, 20);
            lblName.Text = "知识点：";
            this.txtName.Location = new Point(222, 240);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(150, 21);
            this.lblMessage.ForeColor = Color.Blue;
            this.lblMessage.Location = new Point(12, 268);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 20);
            btnAdd.Location = new Point(12, 292);
            btnAdd.Size = new Size(75, 25);
            btnAdd.Text = "新增";
            btnAdd.Click += new EventHandler(this.btnAdd_Click);
            btnUpdate.Location = new Point(93, 292);
            btnUpdate.Size = new Size(75, 25);
            btnUpdate.Text = "修改";
            btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            btnDelete.Location = new Point(174, 292);
            btnDelete.Size = new Size(75, 25);
            btnDelete.Text = "删除";
            btnDelete.Click += new EventHandler(this.btnDelete_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(297, 292);
            btnClose.Size = new Size(75, 25);
            btnClose.Text = "关闭";
            this.CancelButton = btnClose;
            this.ClientSize = new Size(384, 329);
            this.Controls.AddRange(new Control[] { this.dgvKown, lblCode, this.txtCode, lblName, this.txtName, this.lblMessage, btnAdd, btnUpdate, btnDelete, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgKownPointSet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "知识点设置";
            this.FormClosing += new FormClosingEventHandler(this.DlgKownPointSet_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
