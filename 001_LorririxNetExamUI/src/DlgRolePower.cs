/*
 * Edits which modules each role may use, shown as a grid with one row per role and one checkbox
 * column per entry of modules. A role's Power string holds one flag per module, and '1' means
 * allowed. Each row's Tag keeps its RoleId, so Save can write the rebuilt string back through
 * UserDal.setRolePower.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 角色权限：每个角色可使用的模块
    /// </summary>
    public class DlgRolePower : Form
    {
        /// <summary>
        /// A module's position here is its position in the Power string, so reordering this list
        /// shifts the meaning of stored values.
        /// </summary>
        private static readonly string[] modules = { "题库管理", "试卷模板", "考试管理", "系统设置" };

        private DataGridView dgvPower;
        private Label lblMessage;

        public DlgRolePower()
        {
            InitializeComponent();
            foreach (DataRow role in UserDal.getRoleList().Rows)
            {
                string power = role["Power"].ToString();
                object[] cells = new object[modules.Length + 1];
                cells[0] = role["RoleName"].ToString();
                for (int i = 0; i < modules.Length; i++)
                    cells[i + 1] = power.Length > i && power[i] == '1';
                dgvPower.Rows[dgvPower.Rows.Add(cells)].Tag = role["RoleId"].ToString();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox that is still being edited, so its value is read below.
                dgvPower.EndEdit();
                foreach (DataGridViewRow row in dgvPower.Rows)
                {
                    StringBuilder power = new StringBuilder();
                    for (int i = 0; i < modules.Length; i++)
                        power.Append(true.Equals(row.Cells[i + 1].Value) ? '1' : '0');
                    // Each row is written in turn, so an exception partway through leaves the
                    // earlier roles already saved.
                    UserDal.setRolePower(row.Tag.ToString(), power.ToString());
                }
                lblMessage.Text = "权限已保存。";
            }
            catch (Exception ex)
            {
                lblMessage.Text = "保存失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Button btnSave = new Button();
            Button btnClose = new Button();
            this.dgvPower = new DataGridView();
            this.lblMessage = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPower)).BeginInit();
            this.SuspendLayout();
            this.dgvPower.AllowUserToAddRows = false;
            this.dgvPower.AllowUserToDeleteRows = false;
            this.dgvPower.RowHeadersVisible = false;
            this.dgvPower.Columns.Add("RoleName", "角色");
            this.dgvPower.Columns[0].ReadOnly = true;
            foreach (string module in modules)
            {
                DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
                col.HeaderText = module;
                col.Width = 70;
                this.dgvPower.Columns.Add(col);
            }
            this.dgvPower.Location = new Point(15, 15);
            this.dgvPower.Name = "dgvPower";
            this.dgvPower.Size = new Size(400, 200);
            this.lblMessage.Location = new Point(15, 225);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(230, 20);
            btnSave.Location = new Point(255, 222);
            btnSave.Size = new Size(75, 25);
            btnSave.Text = "保存";
            btnSave.Click += new EventHandler(this.btnSave_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(340, 222);
            btnClose.Size = new Size(75, 25);
            btnClose.Text = "关闭";
            this.CancelButton = btnClose;
            this.ClientSize = new Size(430, 262);
            this.Controls.AddRange(new Control[] { this.dgvPower, this.lblMessage, btnSave, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRolePower";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "角色权限设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPower)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
