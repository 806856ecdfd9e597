/*
 * Backs a borderless settings form for an exam site. The form shows and edits the site's base
 * record, the user accounts, a few system flags, the backup files kept on the server and the link
 * to an upper exam center. The constructor builds the controls, and InitializeLoad then fills them
 * from one DataSet and from a file list the server sends back; later handlers reload only the part
 * they changed. The shared school entity and the isLoaded flag tie loading to saving: flags are
 * written back only once loading has finished, and center actions send the site id held in the
 * entity. The form disables itself during restore, backup, download and delete calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets; 

using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using Lorririx.API.Controls;
using Lorririx.API.Security;

namespace Lorririx.NetExam.UI
{
    public class FmSystemManage : Form
    {
        SaveFileDialog saveFileDialog1;
        OpenFileDialog openFileDialog1;
        MenuStrip menuStrip1;
        ToolStripButton tBtnSetPwd;
        ToolStripButton tBtnRegitry;
        Label label18;
        TextBox txtSqlPwd;
        Label label19;
        TextBox txtSqlUserId;
        Label label20;
        RadioButton rdbSqlModeServer;
        RadioButton rdbSqlModeWindows;
        TextBox txtServer;
        Label label21;
        Label label22;
        Button btnBrowser;
        ToolStripButton tBtnSetServerIp;
        TabPage tabPage4;
        Label lblMsg;
        TabControl tabControl2;
        TabPage tabPage6;
        DataGridView dgvCenterExamList;
        ToolStrip toolStrip3;
        ToolStripLabel toolStripLabel1;
        ToolStripTextBox txtCenterServer;
        ToolStripButton btnConnectCenter;
        ToolStripButton btnDisConnect;
        ToolStripButton btnUpPlaceInfo;
        ToolStrip miniToolStrip;
        TabPage tabPage2;
        GroupBox groupBox6;
        Label label10;
        Button btnRevert;
        Label label1;
        CheckBox chkPoint;
        CheckBox chkResult;
        CheckBox chkStudent;
        CheckBox chkExamInfo;
        CheckBox chkPaperMode;
        Button btnDataDelete;
        GroupBox groupBox3;
        Label label7;
        Label label8;
        TabPage tabPage1;
        GroupBox groupBox2;
        /// <summary>
        /// Columns are user id, user name, role and group, and the id column has zero width. Edit,
        /// delete and group handlers read the subitems by position, so index 0 must stay the id.
        /// </summary>
        ListView lvUser;
        ColumnHeader columnHeader6;
        ColumnHeader columnHeader7;
        ColumnHeader columnHeader8;
        ColumnHeader columnHeader9;
        Panel panel2;
        GroupBox groupBox1;
        Label label23;
        Label label17;
        TextBox txtPlaceId;
        Label label16;
        TextBox txtMaster;
        PictureBox pictureBox1;
        Label label6;
        Button btnSavePointInfo;
        Label label4;
        Label label2;
        Label label3;
        TextBox txtSchoolName;
        TextBox txtPhone;
        TextBox txtAddress;
        TabControl tabControl1;
        LinkLabel linkDataInitialize;
        Label label9;
        Button btnSaveBakParam;
        /// <summary>
        /// Lists the server's backup files as name and size, single select. The name in the first
        /// column is joined onto the server folder path by the download, restore and delete
        /// handlers.
        /// </summary>
        ListView lvBakList;
        LinkLabel lnkBrowserLocalBak;
        LinkLabel lnkBackup;
        Button btnDownBak;
        Button btnRestore;
        Label lblLocalBakFile;
        /// <summary>
        /// Holds four fixed entries, and the selected index itself is the stored AutoBakSpan value,
        /// so the order of the entries must match what the stored numbers mean.
        /// </summary>
        ComboBox cmbAutoBakSpan;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem mniRestore;
        ToolStripMenuItem mniDownBak;
        ToolStripButton btnUpgrade;
        ucMsg ucMsg1;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem miDelete;
        Button btnDelBakFile;
        ToolStripButton btnRefresh;
        ToolStripLabel toolStripLabel2;
        ToolStripButton btnUpStdntInfo;
        DataGridViewTextBoxColumn ColExamId;
        DataGridViewTextBoxColumn ColExamName;
        DataGridViewTextBoxColumn ColDate;
        DataGridViewTextBoxColumn ColEndDate;
        DataGridViewLinkColumn ColDown;
        DataGridViewLinkColumn ColUpload;
        DataGridViewTextBoxColumn ColStatus;
        GroupBox groupBox4;
        CheckBox chkErrLog;
        LinkLabel lnkSetImg3;
        LinkLabel lnkSetImg2;
        LinkLabel lnkSetImg1;
        CheckBox chkRegistFlag;
        CheckBox chkClosePwdBox;
        LinkLabel lnkSetImg4;
        Panel pnlUser;
        ToolStrip toolStrip1;
        ToolStripButton btnAddUser;
        ToolStripButton btnDelUser;
        ToolStripButton btnEditUser;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton btnSetGroup;
        CheckBox chkPaper;
        ToolStripSeparator toolStripSeparator2;
        ToolStripButton btnSetRolePower;
        Label label5;

        /// <summary>
        /// Holds the site record that is loaded once and then updated in place by SaveSchoolInfo.
        /// Its Id comes only from a loaded row, and its SchoolId is the id sent on every
        /// exam-center request.
        /// </summary>
        private SchoolEntity school = null;
        /// <summary>
        /// Stays false while the option checkboxes are filled at load, so their CheckedChanged
        /// handlers do not write the loaded values straight back through setSysParam.
        /// </summary>
        private bool isLoaded = false;
        /// <summary>
        /// Container for components that need disposing; only the backup list's context menu is
        /// created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 切换了服务器（并重新登录）之后
        /// </summary>
        public event EventHandler ServerChanged;

        /// <summary>
        /// showLinkCenter opens the form on the exam-center tab instead of the first tab; the
        /// selection is made after loading, so a load error still leaves that tab chosen.
        /// </summary>
        public FmSystemManage(bool showLinkCenter)
        {
            InitializeComponent();
            // When the product id equals "#", the registration button is hidden from the toolbar.
            if (SysEnv.ProdID == "#")
            {
                tBtnRegitry.Visible = false;
            }
            // Must run after InitializeComponent because every bind step writes into controls
            // created there.
            InitializeLoad();
            if (showLinkCenter)
                this.tabControl1.SelectedTab=this.tabPage4;

        }

        #region 初始化

        /// <summary>
        /// 初始化,显示考点基本信息、用户列表、系统参数和备份列表
        /// </summary>
        void InitializeLoad()
        {

            // A load failure is reported, and the form shows whatever was bound before the error.
            try
            {
                school = new SchoolEntity();
                // Gets site, user and parameter rows in one call; the tables are picked by name,
                // so a table missing from the set fails the matching bind step and falls into the
                // catch.
                DataSet ds = SchoolLogic.InitializeLoad();
                // Runs before the user and option binds; if it throws, those later binds never
                // run.
                bindBaseInfo(ds.Tables["Schl_Baseinfo"]);
                bindUserList(ds.Tables["Sys_User"]);
                bindOptionSet(ds.Tables["Sys_Param"]);
                // Set only after bindOptionSet has changed the checkboxes, so those changes do not
                // reach setSysParam.
                isLoaded = true;
                // The backup list comes from a separate server request, so it runs after the
                // database-backed binds.
                BindBakList();
                txtCenterServer.Text = ConfigHelper.getCenterServerIP();
                // Keeps the Connect button matching the loaded address, because the TextChanged
                // handler alone may not have left it in this state.
                btnConnectCenter.Enabled = txtCenterServer.Text != String.Empty;

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "加载失败");
                // Options changed after a failed load are still saved.
                isLoaded = true;
            }

        }

        #endregion

        #region 绑定方法
        /// <summary>
        /// Uses only the first row. With no rows, the id and name boxes get the product id and
        /// customer name, and school.ID stays unset, so a later save carries no record id.
        /// </summary>
        private void bindBaseInfo(DataTable tbl)
        {
            if (tbl.Rows.Count > 0)
            {
                // Each chained assignment fills the entity field and the text box at once, so both
                // start equal. Setting the id and name boxes also fires txtPlaceId_TextChanged,
                // which enables Save.
                this.school.ID = tbl.Rows[0]["Id"].ToString();
                this.txtPlaceId.Text = school.SchoolId = tbl.Rows[0]["SchoolID"].ToString();
                this.txtSchoolName.Text = school.SchoolName = tbl.Rows[0]["SchoolName"].ToString();
                this.txtMaster.Text = school.Executer = tbl.Rows[0]["Executer"].ToString();
                this.txtAddress.Text = school.Address = tbl.Rows[0]["Address"].ToString();
                this.txtPhone.Text = school.Phone = tbl.Rows[0]["Telephone"].ToString();
            }
            else
            {
                this.txtPlaceId.Text = school.SchoolId = SysEnv.ProdID;
                this.txtSchoolName.Text = school.SchoolName = SysEnv.Customer;
            }

        }

        /// <summary>
        /// Each row is matched by its trimmed ParaName, and unknown names are skipped. If a name
        /// repeats, the last row decides the control's state.
        /// </summary>
        private void bindOptionSet(DataTable tbl)
        {
            foreach (DataRow dr in tbl.Rows)
            {
                if (dr["ParaName"].ToString().Trim() == "AutoBakSpan")
                {
                    // The stored value is used straight as the combo index. For example "2"
                    // selects the third entry, and the save handler later writes that same index
                    // back.
                    cmbAutoBakSpan.SelectedIndex = Func.ConvertToInt32(dr["ParaValue"].ToString().Trim());
                    continue;
                }
                if (dr["ParaName"].ToString().Trim() == "ErrLogFlag")
                {
                    // Only the exact text "1" after trimming checks the box; "0", an empty value
                    // or any other text leaves it unchecked.
                    chkErrLog.Checked = dr["ParaValue"].ToString().Trim() == "1";
                    continue;
                }
                if (dr["ParaName"].ToString().Trim() == "RegistOpenFlag")
                {
                    chkRegistFlag.Checked = dr["ParaValue"].ToString().Trim() == "1";
                    continue;
                }
                if (dr["ParaName"].ToString().Trim() == "ClosePwdFlag")
                {
                    chkClosePwdBox.Checked = dr["ParaValue"].ToString().Trim() == "1";
                    continue;
                }
            }
        }

        /// <summary>
        /// Rebuilds the user list from a table with userId, UserName, RoleName and GroupId columns.
        /// The catch discards any error, so a bad row leaves the list holding only the rows added
        /// before it.
        /// </summary>
        private void bindUserList(DataTable tbl)
        {
            try 
            {
                this.lvUser.Items.Clear();
                ListViewItem item;
                foreach (DataRow dr in tbl.Rows)
                {
                    // An empty GroupId is shown as a fixed placeholder text rather than blank; the
                    // edit dialog then receives that text as the group value.
                    item = new ListViewItem(new string[] {
                        dr["userId"].ToString(),
                        dr["UserName"].ToString(),
                        dr["RoleName"].ToString().Trim(),
                        dr["GroupId"].ToString().Trim()==string.Empty ? "(默认全部)" :dr["GroupId"].ToString().Trim()
                    });
                    this.lvUser.Items.Add(item);
                }
                // The list was just cleared, so nothing is selected and this disables the delete,
                // edit and group buttons until the user selects again.
                btnDelUser.Enabled = btnEditUser.Enabled = btnSetGroup.Enabled = this.lvUser.SelectedItems.Count > 0;
            }
            catch { }

        }



        /// <summary>
        /// Asks the server for the files in data_bak and shows one row per file.
        /// </summary>
        void BindBakList()
        {
            // The reply is one string of "name:size" entries joined by '|'.
            String msg = RequestHandler.SendMsg("FILE", "GETFILELIST", new String[] { "data_bak" });
            // For example "a.bak:12MB|b.bak:3MB" splits into two entries, which become two rows.
            String[] lst = msg.Split(new Char[] { '|' });
            this.lvBakList.Items.Clear();
            foreach (String r in lst)
            {
                String[] arr = r.Split(new Char[] { ':' });
                // Entries without a ':' are skipped, and an empty reply adds no rows. Any parts
                // after a second ':' are dropped.
                if (arr.Length > 1)
                {
                    ListViewItem item = new ListViewItem(new String[] { arr[0], arr[1] });
                    this.lvBakList.Items.Add(item);
                }
            }
            // Mono raises no SelectedIndexChanged when the list is cleared, so the buttons that
            // need a selected backup follow the selection here.
            lvBakList_SelectedIndexChanged(this, EventArgs.Empty);
        }



        #endregion

        #region 控件事件
        /// <summary>
        /// Reports the result of SaveSchoolInfo, and shows the full exception text when it throws.
        /// </summary>
        private void btnSavePointInfo_Click(object sender, EventArgs e)
        {
            try
            {

                // Returns false with no save when the id box is empty.
                if (this.SaveSchoolInfo())
                {
                    MessageBox.Show("保存成功");
                }
                else
                {
                    MessageBox.Show("保存失败");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// With a non-empty site id, copies the five text boxes into the shared entity and returns
        /// what setSchoolInfo returns. An empty id returns false without touching the entity. A
        /// whitespace-only id passes this test, although the Save button stays disabled for it.
        /// </summary>
        private bool SaveSchoolInfo()
        {
            if (!string.IsNullOrEmpty(txtPlaceId.Text))
            {
                school.SchoolId = txtPlaceId.Text;
                school.SchoolName = this.txtSchoolName.Text;
                school.Executer = this.txtMaster.Text;
                school.Address = this.txtAddress.Text;
                school.Phone = this.txtPhone.Text;
                return SchoolLogic.setSchoolInfo(school);
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Wired to both the id and the name boxes. Save is enabled only while both hold something
        /// other than whitespace.
        /// </summary>
        private void txtPlaceId_TextChanged(object sender, EventArgs e)
        {
            if (txtSchoolName.Text.Trim() != string.Empty && txtPlaceId.Text.Trim() != string.Empty)
            {
                btnSavePointInfo.Enabled = true;
            }
            else
            {
                btnSavePointInfo.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Takes one Yes/No confirmation, then wipes the database through DataInitialize.
        /// linkDataInitialize_LinkClicked does the same after two confirmations.
        /// </summary>
        private void btnDataInitialize_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要清空数据库中的所有数据吗?", "信息提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                SchoolLogic.DataInitialize();
                MessageBox.Show("初始化成功!");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Restores from a local file chosen through lnkBrowserLocalBak. The label text is both the
        /// path and the sign that a file has been chosen.
        /// </summary>
        private void btnRevert_Click(object sender, EventArgs e)
        {

            if (lblLocalBakFile.Text.Trim() != "")
            {
                try
                {
                    if (MessageBox.Show("您确定要还原系统数据库吗？还原后，当前所有数据将被覆盖！", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {

                        // The form stays disabled during the blocking restore. The finally
                        // re-enables it on success, on failure, and when the user cancels.
                        this.Enabled = false;
                        // Sends the local file path together with a fixed temp path on the server.
                        String reply = RequestHandler.RestoreDataBase(lblLocalBakFile.Text.Trim(), @"\temp\temp.bak");
                        // Only the exact reply "OK" counts as success here, while btnRestore_Click
                        // also accepts replies that start with "OK".
                        if (reply == "OK")
                        {
                            MessageBox.Show("还原成功!");
                            // Clearing the label and hiding the button means a second restore
                            // needs a fresh file pick.
                            this.lblLocalBakFile.Text = "";
                            this.btnRevert.Visible = false;
                        }
                        else
                        {
                            MessageBox.Show("还原失败，服务器返回的原因是：\n" + reply);
                        }
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "还原失败");
                }
                finally
                {
                    this.Enabled = true;
                }

            }
            else
            {
                MessageBox.Show("请先选择文件。");
            }

        }

        /// <summary>
        /// Clears only the categories whose boxes are ticked, after a Yes/No confirmation.
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("您确定要清空所选中的数据吗?", "信息提示",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // The first flag is always false. The rest are, in order: students, results, paper
                // templates, exam info and answer papers.
                SchoolLogic.EmptyData(false, chkStudent.Checked,
                                      chkResult.Checked, chkPaperMode.Checked, chkExamInfo.Checked,chkPaper.Checked);
                MessageBox.Show("数据已清空！");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }


        /// <summary>
        /// Shared CheckedChanged handler for all six cleanup boxes. The cleanup button is enabled
        /// when any of the five boxes named here is ticked, and chkPoint raises this handler
        /// without counting toward it.
        /// </summary>
        private void chkStudent_CheckedChanged(object sender, EventArgs e)
        {
            btnDataDelete.Enabled = chkStudent.Checked||
                chkExamInfo.Checked||chkPaperMode.Checked|| 
                chkResult.Checked || this.chkPaper.Checked; 
        }

        private void btnSetPwd_Click(object sender, EventArgs e)
        {
            DlgSetSitePwd dlg = new DlgSetSitePwd();
            dlg.ShowDialog(); 
        }

        private void tBtnRegitry_Click(object sender, EventArgs e)
        {
            DlgRegistry dlg = new DlgRegistry();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Fills the center grid with the exams the center has published for this site, using the
        /// address box and the entity's site id.
        /// </summary>
        private void LoadCenterExamList()
        {

            try
            {
                // Takes the first table of the returned set; its columns must include ExamId,
                // ExamName, StartDate, EndDate and Name.
                DataTable tbl = ExamIssueLogic.DownLoadExamList(txtCenterServer.Text, school.SchoolId).Tables[0];
                // With automatic columns off, only the designer columns show, each bound through
                // its DataPropertyName. The two link columns bind to no field.
                dgvCenterExamList.AutoGenerateColumns = false;
                dgvCenterExamList.DataSource = tbl;
                // Mono's link cells do not copy UseColumnTextForLinkValue from the column's template,
                // and an empty link cell cannot be clicked, so the rows' cells get it here.
                foreach (DataGridViewRow row in dgvCenterExamList.Rows)
                    ((DataGridViewLinkCell)row.Cells[ColDown.Index]).UseColumnTextForLinkValue = ((DataGridViewLinkCell)row.Cells[ColUpload.Index]).UseColumnTextForLinkValue = true;
                // An empty table shows a notice in lblMsg; otherwise the notice is cleared. On an
                // error the grid keeps its previous source.
                if (tbl.Rows.Count <= 0)
                    lblMsg.Text ="(所连接的考试中心当前未发布任何考试)";
                else              
                    this.lblMsg.Text="";                
            }
            catch (Exception err)
            {

                MessageBox.Show("考试信息加载失败。意外原因是：" + err.Message);
            } 
        }

        /// <summary>
        /// After a new server is confirmed in DlgSetServer, the user may have to log in again.
        /// ServerChanged is raised whenever that dialog returns OK.
        /// </summary>
        private void tBtnSetServerIp_Click(object sender, EventArgs e)
        {
            DlgSetServer dlgSetServer = new DlgSetServer();
            if (dlgSetServer.ShowDialog() == DialogResult.OK)
            {
                // A login is asked for only when UserDal.getUser() returns true. Cancelling the
                // login calls Application.Exit.
                if (UserDal.getUser())
                {
                    DlgLogin dlgLogin = new DlgLogin();
                    if (dlgLogin.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                    }
                }
                if (ServerChanged != null)
                    ServerChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reloads the whole user list from the database only when the add dialog returns OK.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DlgAddUser dlg = new DlgAddUser();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.bindUserList(UserDal.getUserList());
            }
        }

        /// <summary>
        /// Walks each selected row. A row is removed from the list only when DelUser returns true,
        /// so a failed delete leaves it visible.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.lvUser.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("您确定要删除该用户吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    foreach(ListViewItem it in lvUser.SelectedItems)
                    {
                        // The user whose id equals the product id is refused, and so is the
                        // logged-in user; each refusal shows its own notice and the loop goes on.
                        if (it.SubItems[0].Text == SysEnv.ProdID)
                        {
                            MessageBox.Show("超级用户不允许删除！", "提示");
                        }
                        else if (it.SubItems[0].Text == SysEnv.UserId)
                        {
                            MessageBox.Show("您不能删除自己！", "提示");
                        }
                        else if (UserDal.DelUser(it.SubItems[0].Text))
                        {
                            it.Remove();
                        }
                    }
                     
                }
            }

        }

        /// <summary>
        /// Opens the user dialog with the first selected row's id, name, role and group text, and
        /// reloads the list when it returns OK.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            if (this.lvUser.SelectedItems.Count > 0)
            {

                DlgAddUser dlg = new
                    DlgAddUser(lvUser.SelectedItems[0].SubItems[0].Text, lvUser.SelectedItems[0].SubItems[1].Text, lvUser.SelectedItems[0].SubItems[2].Text,
                    lvUser.SelectedItems[0].SubItems[3].Text);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.bindUserList(UserDal.getUserList());
                }
            }
        }

        /// <summary>
        /// Sends TESTCON with the center address and site id. A null reply becomes an empty string,
        /// and bytes are decoded with the system default code page.
        /// </summary>
        string TestConnection()
        {

                RequestInfo req = new RequestInfo("REMOTE", "TESTCON");
                req.Params = new String[] { txtCenterServer.Text.Trim(), txtPlaceId.Text };
                byte[] reply =  RequestHandler.SendMsg(req);
                return reply == null ? "" : System.Text.Encoding.Default.GetString(reply); 

        }

        /// <summary>
        /// Sends CONNECT with the same two parameters. Callers treat "1" as approved, "0" as not
        /// yet approved, and an empty reply as a site the center does not know.
        /// </summary>
        string getSchoolAudit()
        {
            RequestInfo req = new RequestInfo("REMOTE", "CONNECT");
            req.Params = new String[] { txtCenterServer.Text.Trim(), txtPlaceId.Text };
            byte[] reply = RequestHandler.SendMsg(req);
            return reply == null ? "" : System.Text.Encoding.Default.GetString(reply); 
        }

        /// <summary>
        /// Goes on only if TESTCON replies "OK". An approved site loads the exam list, shows
        /// refresh and upload, locks the address box and saves the address to config. An unapproved
        /// site gets a notice. An unknown site gets the registration submit button. In all three
        /// cases Connect is swapped for Disconnect.
        /// </summary>
        private void btnConnectCenter_Click(object sender, EventArgs e)
        {
            string reply= TestConnection();
            if (reply == "OK")
            {

                string auditStatus = getSchoolAudit();
                if (!string.IsNullOrEmpty(auditStatus))
                {
                    if (auditStatus == "1")
                    {
                        LoadCenterExamList();
                        btnRefresh.Visible= btnUpStdntInfo.Visible = true;
                        this.txtCenterServer.ReadOnly = true;
                        // The address is saved only in the approved case, and InitializeLoad reads
                        // it back the next time the form opens.
                        ConfigHelper.setCenterServerIP(txtCenterServer.Text.Trim()); 
                    }
                    else
                    {
                        MessageBox.Show("您的考点信息尚未通过审核！");
                    }
                    
                }
                else
                { 
                    this.btnUpPlaceInfo.Visible = true;
                }
                btnConnectCenter.Visible = false;
                btnDisConnect.Visible = true;
            }
            else
            {
                MessageBox.Show("连接失败！或许是您的考试中心IP设置不正确。"); 
            } 

        }

        /// <summary>
        /// Keeps Connect enabled only while the address box holds something other than whitespace.
        /// </summary>
        private void txtCenterServer_TextChanged(object sender, EventArgs e)
        {
            btnConnectCenter.Enabled = this.txtCenterServer.Text.Trim() != String.Empty;
        }

        /// <summary>
        /// Checks approval again with a CONNECT request on every click before it downloads an exam
        /// or uploads results for the clicked row.
        /// </summary>
        private void dgvCenterExamList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string auditStatus = this.getSchoolAudit();
                if (auditStatus == "1") 
                {
                    // A row index of -1 is the header row, so header clicks do nothing.
                    if (e.RowIndex > -1)
                    {

                        DataGridViewRow dgr = dgvCenterExamList.Rows[e.RowIndex];
                        int status = 0;
                        // The column is compared by instance with the designer's link column, so
                        // renaming or reordering the column does not change the match.
                        if ((dgvCenterExamList.Columns[e.ColumnIndex] == this.ColDown))
                        {
                            status = 2;
                            // The exam id is read from the hidden first column; a null cell throws
                            // and ends up in the general failure message.
                            auditStatus = ExamIssueLogic.DownLoadExam(txtCenterServer.Text.Trim(),
                                dgr.Cells[ColExamId.Index].Value.ToString(), this.school.SchoolId);
                            // The status cell changes only when the reply is OK.
                            if (auditStatus == "OK")
                                dgr.Cells[ColStatus.Index].Value = "已接收"; 
                        }
                        else if (dgvCenterExamList.Columns[e.ColumnIndex] == this.ColUpload)
                        {
                            status = 9;
                            auditStatus = ResultLogic.UploadResult(txtCenterServer.Text.Trim(),
                                dgr.Cells[ColExamId.Index].Value.ToString(), this.school.SchoolId);           
                            if (auditStatus == "OK")
                                dgr.Cells[ColStatus.Index].Value = "成绩已上传"; 
                        }
                        // auditStatus is reused here to hold the download or upload reply. On a
                        // click outside the two link columns it still holds "1", status stays 0, and
                        // neither branch below fires.
                        if (auditStatus == "OK")
                        {
                            // status records which action succeeded: 2 for an exam download and 9
                            // for a result upload. It goes to the center together with the site id
                            // and the exam id from the hidden first column.
                            ExamIssueLogic.UpdateExamSchoolStatus(this.txtCenterServer.Text.Trim(), 1103,
                                dgr.Cells[ColExamId.Index].Value.ToString(), this.school.SchoolId, status);

                            // The success notice starts with the clicked column's header text.
                            MessageBox.Show(dgvCenterExamList.Columns[e.ColumnIndex].HeaderText + "操作成功！", "提示");
                              
                        }
                        else if (status != 0)
                        {
                            MessageBox.Show("操作失败！" + auditStatus, "提示");
                        }   
                    }
                }
                else if(auditStatus == "0")
                {
                    MessageBox.Show("您的考点信息尚未通过审核！", "提示"); 
                }
                else
                {
                    MessageBox.Show("考试中心不存在您的考点信息！", "提示");
                }

            }
            catch
            {
                // Catches every exception, including those from the status update, and shows one
                // generic retry message.
                MessageBox.Show("操作失败！请重试。", "提示");
            }
        }

        /// <summary>
        /// Stamps every row in the local student table with this site's id, then asks the server to
        /// upload that table to the center.
        /// </summary>
        private void btnUpStdntInfo_Click(object sender, EventArgs e)
        {
            if (school.SchoolId != string.Empty)
            {  
               // Single quotes in the id are doubled so the literal stays closed; for example
               // O'Neil is written as O''Neil. The statement has no WHERE clause, so every row is
               // changed.
               string sql = string.Format("update Stdnt_BaseInfo set SchoolId='{0}' ", (this.school.SchoolId ?? string.Empty).Replace("'", "''"));
                RequestHandler.ExecCommand(sql);
                string msg= RequestHandler.SendMsg("REMOTE", "UPLOADDATA", new String[] { txtCenterServer.Text.Trim(), "Stdnt_BaseInfo" });
                if (msg == "OK")
                    MessageBox.Show("考生信息上传成功！","提示");
                else
                    MessageBox.Show("考生信息上传失败！", "提示");
            }
            else
            {
                MessageBox.Show("您当前版本尚未取得许可证，无法进行此操作！", "提示"); 
            }

        }

        /// <summary>
        /// Only resets the controls and clears the grid; no message goes to the center, and the
        /// saved center address stays in config.
        /// </summary>
        private void btnDisConnect_Click(object sender, EventArgs e)
        {
            btnConnectCenter.Visible = true;
            btnDisConnect.Visible = false;
            btnUpPlaceInfo.Visible = btnUpStdntInfo.Visible = btnRefresh.Visible = false;
            this.txtCenterServer.ReadOnly = false;
            this.dgvCenterExamList.DataSource = null; 
        }

        /// <summary>
        /// Runs a full server-side backup while the form is disabled and a notice is shown.
        /// </summary>
        private void lnkBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Enabled = false;
                this.ucMsg1.ShowMsg("正在执行备份，如果数据库较大，这可能需要比较长的时间，请耐心等待...", 999, 1);
                // Lets the notice paint before the blocking backup call.
                Application.DoEvents();
                String reply = RequestHandler.BackupSysDataBase();
                // Only "OK" rebinds the list; any other reply is shown as it is.
                if (reply == "OK")
                {
                    BindBakList();
                    MessageBox.Show("备份成功!");
                }
                else
                {
                    MessageBox.Show(reply, "提示");
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "备份失败");
            }
            finally
            {
                // The finally closes the notice and re-enables the form even if the backup throws.
                this.ucMsg1.CloseMsg();
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Stores the chosen path in lblLocalBakFile and shows btnRevert just after the label's
        /// right edge. The label sizes itself to the path, so the button moves with the length of
        /// the path.
        /// </summary>
        private void lnkBrowserLocalBak_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                lblLocalBakFile.Text = openFileDialog1.FileName;
                btnRevert.Left = this.lblLocalBakFile.Left + this.lblLocalBakFile.Size.Width;
                btnRevert.Visible = true;
            }
        }

        /// <summary>
        /// The restore, download and delete buttons depend on having a selected backup row.
        /// </summary>
        private void lvBakList_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRestore.Enabled = this.btnDownBak.Enabled = this.btnDelBakFile.Enabled =  this.lvBakList.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Also wired to the context menu's download item. SelectedItems[0] needs a selection,
        /// which the button's enabled state and the hit test in lvBakList_MouseDown provide.
        /// </summary>
        private void btnDownBak_Click(object sender, EventArgs e)
        {

            string filename = this.lvBakList.SelectedItems[0].Text;
            saveFileDialog1.FileName = filename;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                this.Enabled = false;
                try
                {
                    // Saves the server file \data_bak\<name> to the chosen local path, with the
                    // form disabled until the call returns.
                    FileTransfer.DownFile(saveFileDialog1.FileName, @"\data_bak\" + filename);
                    MessageBox.Show("下载完成!");
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "下载失败");
                }
                finally
                {
                    this.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Also reached from the context menu's restore item. The restore uses the selected server
        /// backup rather than a local file.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {

            try
            {
                if (MessageBox.Show("您确定要还原系统数据库吗？还原后，当前所有数据将被覆盖！", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    this.Enabled = false;
                    String filename = this.lvBakList.SelectedItems[0].Text;
                    String reply = RequestHandler.RestoreDataBase(@"\data_bak\" + filename);
                    // Any reply that begins with "OK" counts as success, so text after it is
                    // accepted too.
                    if (reply.StartsWith("OK"))
                    {
                        MessageBox.Show("还原成功!");
                    }
                    else
                    {
                        MessageBox.Show("还原失败，服务器返回的原因是：\n" + reply);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "还原失败");
            }
            finally
            {
                this.Enabled = true;
            }

        }

        /// <summary>
        /// Right-click shows the menu only over an item, so the menu handlers always have a row to
        /// act on.
        /// </summary>
        private void lvBakList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                ListViewHitTestInfo info = lvBakList.HitTest(new Point(e.X, e.Y));
                if (info.Item != null)
                {
                    // The menu is shown first and then moved: Left to the mouse X and Top to the
                    // mouse Y plus 240.
                    contextMenuStrip1.Show();
                    contextMenuStrip1.Left = e.X;
                    contextMenuStrip1.Top = e.Y+240;
                }
            }
        }

        /// <summary>
        /// Runs the schema upgrade and then resets the system parameters; if the upgrade throws,
        /// the reset does not run.
        /// </summary>
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                SchoolLogic.DatabaseUpgrade();
                SchoolLogic.resetSysParam();
                MessageBox.Show("数据升级完成!");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "数据升级失败");
            }
        }

        /// <summary>
        /// Asks for two OK confirmations before it wipes the database; cancelling either one does
        /// nothing.
        /// </summary>
        private void linkDataInitialize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (MessageBox.Show("您确定要初始化系统数据库吗？所有数据都将丢失！", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    if (MessageBox.Show("所有数据都将丢失！请您再次确认", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        this.Enabled = false;
                        SchoolLogic.DataInitialize();
                        MessageBox.Show("初始化成功!");
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "初始化失败！");
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Sets a picture filter on the shared open dialog, and that filter stays in place for
        /// later uses of the dialog.
        /// </summary>
        private void btnSetImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "JPG|*.jpg|PNG|*.png|BMP|*.bmp";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                try
                {
                    // An existing images folder under the startup path is emptied first, so after
                    // a copy it holds only the chosen file under its own name. Errors are
                    // discarded.
                    string exampath = Application.StartupPath + @"\images";
                    if (!Directory.Exists(exampath))
                        Directory.CreateDirectory(exampath);
                    else
                        FileSystemHelper.EmptyFolder(exampath);
                    File.Copy(openFileDialog1.FileName, exampath + @"\" + openFileDialog1.SafeFileName, true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Shared by the delete button and the context menu item. It asks for confirmation, sends
        /// DELFILE for data_bak\&lt;name&gt;, ignores the reply, and rebuilds the list.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            string filename = this.lvBakList.SelectedItems[0].Text;
            if (MessageBox.Show("确定要删除该文件吗？","请确认",MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
            {

                this.Enabled = false;
                try
                {
                    RequestHandler.SendMsg("FILE", "DELFILE", new String[] { @"data_bak\" + filename });
                    this.BindBakList();
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "删除失败");
                }
                finally
                {
                    this.Enabled = true;
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadCenterExamList();
        }

        /// <summary>
        /// Stores the combo index as text; choosing the third entry writes "2", which bindOptionSet
        /// turns back into the same index.
        /// </summary>
        private void btnSaveBakParam_Click(object sender, EventArgs e)
        {
            SchoolLogic.setSysParam("AutoBakSpan", this.cmbAutoBakSpan.SelectedIndex.ToString());
            MessageBox.Show("保存成功。", "提示");

        }

        /// <summary>
        /// Saves the local site record first, ignoring the result, then uploads it. The request
        /// passes a select statement and a table name, where the student upload passes only the
        /// table name.
        /// </summary>
        private void btnUpPlaceInfo_Click(object sender, EventArgs e)
        {
            if (school.SchoolId != string.Empty)
            {
                SaveSchoolInfo();
                string msg = RequestHandler.SendMsg("REMOTE", "UPLOADDATA", new String[] {
                txtCenterServer.Text.Trim(),
                "select SchoolId,SchoolName,ZoneCode,Address,Telephone,Master,Executer from Schl_BaseInfo",
                "Schl_BaseInfo" });
                if (msg == "OK")
                    MessageBox.Show("考点信息提交成功，请等待考试中心审核通过！", "提示");
                else
                    MessageBox.Show("考点信息提交失败！", "提示");
            }
            else
            {
                MessageBox.Show("您当前版本尚未取得许可证，无法进行此操作！", "提示");
            }

        }

        /// <summary>
        /// An empty handler for DataError stops the grid from showing its default error dialog when
        /// a cell value cannot be shown.
        /// </summary>
        private void dgvCenterExamList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Each of the four image links opens DlgSetImage with its own index: this one 0, then 1, 2
        /// and 3 in order.
        /// </summary>
        private void lnkSetImg1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgSetImage dlg = new DlgSetImage(0);
            dlg.ShowDialog();
        }

        private void lnkSetImg2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgSetImage dlg = new DlgSetImage(1);
            dlg.ShowDialog();
        }

        private void lnkSetImg3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgSetImage dlg = new DlgSetImage(2);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Writes "1" or "0" as soon as the box changes, but only after loading, so the initial
        /// bind is not saved back.
        /// </summary>
        private void chkErrLog_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    string value =chkErrLog.Checked ? "1" : "0";
                    SchoolLogic.setSysParam("ErrLogFlag", value);
                }
            }
            catch
            {
                MessageBox.Show("操作失败。");
            }
        }

        /// <summary>
        /// Ticking is allowed only on a registered install, and unticking is always saved. An
        /// unregistered tick is undone: setting Checked to false re-enters this handler, which then
        /// saves "0" before the warning is shown.
        /// </summary>
        private void chkRegistFlag_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    if (SysEnv.IsReg || !chkRegistFlag.Checked)
                    {
                        string value = chkRegistFlag.Checked ? "1" : "0";
                        SchoolLogic.setSysParam("RegistOpenFlag", value);
                    }
                    else
                    {

                        chkRegistFlag.Checked = false;
                        MessageCenter.Waring("抱歉，此功能需要注册后才能使用!。");
                        return;
                    }
                }
            }
            catch
            {
                MessageBox.Show("操作失败。");
            }
        }

        /// <summary>
        /// Saves the flag right away as "1" or "0", with the same guard against load-time changes.
        /// </summary>
        private void chkClosePwdBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    string value = chkClosePwdBox.Checked ? "1" : "0";
                    SchoolLogic.setSysParam("ClosePwdFlag", value);
                }
            }
            catch
            {
                MessageBox.Show("操作失败。");
            }
        }

        private void lnkSetImg4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgSetImage dlg = new DlgSetImage(3);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opens the group dialog for the first selected user at 210 px right and 120 px below the
        /// screen point taken from the save button's location. The list reloads when the dialog
        /// returns OK.
        /// </summary>
        private void btnSetGroup_Click(object sender, EventArgs e)
        {
            if (this.lvUser.SelectedItems.Count > 0)
            {

                DlgSelectGroup dlg = new
                    DlgSelectGroup(lvUser.SelectedItems[0].SubItems[0].Text);
                Point loc = this.PointToScreen(btnSavePointInfo.Location);
                dlg.Location = new Point(loc.X + 210, loc.Y + 120);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.bindUserList(UserDal.getUserList());
                }
            }
        }

        private void lvUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDelUser.Enabled = btnEditUser.Enabled = btnSetGroup.Enabled = this.lvUser.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Double-click does the same as the group button for the first selected user.
        /// </summary>
        private void lvUser_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lvUser.SelectedItems.Count > 0)
            {

                DlgSelectGroup dlg = new
                    DlgSelectGroup(lvUser.SelectedItems[0].SubItems[0].Text);
                Point loc = this.PointToScreen(btnSavePointInfo.Location);
                dlg.Location = new Point(loc.X + 210, loc.Y + 120);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.bindUserList(UserDal.getUserList());
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.txtPhone.Text=Func.md5Decrypt(txtAddress.Text,"KEY_PLACEHOLDER");
        }

        private void btnSetRolePower_Click(object sender, EventArgs e)
        {
            DlgRolePower rpDlg = new DlgRolePower();
            rpDlg.ShowDialog();


        }

        /// <summary>
        /// Releases the container's components before the base Form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Creates, lays out and wires every control. Several events share handlers: the six
        /// cleanup boxes use one handler, the id and name boxes share txtPlaceId_TextChanged, and
        /// the backup buttons share handlers with their menu items. The address box's designer text
        /// is replaced by InitializeLoad, the exam-id grid column is hidden, and the user-id list
        /// column has zero width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FmSystemManage));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.saveFileDialog1 = new SaveFileDialog();
            this.openFileDialog1 = new OpenFileDialog();
            this.menuStrip1 = new MenuStrip();
            this.btnUpgrade = new ToolStripButton();
            this.tBtnSetPwd = new ToolStripButton();
            this.tBtnSetServerIp = new ToolStripButton();
            this.tBtnRegitry = new ToolStripButton();
            this.label18 = new Label();
            this.txtSqlPwd = new TextBox();
            this.label19 = new Label();
            this.txtSqlUserId = new TextBox();
            this.label20 = new Label();
            this.rdbSqlModeServer = new RadioButton();
            this.rdbSqlModeWindows = new RadioButton();
            this.txtServer = new TextBox();
            this.label21 = new Label();
            this.label22 = new Label();
            this.btnBrowser = new Button();
            this.tabPage4 = new TabPage();
            this.lblMsg = new Label();
            this.tabControl2 = new TabControl();
            this.tabPage6 = new TabPage();
            this.dgvCenterExamList = new DataGridView();
            this.ColExamId = new DataGridViewTextBoxColumn();
            this.ColExamName = new DataGridViewTextBoxColumn();
            this.ColDate = new DataGridViewTextBoxColumn();
            this.ColEndDate = new DataGridViewTextBoxColumn();
            this.ColDown = new DataGridViewLinkColumn();
            this.ColUpload = new DataGridViewLinkColumn();
            this.ColStatus = new DataGridViewTextBoxColumn();
            this.toolStrip3 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.txtCenterServer = new ToolStripTextBox();
            this.btnConnectCenter = new ToolStripButton();
            this.btnDisConnect = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.btnUpPlaceInfo = new ToolStripButton();
            this.toolStripLabel2 = new ToolStripLabel();
            this.btnUpStdntInfo = new ToolStripButton();
            this.miniToolStrip = new ToolStrip();
            this.tabPage2 = new TabPage();
            this.groupBox6 = new GroupBox();
            this.btnDelBakFile = new Button();
            this.cmbAutoBakSpan = new ComboBox();
            this.lblLocalBakFile = new Label();
            this.btnDownBak = new Button();
            this.btnRestore = new Button();
            this.lnkBackup = new LinkLabel();
            this.lnkBrowserLocalBak = new LinkLabel();
            this.lvBakList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.label9 = new Label();
            this.label1 = new Label();
            this.btnSaveBakParam = new Button();
            this.label10 = new Label();
            this.btnRevert = new Button();
            this.groupBox3 = new GroupBox();
            this.chkPaper = new CheckBox();
            this.linkDataInitialize = new LinkLabel();
            this.label7 = new Label();
            this.label8 = new Label();
            this.chkPoint = new CheckBox();
            this.chkResult = new CheckBox();
            this.chkStudent = new CheckBox();
            this.chkExamInfo = new CheckBox();
            this.btnDataDelete = new Button();
            this.chkPaperMode = new CheckBox();
            this.tabPage1 = new TabPage();
            this.groupBox2 = new GroupBox();
            this.pnlUser = new Panel();
            this.lvUser = new ListView();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.columnHeader9 = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this.btnAddUser = new ToolStripButton();
            this.btnDelUser = new ToolStripButton();
            this.btnEditUser = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSetGroup = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnSetRolePower = new ToolStripButton();
            this.groupBox4 = new GroupBox();
            this.lnkSetImg4 = new LinkLabel();
            this.chkClosePwdBox = new CheckBox();
            this.chkRegistFlag = new CheckBox();
            this.lnkSetImg3 = new LinkLabel();
            this.lnkSetImg2 = new LinkLabel();
            this.lnkSetImg1 = new LinkLabel();
            this.chkErrLog = new CheckBox();
            this.panel2 = new Panel();
            this.groupBox1 = new GroupBox();
            this.label5 = new Label();
            this.label17 = new Label();
            this.txtPlaceId = new TextBox();
            this.label16 = new Label();
            this.txtMaster = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.label6 = new Label();
            this.btnSavePointInfo = new Button();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtSchoolName = new TextBox();
            this.txtPhone = new TextBox();
            this.txtAddress = new TextBox();
            this.label23 = new Label();
            this.tabControl1 = new TabControl();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.mniRestore = new ToolStripMenuItem();
            this.mniDownBak = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.miDelete = new ToolStripMenuItem();
            this.ucMsg1 = new ucMsg();
            this.menuStrip1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            ((ISupportInitialize)(this.dgvCenterExamList)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.WhiteSmoke;
            this.menuStrip1.ImageScalingSize = new Size(24, 24);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnUpgrade,
                this.tBtnSetPwd,
                this.tBtnSetServerIp,
                this.tBtnRegitry});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new Size(1021, 52);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Image = ((Image)(resources.GetObject("btnUpgrade.Image")));
            this.btnUpgrade.ImageTransparentColor = Color.Magenta;
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new Size(60, 45);
            this.btnUpgrade.Text = "数据升级";
            this.btnUpgrade.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnUpgrade.ToolTipText = "设置登录密码";
            this.btnUpgrade.Click += new EventHandler(this.btnUpgrade_Click);
            // 
            // tBtnSetPwd
            // 
            this.tBtnSetPwd.Image = ((Image)(resources.GetObject("tBtnSetPwd.Image")));
            this.tBtnSetPwd.ImageTransparentColor = Color.Magenta;
            this.tBtnSetPwd.Name = "tBtnSetPwd";
            this.tBtnSetPwd.Size = new Size(60, 45);
            this.tBtnSetPwd.Text = "设置密码";
            this.tBtnSetPwd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnSetPwd.ToolTipText = "设置登录密码";
            this.tBtnSetPwd.Click += new EventHandler(this.btnSetPwd_Click);
            // 
            // tBtnSetServerIp
            // 
            this.tBtnSetServerIp.Image = ((Image)(resources.GetObject("tBtnSetServerIp.Image")));
            this.tBtnSetServerIp.ImageTransparentColor = Color.Magenta;
            this.tBtnSetServerIp.Name = "tBtnSetServerIp";
            this.tBtnSetServerIp.Size = new Size(72, 45);
            this.tBtnSetServerIp.Text = "切换服务器";
            this.tBtnSetServerIp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnSetServerIp.Click += new EventHandler(this.tBtnSetServerIp_Click);
            // 
            // tBtnRegitry
            // 
            this.tBtnRegitry.Image = ((Image)(resources.GetObject("tBtnRegitry.Image")));
            this.tBtnRegitry.ImageTransparentColor = Color.Magenta;
            this.tBtnRegitry.Name = "tBtnRegitry";
            this.tBtnRegitry.Size = new Size(60, 45);
            this.tBtnRegitry.Text = "产品注册";
            this.tBtnRegitry.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnRegitry.Click += new EventHandler(this.tBtnRegitry_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(11, 153);
            this.label18.Name = "label18";
            this.label18.Size = new Size(53, 12);
            this.label18.TabIndex = 8;
            this.label18.Text = "数据库：";
            // 
            // txtSqlPwd
            // 
            this.txtSqlPwd.Location = new Point(0, 0);
            this.txtSqlPwd.Name = "txtSqlPwd";
            this.txtSqlPwd.Size = new Size(100, 21);
            this.txtSqlPwd.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(21, 125);
            this.label19.Name = "label19";
            this.label19.Size = new Size(41, 12);
            this.label19.TabIndex = 6;
            this.label19.Text = "密码：";
            // 
            // txtSqlUserId
            // 
            this.txtSqlUserId.Location = new Point(0, 0);
            this.txtSqlUserId.Name = "txtSqlUserId";
            this.txtSqlUserId.Size = new Size(100, 21);
            this.txtSqlUserId.TabIndex = 0;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(10, 98);
            this.label20.Name = "label20";
            this.label20.Size = new Size(53, 12);
            this.label20.TabIndex = 4;
            this.label20.Text = "用户名：";
            // 
            // rdbSqlModeServer
            // 
            this.rdbSqlModeServer.AutoSize = true;
            this.rdbSqlModeServer.Checked = true;
            this.rdbSqlModeServer.Location = new Point(30, 70);
            this.rdbSqlModeServer.Name = "rdbSqlModeServer";
            this.rdbSqlModeServer.Size = new Size(173, 16);
            this.rdbSqlModeServer.TabIndex = 3;
            this.rdbSqlModeServer.TabStop = true;
            this.rdbSqlModeServer.Text = "使用Sql Server身份验证(&Q)";
            this.rdbSqlModeServer.UseVisualStyleBackColor = true;
            // 
            // rdbSqlModeWindows
            // 
            this.rdbSqlModeWindows.AutoSize = true;
            this.rdbSqlModeWindows.Location = new Point(30, 48);
            this.rdbSqlModeWindows.Name = "rdbSqlModeWindows";
            this.rdbSqlModeWindows.Size = new Size(155, 16);
            this.rdbSqlModeWindows.TabIndex = 2;
            this.rdbSqlModeWindows.Text = "使用Windows身份验证(&W)";
            this.rdbSqlModeWindows.UseVisualStyleBackColor = true;
            // 
            // txtServer
            // 
            this.txtServer.Location = new Point(0, 0);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(100, 21);
            this.txtServer.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(10, 13);
            this.label21.Name = "label21";
            this.label21.Size = new Size(53, 12);
            this.label21.TabIndex = 0;
            this.label21.Text = "服务器：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(11, 33);
            this.label22.Name = "label22";
            this.label22.Size = new Size(65, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "文件路径：";
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new Point(358, 24);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new Size(75, 23);
            this.btnBrowser.TabIndex = 1;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lblMsg);
            this.tabPage4.Controls.Add(this.tabControl2);
            this.tabPage4.Controls.Add(this.toolStrip3);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(1013, 484);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "连接考试中心";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new Point(170, 28);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(0, 12);
            this.lblMsg.TabIndex = 11;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Dock = DockStyle.Fill;
            this.tabControl2.Location = new Point(0, 25);
            this.tabControl2.Multiline = true;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.RightToLeft = RightToLeft.No;
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(1013, 459);
            this.tabControl2.TabIndex = 10;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.dgvCenterExamList);
            this.tabPage6.Location = new Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(1005, 433);
            this.tabPage6.TabIndex = 0;
            this.tabPage6.Text = "考试中心发布的考试列表";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // dgvCenterExamList
            // 
            this.dgvCenterExamList.AllowUserToAddRows = false;
            this.dgvCenterExamList.AllowUserToDeleteRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvCenterExamList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvCenterExamList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCenterExamList.Columns.AddRange(new DataGridViewColumn[] {
                this.ColExamId,
                this.ColExamName,
                this.ColDate,
                this.ColEndDate,
                this.ColDown,
                this.ColUpload,
                this.ColStatus});
            this.dgvCenterExamList.Dock = DockStyle.Fill;
            this.dgvCenterExamList.Location = new Point(3, 3);
            this.dgvCenterExamList.Name = "dgvCenterExamList";
            this.dgvCenterExamList.ReadOnly = true;
            this.dgvCenterExamList.RowTemplate.Height = 30;
            this.dgvCenterExamList.Size = new Size(999, 427);
            this.dgvCenterExamList.TabIndex = 0;
            this.dgvCenterExamList.CellContentClick += new DataGridViewCellEventHandler(this.dgvCenterExamList_CellContentClick);
            this.dgvCenterExamList.DataError += new DataGridViewDataErrorEventHandler(this.dgvCenterExamList_DataError);
            // 
            // ColExamId
            // 
            this.ColExamId.DataPropertyName = "ExamId";
            this.ColExamId.HeaderText = "考试ID";
            this.ColExamId.Name = "ColExamId";
            this.ColExamId.ReadOnly = true;
            this.ColExamId.Visible = false;
            // 
            // ColExamName
            // 
            this.ColExamName.DataPropertyName = "ExamName";
            this.ColExamName.HeaderText = "考试名称";
            this.ColExamName.Name = "ColExamName";
            this.ColExamName.ReadOnly = true;
            this.ColExamName.Width = 240;
            // 
            // ColDate
            // 
            this.ColDate.DataPropertyName = "StartDate";
            this.ColDate.HeaderText = "开考日期";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.Width = 140;
            // 
            // ColEndDate
            // 
            this.ColEndDate.DataPropertyName = "EndDate";
            this.ColEndDate.HeaderText = "闭考日期";
            this.ColEndDate.Name = "ColEndDate";
            this.ColEndDate.ReadOnly = true;
            this.ColEndDate.Width = 140;
            // 
            // ColDown
            // 
            this.ColDown.HeaderText = "下载考试";
            this.ColDown.Name = "ColDown";
            this.ColDown.ReadOnly = true;
            this.ColDown.Resizable = DataGridViewTriState.True;
            this.ColDown.Text = "点击下载";
            this.ColDown.UseColumnTextForLinkValue = true;
            // 
            // ColUpload
            // 
            this.ColUpload.HeaderText = "上传成绩";
            this.ColUpload.Name = "ColUpload";
            this.ColUpload.ReadOnly = true;
            this.ColUpload.Text = "点击上传";
            this.ColUpload.UseColumnTextForLinkValue = true;
            // 
            // ColStatus
            // 
            this.ColStatus.DataPropertyName = "Name";
            this.ColStatus.HeaderText = "状态";
            this.ColStatus.Name = "ColStatus";
            this.ColStatus.ReadOnly = true;
            this.ColStatus.Resizable = DataGridViewTriState.True;
            this.ColStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.txtCenterServer,
                this.btnConnectCenter,
                this.btnDisConnect,
                this.btnRefresh,
                this.btnUpPlaceInfo,
                this.toolStripLabel2,
                this.btnUpStdntInfo});
            this.toolStrip3.Location = new Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.RenderMode = ToolStripRenderMode.System;
            this.toolStrip3.Size = new Size(1013, 25);
            this.toolStrip3.TabIndex = 9;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(104, 22);
            this.toolStripLabel1.Text = "考试中心服务器：";
            // 
            // txtCenterServer
            // 
            this.txtCenterServer.AutoSize = false;
            this.txtCenterServer.Name = "txtCenterServer";
            this.txtCenterServer.Size = new Size(150, 25);
            this.txtCenterServer.Text = "192.168.162.1";
            this.txtCenterServer.TextChanged += new EventHandler(this.txtCenterServer_TextChanged);
            // 
            // btnConnectCenter
            // 
            this.btnConnectCenter.Enabled = false;
            this.btnConnectCenter.Image = ((Image)(resources.GetObject("btnConnectCenter.Image")));
            this.btnConnectCenter.ImageTransparentColor = Color.Magenta;
            this.btnConnectCenter.Name = "btnConnectCenter";
            this.btnConnectCenter.Size = new Size(52, 22);
            this.btnConnectCenter.Text = "连接";
            this.btnConnectCenter.Click += new EventHandler(this.btnConnectCenter_Click);
            // 
            // btnDisConnect
            // 
            this.btnDisConnect.Image = ((Image)(resources.GetObject("btnDisConnect.Image")));
            this.btnDisConnect.ImageTransparentColor = Color.Magenta;
            this.btnDisConnect.Name = "btnDisConnect";
            this.btnDisConnect.Size = new Size(76, 22);
            this.btnDisConnect.Text = "断开连接";
            this.btnDisConnect.Visible = false;
            this.btnDisConnect.Click += new EventHandler(this.btnDisConnect_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(76, 22);
            this.btnRefresh.Text = "刷新数据";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnUpPlaceInfo
            // 
            this.btnUpPlaceInfo.Image = ((Image)(resources.GetObject("btnUpPlaceInfo.Image")));
            this.btnUpPlaceInfo.ImageTransparentColor = Color.Magenta;
            this.btnUpPlaceInfo.Name = "btnUpPlaceInfo";
            this.btnUpPlaceInfo.Size = new Size(100, 22);
            this.btnUpPlaceInfo.Text = "提交考点注册";
            this.btnUpPlaceInfo.Visible = false;
            this.btnUpPlaceInfo.Click += new EventHandler(this.btnUpPlaceInfo_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel2.ForeColor = SystemColors.AppWorkspace;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(311, 22);
            this.toolStripLabel2.Text = "（此功能仅在有上级考试中心,并举行统考的情况下使用）";
            // 
            // btnUpStdntInfo
            // 
            this.btnUpStdntInfo.Image = ((Image)(resources.GetObject("btnUpStdntInfo.Image")));
            this.btnUpStdntInfo.ImageTransparentColor = Color.Magenta;
            this.btnUpStdntInfo.Name = "btnUpStdntInfo";
            this.btnUpStdntInfo.Size = new Size(100, 22);
            this.btnUpStdntInfo.Text = "上传考生信息";
            this.btnUpStdntInfo.Visible = false;
            this.btnUpStdntInfo.Click += new EventHandler(this.btnUpStdntInfo_Click);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = DockStyle.None;
            this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new Point(277, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.RenderMode = ToolStripRenderMode.System;
            this.miniToolStrip.Size = new Size(834, 25);
            this.miniToolStrip.TabIndex = 8;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(1013, 484);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "数据维护";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.btnDelBakFile);
            this.groupBox6.Controls.Add(this.ucMsg1);
            this.groupBox6.Controls.Add(this.cmbAutoBakSpan);
            this.groupBox6.Controls.Add(this.lblLocalBakFile);
            this.groupBox6.Controls.Add(this.btnDownBak);
            this.groupBox6.Controls.Add(this.btnRestore);
            this.groupBox6.Controls.Add(this.lnkBackup);
            this.groupBox6.Controls.Add(this.lnkBrowserLocalBak);
            this.groupBox6.Controls.Add(this.lvBakList);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.btnSaveBakParam);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.btnRevert);
            this.groupBox6.Dock = DockStyle.Fill;
            this.groupBox6.Location = new Point(3, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(1007, 354);
            this.groupBox6.TabIndex = 22;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "数据备份";
            // 
            // btnDelBakFile
            // 
            this.btnDelBakFile.Enabled = false;
            this.btnDelBakFile.Location = new Point(543, 86);
            this.btnDelBakFile.Name = "btnDelBakFile";
            this.btnDelBakFile.Size = new Size(39, 23);
            this.btnDelBakFile.TabIndex = 29;
            this.btnDelBakFile.Text = "删除";
            this.btnDelBakFile.Click += new EventHandler(this.miDelete_Click);
            // 
            // cmbAutoBakSpan
            // 
            this.cmbAutoBakSpan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAutoBakSpan.FormattingEnabled = true;
            this.cmbAutoBakSpan.Items.AddRange(new object[] {
                "从不",
                "每天一次",
                "每周一次",
                "每月一次"});
            this.cmbAutoBakSpan.Location = new Point(114, 39);
            this.cmbAutoBakSpan.Name = "cmbAutoBakSpan";
            this.cmbAutoBakSpan.Size = new Size(168, 20);
            this.cmbAutoBakSpan.TabIndex = 27;
            // 
            // lblLocalBakFile
            // 
            this.lblLocalBakFile.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblLocalBakFile.AutoSize = true;
            this.lblLocalBakFile.Location = new Point(250, 319);
            this.lblLocalBakFile.Name = "lblLocalBakFile";
            this.lblLocalBakFile.Size = new Size(0, 12);
            this.lblLocalBakFile.TabIndex = 26;
            // 
            // btnDownBak
            // 
            this.btnDownBak.Enabled = false;
            this.btnDownBak.Location = new Point(498, 86);
            this.btnDownBak.Name = "btnDownBak";
            this.btnDownBak.Size = new Size(39, 23);
            this.btnDownBak.TabIndex = 25;
            this.btnDownBak.Text = "下载";
            this.btnDownBak.Click += new EventHandler(this.btnDownBak_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new Point(367, 86);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(125, 23);
            this.btnRestore.TabIndex = 23;
            this.btnRestore.Text = "使用当前备份还原";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            // 
            // lnkBackup
            // 
            this.lnkBackup.AutoSize = true;
            this.lnkBackup.Location = new Point(279, 91);
            this.lnkBackup.Name = "lnkBackup";
            this.lnkBackup.Size = new Size(77, 12);
            this.lnkBackup.TabIndex = 22;
            this.lnkBackup.TabStop = true;
            this.lnkBackup.Text = "立即手动备份";
            this.lnkBackup.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkBackup_LinkClicked);
            // 
            // lnkBrowserLocalBak
            // 
            this.lnkBrowserLocalBak.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lnkBrowserLocalBak.AutoSize = true;
            this.lnkBrowserLocalBak.Location = new Point(91, 319);
            this.lnkBrowserLocalBak.Name = "lnkBrowserLocalBak";
            this.lnkBrowserLocalBak.Size = new Size(149, 12);
            this.lnkBrowserLocalBak.TabIndex = 19;
            this.lnkBrowserLocalBak.TabStop = true;
            this.lnkBrowserLocalBak.Text = "选择本地备份文件进行还原";
            this.lnkBrowserLocalBak.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkBrowserLocalBak_LinkClicked);
            // 
            // lvBakList
            // 
            this.lvBakList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.lvBakList.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2});
            this.lvBakList.FullRowSelect = true;
            this.lvBakList.Location = new Point(26, 116);
            this.lvBakList.MultiSelect = false;
            this.lvBakList.Name = "lvBakList";
            this.lvBakList.Size = new Size(554, 192);
            this.lvBakList.TabIndex = 21;
            this.lvBakList.UseCompatibleStateImageBehavior = false;
            this.lvBakList.View = View.Details;
            this.lvBakList.SelectedIndexChanged += new EventHandler(this.lvBakList_SelectedIndexChanged);
            this.lvBakList.MouseDown += new MouseEventHandler(this.lvBakList_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "备份文件";
            this.columnHeader1.Width = 400;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "文件大小";
            this.columnHeader2.Width = 100;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(24, 43);
            this.label9.Name = "label9";
            this.label9.Size = new Size(89, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "自动备份周期：";
            this.label9.TextAlign = ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 91);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "备份列表：";
            this.label1.TextAlign = ContentAlignment.BottomLeft;
            // 
            // btnSaveBakParam
            // 
            this.btnSaveBakParam.Location = new Point(290, 38);
            this.btnSaveBakParam.Name = "btnSaveBakParam";
            this.btnSaveBakParam.Size = new Size(47, 23);
            this.btnSaveBakParam.TabIndex = 6;
            this.btnSaveBakParam.Text = "保存";
            this.btnSaveBakParam.Click += new EventHandler(this.btnSaveBakParam_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label10.AutoEllipsis = true;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(24, 319);
            this.label10.Name = "label10";
            this.label10.Size = new Size(65, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "您也可以：";
            this.label10.TextAlign = ContentAlignment.BottomLeft;
            // 
            // btnRevert
            // 
            this.btnRevert.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnRevert.Location = new Point(502, 308);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.Size = new Size(78, 23);
            this.btnRevert.TabIndex = 3;
            this.btnRevert.Text = "执行还原";
            this.btnRevert.Visible = false;
            this.btnRevert.Click += new EventHandler(this.btnRevert_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkPaper);
            this.groupBox3.Controls.Add(this.linkDataInitialize);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.chkPoint);
            this.groupBox3.Controls.Add(this.chkResult);
            this.groupBox3.Controls.Add(this.chkStudent);
            this.groupBox3.Controls.Add(this.chkExamInfo);
            this.groupBox3.Controls.Add(this.btnDataDelete);
            this.groupBox3.Controls.Add(this.chkPaperMode);
            this.groupBox3.Dock = DockStyle.Bottom;
            this.groupBox3.Location = new Point(3, 357);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(1007, 124);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据清理";
            // 
            // chkPaper
            // 
            this.chkPaper.AutoSize = true;
            this.chkPaper.Location = new Point(443, 57);
            this.chkPaper.Name = "chkPaper";
            this.chkPaper.Size = new Size(72, 16);
            this.chkPaper.TabIndex = 36;
            this.chkPaper.Text = "考试答卷";
            this.chkPaper.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // linkDataInitialize
            // 
            this.linkDataInitialize.AutoSize = true;
            this.linkDataInitialize.Location = new Point(286, 91);
            this.linkDataInitialize.Name = "linkDataInitialize";
            this.linkDataInitialize.Size = new Size(89, 12);
            this.linkDataInitialize.TabIndex = 19;
            this.linkDataInitialize.TabStop = true;
            this.linkDataInitialize.Text = "进行系统初始化";
            this.linkDataInitialize.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkDataInitialize_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(35, 91);
            this.label7.Name = "label7";
            this.label7.Size = new Size(245, 12);
            this.label7.TabIndex = 18;
            this.label7.Text = "如果您想将系统恢复到安装时的状态，您可以";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(35, 33);
            this.label8.Name = "label8";
            this.label8.Size = new Size(389, 12);
            this.label8.TabIndex = 17;
            this.label8.Text = "您可以选择性的进行数据清空，但请注意，数据一旦被清空则无法恢复。";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkPoint
            // 
            this.chkPoint.AutoSize = true;
            this.chkPoint.Location = new Point(543, 57);
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.Size = new Size(72, 16);
            this.chkPoint.TabIndex = 35;
            this.chkPoint.Text = "考点信息";
            this.chkPoint.Visible = false;
            this.chkPoint.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // chkResult
            // 
            this.chkResult.AutoSize = true;
            this.chkResult.Location = new Point(343, 57);
            this.chkResult.Name = "chkResult";
            this.chkResult.Size = new Size(72, 16);
            this.chkResult.TabIndex = 31;
            this.chkResult.Text = "考试成绩";
            this.chkResult.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // chkStudent
            // 
            this.chkStudent.AutoSize = true;
            this.chkStudent.Location = new Point(43, 57);
            this.chkStudent.Name = "chkStudent";
            this.chkStudent.Size = new Size(72, 16);
            this.chkStudent.TabIndex = 23;
            this.chkStudent.Text = "考生信息";
            this.chkStudent.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // chkExamInfo
            // 
            this.chkExamInfo.AutoSize = true;
            this.chkExamInfo.Location = new Point(243, 57);
            this.chkExamInfo.Name = "chkExamInfo";
            this.chkExamInfo.Size = new Size(72, 16);
            this.chkExamInfo.TabIndex = 24;
            this.chkExamInfo.Text = "考试信息";
            this.chkExamInfo.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.Enabled = false;
            this.btnDataDelete.Location = new Point(682, 53);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new Size(100, 23);
            this.btnDataDelete.TabIndex = 22;
            this.btnDataDelete.Text = "执行清理";
            this.btnDataDelete.Click += new EventHandler(this.btnDataDelete_Click);
            // 
            // chkPaperMode
            // 
            this.chkPaperMode.AutoSize = true;
            this.chkPaperMode.Location = new Point(143, 57);
            this.chkPaperMode.Name = "chkPaperMode";
            this.chkPaperMode.Size = new Size(72, 16);
            this.chkPaperMode.TabIndex = 26;
            this.chkPaperMode.Text = "试卷模板";
            this.chkPaperMode.CheckedChanged += new EventHandler(this.chkStudent_CheckedChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(1013, 484);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlUser);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(3, 217);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(774, 264);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户管理";
            // 
            // pnlUser
            // 
            this.pnlUser.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.pnlUser.Controls.Add(this.lvUser);
            this.pnlUser.Controls.Add(this.toolStrip1);
            this.pnlUser.Location = new Point(24, 20);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new Size(630, 238);
            this.pnlUser.TabIndex = 35;
            // 
            // lvUser
            // 
            this.lvUser.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader6,
                this.columnHeader7,
                this.columnHeader8,
                this.columnHeader9});
            this.lvUser.Dock = DockStyle.Fill;
            this.lvUser.FullRowSelect = true;
            this.lvUser.HideSelection = false;
            this.lvUser.Location = new Point(0, 30);
            this.lvUser.Name = "lvUser";
            this.lvUser.Size = new Size(630, 208);
            this.lvUser.TabIndex = 34;
            this.lvUser.UseCompatibleStateImageBehavior = false;
            this.lvUser.View = View.Details;
            this.lvUser.SelectedIndexChanged += new EventHandler(this.lvUser_SelectedIndexChanged);
            this.lvUser.MouseDoubleClick += new MouseEventHandler(this.lvUser_MouseDoubleClick);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "用户ID";
            this.columnHeader6.Width = 0;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "用户名";
            this.columnHeader7.Width = 120;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "角色";
            this.columnHeader8.Width = 80;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "所辖分组";
            this.columnHeader9.Width = 400;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnAddUser,
                this.btnDelUser,
                this.btnEditUser,
                this.toolStripSeparator1,
                this.btnSetGroup,
                this.toolStripSeparator2,
                this.btnSetRolePower});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(630, 30);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddUser
            // 
            this.btnAddUser.Image = ((Image)(resources.GetObject("btnAddUser.Image")));
            this.btnAddUser.ImageTransparentColor = Color.Magenta;
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new Size(76, 27);
            this.btnAddUser.Text = "新增用户";
            this.btnAddUser.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelUser
            // 
            this.btnDelUser.Enabled = false;
            this.btnDelUser.Image = ((Image)(resources.GetObject("btnDelUser.Image")));
            this.btnDelUser.ImageTransparentColor = Color.Magenta;
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.Size = new Size(52, 27);
            this.btnDelUser.Text = "删除";
            this.btnDelUser.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnEditUser
            // 
            this.btnEditUser.Enabled = false;
            this.btnEditUser.Image = ((Image)(resources.GetObject("btnEditUser.Image")));
            this.btnEditUser.ImageTransparentColor = Color.Magenta;
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Size = new Size(52, 27);
            this.btnEditUser.Text = "修改";
            this.btnEditUser.Click += new EventHandler(this.btnEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 30);
            // 
            // btnSetGroup
            // 
            this.btnSetGroup.Enabled = false;
            this.btnSetGroup.Image = ((Image)(resources.GetObject("btnSetGroup.Image")));
            this.btnSetGroup.ImageTransparentColor = Color.Magenta;
            this.btnSetGroup.Name = "btnSetGroup";
            this.btnSetGroup.Size = new Size(100, 27);
            this.btnSetGroup.Text = "设置管辖分组";
            this.btnSetGroup.Click += new EventHandler(this.btnSetGroup_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 30);
            // 
            // btnSetRolePower
            // 
            this.btnSetRolePower.Image = ((Image)(resources.GetObject("btnSetRolePower.Image")));
            this.btnSetRolePower.ImageTransparentColor = Color.Magenta;
            this.btnSetRolePower.Name = "btnSetRolePower";
            this.btnSetRolePower.Size = new Size(100, 27);
            this.btnSetRolePower.Text = "角色权限设置";
            this.btnSetRolePower.Click += new EventHandler(this.btnSetRolePower_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lnkSetImg4);
            this.groupBox4.Controls.Add(this.chkClosePwdBox);
            this.groupBox4.Controls.Add(this.chkRegistFlag);
            this.groupBox4.Controls.Add(this.lnkSetImg3);
            this.groupBox4.Controls.Add(this.lnkSetImg2);
            this.groupBox4.Controls.Add(this.lnkSetImg1);
            this.groupBox4.Controls.Add(this.chkErrLog);
            this.groupBox4.Dock = DockStyle.Right;
            this.groupBox4.Location = new Point(777, 217);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(233, 264);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "系统配置(自动保存)";
            // 
            // lnkSetImg4
            // 
            this.lnkSetImg4.AutoSize = true;
            this.lnkSetImg4.LinkColor = Color.Black;
            this.lnkSetImg4.Location = new Point(29, 219);
            this.lnkSetImg4.Name = "lnkSetImg4";
            this.lnkSetImg4.Size = new Size(125, 12);
            this.lnkSetImg4.TabIndex = 3;
            this.lnkSetImg4.TabStop = true;
            this.lnkSetImg4.Text = "设置网页终端封面图片";
            this.lnkSetImg4.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSetImg4_LinkClicked);
            // 
            // chkClosePwdBox
            // 
            this.chkClosePwdBox.AutoSize = true;
            this.chkClosePwdBox.Location = new Point(29, 101);
            this.chkClosePwdBox.Name = "chkClosePwdBox";
            this.chkClosePwdBox.Size = new Size(156, 16);
            this.chkClosePwdBox.TabIndex = 2;
            this.chkClosePwdBox.Text = "关闭考试终端登录密码框";
            this.chkClosePwdBox.UseVisualStyleBackColor = true;
            this.chkClosePwdBox.CheckedChanged += new EventHandler(this.chkClosePwdBox_CheckedChanged);
            // 
            // chkRegistFlag
            // 
            this.chkRegistFlag.AutoSize = true;
            this.chkRegistFlag.Location = new Point(29, 70);
            this.chkRegistFlag.Name = "chkRegistFlag";
            this.chkRegistFlag.Size = new Size(144, 16);
            this.chkRegistFlag.TabIndex = 2;
            this.chkRegistFlag.Text = "开启考生自主注册通道";
            this.chkRegistFlag.UseVisualStyleBackColor = true;
            this.chkRegistFlag.CheckedChanged += new EventHandler(this.chkRegistFlag_CheckedChanged);
            // 
            // lnkSetImg3
            // 
            this.lnkSetImg3.AutoSize = true;
            this.lnkSetImg3.LinkColor = Color.Black;
            this.lnkSetImg3.Location = new Point(29, 191);
            this.lnkSetImg3.Name = "lnkSetImg3";
            this.lnkSetImg3.Size = new Size(125, 12);
            this.lnkSetImg3.TabIndex = 1;
            this.lnkSetImg3.TabStop = true;
            this.lnkSetImg3.Text = "设置考试终端页眉图片";
            this.lnkSetImg3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSetImg3_LinkClicked);
            // 
            // lnkSetImg2
            // 
            this.lnkSetImg2.AutoSize = true;
            this.lnkSetImg2.LinkColor = Color.Black;
            this.lnkSetImg2.Location = new Point(29, 163);
            this.lnkSetImg2.Name = "lnkSetImg2";
            this.lnkSetImg2.Size = new Size(125, 12);
            this.lnkSetImg2.TabIndex = 1;
            this.lnkSetImg2.TabStop = true;
            this.lnkSetImg2.Text = "设置考试终端封面图片";
            this.lnkSetImg2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSetImg2_LinkClicked);
            // 
            // lnkSetImg1
            // 
            this.lnkSetImg1.AutoSize = true;
            this.lnkSetImg1.LinkColor = Color.Black;
            this.lnkSetImg1.Location = new Point(29, 135);
            this.lnkSetImg1.Name = "lnkSetImg1";
            this.lnkSetImg1.Size = new Size(113, 12);
            this.lnkSetImg1.TabIndex = 1;
            this.lnkSetImg1.TabStop = true;
            this.lnkSetImg1.Text = "设置考务端封面图片";
            this.lnkSetImg1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSetImg1_LinkClicked);
            // 
            // chkErrLog
            // 
            this.chkErrLog.AutoSize = true;
            this.chkErrLog.Location = new Point(29, 39);
            this.chkErrLog.Name = "chkErrLog";
            this.chkErrLog.Size = new Size(108, 16);
            this.chkErrLog.TabIndex = 0;
            this.chkErrLog.Text = "开启错题库功能";
            this.chkErrLog.UseVisualStyleBackColor = true;
            this.chkErrLog.CheckedChanged += new EventHandler(this.chkErrLog_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1007, 214);
            this.panel2.TabIndex = 20;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.txtPlaceId);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtMaster);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnSavePointInfo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtSchoolName);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1007, 214);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "考点信息";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(420, 50);
            this.label5.Name = "label5";
            this.label5.Size = new Size(11, 12);
            this.label5.TabIndex = 47;
            this.label5.Text = "*";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(85, 51);
            this.label17.Name = "label17";
            this.label17.Size = new Size(65, 12);
            this.label17.TabIndex = 44;
            this.label17.Text = "考点代码：";
            this.label17.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtPlaceId
            // 
            this.txtPlaceId.BackColor = Color.White;
            this.txtPlaceId.Location = new Point(156, 47);
            this.txtPlaceId.MaxLength = 60;
            this.txtPlaceId.Name = "txtPlaceId";
            this.txtPlaceId.Size = new Size(262, 21);
            this.txtPlaceId.TabIndex = 45;
            this.txtPlaceId.TextChanged += new EventHandler(this.txtPlaceId_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(85, 115);
            this.label16.Name = "label16";
            this.label16.Size = new Size(65, 12);
            this.label16.TabIndex = 43;
            this.label16.Text = "负 责 人：";
            this.label16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtMaster
            // 
            this.txtMaster.BackColor = Color.White;
            this.txtMaster.Location = new Point(156, 111);
            this.txtMaster.MaxLength = 30;
            this.txtMaster.Name = "txtMaster";
            this.txtMaster.Size = new Size(262, 21);
            this.txtMaster.TabIndex = 42;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(24, 59);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(42, 42);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(85, 23);
            this.label6.Name = "label6";
            this.label6.Size = new Size(257, 12);
            this.label6.TabIndex = 40;
            this.label6.Text = "在需要连接考试中心时，必须先填写考点信息。";
            // 
            // btnSavePointInfo
            // 
            this.btnSavePointInfo.Enabled = false;
            this.btnSavePointInfo.Location = new Point(452, 175);
            this.btnSavePointInfo.Name = "btnSavePointInfo";
            this.btnSavePointInfo.Size = new Size(75, 23);
            this.btnSavePointInfo.TabIndex = 39;
            this.btnSavePointInfo.Text = "保存";
            this.btnSavePointInfo.Click += new EventHandler(this.btnSavePointInfo_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(85, 147);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "地    址：";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(85, 83);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "考点名称：";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(85, 179);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "联系电话：";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtSchoolName
            // 
            this.txtSchoolName.BackColor = Color.White;
            this.txtSchoolName.Location = new Point(156, 79);
            this.txtSchoolName.MaxLength = 60;
            this.txtSchoolName.Name = "txtSchoolName";
            this.txtSchoolName.Size = new Size(262, 21);
            this.txtSchoolName.TabIndex = 13;
            this.txtSchoolName.TextChanged += new EventHandler(this.txtPlaceId_TextChanged);
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = Color.White;
            this.txtPhone.Location = new Point(156, 175);
            this.txtPhone.MaxLength = 30;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new Size(262, 21);
            this.txtPhone.TabIndex = 15;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = Color.White;
            this.txtAddress.Location = new Point(156, 143);
            this.txtAddress.MaxLength = 120;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(262, 21);
            this.txtAddress.TabIndex = 14;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(420, 84);
            this.label23.Name = "label23";
            this.label23.Size = new Size(11, 12);
            this.label23.TabIndex = 46;
            this.label23.Text = "*";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 52);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1021, 510);
            this.tabControl1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.mniRestore,
                this.mniDownBak,
                this.toolStripMenuItem1,
                this.miDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(161, 76);
            // 
            // mniRestore
            // 
            this.mniRestore.Name = "mniRestore";
            this.mniRestore.Size = new Size(160, 22);
            this.mniRestore.Text = "使用此备份还原";
            this.mniRestore.Click += new EventHandler(this.btnRestore_Click);
            // 
            // mniDownBak
            // 
            this.mniDownBak.Name = "mniDownBak";
            this.mniDownBak.Size = new Size(160, 22);
            this.mniDownBak.Text = "下载";
            this.mniDownBak.Click += new EventHandler(this.btnDownBak_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(157, 6);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new Size(160, 22);
            this.miDelete.Text = "删除";
            this.miDelete.Click += new EventHandler(this.miDelete_Click);
            // 
            // ucMsg1
            // 
            this.ucMsg1.BackColor = SystemColors.Info;
            this.ucMsg1.BorderStyle = BorderStyle.FixedSingle;
            this.ucMsg1.Location = new Point(93, 173);
            this.ucMsg1.Name = "ucMsg1";
            this.ucMsg1.Size = new Size(469, 44);
            this.ucMsg1.TabIndex = 28;
            this.ucMsg1.Visible = false;
            // 
            // FmSystemManage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1021, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmSystemManage";
            this.Text = "系统设置";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvCenterExamList)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
