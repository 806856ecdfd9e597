/*
 * Publishes exams from one paper template and assigns them to exam sites. The exam combo lists the
 * template's published exams after a new-exam entry. Choosing an entry sets examId, which decides
 * whether the settings fields and the publish button are enabled (new exam) or the site buttons
 * are (published exam), and it reloads both site lists. Publishing validates the settings, saves a
 * new exam, stores its id in examId and reloads the combo so the new exam becomes selected.
 * Adding, removing and issuing sites all go through Run, which reports the returned count and
 * rebuilds the site lists.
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
    /// 考试中心发布考试：按试卷模板发布考试，再把考试指定给考点并下发
    /// </summary>
    public class DlgExamInfo : Form
    {
        /// <summary>
        /// The template whose exams are listed and published; LoadExams filters by it, so it is
        /// assigned before LoadExams runs.
        /// </summary>
        private readonly string modeId;
        /// <summary>
        /// The selected exam, or null while the new-exam entry is selected; LoadExams reselects the
        /// entry with this id, and the site actions act on it.
        /// </summary>
        private string examId;

        private ComboBox cmbExam;
        private TextBox txtExamName;
        private DateTimePicker dtpStartTime;
        private DateTimePicker dtpStopTime;
        private NumericUpDown txtTimeLen;
        private ComboBox cmbPageType;
        private Button btnPublish;
        private TreeView tvSchool;
        private ListView lvExamSchool;
        private Button btnAddSchool;
        private Button btnRemoveSchool;
        private Button btnIssue;
        private Label lblStatus;

        public DlgExamInfo(string modeId, string modeName)
        {
            InitializeComponent();
            this.modeId = modeId;
            // The default exam name comes from the template name; for example "期末试卷" becomes
            // "期末考试".
            txtExamName.Text = modeName.Replace("试卷", "考试");
            dtpStartTime.Value = DateTime.Now.Date;
            dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
            cmbPageType.SelectedIndex = 0;
            try
            {
                // LoadExams ends by selecting an entry, which fires cmbExam_SelectedIndexChanged
                // and so sets the enabled states and the site lists; a failure goes to the status
                // label instead of escaping the constructor.
                LoadExams();
            }
            catch (Exception ex)
            {
                lblStatus.Text = "数据加载发生异常：" + ex.Message;
            }
        }

        /// <summary>
        /// 该模板已发布的考试，首项为发布新考试
        /// </summary>
        private void LoadExams()
        {
            cmbExam.Items.Clear();
            // The first entry carries an empty value, which the selection handler turns into a
            // null examId.
            cmbExam.Items.Add(new MyListItem("(发布新考试)", ""));
            // Single quotes are doubled so the id stays a literal in the DataTable filter; for
            // example a'b becomes 'a''b'.
            foreach (DataRow row in ExamIssueLogic.ReadExamInfo().Tables["Exam_List"].Select("ModeId = '" + modeId.Replace("'", "''") + "'"))
            {
                MyListItem item = new MyListItem(row["ExamName"].ToString(), row["ExamId"].ToString());
                cmbExam.Items.Add(item);
                // Keeps the current exam selected across reloads, such as right after publishing.
                if (item.ValueField == examId)
                    cmbExam.SelectedItem = item;
            }
            // Nothing matched, so the new-exam entry is selected; this also fires the selection
            // handler.
            if (cmbExam.SelectedIndex < 0)
                cmbExam.SelectedIndex = 0;
        }

        /// <summary>
        /// 选择考试：已发布的考试只显示其设置，并列出其考点
        /// </summary>
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyListItem item = cmbExam.SelectedItem as MyListItem;
            if (item == null)
                return;
            examId = item.ValueField == string.Empty ? null : item.ValueField;
            if (examId != null)
            {
                // A published exam's stored settings are copied into the fields for display; its
                // page type text is used directly as the combo index, 0 or 1.
                ExamEntity exam = ExamIssueLogic.getExamEntityById(examId);
                txtExamName.Text = exam.ExamName;
                dtpStartTime.Value = Func.ConvertToDatetime(exam.ExamStartTime);
                dtpStopTime.Value = Func.ConvertToDatetime(exam.ExamStopTime);
                txtTimeLen.Value = Func.ConvertToInt32(exam.ExamTimeLength);
                cmbPageType.SelectedIndex = Func.ConvertToInt32(exam.ExamPageType);
            }
            // Settings can be edited and published only for a new exam, and the site buttons work
            // only on a published one. Switching back to the new-exam entry keeps the values last
            // shown.
            txtExamName.Enabled = dtpStartTime.Enabled = dtpStopTime.Enabled = txtTimeLen.Enabled = cmbPageType.Enabled = btnPublish.Enabled = examId == null;
            btnAddSchool.Enabled = btnRemoveSchool.Enabled = btnIssue.Enabled = examId != null;
            LoadSchools();
        }

        /// <summary>
        /// 发布考试：结束时间须晚于开始时间，时量须大于0，模板须有试题（抽取试卷方式还须有试卷）
        /// </summary>
        private void btnPublish_Click(object sender, EventArgs e)
        {
            try
            {
                // The template is read before the checks, which run in order; only the first check
                // that fails is reported.
                PaperModeEntity mode = ExamIssueLogic.GetPaperMode(modeId);
                if (dtpStartTime.Value >= dtpStopTime.Value)
                    lblStatus.Text = "结束时间应该晚于开始时间。";
                else if (txtTimeLen.Value == 0)
                    lblStatus.Text = "考试时量至少应大于0。";
                else if (txtExamName.Text.Trim() == string.Empty)
                    lblStatus.Text = "请输入考试名称。";
                else if (mode == null)
                    lblStatus.Text = "当前试卷无效或已过期！";
                else if (mode.SubjectNumber == 0)
                    lblStatus.Text = "该模板没有任何试题，无法应用于考试！";
                else if (cmbPageType.SelectedIndex == 1 && mode.PaperNumber == 0)
                    lblStatus.Text = "该模板没有任何现有试卷，无法使用抽取试卷方式！";
                else
                {
                    ExamEntity exam = new ExamEntity();
                    exam.ExamID = Func.ShortGuid();
                    exam.ExamName = txtExamName.Text.Trim();
                    // Times are stored as text in this fixed format, to the second.
                    exam.ExamStartTime = dtpStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    exam.ExamStopTime = dtpStopTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    // Time length and page type are stored as text; the page type is the combo
                    // index, "0" or "1".
                    exam.ExamTimeLength = txtTimeLen.Value.ToString();
                    exam.ExamPageType = cmbPageType.SelectedIndex.ToString();
                    exam.ExamModeID = modeId;
                    exam.ExamQuestionStore = mode.StoreId;
                    exam.TotalScore = mode.TotalScore;
                    // The remaining settings are fixed values for every exam published from this
                    // dialog.
                    exam.TrainMode = "0";
                    exam.Master = SysEnv.UserId;
                    exam.Option = "1|1|0|0|0|1|0|0";
                    exam.Notice = string.Empty;
                    exam.GroupId = "root";
                    exam.Range = "_ALL_";
                    exam.RetryTimes = 1;
                    // A positive result counts as saved. examId is set before LoadExams so the
                    // reload selects the new exam, which locks the settings and enables the site
                    // buttons.
                    if (ExamIssueLogic.AddExamInfo(exam) > 0)
                    {
                        examId = exam.ExamID;
                        LoadExams();
                        lblStatus.Text = "考试发布成功，请指定考点。";
                    }
                    else
                        lblStatus.Text = "抱歉，考试发布失败。";
                }
            }
            catch (Exception ex)
            {
                lblStatus.Text = "发布失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 未指定的考点（按考点分组）与已指定的考点及其状态
        /// </summary>
        private void LoadSchools()
        {
            // Both lists are cleared first, so selecting the new-exam entry leaves them empty.
            tvSchool.Nodes.Clear();
            lvExamSchool.Items.Clear();
            if (examId == null)
                return;
            // This set holds the exam's unassigned sites in Schl_BaseInfo and the site groups in
            // Schl_Group.
            DataSet ds = ExamIssueLogic.getExamNoSchoolList(examId);
            TreeNode root = tvSchool.Nodes.Add("全部考点");
            // Top-level groups are those whose ParentId is root, empty or null.
            AddGroups(root, ds, "ParentId = 'root' or ParentId = '' or ParentId is null");
            foreach (DataRow row in ds.Tables["Schl_BaseInfo"].Rows)
            {
                // Group nodes are keyed "g_" plus GroupId, so a recursive Find locates a site's
                // group at any depth. A site whose group is absent goes directly under the root.
                TreeNode[] groups = tvSchool.Nodes.Find("g_" + row["GroupId"], true);
                TreeNode node = (groups.Length > 0 ? groups[0] : root).Nodes.Add(row["SchoolName"].ToString());
                // Only site nodes carry a Tag, which CheckedSchools uses to tell sites from
                // groups.
                node.Tag = row["SchoolId"].ToString();
            }
            root.ExpandAll();
            // Assigned sites show name, executer, telephone and the Name column under the 状态
            // header; the Tag keeps the SchoolId for the remove and issue actions.
            foreach (DataRow row in ExamIssueLogic.getExamSchoolList(examId).Tables[0].Rows)
            {
                ListViewItem item = lvExamSchool.Items.Add(row["SchoolName"].ToString());
                item.SubItems.Add(row["Executer"].ToString());
                item.SubItems.Add(row["Telephone"].ToString());
                item.SubItems.Add(row["Name"].ToString());
                item.Tag = row["SchoolId"].ToString();
            }
        }

        /// <summary>
        /// Adds the groups that match the filter under the parent node, then recurses with each
        /// group's id as the next ParentId filter, so the tree mirrors the group hierarchy.
        /// </summary>
        private void AddGroups(TreeNode parent, DataSet ds, string filter)
        {
            foreach (DataRow row in ds.Tables["Schl_Group"].Select(filter))
            {
                TreeNode node = parent.Nodes.Add("g_" + row["GroupId"], row["GroupName"].ToString());
                AddGroups(node, ds, "ParentId = '" + row["GroupId"].ToString().Replace("'", "''") + "'");
            }
        }

        /// <summary>
        /// 勾选分组即勾选其下全部考点
        /// </summary>
        private void tvSchool_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checks set in code arrive with Action Unknown and are skipped, so only a user's
            // click cascades; CheckChildren then walks the whole subtree by itself.
            if (e.Action != TreeViewAction.Unknown)
                CheckChildren(e.Node);
        }

        private void CheckChildren(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
                CheckChildren(child);
            }
        }

        /// <summary>
        /// Collects the ids of checked sites depth-first; checked group nodes and the root have no
        /// Tag and are skipped.
        /// </summary>
        private void CheckedSchools(TreeNodeCollection nodes, List<string> ids)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag != null)
                    ids.Add(node.Tag.ToString());
                CheckedSchools(node.Nodes, ids);
            }
        }

        private List<string> CheckedExamSchools()
        {
            List<string> ids = new List<string>();
            foreach (ListViewItem item in lvExamSchool.Items)
            {
                if (item.Checked)
                    ids.Add(item.Tag.ToString());
            }
            return ids;
        }

        /// <summary>
        /// 执行一项考点操作，显示结果并刷新考点列表
        /// </summary>
        private void Run(List<string> ids, Func<List<string>, int> operation, string done)
        {
            // If nothing is checked, no operation runs. Otherwise done is formatted with the count
            // the operation returns, so 3 gives "已指定 3 个考点。". The lists are reloaded even after a
            // failure.
            if (ids.Count == 0)
            {
                lblStatus.Text = "请先勾选考点。";
                return;
            }
            try
            {
                lblStatus.Text = string.Format(done, operation(ids));
            }
            catch (Exception ex)
            {
                lblStatus.Text = "操作失败：" + ex.Message;
            }
            LoadSchools();
        }

        private void btnAddSchool_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            CheckedSchools(tvSchool.Nodes, ids);
            // The lambda reads examId when Run calls it, so it acts on the exam selected at that
            // moment.
            Run(ids, list => ExamIssueLogic.AddSchoolToExam(examId, list), "已指定 {0} 个考点。");
        }

        private void btnRemoveSchool_Click(object sender, EventArgs e)
        {
            Run(CheckedExamSchools(), list => ExamIssueLogic.RemoveFromExam(examId, list), "已移除 {0} 个考点。");
        }

        private void btnIssue_Click(object sender, EventArgs e)
        {
            Run(CheckedExamSchools(), list => ExamIssueLogic.IssueExam(examId, list, 1), "已向 {0} 个考点下发考试。");
        }

        private Label AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Subscribing a null handler adds nothing, so the close button passes null and relies on
        /// its DialogResult instead.
        /// </summary>
        private Button AddButton(string text, int x, int y, int width, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(x, y);
            button.Size = new Size(width, 25);
            button.Text = text;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The helpers add labels and buttons to Controls as they are created, and the fields are
        /// added together at the end. The combo's handler is wired here, so the constructor's
        /// LoadExams triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbExam = new ComboBox();
            this.txtExamName = new TextBox();
            this.dtpStartTime = new DateTimePicker();
            this.dtpStopTime = new DateTimePicker();
            this.txtTimeLen = new NumericUpDown();
            this.cmbPageType = new ComboBox();
            this.tvSchool = new TreeView();
            this.lvExamSchool = new ListView();
            this.lblStatus = new Label();
            this.SuspendLayout();
            AddLabel("考    试：", 15, 18);
            this.cmbExam.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExam.Location = new Point(85, 15);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new Size(300, 21);
            this.cmbExam.SelectedIndexChanged += new EventHandler(this.cmbExam_SelectedIndexChanged);
            AddLabel("考试名称：", 15, 50);
            this.txtExamName.Location = new Point(85, 47);
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new Size(300, 21);
            AddLabel("出卷方式：", 400, 50);
            this.cmbPageType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPageType.Items.AddRange(new object[] { "动态随机组卷", "固化试卷抽取" });
            this.cmbPageType.Location = new Point(470, 47);
            this.cmbPageType.Name = "cmbPageType";
            this.cmbPageType.Size = new Size(150, 21);
            AddLabel("考试时间：", 15, 82);
            this.dtpStartTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpStartTime.Format = DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new Point(85, 79);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new Size(140, 21);
            AddLabel("--", 230, 82);
            this.dtpStopTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpStopTime.Format = DateTimePickerFormat.Custom;
            this.dtpStopTime.Location = new Point(245, 79);
            this.dtpStopTime.Name = "dtpStopTime";
            this.dtpStopTime.Size = new Size(140, 21);
            AddLabel("考试时量：", 400, 82);
            this.txtTimeLen.Location = new Point(470, 79);
            this.txtTimeLen.Maximum = 1000;
            this.txtTimeLen.Name = "txtTimeLen";
            this.txtTimeLen.Size = new Size(70, 21);
            this.txtTimeLen.Value = 60;
            AddLabel("分钟", 545, 82);
            this.btnPublish = AddButton("发布考试", 630, 77, 90, new EventHandler(this.btnPublish_Click));
            AddLabel("未指定的考点：", 15, 118);
            this.tvSchool.CheckBoxes = true;
            this.tvSchool.Location = new Point(15, 138);
            this.tvSchool.Name = "tvSchool";
            this.tvSchool.Size = new Size(260, 280);
            this.tvSchool.AfterCheck += new TreeViewEventHandler(this.tvSchool_AfterCheck);
            this.btnAddSchool = AddButton("添加 >>", 285, 220, 80, new EventHandler(this.btnAddSchool_Click));
            this.btnRemoveSchool = AddButton("<< 移除", 285, 260, 80, new EventHandler(this.btnRemoveSchool_Click));
            AddLabel("已指定的考点：", 375, 118);
            this.lvExamSchool.CheckBoxes = true;
            this.lvExamSchool.Columns.Add("考点", 130);
            this.lvExamSchool.Columns.Add("负责人", 70);
            this.lvExamSchool.Columns.Add("电话", 80);
            this.lvExamSchool.Columns.Add("状态", 60);
            this.lvExamSchool.FullRowSelect = true;
            this.lvExamSchool.Location = new Point(375, 138);
            this.lvExamSchool.Name = "lvExamSchool";
            this.lvExamSchool.Size = new Size(345, 280);
            this.lvExamSchool.View = View.Details;
            this.btnIssue = AddButton("下发考试", 375, 428, 90, new EventHandler(this.btnIssue_Click));
            Button btnClose = AddButton("关闭", 630, 428, 90, null);
            btnClose.DialogResult = DialogResult.Cancel;
            this.lblStatus.ForeColor = Color.Blue;
            this.lblStatus.Location = new Point(15, 433);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(350, 20);
            this.CancelButton = btnClose;
            this.ClientSize = new Size(735, 468);
            this.Controls.AddRange(new Control[] { this.cmbExam, this.txtExamName, this.cmbPageType, this.dtpStartTime, this.dtpStopTime, this.txtTimeLen, this.tvSchool, this.lvExamSchool, this.lblStatus });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgExamInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "发布考试（考试中心）";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
