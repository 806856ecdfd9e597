/*
 * Lets the user pick a target question bank to copy or cut the selected questions into. The
 * constructor fills the list from the table that getOtherStoreList returns for storeId, skipping
 * rows whose Type is 1. OK raises QuestionCopy with the chosen bank's StoreId and does no copying
 * itself. It then disables OK so the same choice can't be sent twice.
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
    /// 选择目标题库，把选中的题目复制或剪切过去
    /// </summary>
    public class DlgQuestionCopy : Form
    {
        public delegate void QuestionCopyHandler(string selectedStoreId);
        /// <summary>
        /// 选定目标题库，参数为目标题库代码
        /// </summary>
        public event QuestionCopyHandler QuestionCopy;

        private ListBox lstStore;
        private Label lblMessage;
        private Button btnOK;
        private Button btnCancel;
        private readonly string selectedCount;
        private readonly string opName;

        public DlgQuestionCopy(string storeId, string selectedCount, string opName)
        {
            this.selectedCount = selectedCount;
            this.opName = opName;
            // InitializeComponent reads selectedCount and opName for the title label, so they must
            // be assigned first.
            InitializeComponent();
            Text = opName + "题目";
            btnOK.Text = opName;
            DataTable stores = new QuestionStoreBll().getOtherStoreList(storeId);
            // On a null table the dialog stays usable but the list is empty, and this message
            // explains why.
            if (stores == null)
            {
                lblMessage.Text = "题库列表读取失败。";
                return;
            }
            foreach (DataRow row in stores.Rows)
            {
                // 文件夹（Type为1）不能存放题目
                if (row["Type"].ToString() != "1")
                    lstStore.Items.Add(new MyListItem(row["StoreName"].ToString(), row["StoreId"].ToString()));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            MyListItem target = lstStore.SelectedItem as MyListItem;
            if (target == null)
            {
                lblMessage.Text = "请选择目标题库。";
                return;
            }
            if (QuestionCopy != null)
                QuestionCopy(target.ValueField);
            lblMessage.Text = string.Format("已{0} {1} 道题到【{2}】。", opName, selectedCount, target.TextField);
            // Cancel keeps DialogResult.Cancel, so "关闭" still closes the dialog the same way.
            btnOK.Enabled = false;
            btnCancel.Text = "关闭";
        }

        private void InitializeComponent()
        {
            Label lblTitle = new Label();
            this.lstStore = new ListBox();
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            lblTitle.Location = new Point(12, 10);
            lblTitle.Size = new Size(260, 20);
            lblTitle.Text = string.Format("将选中的 {0} 道题{1}到：", selectedCount, opName);
            this.lstStore.Location = new Point(12, 32);
            this.lstStore.Name = "lstStore";
            this.lstStore.Size = new Size(260, 200);
            this.lblMessage.ForeColor = Color.Blue;
            this.lblMessage.Location = new Point(12, 237);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(260, 20);
            this.btnOK.Location = new Point(116, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 297);
            this.Controls.AddRange(new Control[] { lblTitle, this.lstStore, this.lblMessage, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgQuestionCopy";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
