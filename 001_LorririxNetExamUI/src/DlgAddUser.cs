/*
 * Adds a new user or edits an existing one. Both constructors fill the role list from
 * UserDal.getRoleList, and each item holds RoleName as its text and RoleId as its value. The edit
 * constructor chains to the default one, so the roles are loaded before it selects one by name. On
 * OK the input is checked and then UserDal.UpdateUser or AddUser runs. The dialog closes with OK
 * only when that call returns true.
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
    /// 新增或修改用户：用户ID、用户名、密码与角色；修改时密码留空为不改
    /// </summary>
    public class DlgAddUser : Form
    {
        private TextBox txtUserId;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private ComboBox cmbRole;
        private Label lblGroup;
        private Label lblMessage;
        /// <summary>
        /// Set only by the edit constructor. It chooses UpdateUser over AddUser and allows the
        /// password to be left blank.
        /// </summary>
        private readonly bool isEdit;

        public DlgAddUser()
        {
            InitializeComponent();
            LoadRoles();
        }

        /// <summary>
        /// 修改用户：roleName 为列表中显示的角色名，groupText 为所辖分组的显示文字
        /// </summary>
        public DlgAddUser(string userId, string userName, string roleName, string groupText) : this()
        {
            isEdit = true;
            Text = "修改用户";
            txtUserId.Text = userId;
            txtUserId.ReadOnly = true;
            txtUserName.Text = userName;
            // FindStringExact gives -1 when no role text matches, which leaves nothing selected,
            // so OK is refused until a role is chosen.
            cmbRole.SelectedIndex = cmbRole.FindStringExact(roleName);
            lblGroup.Text = "所辖分组：" + groupText;
        }

        private void LoadRoles()
        {
            foreach (DataRow row in UserDal.getRoleList().Rows)
                cmbRole.Items.Add(new MyListItem(row["RoleName"].ToString(), row["RoleId"].ToString()));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtUserId.Text.Trim() == string.Empty || txtUserName.Text.Trim() == string.Empty || cmbRole.SelectedIndex < 0)
            {
                lblMessage.Text = "请填写用户ID、用户名并选择角色。";
                return;
            }
            // In edit mode two empty boxes are equal and pass this check, so an empty password is
            // sent to UpdateUser.
            if (txtPassword.Text != txtConfirm.Text || (!isEdit && txtPassword.Text == string.Empty))
            {
                lblMessage.Text = "请输入密码，两次输入须一致。";
                return;
            }
            try
            {
                MyListItem role = (MyListItem)cmbRole.SelectedItem;
                bool saved = isEdit
                    ? UserDal.UpdateUser(txtUserId.Text, txtUserName.Text.Trim(), txtPassword.Text, role.ValueField, role.TextField)
                    : UserDal.AddUser(txtUserId.Text.Trim(), txtUserName.Text.Trim(), txtPassword.Text, role.ValueField, role.TextField);
                if (saved)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                // A false return is shown as a name clash rather than as an error.
                lblMessage.Text = isEdit ? "用户名已被其他用户使用。" : "用户ID或用户名已存在。";
            }
            catch (Exception ex)
            {
                lblMessage.Text = "保存失败：" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Button btnOK = new Button();
            Button btnCancel = new Button();
            this.txtUserId = new TextBox();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.txtConfirm = new TextBox();
            this.cmbRole = new ComboBox();
            this.lblGroup = new Label();
            this.lblMessage = new Label();
            this.SuspendLayout();
            string[] captions = { "用户ID：", "用户名：", "密    码：", "确认密码：", "角    色：" };
            Control[] inputs = { this.txtUserId, this.txtUserName, this.txtPassword, this.txtConfirm, this.cmbRole };
            string[] names = { "txtUserId", "txtUserName", "txtPassword", "txtConfirm", "cmbRole" };
            for (int i = 0; i < inputs.Length; i++)
            {
                Label label = new Label();
                label.Location = new Point(25, 28 + i * 33);
                label.Size = new Size(70, 20);
                label.Text = captions[i];
                inputs[i].Location = new Point(100, 25 + i * 33);
                inputs[i].Name = names[i];
                inputs[i].Size = new Size(170, 21);
                this.Controls.Add(label);
            }
            this.txtPassword.PasswordChar = '*';
            this.txtConfirm.PasswordChar = '*';
            this.cmbRole.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblGroup.Location = new Point(25, 192);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new Size(250, 20);
            this.lblGroup.Text = "所辖分组：(默认全部)";
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(25, 215);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(250, 20);
            btnOK.Location = new Point(110, 242);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "确定";
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(195, 242);
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(300, 285);
            this.Controls.AddRange(new Control[] { this.txtUserId, this.txtUserName, this.txtPassword, this.txtConfirm, this.cmbRole, this.lblGroup, this.lblMessage, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddUser";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新增用户";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
