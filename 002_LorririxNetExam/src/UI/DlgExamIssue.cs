/*
 * Provides the dialog for publishing a new exam or editing an existing one. Each constructor loads
 * shared lookup data through ExamIssueLogic.getInitialData, binds the paper-template combo and
 * builds the student-group tree from it. The edit constructor also fills the controls from an
 * ExamEntity. On confirm, ModeCheck validates the chosen template and caches it in eme. The
 * controls are then copied into an ExamEntity, with the checked groups flattened into a comma list
 * and the option checkboxes into a pipe-delimited flag string. The entity is saved and the exam
 * schedule regenerated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 对话框
    /// </summary>
    public class DlgExamIssue : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to the trimmed exam name by both confirm handlers just before saving, so a caller
        /// can read it after the dialog returns OK.
        /// </summary>
        public string ExamName { get; set; }
        /// <summary>
        /// Read only by btnReset_Click, where true makes cancelling still return DialogResult.OK.
        /// </summary>
        bool IsDirty = false;
        /// <summary>
        /// Shared buffer for the student range: getStdntRangeString resets it and getChildRangeStr
        /// appends to it, while in edit mode it holds the stored range that setChildGroup matches
        /// against; "_ALL_" means the root node is checked.
        /// </summary>
        string strStdntRange = "";
        /// <summary>
        /// Stays "root" unless the group-id constructor supplies one; btnAdd_Click copies it into
        /// the new exam's GroupId, and btnUpdate_Click leaves the loaded value untouched.
        /// </summary>
        string GroupId = "root";

        #region 控件设置

        #region 设计器生成的代码
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.NumericUpDown txtTimeLen;
        private System.Windows.Forms.DateTimePicker dtpStopTime;
        private System.Windows.Forms.TextBox txtExamName;
        private System.Windows.Forms.Label lblTimeSpan;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.ComboBox cmbPageType;
        private System.Windows.Forms.ComboBox cmbModeName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.RadioButton rdbTrainMode;
        private System.Windows.Forms.RadioButton rdbExamMode;
        private System.Windows.Forms.Label label1;
        private ToolTip toolTip1;
        private GroupBox grpBox2;
        private GroupBox grpBox1;
        private Label label5;
        private CheckBox chkDownPaper;
        private RichTextBox rtxtNotice;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkViewErr;
        private TabPage tabPage2;
        private Label label2;
        private NumericUpDown numRetryTimes;
        private TreeView tvGroup;
        private Label label4;
        private NumericUpDown numMinTimespan;
        private Label label9;
        private NumericUpDown numPassScore;
        private Label label11;
        private CheckBox chkShowResult;
        private CheckBox chkAllowSeeKey;
        private CheckBox chkRandomOption;
        private CheckBox chkShowPaper;
        private NumericUpDown numPersonTimes;
        private Label label12;
        private CheckBox chkJudgeOnServer;
        private CheckBox chkMonitor;
        private Label label13;
        private TextBox txtKey;
        private Label label14;
        private Label label15;
        private Label label16;

        #endregion
        #endregion
       

        #region 本窗体内用的各种变量

        /// <summary>
        /// Every constructor assigns this before BindGroup runs, because BindChildNode reads its
        /// "Stdnt_Group" table and two constructors bind the combo to "Mode_List".
        /// </summary>
        DataSet ds = null;
        /// <summary>
        /// True while setParent is changing a parent node, so that node's AfterCheck skips pushing
        /// its state down to its children.
        /// </summary>
        bool check = false;
        /// <summary>
        /// Filled by ModeCheck even when it returns false; the confirm handlers read TotalScore and
        /// StoreId from it only after ModeCheck succeeds.
        /// </summary>
        PaperModeEntity eme = null;
        /// <summary>
        /// Null until btnAdd_Click creates one or the edit constructor supplies it; btnUpdate_Click
        /// changes that same instance in place.
        /// </summary>
        ExamEntity exam = null;
        #endregion

        #region  构造函数 

        /// <summary>
        /// 构造函数 
        /// </summary>
        public DlgExamIssue(string modeId, string modeName)
        {
            InitializeComponent();
            // For example a template name "期末试卷" prefills the exam name as "期末考试". This fires the
            // name TextChanged handler while the combo is still empty, so that handler does not
            // enable the buttons.
            this.txtExamName.Text = modeName.Replace("试卷", "考试");
            // The combo gets a one-item list, so this dialog can only publish the template it was
            // opened for.
            List<MyListItem> items = new List<MyListItem>();
            items.Add(new MyListItem(modeName, modeId));
            this.cmbModeName.DisplayMember = "TextField";
            this.cmbModeName.ValueMember = "ValueField";
            this.cmbModeName.DataSource = items;

            ds = ExamIssueLogic.getInitialData();
            BindGroup();
            
            // Default window runs from today's midnight to the next midnight.
            this.dtpStartTime.Value = DateTime.Now.Date;
            this.dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
            this.cmbPageType.SelectedIndex = 0;
            // Needed because the designer leaves btnAdd disabled and the prefilled name did not
            // enable it.
            btnAdd.Enabled = true;         
        }
        
        public DlgExamIssue(string _groupId)
        {
            InitializeComponent();
            // Any exception here is swallowed, which can leave the dialog with an empty tree or
            // template list.
            try
            {
                this.GroupId = _groupId;
                ds = ExamIssueLogic.getInitialData();
                BindGroup();

                this.cmbModeName.DisplayMember = "ModeName";
                this.cmbModeName.ValueMember = "ModeId";
                // Offers every template from the initial data, unlike the constructor that takes a
                // single template.
                this.cmbModeName.DataSource = ds.Tables["Mode_List"];

                this.dtpStartTime.Value = DateTime.Now.Date;
                this.dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
                cmbPageType.SelectedIndex = 0;

            }
            catch { }
        }
        
        public DlgExamIssue(ExamEntity ee)
        {
            InitializeComponent();
            exam = ee;

            // The Tag carries the exam id for btnUpdate_Click to read back.
            this.txtExamName.Tag = ee.ExamID;
            this.txtExamName.Text = ee.ExamName;
            this.dtpStartTime.Value = Func.ConvertToDatetime(ee.ExamStartTime);
            this.dtpStopTime.Value = Func.ConvertToDatetime(ee.ExamStopTime);
            this.txtTimeLen.Text = ee.ExamTimeLength;
            this.numRetryTimes.Value = ee.RetryTimes;
            // Must be set before setStudentGroup runs below, which checks tree nodes against this
            // string.
            this.strStdntRange = ee.Range;
            
            ds = ExamIssueLogic.getInitialData();
            this.cmbModeName.DisplayMember = "ModeName";
            this.cmbModeName.ValueMember = "ModeId";
            this.cmbModeName.DataSource = ds.Tables["Mode_List"];
            // The tree and the template list must exist before the selections below are applied.
            BindGroup();

            this.cmbModeName.SelectedValue = ee.ExamModeID;
            // Setting these radios fires rdbExamMode_CheckedChanged. In exam mode that handler
            // resets the pass score to 0, so the stored PassScore is applied only afterwards.
            this.rdbExamMode.Checked = ee.TrainMode == "0";
            this.rdbTrainMode.Checked = ee.TrainMode == "1";
            // ExamPageType holds the combo index as text: 0 builds papers dynamically and 1 draws
            // from fixed papers.
            this.cmbPageType.SelectedIndex = Func.ConvertToInt32(ee.ExamPageType);
            this.numPassScore.Value = ee.PassScore;
            this.numMinTimespan.Value = ee.MinTimeLen;
            
            this.rtxtNotice.Text = ee.Notice;

            // Runs after the radios are set, so the stored key-hint flag replaces whatever the
            // mode handler left.
            setOptionFromString(ee.Option);
            setStudentGroup();

            this.btnUpdate.Visible = true;
            this.btnAdd.Visible = false;
            // Enter now triggers the update instead of the designer's default add button.
            this.AcceptButton = btnUpdate;

            // Editing is allowed only when Master is empty, equals SysEnv.ProdID or equals
            // SysEnv.UserId. Otherwise the basic-settings groups and the update button are
            // disabled and the dialog becomes read-only.
            this.grpBox2.Enabled =  this.grpBox1.Enabled = this.btnUpdate.Enabled = ((ee.Master == "" || ee.Master == SysEnv.ProdID) || (ee.Master == SysEnv.UserId)) ;
        }
        #endregion

        /// <summary>
        /// Replaces the designer's placeholder node with a root tagged "root". Top-level groups
        /// hang under it because their ParentId is matched against that tag. Other code relies on
        /// this root being tvGroup.Nodes[0].
        /// </summary>
        private void BindGroup()
        {
            this.tvGroup.Nodes.Clear();
            TreeNode rootNode = new TreeNode();
            rootNode.Tag = "root";
            rootNode.Text = "全部分组";
            rootNode.ImageIndex = 0;
            BindChildNode(rootNode);
            this.tvGroup.Nodes.Add(rootNode);
            this.tvGroup.ExpandAll();
        }

        private void BindChildNode(TreeNode node)
        {
            // Doubling single quotes keeps the tag valid inside the DataTable filter expression.
            // Each match is added, then recursed into, so the whole hierarchy is built
            // depth-first.
            foreach (DataRow dr in ds.Tables["Stdnt_Group"].Select(string.Format("ParentId='{0}'", node.Tag.ToString().Replace("'", "''"))))
            {
                TreeNode tmpNode = new TreeNode();
                tmpNode.Tag = dr["GroupId"].ToString();
                // For example the group "一班" with Person 30 shows as "一班 (30人)".
                tmpNode.Text = string.Format("{0} ({1}人)", dr["GroupName"].ToString().Trim(), dr["Person"].ToString().Trim());
                tmpNode.ImageIndex = 1;
                tmpNode.SelectedImageIndex = 1;
                node.Nodes.Add(tmpNode);
                BindChildNode(tmpNode);
            }
        }

        private string getStdntRangeString()
        {
            strStdntRange = "";
            // Nodes[0] is the root built by BindGroup.
            if (this.tvGroup.Nodes[0].Checked)
            {
                strStdntRange = "_ALL_";
            }
            else
            {
                // getChildRangeStr walks the whole subtree, so checked subgroups are listed too.
                foreach (TreeNode node in this.tvGroup.Nodes)
                {
                    getChildRangeStr(node);
                }                
            }
            // Removes the one trailing comma left by getChildRangeStr, e.g. "g1,g3," becomes "g1,g3";
            // the (未分组) node's empty id stays as an empty entry, e.g. "g1,," becomes "g1,".
            return strStdntRange.EndsWith(",") ? strStdntRange.Remove(strStdntRange.Length - 1) : strStdntRange;
        }

        /// <summary>
        /// Appends each checked descendant's id plus a comma in depth-first order. For example,
        /// root → A (checked) → A1 (checked) with sibling B (unchecked) yields "A,A1,".
        /// </summary>
        private void getChildRangeStr(TreeNode node)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                if (tn.Checked) strStdntRange += tn.Tag.ToString() + ",";               
                getChildRangeStr(tn);
            }
        }

        private void setStudentGroup()
        {
            // Checking the root cascades to every descendant through tvGroup_AfterCheck, so no
            // per-group matching is needed.
            if (strStdntRange == "_ALL_")
            {
                this.tvGroup.Nodes[0].Checked = true;
                return;
            }
            else
            {
                foreach (TreeNode node in this.tvGroup.Nodes)
                {
                    setChildGroup(node);
                }
            }
        }

        private void setChildGroup(TreeNode node)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                // The id must exactly equal a comma-separated entry, after trimming the tag. For
                // example the range "g1,g3" checks g1 and g3 but not g10.
                if(Array.IndexOf(strStdntRange.Split(','), tn.Tag.ToString().Trim())>= 0)
                    tn.Checked = true;
                setChildGroup(tn);
            }
        }

        /// <summary>
        /// An empty name disables both confirm buttons. A non-empty name enables them only when the
        /// combo has items and shows text; otherwise the buttons keep their current state.
        /// </summary>
        private void txtExamInfoName_TextChanged(object sender, System.EventArgs e)
        {
            if (this.txtExamName.Text.Trim() == "")
                btnUpdate.Enabled = btnAdd.Enabled = false;
            else if ( this.cmbModeName.Items.Count>0 && this.cmbModeName.Text.Trim() != "")
                btnUpdate.Enabled = btnAdd.Enabled = true;            
        }

        /// <summary>
        /// Both date pickers share this handler. When stop falls before start, stop becomes start
        /// plus one day; for example start at 09:00 with an earlier stop moves stop to 09:00 the
        /// next day. Equal values pass here, but btnAdd_Click still rejects them.
        /// </summary>
        private void dtpExamInfoStartTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.dtpStopTime.Value < this.dtpStartTime.Value)
            {
                this.dtpStopTime.Value = this.dtpStartTime.Value.AddDays(1);
            }
            errorProvider1.SetError(dtpStopTime, "");
        }

        /// <summary>
        /// Looks up the selected template and decides whether it can back an exam. It fails with a
        /// message when nothing is selected, the lookup returns null, or the template has no
        /// questions. It also fails when fixed-paper mode (index 1) is chosen and the template has
        /// no saved papers.
        /// </summary>
        private bool ModeCheck()
        {
            if (cmbModeName.SelectedValue != null)
            {
                this.eme = ExamIssueLogic.GetPaperMode(cmbModeName.SelectedValue.ToString().Trim());

                if (this.eme != null)
                {
                    if (eme.SubjectNumber == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("该模板没有任何试题,无法应用于考试！");
                        return false;
                    }
                    else if (cmbPageType.SelectedIndex == 1 && eme.PaperNumber == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("该模板没有任何现有试卷,无法使用抽取试卷方式！");
                        return false;
                    }
                    else
                        return true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("当前试卷无效或已过期!");
                    return false;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("您当前没有选择任何试卷!");
                return false;
            }}

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // The checks run in order and each failure only sets an error icon and skips saving;
            // the dialog stays open.
            if (this.dtpStartTime.Value >= this.dtpStopTime.Value)
            {
                this.errorProvider1.SetError(this.dtpStopTime, "结束时间应该晚于开始时间");
            }
            else if (this.txtTimeLen.Value == 0)
            {
                // The error icon is attached to the unit label next to the duration box.
                errorProvider1.SetError(this.lblTimeSpan, "考试时量至少应大于0");
            }
            else if (ModeCheck())//判断所选的试卷是否可用
            {
                #region 创建考试信息

                exam = new ExamEntity();
                // A new id is generated for every add.
                exam.ExamID = Func.ShortGuid();
                exam.ExamName = ExamName = this.txtExamName.Text.Trim();
                // Both times are stored as text in the "yyyy-MM-dd HH:mm:ss" form that the edit
                // constructor converts back.
                exam.ExamStartTime = this.dtpStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                exam.ExamStopTime = this.dtpStopTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                exam.ExamTimeLength = this.txtTimeLen.Value.ToString();
                exam.ExamModeID = this.cmbModeName.SelectedValue.ToString().Trim();
                exam.ExamLoginType = "0";
                exam.TotalScore = this.eme.TotalScore;
                exam.PassScore = this.numPassScore.Value;
                exam.ExamPageType = this.cmbPageType.SelectedIndex.ToString();
                exam.ExamQuestionStore = this.eme.StoreId;
                // "0" means formal exam and "1" means practice, matching how the edit constructor
                // restores the radios.
                exam.TrainMode = rdbExamMode.Checked ? "0" : "1";
                // Recording the current user as Master lets the edit constructor allow that user
                // to edit later.
                exam.Master = SysEnv.UserId;
                exam.Option = getOptionString();
                exam.Range = getStdntRangeString();
                exam.Notice = rtxtNotice.Text;
                exam.RetryTimes = (int)numRetryTimes.Value;
                exam.GroupId = GroupId;
                exam.MinTimeLen = (int)numMinTimespan.Value;

                #endregion

                try
                {
                    //保存考试到数据库
                    // The schedule is generated only after the insert reports at least one
                    // affected row.
                    if (ExamIssueLogic.AddExamInfo(exam) > 0)
                    {
                        // The schedule uses the same range string, times and retry count that were
                        // just saved.
                        ExamIssueLogic.GenExamTime(exam.Range, exam.ExamID, exam.ExamStartTime, exam.ExamStopTime, (int)numRetryTimes.Value);
                        MessageBox.Show("考试发布成功。", "成功");
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("抱歉，考试发布失败。");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "发布失败");
                }
            }
        }

        /// <summary>
        /// Unlike btnAdd_Click, this handler runs no date or duration checks before saving. It also
        /// keeps the Master and GroupId values loaded with the entity.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (ModeCheck())//判断所选的试卷是否可用
            {

                // Reads the id the edit constructor stored in the Tag.
                exam.ExamID = this.txtExamName.Tag.ToString().Trim();
                exam.ExamName = ExamName = this.txtExamName.Text.Trim();
                exam.ExamStartTime = this.dtpStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                exam.ExamStopTime = this.dtpStopTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                exam.ExamTimeLength = this.txtTimeLen.Value.ToString();
                exam.ExamModeID = this.cmbModeName.SelectedValue.ToString().Trim();
                exam.ExamLoginType = "0";
                exam.TotalScore = this.eme.TotalScore;
                exam.PassScore = this.numPassScore.Value;
                exam.ExamPageType = this.cmbPageType.SelectedIndex.ToString();
                exam.ExamQuestionStore = this.eme.StoreId;
                exam.TrainMode = rdbExamMode.Checked ? "0":"1";
                exam.Option = getOptionString();
                exam.Range = getStdntRangeString();
                exam.Notice = rtxtNotice.Text;
                exam.RetryTimes = (int)numRetryTimes.Value;
                exam.MinTimeLen = (int)numMinTimespan.Value;

                try
                {
                    //更新考试到数据库
                    ExamIssueLogic.UpdateExamInfo(exam);

                    ExamIssueLogic.GenExamTime(exam.Range, exam.ExamID, exam.ExamStartTime, exam.ExamStopTime, (int)numRetryTimes.Value);
                    // A failure to send the refresh message is ignored, so the save is still
                    // reported as successful.
                    try
                    {
                        RequestHandler.SendMsg("PAPER", "REFRESHEXAM", new string[] { exam.ExamID });
                    }
                    catch { }
                    MessageBox.Show("保存成功。", "提示");
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "保存失败");
                }
            }
        }

        /// <summary>
        /// Builds eight 0/1 flags separated by '|', in a fixed order that setOptionFromString
        /// depends on. For example, with only "show result" and "show paper" checked it returns
        /// "1|1|0|0|0|0|0|0".
        /// </summary>
        private string getOptionString()
        {
            string ret = "";
            if (chkShowResult.Checked)ret = "1|";else ret = "0|";
            if (chkShowPaper.Checked) ret += "1|";else ret += "0|";
            if (chkDownPaper.Checked) ret += "1|"; else ret += "0|";
            if (chkAllowSeeKey.Checked) ret += "1|"; else ret += "0|";
            if (chkMonitor.Checked) ret += "1|"; else ret += "0|";
            if (chkViewErr.Checked) ret += "1|"; else ret += "0|";
            if (chkRandomOption.Checked) ret += "1|"; else ret += "0|";
            if (chkJudgeOnServer.Checked) ret += "1"; else ret += "0";
            return ret;
        }

        private void setOptionFromString(string option)
        {
            // Extra fields beyond the eighth are ignored. Missing fields leave those checkboxes at
            // their current, designer-set values.
            string[] flags = option.Split('|');
            for (int i = 0; i < flags.Length; i++)
            {
                switch (i)
                {
                    case 0: //允许考生查看成绩
                        chkShowResult.Checked = flags[i] == "1";
                        break;
                    case 1: //允许考生查看答卷
                        chkShowPaper.Checked = flags[i] == "1";

                        break;
                    case 2: //允许考生下载答卷
                        chkDownPaper.Checked = flags[i] == "1";
                        break;
                    case 3: //允许考生查看答案
                        chkAllowSeeKey.Checked = flags[i] == "1";
                        break;
                    case 4://是否开启视频监控
                        chkMonitor.Checked = flags[i] == "1";
                        break;
                    case 5://允许考生查看错题
                        chkViewErr.Checked = flags[i] == "1";
                        break;
                    case 6://选择题打乱选项顺序显示
                        chkRandomOption.Checked = flags[i] == "1";
                        break;
                    case 7://统一在服务器判卷
                        chkJudgeOnServer.Checked = flags[i] == "1";
                        break;
                }
            }
        }

        private void btnReset_Click(object sender, System.EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so without IsDirty the
            // dialog returns Cancel.
            if(IsDirty)
                DialogResult = DialogResult.OK;
            Close ();
        }

        private void txtExamInfoTimeLength_ValueChanged(object sender, System.EventArgs e)
        {
            // Clears or sets the same error the add handler uses, so the icon tracks the value as
            // it changes.
            if (this.txtTimeLen.Value > 0) errorProvider1.SetError(this.lblTimeSpan, "");
            else errorProvider1.SetError(this.lblTimeSpan, "考试时量至少应大于0");
        }

        /// <summary>
        /// Both radios share this handler, so it runs for each radio whose state changes. Exam mode
        /// clears and locks the key hint and forces the pass score to 0; practice unlocks both
        /// controls.
        /// </summary>
        private void rdbExamMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbExamMode.Checked)//如果是考试模式
                {
                    chkAllowSeeKey.Checked = false;
                    chkAllowSeeKey.Enabled = false;
                    numPassScore.Value = 0;
                    numPassScore.Enabled = false;
                }
                else
                {
                    chkAllowSeeKey.Enabled = true;
                    numPassScore.Enabled = true;
                }
            }
            catch { }
            
        }

        private void chkShowPaper_CheckedChanged(object sender, EventArgs e)
        {
            // Downloading is offered only while viewing the paper is allowed, and turning viewing
            // off also clears download.
            chkDownPaper.Enabled = chkShowPaper.Checked;
            if (!chkDownPaper.Enabled) chkDownPaper.Checked = false;
        }

        /// <summary>
        /// On a direct check or uncheck, setChild pushes the state to the children, each of which
        /// cascades further through this same handler. setParent then updates the ancestors.
        /// Resetting check afterwards means the next event cascades normally again.
        /// </summary>
        private void tvGroup_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!check) setChild(e.Node);
            setParent(e.Node);
            check = false;
        }

        private void setChild(TreeNode node)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                tn.Checked = node.Checked;
            }
            // This flag is set last so that a parent change made by the following setParent call
            // does not overwrite the siblings. For example, unchecking A1 unchecks its parent A
            // but leaves A2 checked.
            check = true;
        }

        private void setParent(TreeNode node)
        {
            if (node.Parent != null)
            {
                // Checking a node marks its parent only once all siblings are checked; unchecking
                // always unchecks the parent. The parent's own AfterCheck then carries the change
                // further up.
                if (node.Checked)
                {
                    foreach (TreeNode tn in node.Parent.Nodes)
                    {
                        if (!tn.Checked)
                            return;
                    }
                }
                node.Parent.Checked = node.Checked;
            }
        }

        private void btnFindGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Searches only below the root, so the root itself is never highlighted.
                if(txtKey.Text.Trim()!=string.Empty)
                {
                    TreeViewFindNode(tvGroup.Nodes[0], txtKey.Text.Trim());
                }
            }
            catch { }
        }

        /// <summary>
        /// Colors every node in the subtree orange on a substring match and white otherwise. The
        /// text includes the member count, so a key such as "30" also matches "一班 (30人)".
        /// </summary>
        private void TreeViewFindNode(TreeNode node, string txt)
        {
            foreach (TreeNode tn in node.Nodes)
            {
                if (tn.Text.Contains(txt))
                    tn.BackColor = Color.Orange;
                else
                    tn.BackColor = Color.White;
                TreeViewFindNode(tn, txt);
            }
        }

        /// <summary>
        /// Returns every node below the given one to a white background.
        /// </summary>
        private void TreeViewResetColor(TreeNode node)
        {
            foreach (TreeNode tn in node.Nodes)
            {                  
                tn.BackColor = Color.White;
                TreeViewResetColor(tn);
            }
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The highlight is recomputed on every keystroke, and clearing the box removes it.
                if (txtKey.Text.Trim() != string.Empty)
                {
                    TreeViewFindNode(tvGroup.Nodes[0], txtKey.Text.Trim());
                }
                else
                {
                    TreeViewResetColor(tvGroup.Nodes[0]);
                }
            }
            catch { }
        }

        private void chkMonitor_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void chkMonitor_Click(object sender, EventArgs e)
        {
           
        }

        private void chkJudgeOnServer_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer state matches exam mode, the default: btnAdd and btnUpdate start disabled,
        /// btnUpdate hidden, and the pass score and key hint disabled. The tree's placeholder node
        /// is replaced by BindGroup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("分组");
            this.btnReset = new System.Windows.Forms.Button();
            this.txtTimeLen = new System.Windows.Forms.NumericUpDown();
            this.dtpStopTime = new System.Windows.Forms.DateTimePicker();
            this.txtExamName = new System.Windows.Forms.TextBox();
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.cmbPageType = new System.Windows.Forms.ComboBox();
            this.cmbModeName = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.rdbTrainMode = new System.Windows.Forms.RadioButton();
            this.rdbExamMode = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkJudgeOnServer = new System.Windows.Forms.CheckBox();
            this.chkMonitor = new System.Windows.Forms.CheckBox();
            this.grpBox2 = new System.Windows.Forms.GroupBox();
            this.grpBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkDownPaper = new System.Windows.Forms.CheckBox();
            this.rtxtNotice = new System.Windows.Forms.RichTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.numPersonTimes = new System.Windows.Forms.NumericUpDown();
            this.tvGroup = new System.Windows.Forms.TreeView();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numRetryTimes = new System.Windows.Forms.NumericUpDown();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numMinTimespan = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numPassScore = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.chkShowResult = new System.Windows.Forms.CheckBox();
            this.chkAllowSeeKey = new System.Windows.Forms.CheckBox();
            this.chkRandomOption = new System.Windows.Forms.CheckBox();
            this.chkShowPaper = new System.Windows.Forms.CheckBox();
            this.chkViewErr = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpBox2.SuspendLayout();
            this.grpBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPersonTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinTimespan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassScore)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnReset.Location = new System.Drawing.Point(331, 335);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(72, 23);
            this.btnReset.TabIndex = 109;
            this.btnReset.Text = "取消(&C)";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtTimeLen
            // 
            this.txtTimeLen.Location = new System.Drawing.Point(97, 86);
            this.txtTimeLen.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtTimeLen.Name = "txtTimeLen";
            this.txtTimeLen.Size = new System.Drawing.Size(92, 21);
            this.txtTimeLen.TabIndex = 108;
            this.txtTimeLen.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.txtTimeLen.ValueChanged += new System.EventHandler(this.txtExamInfoTimeLength_ValueChanged);
            // 
            // dtpStopTime
            // 
            this.dtpStopTime.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStopTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpStopTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStopTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStopTime.Location = new System.Drawing.Point(330, 53);
            this.dtpStopTime.Name = "dtpStopTime";
            this.dtpStopTime.Size = new System.Drawing.Size(192, 23);
            this.dtpStopTime.TabIndex = 98;
            this.dtpStopTime.ValueChanged += new System.EventHandler(this.dtpExamInfoStartTime_ValueChanged);
            // 
            // txtExamName
            // 
            this.txtExamName.BackColor = System.Drawing.Color.White;
            this.txtExamName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtExamName.Location = new System.Drawing.Point(97, 20);
            this.txtExamName.MaxLength = 60;
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new System.Drawing.Size(425, 23);
            this.txtExamName.TabIndex = 96;
            this.txtExamName.TextChanged += new System.EventHandler(this.txtExamInfoName_TextChanged);
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.AutoSize = true;
            this.lblTimeSpan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimeSpan.Location = new System.Drawing.Point(195, 90);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(59, 12);
            this.lblTimeSpan.TabIndex = 106;
            this.lblTimeSpan.Text = "分钟/每场";
            this.lblTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStartTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpStartTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStartTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpStartTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(97, 53);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(181, 23);
            this.dtpStartTime.TabIndex = 103;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpExamInfoStartTime_ValueChanged);
            // 
            // cmbPageType
            // 
            this.cmbPageType.BackColor = System.Drawing.Color.White;
            this.cmbPageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPageType.Items.AddRange(new object[] {
            "动态随机组卷",
            "固化试卷抽取"});
            this.cmbPageType.Location = new System.Drawing.Point(97, 62);
            this.cmbPageType.Name = "cmbPageType";
            this.cmbPageType.Size = new System.Drawing.Size(425, 21);
            this.cmbPageType.TabIndex = 105;
            // 
            // cmbModeName
            // 
            this.cmbModeName.BackColor = System.Drawing.Color.White;
            this.cmbModeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModeName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbModeName.Location = new System.Drawing.Point(97, 25);
            this.cmbModeName.Name = "cmbModeName";
            this.cmbModeName.Size = new System.Drawing.Size(425, 21);
            this.cmbModeName.TabIndex = 100;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(27, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 95;
            this.label10.Text = "考试名称：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(27, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 104;
            this.label3.Text = "出卷方式：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(27, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 99;
            this.label6.Text = "考试时量：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(27, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 97;
            this.label7.Text = "考试时间：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(27, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 101;
            this.label8.Text = "所用试卷：";
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(251, 334);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 24);
            this.btnAdd.TabIndex = 102;
            this.btnAdd.Text = "确定(&S)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdate.Location = new System.Drawing.Point(251, 334);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(72, 24);
            this.btnUpdate.TabIndex = 107;
            this.btnUpdate.Text = "确定(&S)";
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // rdbTrainMode
            // 
            this.rdbTrainMode.AutoSize = true;
            this.rdbTrainMode.Location = new System.Drawing.Point(185, 120);
            this.rdbTrainMode.Name = "rdbTrainMode";
            this.rdbTrainMode.Size = new System.Drawing.Size(71, 16);
            this.rdbTrainMode.TabIndex = 111;
            this.rdbTrainMode.TabStop = true;
            this.rdbTrainMode.Text = "日常练习";
            this.toolTip1.SetToolTip(this.rdbTrainMode, "练习模式下，考生第二次考试将以第一次考试出错的题目为主，并且需要连续三次考试正确，出错题目才会退出出题范围。");
            this.rdbTrainMode.UseVisualStyleBackColor = true;
            this.rdbTrainMode.CheckedChanged += new System.EventHandler(this.rdbExamMode_CheckedChanged);
            // 
            // rdbExamMode
            // 
            this.rdbExamMode.AutoSize = true;
            this.rdbExamMode.Checked = true;
            this.rdbExamMode.Location = new System.Drawing.Point(97, 120);
            this.rdbExamMode.Name = "rdbExamMode";
            this.rdbExamMode.Size = new System.Drawing.Size(71, 16);
            this.rdbExamMode.TabIndex = 110;
            this.rdbExamMode.TabStop = true;
            this.rdbExamMode.Text = "正式考试";
            this.toolTip1.SetToolTip(this.rdbExamMode, "正常考试模式，随机出题。");
            this.rdbExamMode.UseVisualStyleBackColor = true;
            this.rdbExamMode.CheckedChanged += new System.EventHandler(this.rdbExamMode_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(51, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "模式：";
            // 
            // chkJudgeOnServer
            // 
            this.chkJudgeOnServer.AutoSize = true;
            this.chkJudgeOnServer.Location = new System.Drawing.Point(40, 96);
            this.chkJudgeOnServer.Name = "chkJudgeOnServer";
            this.chkJudgeOnServer.Size = new System.Drawing.Size(120, 16);
            this.chkJudgeOnServer.TabIndex = 149;
            this.chkJudgeOnServer.Text = "统一在服务器判卷";
            this.toolTip1.SetToolTip(this.chkJudgeOnServer, "当有操作题时，如果考生机器的office环境不符合要求，需开启");
            this.chkJudgeOnServer.UseVisualStyleBackColor = true;
            this.chkJudgeOnServer.Click += new System.EventHandler(this.chkJudgeOnServer_Click);
            // 
            // chkMonitor
            // 
            this.chkMonitor.AutoSize = true;
            this.chkMonitor.Location = new System.Drawing.Point(40, 61);
            this.chkMonitor.Name = "chkMonitor";
            this.chkMonitor.Size = new System.Drawing.Size(96, 16);
            this.chkMonitor.TabIndex = 148;
            this.chkMonitor.Text = "开启视频抓拍";
            this.toolTip1.SetToolTip(this.chkMonitor, "在考试时通过摄像头抓拍考生头像。对机器性能要求较高。");
            this.chkMonitor.UseVisualStyleBackColor = true;
            this.chkMonitor.Click += new System.EventHandler(this.chkMonitor_Click);
            // 
            // grpBox2
            // 
            this.grpBox2.Controls.Add(this.cmbModeName);
            this.grpBox2.Controls.Add(this.cmbPageType);
            this.grpBox2.Controls.Add(this.label8);
            this.grpBox2.Controls.Add(this.label3);
            this.grpBox2.Location = new System.Drawing.Point(15, 168);
            this.grpBox2.Name = "grpBox2";
            this.grpBox2.Size = new System.Drawing.Size(556, 99);
            this.grpBox2.TabIndex = 119;
            this.grpBox2.TabStop = false;
            // 
            // grpBox1
            // 
            this.grpBox1.Controls.Add(this.label5);
            this.grpBox1.Controls.Add(this.txtExamName);
            this.grpBox1.Controls.Add(this.dtpStartTime);
            this.grpBox1.Controls.Add(this.lblTimeSpan);
            this.grpBox1.Controls.Add(this.label1);
            this.grpBox1.Controls.Add(this.rdbExamMode);
            this.grpBox1.Controls.Add(this.label7);
            this.grpBox1.Controls.Add(this.rdbTrainMode);
            this.grpBox1.Controls.Add(this.dtpStopTime);
            this.grpBox1.Controls.Add(this.label6);
            this.grpBox1.Controls.Add(this.label10);
            this.grpBox1.Controls.Add(this.txtTimeLen);
            this.grpBox1.Location = new System.Drawing.Point(15, 8);
            this.grpBox1.Name = "grpBox1";
            this.grpBox1.Size = new System.Drawing.Size(557, 155);
            this.grpBox1.TabIndex = 121;
            this.grpBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(297, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 109;
            this.label5.Text = "--";
            // 
            // chkDownPaper
            // 
            this.chkDownPaper.AutoSize = true;
            this.chkDownPaper.Enabled = false;
            this.chkDownPaper.Location = new System.Drawing.Point(40, 235);
            this.chkDownPaper.Name = "chkDownPaper";
            this.chkDownPaper.Size = new System.Drawing.Size(120, 16);
            this.chkDownPaper.TabIndex = 13;
            this.chkDownPaper.Text = "允许考生下载答卷";
            this.chkDownPaper.UseVisualStyleBackColor = true;
            this.chkDownPaper.Visible = false;
            // 
            // rtxtNotice
            // 
            this.rtxtNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxtNotice.Location = new System.Drawing.Point(14, 12);
            this.rtxtNotice.Name = "rtxtNotice";
            this.rtxtNotice.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtxtNotice.Size = new System.Drawing.Size(559, 261);
            this.rtxtNotice.TabIndex = 0;
            this.rtxtNotice.Text = "(无)";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(26, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(595, 305);
            this.tabControl1.TabIndex = 124;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.grpBox1);
            this.tabPage1.Controls.Add(this.grpBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(587, 279);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本设置";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.txtKey);
            this.tabPage2.Controls.Add(this.numPersonTimes);
            this.tabPage2.Controls.Add(this.tvGroup);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.numRetryTimes);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(587, 279);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "考生范围";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(385, 257);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 145;
            this.label13.Text = "搜索分组:";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(450, 253);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(131, 21);
            this.txtKey.TabIndex = 144;
            this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            // 
            // numPersonTimes
            // 
            this.numPersonTimes.Location = new System.Drawing.Point(256, 253);
            this.numPersonTimes.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPersonTimes.Name = "numPersonTimes";
            this.numPersonTimes.Size = new System.Drawing.Size(51, 21);
            this.numPersonTimes.TabIndex = 143;
            this.numPersonTimes.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPersonTimes.Visible = false;
            // 
            // tvGroup
            // 
            this.tvGroup.CheckBoxes = true;
            this.tvGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvGroup.ItemHeight = 20;
            this.tvGroup.Location = new System.Drawing.Point(3, 3);
            this.tvGroup.Name = "tvGroup";
            treeNode2.Name = "节点0";
            treeNode2.Tag = "All";
            treeNode2.Text = "分组";
            this.tvGroup.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.tvGroup.Size = new System.Drawing.Size(581, 246);
            this.tvGroup.TabIndex = 141;
            this.tvGroup.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGroup_AfterCheck);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(161, 257);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 140;
            this.label12.Text = "每场考试人数：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label12.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(6, 257);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 140;
            this.label2.Text = "每人考试机会：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRetryTimes
            // 
            this.numRetryTimes.Location = new System.Drawing.Point(98, 253);
            this.numRetryTimes.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numRetryTimes.Name = "numRetryTimes";
            this.numRetryTimes.Size = new System.Drawing.Size(46, 21);
            this.numRetryTimes.TabIndex = 139;
            this.numRetryTimes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.chkJudgeOnServer);
            this.tabPage3.Controls.Add(this.chkMonitor);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.numMinTimespan);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.numPassScore);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.chkShowResult);
            this.tabPage3.Controls.Add(this.chkAllowSeeKey);
            this.tabPage3.Controls.Add(this.chkRandomOption);
            this.tabPage3.Controls.Add(this.chkShowPaper);
            this.tabPage3.Controls.Add(this.chkViewErr);
            this.tabPage3.Controls.Add(this.chkDownPaper);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(587, 279);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "控制选项";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label15.Location = new System.Drawing.Point(161, 97);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(389, 12);
            this.label15.TabIndex = 151;
            this.label15.Text = "（仅对于操作题，当考试终端未安装office或版本不完整，应选择此项）";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label16.Location = new System.Drawing.Point(161, 132);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(257, 12);
            this.label16.TabIndex = 150;
            this.label16.Text = "（将单选、多选题的选项，随机打乱显示顺序）";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label14.Location = new System.Drawing.Point(161, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(365, 12);
            this.label14.TabIndex = 150;
            this.label14.Text = "（在考试过程中随机抓取三幅照片，并嵌入到试卷中供查看、打印）";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(345, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 147;
            this.label4.Text = "分钟";
            // 
            // numMinTimespan
            // 
            this.numMinTimespan.Location = new System.Drawing.Point(291, 177);
            this.numMinTimespan.Name = "numMinTimespan";
            this.numMinTimespan.Size = new System.Drawing.Size(51, 21);
            this.numMinTimespan.TabIndex = 146;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(204, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 145;
            this.label9.Text = "最短交卷时间：";
            // 
            // numPassScore
            // 
            this.numPassScore.Enabled = false;
            this.numPassScore.Location = new System.Drawing.Point(125, 177);
            this.numPassScore.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPassScore.Name = "numPassScore";
            this.numPassScore.Size = new System.Drawing.Size(51, 21);
            this.numPassScore.TabIndex = 142;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 181);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 141;
            this.label11.Text = "最低交卷分数：";
            // 
            // chkShowResult
            // 
            this.chkShowResult.AutoSize = true;
            this.chkShowResult.Checked = true;
            this.chkShowResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowResult.Location = new System.Drawing.Point(40, 23);
            this.chkShowResult.Name = "chkShowResult";
            this.chkShowResult.Size = new System.Drawing.Size(120, 16);
            this.chkShowResult.TabIndex = 137;
            this.chkShowResult.Text = "允许考生查看成绩";
            this.chkShowResult.UseVisualStyleBackColor = true;
            // 
            // chkAllowSeeKey
            // 
            this.chkAllowSeeKey.AutoSize = true;
            this.chkAllowSeeKey.Enabled = false;
            this.chkAllowSeeKey.Location = new System.Drawing.Point(382, 23);
            this.chkAllowSeeKey.Name = "chkAllowSeeKey";
            this.chkAllowSeeKey.Size = new System.Drawing.Size(108, 16);
            this.chkAllowSeeKey.TabIndex = 140;
            this.chkAllowSeeKey.Text = "练习时提示答案";
            this.chkAllowSeeKey.UseVisualStyleBackColor = true;
            // 
            // chkRandomOption
            // 
            this.chkRandomOption.AutoSize = true;
            this.chkRandomOption.Location = new System.Drawing.Point(40, 131);
            this.chkRandomOption.Name = "chkRandomOption";
            this.chkRandomOption.Size = new System.Drawing.Size(108, 16);
            this.chkRandomOption.TabIndex = 139;
            this.chkRandomOption.Text = "选择题打乱选项";
            this.chkRandomOption.UseVisualStyleBackColor = true;
            // 
            // chkShowPaper
            // 
            this.chkShowPaper.AutoSize = true;
            this.chkShowPaper.Checked = true;
            this.chkShowPaper.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowPaper.Location = new System.Drawing.Point(206, 23);
            this.chkShowPaper.Name = "chkShowPaper";
            this.chkShowPaper.Size = new System.Drawing.Size(120, 16);
            this.chkShowPaper.TabIndex = 138;
            this.chkShowPaper.Text = "允许考生查看答卷";
            this.chkShowPaper.UseVisualStyleBackColor = true;
            // 
            // chkViewErr
            // 
            this.chkViewErr.AutoSize = true;
            this.chkViewErr.Checked = true;
            this.chkViewErr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkViewErr.Location = new System.Drawing.Point(396, 235);
            this.chkViewErr.Name = "chkViewErr";
            this.chkViewErr.Size = new System.Drawing.Size(120, 16);
            this.chkViewErr.TabIndex = 13;
            this.chkViewErr.Text = "允许考生查看错题";
            this.chkViewErr.UseVisualStyleBackColor = true;
            this.chkViewErr.Visible = false;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.rtxtNotice);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(587, 279);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "考试须知";
            // 
            // DlgExamIssue
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnReset;
            this.ClientSize = new System.Drawing.Size(646, 378);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgExamIssue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发布考试";
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpBox2.ResumeLayout(false);
            this.grpBox2.PerformLayout();
            this.grpBox1.ResumeLayout(false);
            this.grpBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPersonTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinTimespan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassScore)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
