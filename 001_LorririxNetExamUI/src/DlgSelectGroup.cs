/*
 * Lists the groups that UserDal.getUserGroups returns for one user and ticks those whose Checked
 * column is "1". On OK it passes the GroupIds of the ticked items to UserDal.setUserGroups. The
 * dialog closes with OK only if that save does not throw.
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
    /// 选择用户所辖的考生分组；一个不选为全部分组
    /// </summary>
    public class DlgSelectGroup : Form
    {
        private CheckedListBox clbGroup;
        private Label lblMessage;
        /// <summary>
        /// Supplied by the caller and used both to load the list and to save it.
        /// </summary>
        private readonly string userId;

        public DlgSelectGroup(string userId)
        {
            this.userId = userId;
            InitializeComponent();
            foreach (DataRow row in UserDal.getUserGroups(userId).Rows)
                clbGroup.Items.Add(new MyListItem(row["GroupName"].ToString(), row["GroupId"].ToString()), row["Checked"].ToString() == "1");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> ids = new List<string>();
                // The constructor adds only MyListItem entries, and each one's ValueField is the
                // GroupId.
                foreach (MyListItem item in clbGroup.CheckedItems)
                    ids.Add(item.ValueField);
                UserDal.setUserGroups(userId, ids.ToArray());
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "保存失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Label lblTitle = new Label();
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.clbGroup = new CheckedListBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            lblTitle.Location = new Point(12, 10);
            lblTitle.Size = new Size(230, 20);
            lblTitle.Text = "所辖分组（不选为全部）：";
            this.clbGroup.CheckOnClick = true;
            this.clbGroup.Location = new Point(12, 32);
            this.clbGroup.Name = "clbGroup";
            this.clbGroup.Size = new Size(230, 200);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 237);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(230, 20);
            btnOK.Location = new Point(86, 260);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(167, 260);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(255, 297);
            this.Controls.AddRange(new Control[] { lblTitle, this.clbGroup, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectGroup";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "选择所辖分组";
            this.ResumeLayout(false);
        }
    }
}
