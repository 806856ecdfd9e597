/*
 * The form lists one store's questions in a grid and lets the user add, edit, import, copy, cut,
 * find, delete and export them. The user narrows the list by question type (the selected tab),
 * knowledge point (the tree on the left), difficulty (a toolbar combo) or a keyword. LoadData
 * reads the whole store into dsQuestion. dvQuestion, a view over its Store_Questions table, feeds
 * the grid, and each filter change rebuilds the view's RowFilter from questionType, KownFilter and
 * EasyFilter. After store-side changes such as adding, importing or editing knowledge points,
 * LoadData runs and then BindKownPoint, in that order, because BindKownPoint reads the table
 * LoadData has just replaced. Grid rows are mapped back to data rows by dvQuestion[gridIndex].Row,
 * which assumes the grid shows the view's rows in view order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    public class FmQuestionEditor : Form
    {
        /// <summary>
        /// Store reads and writes in this form go through this object, except the drag-and-drop
        /// import, which creates its own QuestionBll.
        /// </summary>
        private QuestionBll store;
        /// <summary>
        /// Holds the entity built most recently by BindQuesEntity, QuestionCopy, QuestionCut or
        /// LocalMemoryUpdate, whichever of them ran last.
        /// </summary>
        private QuestionEntity question;
        /// <summary>
        /// Set once in the constructor and passed to every store call as the store being edited.
        /// </summary>
        private string StoreId;
        /// <summary>
        /// Replaced on each LoadData; the code reads its Store_Questions, Store_KownPoint and
        /// Store_OprateStep tables.
        /// </summary>
        private DataSet dsQuestion;
        /// <summary>
        /// The grid's data source. Grid row indexes are positions in this view, so a filter change
        /// also changes which data row an index refers to.
        /// </summary>
        private DataView dvQuestion;
        private TabPage tplCalking;
        private TabPage tplMany;
        private TabPage tplOprateStep;
        private ToolTip toolTip1;
        private TabPage tplJudge;
        private TabControl tabQuestion;
        private TabPage tplSingle;
        private DataGridView dgvQuestion;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mniFind;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mniDelete;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mniCopy;
        private ToolStripMenuItem mniCut;
        private Panel panel7;
        private RichTextBox richTextBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel9;
        private CheckBox checkBox1;
        private Label label2;
        private Panel panel10;
        private RadioButton radioButton1;
        private TextBox textBox1;
        private RadioButton radioButton2;
        private TextBox textBox2;
        private RadioButton radioButton3;
        private TextBox textBox3;
        private RadioButton radioButton4;
        private TextBox textBox4;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel11;
        private CheckBox checkBox2;
        private Label label3;
        private Panel panel12;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private RadioButton radioButton11;
        private RadioButton radioButton12;
        private Panel panel13;
        private CheckBox checkBox3;
        private Label label7;
        private Panel panel14;
        private RadioButton radioButton13;
        private RadioButton radioButton14;
        private RadioButton radioButton15;
        private Button button1;
        private TextBox textBox5;
        private Label label8;
        private Label label9;
        private TabPage tpApply;
        private MenuStrip menuStrip1;
        private ToolStripButton tBtnAdd;
        private ToolStripButton tBtnImport;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tBtnEdit;
        private ToolStripButton tBtnCopy;
        private ToolStripButton tBtnDel;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tBtnCut;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tBtnExport;
        private ToolStripComboBox cmbSearchKey;
        private ToolStripMenuItem xiaozuToolStripMenuItem;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox cmbEasy;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mniSetKown;
        private ToolStripMenuItem mniSetEasy;
        private TabPage tpInput;
        /// <summary>
        /// Type code of the selected tab, "1" to "7". It starts at "1" because the single-choice
        /// tab is the first page selected.
        /// </summary>
        private string questionType = "1";
        /// <summary>
        /// Either empty or a fragment such as " and KnowRange = 'K1'" that is appended to the row
        /// filter. FilterCode extracts the quoted code from it again.
        /// </summary>
        private string KownFilter = "";
        /// <summary>
        /// Empty, an EasyLevel fragment carrying a quoted code, or an ErrTimes fragment that has no
        /// quoted code.
        /// </summary>
        private string EasyFilter = "";
        private Panel pnlType;
        private TreeView tvKnow;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem mniAddKnow;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mniDelKnow;
        private ToolStripMenuItem mniRenKnow;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components = null;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColDiscript;
        private DataGridViewTextBoxColumn ColX1;
        private DataGridViewTextBoxColumn ColX2;
        private DataGridViewTextBoxColumn ColX3;
        private DataGridViewTextBoxColumn ColX4;
        private DataGridViewTextBoxColumn ColX5;
        private DataGridViewTextBoxColumn ColX6;
        private DataGridViewTextBoxColumn ColAnswer;
        private DataGridViewTextBoxColumn ColAnalytic;
        private DataGridViewComboBoxColumn colKown;
        private DataGridViewComboBoxColumn colLevel;
        private DataGridViewTextBoxColumn ColFile;
        private DataGridViewTextBoxColumn ColRepeatFlag;
        private Panel panel1;
        private Label btnAddKnow;
        private Label btnDelKnow;
        private Label btnSetKown;
        /// <summary>
        /// After BindKownPoint this table has an extra first row with DM "" and MC "(无)". The extra
        /// row lets the knowledge combo column show questions that have an empty KnowRange.
        /// </summary>
        private DataTable tblKown = null;//当前知道知识点
        /// <summary>
        /// Kept as a field so that BindQuesEntity, called by the move handlers, can push the newly
        /// current row into the open dialog.
        /// </summary>
        private DlgQuestionEditor dlgEditor = null;//对话框

        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="_storeId"></param>
        public FmQuestionEditor(string _storeId)
        {
            // Must run first, because every later step uses the grid, tree and combo controls it
            // creates.
            InitializeComponent();
            store = new QuestionBll();
            // When Authorize is non-empty and its third character is not '1', the text-input and
            // operation tabs are removed. The user then cannot reach the tabs that set
            // questionType to "5" or "7".
            if (SysEnv.Authorize != string.Empty && SysEnv.Authorize[2] != '1')
            {
                tabQuestion.TabPages.Remove(tpInput);
                tabQuestion.TabPages.Remove(tplOprateStep);
            }
            // StoreId must be set before LoadData, which reads the store by this id.
            StoreId = _storeId;
            // Order matters. BindKownPoint and the grid columns need the tables that LoadData
            // fills.
            LoadData();
            BindKownPoint();
            BindEasyLevel();
        }

        /// <summary>
        /// 绑定子节点
        /// </summary>
        /// <param name="node"></param>
        private void BindChildNode(TreeNode node)
        {
            // Adds as children every row whose ParentId equals this node's Tag, then recurses into
            // each child, so the whole subtree is built depth-first. The recursion ends at rows
            // that have no children.
            DataRow[] rows = tblKown.Select(string.Format("ParentId='{0}'", node.Tag.ToString()));
            foreach (DataRow r in rows)
            {
                TreeNode n = new TreeNode();
                n.Tag = r["GroupId"].ToString();
                // A blank or whitespace-only name is shown as "(空)" so the node still has visible
                // text.
                n.Text = r["GroupName"].ToString().Trim() == string.Empty ? "(空)" : r["GroupName"].ToString().Trim();
                n.ImageIndex = 1;
                n.SelectedImageIndex = 1;
                node.Nodes.Add(n);
                BindChildNode(n);
            }
        }

        /// <summary>
        /// 载入数据,初始化
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Reads the whole store again. Any unsaved local rows are replaced by what the
                // store returns.
                dsQuestion = store.ReadQuestionList(StoreId);
                dvQuestion = new DataView(dsQuestion.Tables["Store_Questions"]);
                // Reapplies the current filters so a reload keeps the view the user had. Example:
                // questionType "2", KownFilter " and KnowRange = 'K1'" and an empty EasyFilter
                // give "QuesType = '2' and KnowRange = 'K1'".
                dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;
                // With automatic columns off, only the designer columns appear, each bound through
                // its DataPropertyName.
                dgvQuestion.AutoGenerateColumns = false;
                dgvQuestion.DataSource = dvQuestion;
                // Marks every loaded row as unchanged, so later local edits are the only pending
                // changes in the set.
                dsQuestion.AcceptChanges();
                tblKown = dsQuestion.Tables["Store_KownPoint"];
            }
            catch (Exception err)
            {
                // On failure the error is shown and the fields keep whatever they held before.
                MessageBox.Show(err.Message, "题目加载失败");
            }
        }

        /// <summary>
        /// 绑定知识点
        /// </summary>
        private void BindKownPoint()
        {
            tblKown = dsQuestion.Tables["Store_KownPoint"];
            // The copy is taken before the "(无)" row is inserted, so the tree lists only real
            // knowledge points.
            DataTable dtMain = tblKown.Copy();
            DataRow r = tblKown.NewRow();
            r["DM"] = "";
            r["MC"] = "(无)";
            // The blank row goes in at index 0. A combo cell whose KnowRange is "" then displays
            // "(无)" and does not hit a lookup error.
            tblKown.Rows.InsertAt(r, 0);
            // Accepting here stops the inserted placeholder from counting as a pending added row.
            tblKown.AcceptChanges();
            //绑定知识点节点
            colKown.DisplayMember = "MC";
            colKown.ValueMember = "DM";
            colKown.DataSource = tblKown;
            //树状: 知识点 
            tvKnow.Nodes.Clear();
            TreeNode root = new TreeNode();
            // The root is the only level-0 node. tvKnow_AfterSelect and contextMenuStrip2_Opening
            // treat level 0 as "no knowledge point".
            root.Tag = "root";
            root.Text = "知识点";
            root.ImageIndex = 0;
            // The tree is flat: one node per knowledge point directly under the root, tagged with
            // DM and titled with MC.
            foreach (DataRow dr in dtMain.Rows)
            {
                TreeNode node = new TreeNode();
                node.Tag = dr["DM"].ToString();
                node.Text = dr["MC"].ToString();
                root.Nodes.Add(node);
            }
            tvKnow.Nodes.Add(root);
            tvKnow.ExpandAll();
        }

        /// <summary>
        /// 绑定难易度
        /// </summary>
        private void BindEasyLevel()
        {
            // The grid column and the toolbar combo are both bound to lists from
            // Func.getEasyLevel, using the same display and value members.
            colLevel.DisplayMember = "TextField";
            colLevel.ValueMember = "ValueField";
            colLevel.DataSource = Func.getEasyLevel();

            //难度筛选
            cmbEasy.ComboBox.DisplayMember = "TextField";
            cmbEasy.ComboBox.ValueMember = "ValueField";
            cmbEasy.ComboBox.DataSource = Func.getEasyLevel();
        }

        /// <summary>
        /// 选择要编辑的题型
        /// </summary>
        private void tabQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only one grid exists. Adding it to the selected page's Controls moves it there from
            // its previous parent, so each tab shows the same grid with a different filter.
            if (tabQuestion.SelectedTab == tplSingle)
            {
                questionType = "1";
                tplSingle.Controls.Add(dgvQuestion);
            }
            else if (tabQuestion.SelectedTab == tplMany)
            {
                questionType = "2";
                tplMany.Controls.Add(dgvQuestion);
            }
            else if (tabQuestion.SelectedTab == tplJudge)
            {
                questionType = "3";
                tplJudge.Controls.Add(dgvQuestion);
            }
            else if (tabQuestion.SelectedTab == tplCalking)
            {
                questionType = "4";
                tplCalking.Controls.Add(dgvQuestion);
            }
            else if (tabQuestion.SelectedTab == tplOprateStep)
            {
                tplOprateStep.Controls.Add(dgvQuestion);
                questionType = "5";
            }
            else if (tabQuestion.SelectedTab == tpApply)
            {
                questionType = "6";
                tpApply.Controls.Add(dgvQuestion);
            }
            else if (tabQuestion.SelectedTab == tpInput)
            {
                questionType = "7";
                tpInput.Controls.Add(dgvQuestion);
            }
            // Rebuilds the filter from the type, knowledge and difficulty parts. A keyword or Find
            // filter that was active is dropped.
            dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;

            //修改gridview标题
            LayoutGridViewColumnText();
        }

        /// <summary>
        /// 根据题型, 调整 gridview 的内容和显示方式
        /// </summary>
        private void LayoutGridViewColumnText()
        {
            // The answer, knowledge point and file columns and the A header are reset here because
            // type 7 changes them. Every other case relies on these defaults.
            ColAnswer.Visible = colKown.Visible = ColFile.Visible = true;
            ColX1.HeaderText = "选项A";
            // A code that matches no case keeps the defaults set just above. Example: for "4" the
            // first option column is relabelled 顺序要求 and the other option columns are hidden.
            switch (questionType)
            {
                case "1"://单选
                    ColX6.Visible = ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = true;
                    ColFile.Visible = true;
                    break;
                case "2"://多选
                    ColX6.Visible = ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = true;
                    ColFile.Visible = true;
                    break;
                case "3"://判断
                    ColFile.Visible = true;
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = false;
                    break;
                case "4"://填空
                    ColX1.HeaderText = "顺序要求";
                    ColFile.Visible = ColX1.Visible = true;
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = false;
                    break;
                case "5"://操作题
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = false;
                    ColFile.Visible = true;
                    break;
                // This case leaves ColFile alone, so the file column keeps the visible default set
                // before the switch.
                case "6"://简答
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = false;
                    break;
                // Text-input questions reuse the first option column for the time requirement and
                // hide the answer, knowledge point and file columns.
                case "7"://文字录入
                    ColX1.HeaderText = "时间要求";
                    ColX1.Visible = true;
                    ColX6.Visible = ColFile.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = colKown.Visible = ColAnswer.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// gridview 的序号列
        /// </summary>
        private void dgvQuestion_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the row number in the row header, right-aligned, in a rectangle 4 pixels
            // narrower than the header. The number is RowIndex + 1, so it counts rows as currently
            // filtered, not question ids.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvQuestion.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dgvQuestion.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvQuestion.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>
        /// 新增题目
        /// </summary>
        private void tBtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the current type code. The three handlers let it write results
                // into the local dataset and step through the grid.
                dlgEditor = new DlgQuestionEditor(StoreId, questionType);
                dlgEditor.doRefresh += new DlgQuestionEditor.QuestionRefreshHandler(LocalMemoryUpdate);
                dlgEditor.doMoveNext += new DlgQuestionEditor.MoveNextHandler(dlgEditor_doMoveNext);
                dlgEditor.doMovePrev += new DlgQuestionEditor.MovePrevHandler(dlgEditor_doMovePrev);
                // Only an OK result (a question added or a knowledge point changed) reloads the
                // questions and knowledge points from the store. Any other result keeps the grid
                // as it is.
                if (dlgEditor.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                    BindKownPoint();
                }
                // The dialog is disposed after either result. dlgEditor still refers to it, which
                // is why BindQuesEntity checks Visible.
                dlgEditor.Dispose();
            }
            catch (Exception err)
            {
                // The exception's stack trace goes into a local that is never used, so a failure
                // here shows nothing to the user.
                string s=err.StackTrace;
            }
        }

        /// <summary>
        /// 导入题目
        /// </summary>
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            // Passes the codes of the active filters. Example: KownFilter " and KnowRange = 'K7'"
            // gives "K7", and the ErrTimes difficulty filter gives "".
            DlgImportQuestion dlgImport = new DlgImportQuestion(StoreId, FilterCode(KownFilter), FilterCode(EasyFilter));
            if (dlgImport.ShowDialog() == DialogResult.OK)
            {
                // 导入可能带来新的知识点
                LoadData();
                BindKownPoint();
            }
        }

        /// <summary>
        /// 筛选片段中的代码：" and KnowRange = 'K'" → "K"；没有代码的片段（易错题）为空
        /// </summary>
        private static string FilterCode(string filter)
        {
            // Takes the text between the first and last single quotes. Example: " and EasyLevel =
            // '2'" has quotes at 16 and 18, so the result is the one character at 17, "2". An
            // empty filter has no quote and returns "".
            int start = filter.IndexOf('\'');
            return start < 0 ? string.Empty : filter.Substring(start + 1, filter.LastIndexOf('\'') - start - 1);
        }

        /// <summary>
        /// 删除题目
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Rows are deleted only with a selection and after the user answers Yes.
            int count = this.dgvQuestion.SelectedRows.Count;
            if (count > 0)
            {
                if (MessageBox.Show("您确定要删除选中的题目吗？", "询问",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int err = 0;
                    foreach (DataGridViewRow r in dgvQuestion.SelectedRows)
                    {
                        // The grid row index is turned into a view position to reach the
                        // underlying data row.
                        DataRow dr = dvQuestion[r.Index].Row;
                        // The store is asked first. The local row is marked deleted only when the
                        // store reports at least one record removed; otherwise the failure is
                        // counted.
                        int nRecs = store.DelQuestion(StoreId, dr["QuesId"].ToString().Trim());
                        if (nRecs > 0)
                            dr.Delete();
                        else
                            err++;
                    }
                    // A single message reports how many deletions failed, not which ones.
                    if (err > 0)
                        MessageBox.Show("抱歉，由于系统原因，共有 " + err.ToString() + " 条删除失败。", "失败");
                }
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// 编辑题目
        /// </summary>
        private void tBtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds question from the current grid row before the dialog is created with it.
                BindQuesEntity();
                // This constructor takes the entity, unlike the add path, which passes only the
                // type code.
                dlgEditor = new DlgQuestionEditor(StoreId, question);
                dlgEditor.doRefresh += new DlgQuestionEditor.QuestionRefreshHandler(LocalMemoryUpdate);
                dlgEditor.doMoveNext += new DlgQuestionEditor.MoveNextHandler(dlgEditor_doMoveNext);
                dlgEditor.doMovePrev += new DlgQuestionEditor.MovePrevHandler(dlgEditor_doMovePrev);
                // OK means the editor's 修改知识点 changed the knowledge points
                if (dlgEditor.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                    BindKownPoint();
                }
            }
            catch { }
        }

        /// <summary>
        /// 复制题目
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The dialog gets the selection count as text and the label "复制". When the user picks
            // a target store, it calls QuestionCopy with that store's id.
            int count = this.dgvQuestion.SelectedRows.Count;
            if (count > 0)
            {
                DlgQuestionCopy dlg = new DlgQuestionCopy(StoreId, count.ToString(), "复制");
                dlg.QuestionCopy += new DlgQuestionCopy.QuestionCopyHandler(QuestionCopy);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// 选择题库之后处理
        /// </summary>
        /// <param name="selectedStoreId"></param>
        private void QuestionCopy(string selectedStoreId)
        {
            // Each selected row becomes a fresh entity added to the chosen store. The local grid
            // is not changed, because the copies belong to another store.
            foreach (DataGridViewRow gridRow in dgvQuestion.SelectedRows)
            {
                question = new QuestionEntity();
                DataRow row = dvQuestion[gridRow.Index].Row;
                question.questionID = row["QuesId"].ToString();
                question.questionType = row["QuesType"].ToString().Trim();
                question.questionDescript = row["Descript"].ToString().Trim();
                question.questionContent = row["Content"].ToString().Trim();
                question.imageFile = row["imagePath"].ToString().Trim();
                question.easyLevel = row["EasyLevel"].ToString().Trim();
                question.knowPoint = row["KnowRange"].ToString().Trim();
                question.knowText = row["KnowText"].ToString().Trim();
                question.optionA = row["Option1"].ToString().Trim();
                question.optionB = row["Option2"].ToString().Trim();
                question.optionC = row["Option3"].ToString().Trim();
                question.optionD = row["Option4"].ToString().Trim();
                question.optionE = row["Option5"].ToString().Trim();
                question.optionF = row["Option6"].ToString().Trim();
                question.Key = row["QuesKey"].ToString().Trim();
                question.Analytic = row["Analytic"].ToString().Trim();
                question.RepeatFlag = row["RepeatFlag"].ToString().Trim();
                // Attaches the Store_OprateStep rows whose QuesId matches this question, so
                // operation steps go with the copy.
                question.AddOprateStep(dsQuestion.Tables["Store_OprateStep"].Select("QuesId = " + question.questionID));

                // Each add has its own try block, so one failure does not stop the rest, and a
                // failure is not reported.
                try
                {
                    store.AddQuestion(selectedStoreId, question);
                }
                catch { }
            }
        }

        /// <summary>
        /// 剪切题目
        /// </summary>
        private void QuestionCut(string selectedStoreId)
        {
            // Builds each entity the same way as QuestionCopy, including its operation steps,
            // before moving it.
            foreach (DataGridViewRow gridRow in dgvQuestion.SelectedRows)
            {
                question = new QuestionEntity();
                DataRow row = dvQuestion[gridRow.Index].Row;
                question.questionID = row["QuesId"].ToString();
                question.questionType = row["QuesType"].ToString().Trim();
                question.questionDescript = row["Descript"].ToString().Trim();
                question.questionContent = row["Content"].ToString().Trim();
                question.imageFile = row["imagePath"].ToString().Trim();
                question.easyLevel = row["EasyLevel"].ToString().Trim();
                question.knowPoint = row["KnowRange"].ToString().Trim();
                question.knowText = row["KnowText"].ToString().Trim();
                question.optionA = row["Option1"].ToString().Trim();
                question.optionB = row["Option2"].ToString().Trim();
                question.optionC = row["Option3"].ToString().Trim();
                question.optionD = row["Option4"].ToString().Trim();
                question.optionE = row["Option5"].ToString().Trim();
                question.optionF = row["Option6"].ToString().Trim();
                question.Key = row["QuesKey"].ToString().Trim();
                question.Analytic = row["Analytic"].ToString().Trim();
                question.RepeatFlag = row["RepeatFlag"].ToString().Trim();
                question.AddOprateStep(dsQuestion.Tables["Store_OprateStep"].Select("QuesId = " + question.questionID));

                try
                {
                    // Add comes first and delete second. If the add throws, the source row is
                    // neither deleted in the store nor removed locally; the local row is removed
                    // only when the store reports it deleted, else the copy is taken back out.
                    string copyId = store.AddQuestion(selectedStoreId, question);
                    if (store.DelQuestion(StoreId, row["QuesId"].ToString().Trim()) > 0)
                        row.Delete();
                    else
                        store.DelQuestion(selectedStoreId, copyId);
                }
                catch { }
            }
            // Shown after the loop whether or not any move failed.
            MessageBox.Show("剪切完成!", "提示");
        }

        /// <summary>
        /// 剪切
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            int count = this.dgvQuestion.SelectedRows.Count;
            if (count > 0)
            {
                // Same dialog as copy, labelled "剪切", with QuestionCut as the callback.
                DlgQuestionCopy dlg = new DlgQuestionCopy(StoreId, this.dgvQuestion.SelectedRows.Count.ToString(), "剪切");
                dlg.QuestionCopy += new DlgQuestionCopy.QuestionCopyHandler(QuestionCut);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// 查找题目
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            DlgQuestionFind dlg = new DlgQuestionFind();
            // The dialog's Find event returns a filter expression. dlgFind_Find sets the row
            // filter to the current type plus that expression, which drops the knowledge and
            // difficulty filters.
            dlg.Find += new DlgQuestionFind.FindHandler(dlgFind_Find);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 按对话框的查询条件筛选
        /// </summary>
        /// <param name="filter"></param>
        private void dlgFind_Find(string filter)
        {
            //筛选条件
            dvQuestion.RowFilter = "QuesType='" + questionType + "' and  " + filter;
        }

        /// <summary>
        /// 编辑对话框中的：下一题
        /// </summary>
        private void dlgEditor_doMoveNext()
        {
            try
            {
                // With no current row, CurrentRow is null and the exception is caught, so the move
                // does nothing.
                int currow = dgvQuestion.CurrentRow.Index;
                // Stops at the last row. Moving past the end does nothing.
                if (currow < dgvQuestion.Rows.Count - 1)
                {
                    currow++;
                    // Column 1 is the description column, which no layout hides. Setting
                    // CurrentCell to a hidden column would throw.
                    dgvQuestion.CurrentCell = dgvQuestion[1, currow];
                    dgvQuestion.Rows[currow].Selected = true;
                    BindQuesEntity();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 编辑对话框中的：上一题
        /// </summary>
        private void dlgEditor_doMovePrev()
        {
            try
            {
                int currow = dgvQuestion.CurrentRow.Index;
                // Stops at the first row. This handler moves the current cell but does not set
                // Selected the way the next-row handler does.
                if (currow > 0)
                {
                    currow--;
                    dgvQuestion.CurrentCell = dgvQuestion[1, currow];
                    BindQuesEntity();
                }
            }
            catch { }
        }

        /// <summary>
        /// 绑定题目
        /// </summary>
        private void BindQuesEntity()
        {
            try
            {
                question = new QuestionEntity();
                // Reads the data row behind the current grid row. With no current row the catch
                // leaves question as a new, empty entity.
                DataRow row = dvQuestion[dgvQuestion.CurrentRow.Index].Row;
                question.StoreId = StoreId;
                question.questionID = row["QuesId"].ToString().Trim();
                question.questionType = row["QuesType"].ToString().Trim();
                question.questionDescript = row["Descript"].ToString().Trim();
                question.questionContent = row["Content"].ToString().Trim();
                question.imageFile = row["imagePath"].ToString().Trim();
                question.easyLevel = row["EasyLevel"].ToString().Trim();
                // Unlike QuestionCopy, this method sets no knowText and no operation steps.
                question.knowPoint = row["KnowRange"].ToString().Trim();
                question.optionA = row["Option1"].ToString().Trim();
                question.optionB = row["Option2"].ToString().Trim();
                question.optionC = row["Option3"].ToString().Trim();
                question.optionD = row["Option4"].ToString().Trim();
                question.optionE = row["Option5"].ToString().Trim();
                question.optionF = row["Option6"].ToString().Trim();
                question.Key = row["QuesKey"].ToString().Trim();
                question.Analytic = row["Analytic"].ToString().Trim();
                question.RepeatFlag = row["RepeatFlag"].ToString().Trim();
                // Before ShowDialog the dialog is not visible, so the call from tBtnEdit_Click
                // only fills the field. Calls from the move handlers, made while the dialog is
                // open, rebind it to the new row.
                if (dlgEditor != null && dlgEditor.Visible)
                {
                    dlgEditor.Question = question;//为了实现 向上向下
                    dlgEditor.BindQuestion();
                }
            }
            catch { }
        }

        /// <summary>
        /// 本地DataSet进行临时更新(尚未发起服务器请求)
        /// </summary>
        private void LocalMemoryUpdate(QuestionEntity q)
        {
            try
            {
                question = q;
                DataRow row = null;
                // An entity with an empty or null id is treated as new and appended to
                // Store_Questions. Any other entity overwrites the row behind the current grid
                // cell, not a row found by id.
                if (question.questionID == null || question.questionID == "")
                {
                    row = dsQuestion.Tables["Store_Questions"].NewRow();
                    dsQuestion.Tables["Store_Questions"].Rows.Add(row);
                }
                else
                {
                    row = dvQuestion[this.dgvQuestion.CurrentCell.RowIndex].Row;
                }
                row["QuesType"] = question.questionType;
                row["Descript"] = question.questionDescript;
                row["Content"] = question.questionContent;
                // Only these fields are copied back. The new row's QuesId is not set here, so a
                // new question shows no id until the next LoadData.
                row["KnowRange"] = question.knowPoint;
                row["EasyLevel"] = question.easyLevel;
                row["QuesKey"] = question.Key;
                row["Analytic"] = question.Analytic;
                row["imagePath"] = question.imageFile;
                row["Option1"] = question.optionA;
                row["Option2"] = question.optionB;
                row["Option3"] = question.optionC;
                row["Option4"] = question.optionD;
                row["Option5"] = question.optionE;
                row["Option6"] = question.optionF;
                row["RepeatFlag"] = question.RepeatFlag;
                // Marks the row unchanged. Nothing here writes to the store; the dialog's own save
                // is expected to have done that.
                row.AcceptChanges();
            }
            catch { }
        }

        /// <summary>
        /// 双击某一行
        /// </summary>
        private void dgvQuestion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking any cell runs the same path as the edit button on the current row.
            tBtnEdit_Click(sender, new EventArgs());
        }

        /// <summary>
        /// 菜单启用规则
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only cut, delete and copy depend on a selection. Find and the batch knowledge and
            // difficulty items stay enabled.
            int count = this.dgvQuestion.SelectedRows.Count;
            mniCut.Enabled = mniDelete.Enabled = mniCopy.Enabled = (count > 0);
        }
        
        /// <summary>
        /// 原始数据可能不符合 系统百分号要求
        /// </summary>
        private void dgvQuestion_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //屏蔽数据错误
        }

        /// <summary>
        /// 拖拽 - 文件导入题库
        /// </summary>
        private void dgvQuestion_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is imported. Any further files are ignored.
            string[] FilesDropped = (string[])e.Data.GetData(DataFormats.FileDrop);
            DataTable dt = null;
            DataImport dataImport = new DataImport();
            QuestionBll bll = new QuestionBll();
            try
            {
                //读取文件生成新的数据表
                dt = dataImport.ImportFromExcelOrWord(FilesDropped[0]);

                //变换列名称
                Dictionary<string, string> cols = QuestionFieldBinder.getQuestionColumnDictionary();
                // Renames each column found under a key of the field dictionary to its mapped
                // name. Keys with no matching column are skipped.
                foreach (string key in cols.Keys)
                {
                    if (dt.Columns.Contains(key))
                        dt.Columns[key].ColumnName = cols[key];
                }
                dt.AcceptChanges();

                //更正数据项
                if (dt != null && dt.Columns.Contains("QuesType") && dt.Columns.Contains("Descript"))
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        // Turns the type text into a code. When the result is "(未知)" or blank, the
                        // row takes the current tab's type; for example a row dropped on the 判断
                        // tab gets "3".
                        r["QuesType"] = Func.GetQuestionTypeCode(r["QuesType"].ToString().Trim());
                        if (r["QuesType"].ToString().Trim() == "(未知)" || r["QuesType"].ToString().Trim() == "")
                        {
                            r["QuesType"] = questionType;
                        }
                    }
                    //设置知识点
                    if (KownFilter != string.Empty && !dt.Columns.Contains("KnowRange"))
                    {
                        dt.Columns.Add("KnowRange");
                        foreach (DataRow r in dt.Rows)
                        {
                            r["KnowRange"] = FilterCode(KownFilter);
                        }
                    }
                    //设置难度
                    if (EasyFilter != string.Empty && !dt.Columns.Contains("EasyLevel"))
                    {
                        dt.Columns.Add("EasyLevel");
                        foreach (DataRow r in dt.Rows)
                        {
                            r["EasyLevel"] = FilterCode(EasyFilter);
                        }
                    }
                    dt.AcceptChanges();
                    // Sends the prepared table to the store in one call.
                    bll.ImportQuestions(StoreId, dt);
                    // Reloads from the store so the imported rows appear with the ids the store
                    // gave them, and the knowledge points the import made.
                    LoadData();
                    BindKownPoint();
                }
                else
                {
                    MessageBox.Show("抱歉，文件格式不符合要求，无法导入。");
                }
            }
            catch
            {
                // Every exception during reading, renaming or importing ends in this one message.
                MessageBox.Show("导入过程中出现异常，可能是文件格式非法。");
            }
        }

        /// <summary>
        /// 判定拖拽的对象
        /// </summary>
        private void dgvQuestion_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Other drag data leaves the default effect in place.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] FilesDropped = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only names ending in "doc", "xls", "docx" or "xlsx" are accepted, checked without
                // regard to case. Other files get no drop effect.
                if (FilesDropped[0].ToLower().EndsWith("doc") || FilesDropped[0].ToLower().EndsWith("xls") || FilesDropped[0].ToLower().EndsWith("docx") || FilesDropped[0].ToLower().EndsWith("xlsx"))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 按钮：导出
        /// </summary>
        private void tBtnExport_Click(object sender, EventArgs e)
        {
            // Export is offered only when registered and the registration code is non-empty.
            if (SysEnv.IsReg && SysEnv.RegCode != string.Empty)
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    //禁用窗体
                    this.Enabled = false;
                    //导出
                    bool OprateSucceed = false;
                    try
                    {
                        // The form's Tag, when set, prefixes the file name. Example: Tag "数学" and
                        // folder D:\out give D:\out\数学题目.xls.
                        string filename = this.Tag != null ? this.Tag.ToString() : "";
                        string exportPath = dlg.SelectedPath +"\\"+filename+ "题目.xls";
                        store.ExportQuestions(StoreId, exportPath);
                        OprateSucceed = true;
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "操作失败");
                    }
                    // The prompt to open the folder appears only when the export did not throw.
                    if (OprateSucceed && MessageBox.Show("导出成功，是否打开文件夹？", "成功", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        try
                        {
                            // Passing a folder path makes the shell open it in a file window.
                            System.Diagnostics.Process.Start(dlg.SelectedPath);
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.Message, "操作失败");
                        }
                    }

                    //启用窗体
                    this.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("抱歉,该功能需要注册才能使用。");
            }
        }

        /// <summary>
        /// 按关键词即时筛选
        /// </summary>
        private void cmbSearchKey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Single quotes in the keyword are doubled so they stay inside the filter literal;
                // for example O'Neil becomes Descript like '%O''Neil%'. This filter replaces the
                // knowledge and difficulty filters, and any error while typing is ignored.
                dvQuestion.RowFilter = "QuesType='" + questionType + "' and  Descript like '%" + cmbSearchKey.Text.Replace("'", "''") + "%'";
            }
            catch
            { }
        }

        private void cmbKownPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 按难度即时筛选
        /// </summary>
        private void cmbEasy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the "all" entry and clears the difficulty filter.
                if (cmbEasy.SelectedIndex > 0)
                {
                    // The value "9" filters on questions with a recorded error count instead of a
                    // difficulty level. Any other value, for example "2", becomes " and EasyLevel
                    // = '2'".
                    if (cmbEasy.ComboBox.SelectedValue.ToString().Trim() == "9")
                        EasyFilter = " and (ErrTimes is not null and ErrTimes > 0)";
                    else
                        this.EasyFilter = " and EasyLevel = '" + cmbEasy.ComboBox.SelectedValue.ToString() + "'";
                }
                else
                {
                    EasyFilter = "";
                }
                // Rebuilds the filter from all three parts, which drops a keyword or Find filter.
                dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;
            }
            catch { }
        }

        /// <summary>
        /// 按钮：退出
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 菜单：设置知识点
        /// </summary>
        private void mniSetKown_Click(object sender, EventArgs e)
        {
            // The batch dialog gets the grid, the view and the knowledge table, placeholder row
            // included. This form does not reload afterwards.
            DlgBatchApply batch = new DlgBatchApply(StoreId, dgvQuestion, dvQuestion, tblKown);
            batch.ShowDialog();
        }

        /// <summary>
        /// 菜单：新增知识点
        /// </summary>
        private void mniAddKnow_Click(object sender, EventArgs e)
        {
            try
            {
                // j starts at 1 and grows by one for each top-level node whose text contains 未命名.
                // With two such nodes the new point is named 未命名3.
                int j = 1;
                foreach (TreeNode n in tvKnow.Nodes[0].Nodes)
                {
                    if (n.Text.Contains("未命名")) j++;
                }
                // The new point gets a fresh short id and is written to the store before the
                // reload shows it.
                store.AddKownPoint(StoreId, Func.ShortGuid(), "未命名" + j.ToString());
                LoadData();
                BindKownPoint();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 菜单：删除知识点
        /// </summary>
        private void mniDelKnow_Click(object sender, EventArgs e)
        {
            try
            {
                // Root and empty clicks are excluded upstream: the menu item is disabled for them,
                // and the button is enabled only after selecting a non-root node.
                if (tvKnow.SelectedNode != null)
                {
                    if (MessageBox.Show(string.Format("您确定要删除 {0} 知识点吗？", tvKnow.SelectedNode.Text),
                        "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The node Tag holds the point's DM code, which is what the store deletes
                        // by.
                        store.DelKownPoint(StoreId, tvKnow.SelectedNode.Tag.ToString().Trim());
                        LoadData();
                        BindKownPoint();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 菜单：修改知识点名称
        /// </summary>
        private void mniRenKnow_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts in-place editing. The tree allows label editing, and
                // tvKnow_AfterLabelEdit commits or rejects the new text.
                if (tvKnow.SelectedNode != null)
                    tvKnow.SelectedNode.BeginEdit();
            }
            catch { }
        }

        /// <summary>
        /// 根据选择的节点筛选datagridview数据
        /// </summary>
        private void tvKnow_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 0 is the root, which clears the knowledge filter; deeper nodes filter by their
            // code.
            if (tvKnow.SelectedNode.Level > 0)
            {
                KownFilter = " and KnowRange = '" + tvKnow.SelectedNode.Tag.ToString() + "'";
                btnDelKnow.Enabled = true;
            }
            else
            {
                KownFilter = "";
                btnDelKnow.Enabled = false;
            }
            dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;
        }

        /// <summary>
        /// 完成编辑一个知识点
        /// </summary>
        private void tvKnow_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // A null label means the edit ended without a change. Empty labels and labels
                // containing @ . , or ! are rejected, and the node keeps its old text.
                if (e.Label == null||e.Label==string.Empty||e.Label.IndexOfAny(new char[] {'@', '.', ',', '!' })>=0)
                {
                    e.CancelEdit = true;
                    return;
                }
                // The node's code goes into both id arguments, with the new label as the name. The
                // grid's knowledge column keeps the old name until the next reload.
                store.UpdateKownPoint(StoreId, e.Node.Tag.ToString(), e.Node.Tag.ToString(), e.Label);
            }
            catch { }
        }

        /// <summary>
        /// Forwards to the menu handler. The button is enabled only after a non-root node has been
        /// selected.
        /// </summary>
        private void btnDelKnow_Click(object sender, EventArgs e)
        {
            mniDelKnow_Click(sender, e);
        }

        /// <summary>
        /// Forwards to the menu handler, so both ways of adding name the new point the same way.
        /// </summary>
        private void btnAddKnow_Click(object sender, EventArgs e)
        {
            mniAddKnow_Click(sender, e);
        }

        private void tvKnow_MouseDown(object sender, MouseEventArgs e)
        {
            // Hit-testing makes a right-click select the node under the cursor before the context
            // menu opens. A click on empty space clears the selection.
            TreeViewHitTestInfo hit;
            hit = tvKnow.HitTest(e.X, e.Y);
            if (hit.Node != null)
            {
                tvKnow.SelectedNode = hit.Node;
            }
            else
            {
                tvKnow.SelectedNode = null;
            }
        }

        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete and rename need a selected node below the root. The root and empty space
            // disable both.
            if (tvKnow.SelectedNode != null && tvKnow.SelectedNode.Level != 0)
            {
                mniDelKnow.Enabled = mniRenKnow.Enabled = true;
            }
            else
            {
                mniDelKnow.Enabled = mniRenKnow.Enabled = false;
            }
        }

        /// <summary>
        /// 设置难易度菜单功能
        /// </summary>
        private void mniSetEasy_Click(object sender, EventArgs e)
        {
            // Same batch dialog without the knowledge table. This form does not reload afterwards.
            DlgBatchApply batch = new DlgBatchApply(StoreId, dgvQuestion, dvQuestion);
            batch.ShowDialog();
        }

        /// <summary>
        /// 按钮：知识点设置
        /// </summary>
        private void btnSetKown_Click(object sender, EventArgs e)
        {
            // Reloads questions and the tree only when the dialog returns OK.
            DlgKownPointSet dlg = new DlgKownPointSet(StoreId);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadData();
                BindKownPoint();
            }
        }

        /// <summary>
        /// 形态关闭窗口后，释放对象内存
        /// </summary>
        private void FmQuestionEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Replaces the field with a new DataSet, disposes that new set, and forces a
                // garbage collection. Any error is ignored so closing continues.
                dsQuestion = new DataSet();
                dsQuestion.Dispose();
                GC.Collect();
            }
            catch { }
        }


        #region 自动生成的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, both context menus and the image list created with it
            // in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmQuestionEditor));
            this.tplCalking = new System.Windows.Forms.TabPage();
            this.tplMany = new System.Windows.Forms.TabPage();
            this.tplOprateStep = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tplJudge = new System.Windows.Forms.TabPage();
            this.tabQuestion = new System.Windows.Forms.TabControl();
            this.tplSingle = new System.Windows.Forms.TabPage();
            this.dgvQuestion = new System.Windows.Forms.DataGridView();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDiscript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnalytic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKown = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRepeatFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniSetKown = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSetEasy = new System.Windows.Forms.ToolStripMenuItem();
            this.tpApply = new System.Windows.Forms.TabPage();
            this.tpInput = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tBtnCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnExport = new System.Windows.Forms.ToolStripButton();
            this.cmbSearchKey = new System.Windows.Forms.ToolStripComboBox();
            this.cmbEasy = new System.Windows.Forms.ToolStripComboBox();
            this.xiaozuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.pnlType = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSetKown = new System.Windows.Forms.Label();
            this.btnDelKnow = new System.Windows.Forms.Label();
            this.btnAddKnow = new System.Windows.Forms.Label();
            this.tvKnow = new System.Windows.Forms.TreeView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniAddKnow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDelKnow = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRenKnow = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabQuestion.SuspendLayout();
            this.tplSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplCalking
            // 
            this.tplCalking.Location = new System.Drawing.Point(4, 22);
            this.tplCalking.Name = "tplCalking";
            this.tplCalking.Size = new System.Drawing.Size(675, 505);
            this.tplCalking.TabIndex = 3;
            this.tplCalking.Text = " 填   空   题";
            this.tplCalking.UseVisualStyleBackColor = true;
            // 
            // tplMany
            // 
            this.tplMany.Location = new System.Drawing.Point(4, 22);
            this.tplMany.Name = "tplMany";
            this.tplMany.Size = new System.Drawing.Size(675, 505);
            this.tplMany.TabIndex = 1;
            this.tplMany.Text = "多  选  题 ";
            this.tplMany.UseVisualStyleBackColor = true;
            // 
            // tplOprateStep
            // 
            this.tplOprateStep.Location = new System.Drawing.Point(4, 22);
            this.tplOprateStep.Name = "tplOprateStep";
            this.tplOprateStep.Size = new System.Drawing.Size(675, 505);
            this.tplOprateStep.TabIndex = 4;
            this.tplOprateStep.Text = " 操   作   题 ";
            this.tplOprateStep.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 20;
            this.toolTip1.ReshowDelay = 20;
            // 
            // tplJudge
            // 
            this.tplJudge.Location = new System.Drawing.Point(4, 22);
            this.tplJudge.Name = "tplJudge";
            this.tplJudge.Size = new System.Drawing.Size(675, 505);
            this.tplJudge.TabIndex = 2;
            this.tplJudge.Text = " 判   断   题";
            this.tplJudge.UseVisualStyleBackColor = true;
            // 
            // tabQuestion
            // 
            this.tabQuestion.Controls.Add(this.tplSingle);
            this.tabQuestion.Controls.Add(this.tplMany);
            this.tabQuestion.Controls.Add(this.tplJudge);
            this.tabQuestion.Controls.Add(this.tplCalking);
            this.tabQuestion.Controls.Add(this.tplOprateStep);
            this.tabQuestion.Controls.Add(this.tpApply);
            this.tabQuestion.Controls.Add(this.tpInput);
            this.tabQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabQuestion.Location = new System.Drawing.Point(170, 41);
            this.tabQuestion.Multiline = true;
            this.tabQuestion.Name = "tabQuestion";
            this.tabQuestion.SelectedIndex = 0;
            this.tabQuestion.Size = new System.Drawing.Size(683, 531);
            this.tabQuestion.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabQuestion.TabIndex = 7;
            this.tabQuestion.SelectedIndexChanged += new System.EventHandler(this.tabQuestion_SelectedIndexChanged);
            // 
            // tplSingle
            // 
            this.tplSingle.Controls.Add(this.dgvQuestion);
            this.tplSingle.Location = new System.Drawing.Point(4, 22);
            this.tplSingle.Name = "tplSingle";
            this.tplSingle.Size = new System.Drawing.Size(675, 505);
            this.tplSingle.TabIndex = 0;
            this.tplSingle.Text = "单  选   题 ";
            this.tplSingle.UseVisualStyleBackColor = true;
            // 
            // dgvQuestion
            // 
            this.dgvQuestion.AllowDrop = true;
            this.dgvQuestion.AllowUserToAddRows = false;
            this.dgvQuestion.AllowUserToDeleteRows = false;
            this.dgvQuestion.BackgroundColor = System.Drawing.Color.White;
            this.dgvQuestion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColID,
            this.ColDiscript,
            this.ColX1,
            this.ColX2,
            this.ColX3,
            this.ColX4,
            this.ColX5,
            this.ColX6,
            this.ColAnswer,
            this.ColAnalytic,
            this.colKown,
            this.colLevel,
            this.ColFile,
            this.ColRepeatFlag});
            this.dgvQuestion.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvQuestion.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestion.Location = new System.Drawing.Point(0, 0);
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.ReadOnly = true;
            this.dgvQuestion.RowTemplate.Height = 23;
            this.dgvQuestion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestion.Size = new System.Drawing.Size(675, 505);
            this.dgvQuestion.TabIndex = 29;
            this.dgvQuestion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuestion_CellDoubleClick);
            this.dgvQuestion.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvQuestion_DataError);
            this.dgvQuestion.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvQuestion_RowPostPaint);
            this.dgvQuestion.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvQuestion_DragDrop);
            this.dgvQuestion.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvQuestion_DragEnter);
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "QuesId";
            this.ColID.HeaderText = "题号";
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 60;
            // 
            // ColDiscript
            // 
            this.ColDiscript.DataPropertyName = "Descript";
            this.ColDiscript.HeaderText = "题目正文";
            this.ColDiscript.Name = "ColDiscript";
            this.ColDiscript.ReadOnly = true;
            this.ColDiscript.Width = 400;
            // 
            // ColX1
            // 
            this.ColX1.DataPropertyName = "Option1";
            this.ColX1.HeaderText = "选项A";
            this.ColX1.Name = "ColX1";
            this.ColX1.ReadOnly = true;
            // 
            // ColX2
            // 
            this.ColX2.DataPropertyName = "Option2";
            this.ColX2.HeaderText = "选项B";
            this.ColX2.Name = "ColX2";
            this.ColX2.ReadOnly = true;
            // 
            // ColX3
            // 
            this.ColX3.DataPropertyName = "Option3";
            this.ColX3.HeaderText = "选项C";
            this.ColX3.Name = "ColX3";
            this.ColX3.ReadOnly = true;
            // 
            // ColX4
            // 
            this.ColX4.DataPropertyName = "Option4";
            this.ColX4.HeaderText = "选项D";
            this.ColX4.Name = "ColX4";
            this.ColX4.ReadOnly = true;
            // 
            // ColX5
            // 
            this.ColX5.DataPropertyName = "Option5";
            this.ColX5.HeaderText = "选项E";
            this.ColX5.Name = "ColX5";
            this.ColX5.ReadOnly = true;
            // 
            // ColX6
            // 
            this.ColX6.DataPropertyName = "Option6";
            this.ColX6.HeaderText = "选项F";
            this.ColX6.Name = "ColX6";
            this.ColX6.ReadOnly = true;
            // 
            // ColAnswer
            // 
            this.ColAnswer.DataPropertyName = "QuesKey";
            this.ColAnswer.HeaderText = "答案";
            this.ColAnswer.Name = "ColAnswer";
            this.ColAnswer.ReadOnly = true;
            // 
            // ColAnalytic
            // 
            this.ColAnalytic.DataPropertyName = "Analytic";
            this.ColAnalytic.HeaderText = "答案解析";
            this.ColAnalytic.Name = "ColAnalytic";
            this.ColAnalytic.ReadOnly = true;
            this.ColAnalytic.Width = 150;
            // 
            // colKown
            // 
            this.colKown.DataPropertyName = "KnowRange";
            this.colKown.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colKown.HeaderText = "所属知识点";
            this.colKown.Name = "colKown";
            this.colKown.ReadOnly = true;
            // 
            // colLevel
            // 
            this.colLevel.DataPropertyName = "EasyLevel";
            this.colLevel.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLevel.HeaderText = "难易度";
            this.colLevel.Items.AddRange(new object[] {
            "易",
            "中",
            "难"});
            this.colLevel.Name = "colLevel";
            this.colLevel.ReadOnly = true;
            this.colLevel.Width = 60;
            // 
            // ColFile
            // 
            this.ColFile.DataPropertyName = "imagePath";
            this.ColFile.HeaderText = "素材文件";
            this.ColFile.Name = "ColFile";
            this.ColFile.ReadOnly = true;
            // 
            // ColRepeatFlag
            // 
            this.ColRepeatFlag.DataPropertyName = "RepeatFlag";
            this.ColRepeatFlag.HeaderText = "重复标识";
            this.ColRepeatFlag.Name = "ColRepeatFlag";
            this.ColRepeatFlag.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniFind,
            this.toolStripMenuItem2,
            this.mniDelete,
            this.toolStripMenuItem1,
            this.mniCopy,
            this.mniCut,
            this.toolStripMenuItem3,
            this.mniSetKown,
            this.mniSetEasy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 154);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mniFind
            // 
            this.mniFind.Name = "mniFind";
            this.mniFind.Size = new System.Drawing.Size(136, 22);
            this.mniFind.Text = "查找";
            this.mniFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // mniDelete
            // 
            this.mniDelete.Name = "mniDelete";
            this.mniDelete.Size = new System.Drawing.Size(136, 22);
            this.mniDelete.Text = "删除";
            this.mniDelete.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // mniCopy
            // 
            this.mniCopy.Name = "mniCopy";
            this.mniCopy.Size = new System.Drawing.Size(136, 22);
            this.mniCopy.Text = "复制";
            this.mniCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // mniCut
            // 
            this.mniCut.Name = "mniCut";
            this.mniCut.Size = new System.Drawing.Size(136, 22);
            this.mniCut.Text = "剪切";
            this.mniCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(133, 6);
            // 
            // mniSetKown
            // 
            this.mniSetKown.Name = "mniSetKown";
            this.mniSetKown.Size = new System.Drawing.Size(136, 22);
            this.mniSetKown.Text = "设置知识点";
            this.mniSetKown.Click += new System.EventHandler(this.mniSetKown_Click);
            // 
            // mniSetEasy
            // 
            this.mniSetEasy.Name = "mniSetEasy";
            this.mniSetEasy.Size = new System.Drawing.Size(136, 22);
            this.mniSetEasy.Text = "设置难易度";
            this.mniSetEasy.Click += new System.EventHandler(this.mniSetEasy_Click);
            // 
            // tpApply
            // 
            this.tpApply.Location = new System.Drawing.Point(4, 22);
            this.tpApply.Name = "tpApply";
            this.tpApply.Size = new System.Drawing.Size(675, 505);
            this.tpApply.TabIndex = 5;
            this.tpApply.Text = "简  答  题";
            this.tpApply.UseVisualStyleBackColor = true;
            // 
            // tpInput
            // 
            this.tpInput.Location = new System.Drawing.Point(4, 22);
            this.tpInput.Name = "tpInput";
            this.tpInput.Size = new System.Drawing.Size(675, 505);
            this.tpInput.TabIndex = 6;
            this.tpInput.Text = "文字录入题";
            this.tpInput.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.richTextBox1);
            this.panel7.Controls.Add(this.tableLayoutPanel2);
            this.panel7.Controls.Add(this.tableLayoutPanel3);
            this.panel7.Controls.Add(this.button1);
            this.panel7.Controls.Add(this.textBox5);
            this.panel7.Controls.Add(this.label8);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(5, 5);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(644, 250);
            this.panel7.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(65, 5);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(576, 62);
            this.richTextBox1.TabIndex = 41;
            this.richTextBox1.Text = "";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel10, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(65, 99);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(375, 148);
            this.tableLayoutPanel2.TabIndex = 40;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.checkBox1);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(4, 4);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(367, 14);
            this.panel9.TabIndex = 2;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(257, -1);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "答案有顺序要求";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "标准答案";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.radioButton1);
            this.panel10.Controls.Add(this.textBox1);
            this.panel10.Controls.Add(this.radioButton2);
            this.panel10.Controls.Add(this.textBox2);
            this.panel10.Controls.Add(this.radioButton3);
            this.panel10.Controls.Add(this.textBox3);
            this.panel10.Controls.Add(this.radioButton4);
            this.panel10.Controls.Add(this.textBox4);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(4, 25);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(367, 119);
            this.panel10.TabIndex = 0;
            // 
            // radioButton1
            // 
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(13, 90);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(28, 20);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.Text = "D";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(47, 12);
            this.textBox1.MaxLength = 200;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(312, 21);
            this.textBox1.TabIndex = 24;
            // 
            // radioButton2
            // 
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(13, 63);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(28, 20);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "C";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(47, 64);
            this.textBox2.MaxLength = 200;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(312, 21);
            this.textBox2.TabIndex = 26;
            // 
            // radioButton3
            // 
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton3.Location = new System.Drawing.Point(13, 37);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(28, 20);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "B";
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Enabled = false;
            this.textBox3.Location = new System.Drawing.Point(47, 90);
            this.textBox3.MaxLength = 200;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(312, 21);
            this.textBox3.TabIndex = 27;
            // 
            // radioButton4
            // 
            this.radioButton4.Checked = true;
            this.radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton4.Location = new System.Drawing.Point(13, 11);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(28, 20);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "A";
            // 
            // textBox4
            // 
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox4.Enabled = false;
            this.textBox4.Location = new System.Drawing.Point(47, 38);
            this.textBox4.MaxLength = 200;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(312, 21);
            this.textBox4.TabIndex = 25;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel11, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel12, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel13, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel14, 0, 3);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(446, 69);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(195, 178);
            this.tableLayoutPanel3.TabIndex = 39;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.checkBox2);
            this.panel11.Controls.Add(this.label3);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(4, 129);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(187, 14);
            this.panel11.TabIndex = 2;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(137, -1);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "筛选";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "难易度";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.radioButton5);
            this.panel12.Controls.Add(this.radioButton6);
            this.panel12.Controls.Add(this.radioButton7);
            this.panel12.Controls.Add(this.radioButton8);
            this.panel12.Controls.Add(this.radioButton9);
            this.panel12.Controls.Add(this.radioButton10);
            this.panel12.Controls.Add(this.radioButton11);
            this.panel12.Controls.Add(this.radioButton12);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(4, 25);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(187, 97);
            this.panel12.TabIndex = 0;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton5.Location = new System.Drawing.Point(101, 10);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(70, 16);
            this.radioButton5.TabIndex = 18;
            this.radioButton5.Text = "基础知识";
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Checked = true;
            this.radioButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton6.Location = new System.Drawing.Point(13, 10);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(58, 16);
            this.radioButton6.TabIndex = 17;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "不指定";
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton7.Location = new System.Drawing.Point(101, 73);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(70, 16);
            this.radioButton7.TabIndex = 5;
            this.radioButton7.Text = "Internet";
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton8.Location = new System.Drawing.Point(13, 32);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(64, 16);
            this.radioButton8.TabIndex = 0;
            this.radioButton8.Text = "Windows";
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton9.Location = new System.Drawing.Point(13, 73);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(58, 16);
            this.radioButton9.TabIndex = 4;
            this.radioButton9.Text = "Access";
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton10.Location = new System.Drawing.Point(101, 32);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(46, 16);
            this.radioButton10.TabIndex = 1;
            this.radioButton10.Text = "Word";
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton11.Location = new System.Drawing.Point(13, 53);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(52, 16);
            this.radioButton11.TabIndex = 3;
            this.radioButton11.Text = "Excel";
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton12.Location = new System.Drawing.Point(101, 53);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(82, 16);
            this.radioButton12.TabIndex = 2;
            this.radioButton12.Text = "Powerpoint";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.checkBox3);
            this.panel13.Controls.Add(this.label7);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(4, 4);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(187, 14);
            this.panel13.TabIndex = 1;
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(139, -1);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(48, 16);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "筛选";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属知识点";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.radioButton13);
            this.panel14.Controls.Add(this.radioButton14);
            this.panel14.Controls.Add(this.radioButton15);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(4, 150);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(187, 24);
            this.panel14.TabIndex = 3;
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton13.Location = new System.Drawing.Point(128, 4);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(34, 16);
            this.radioButton13.TabIndex = 2;
            this.radioButton13.Text = "易";
            // 
            // radioButton14
            // 
            this.radioButton14.AutoSize = true;
            this.radioButton14.Checked = true;
            this.radioButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton14.Location = new System.Drawing.Point(80, 4);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(34, 16);
            this.radioButton14.TabIndex = 1;
            this.radioButton14.TabStop = true;
            this.radioButton14.Text = "中";
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton15.Location = new System.Drawing.Point(25, 4);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(34, 16);
            this.radioButton15.TabIndex = 0;
            this.radioButton15.Text = "难";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(412, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 22);
            this.button1.TabIndex = 38;
            this.button1.Text = "浏";
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox5.Location = new System.Drawing.Point(65, 70);
            this.textBox5.MaxLength = 200;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(341, 21);
            this.textBox5.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "题目正文：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.TabIndex = 37;
            this.label9.Text = "附加图片：";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnAdd,
            this.tBtnImport,
            this.toolStripSeparator1,
            this.tBtnEdit,
            this.tBtnDel,
            this.toolStripSeparator3,
            this.tBtnCopy,
            this.tBtnCut,
            this.toolStripSeparator4,
            this.tBtnExport,
            this.cmbSearchKey,
            this.cmbEasy,
            this.xiaozuToolStripMenuItem,
            this.toolStripLabel3});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(853, 41);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tBtnAdd
            // 
            this.tBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("tBtnAdd.Image")));
            this.tBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnAdd.Name = "tBtnAdd";
            this.tBtnAdd.Size = new System.Drawing.Size(36, 37);
            this.tBtnAdd.Text = "添加";
            this.tBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnAdd.Click += new System.EventHandler(this.tBtnAdd_Click);
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(36, 37);
            this.tBtnImport.Text = "导入";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "导入现有电子数据";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnEdit
            // 
            this.tBtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tBtnEdit.Image")));
            this.tBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnEdit.Name = "tBtnEdit";
            this.tBtnEdit.Size = new System.Drawing.Size(36, 37);
            this.tBtnEdit.Text = "编辑";
            this.tBtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnEdit.Click += new System.EventHandler(this.tBtnEdit_Click);
            // 
            // tBtnDel
            // 
            this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
            this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDel.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new System.Drawing.Size(36, 37);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnCopy
            // 
            this.tBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCopy.Image")));
            this.tBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnCopy.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnCopy.Name = "tBtnCopy";
            this.tBtnCopy.Size = new System.Drawing.Size(36, 37);
            this.tBtnCopy.Text = "复制";
            this.tBtnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnCopy.ToolTipText = "撤消";
            this.tBtnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // tBtnCut
            // 
            this.tBtnCut.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCut.Image")));
            this.tBtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnCut.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnCut.Name = "tBtnCut";
            this.tBtnCut.Size = new System.Drawing.Size(36, 37);
            this.tBtnCut.Text = "剪切";
            this.tBtnCut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnCut.ToolTipText = "批量修改";
            this.tBtnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnExport
            // 
            this.tBtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnExport.Image")));
            this.tBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnExport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnExport.Name = "tBtnExport";
            this.tBtnExport.Size = new System.Drawing.Size(36, 37);
            this.tBtnExport.Text = "导出";
            this.tBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnExport.ToolTipText = "导出到Excel";
            this.tBtnExport.Click += new System.EventHandler(this.tBtnExport_Click);
            // 
            // cmbSearchKey
            // 
            this.cmbSearchKey.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbSearchKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSearchKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.cmbSearchKey.DropDownWidth = 121;
            this.cmbSearchKey.ForeColor = System.Drawing.Color.Gray;
            this.cmbSearchKey.Name = "cmbSearchKey";
            this.cmbSearchKey.Size = new System.Drawing.Size(121, 41);
            this.cmbSearchKey.Text = "(题干关键字)";
            this.cmbSearchKey.TextChanged += new System.EventHandler(this.cmbSearchKey_TextChanged);
            // 
            // cmbEasy
            // 
            this.cmbEasy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbEasy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.cmbEasy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasy.DropDownWidth = 121;
            this.cmbEasy.ForeColor = System.Drawing.Color.Gray;
            this.cmbEasy.Name = "cmbEasy";
            this.cmbEasy.Size = new System.Drawing.Size(75, 41);
            this.cmbEasy.SelectedIndexChanged += new System.EventHandler(this.cmbEasy_SelectedIndexChanged);
            // 
            // xiaozuToolStripMenuItem
            // 
            this.xiaozuToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.xiaozuToolStripMenuItem.Name = "xiaozuToolStripMenuItem";
            this.xiaozuToolStripMenuItem.Size = new System.Drawing.Size(71, 41);
            this.xiaozuToolStripMenuItem.Text = "难易筛选:";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(403, 38);
            this.toolStripLabel3.Text = "（快捷导入：可将word或excel文件直接拖至题库中。更多功能请点右键）";
            // 
            // pnlType
            // 
            this.pnlType.Controls.Add(this.panel1);
            this.pnlType.Controls.Add(this.tvKnow);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlType.Location = new System.Drawing.Point(0, 41);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(170, 531);
            this.pnlType.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnSetKown);
            this.panel1.Controls.Add(this.btnDelKnow);
            this.panel1.Controls.Add(this.btnAddKnow);
            this.panel1.Location = new System.Drawing.Point(102, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(66, 20);
            this.panel1.TabIndex = 2;
            // 
            // btnSetKown
            // 
            this.btnSetKown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetKown.Image = ((System.Drawing.Image)(resources.GetObject("btnSetKown.Image")));
            this.btnSetKown.Location = new System.Drawing.Point(42, 1);
            this.btnSetKown.Name = "btnSetKown";
            this.btnSetKown.Size = new System.Drawing.Size(18, 18);
            this.btnSetKown.TabIndex = 2;
            this.btnSetKown.Click += new System.EventHandler(this.btnSetKown_Click);
            // 
            // btnDelKnow
            // 
            this.btnDelKnow.Enabled = false;
            this.btnDelKnow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelKnow.Image = ((System.Drawing.Image)(resources.GetObject("btnDelKnow.Image")));
            this.btnDelKnow.Location = new System.Drawing.Point(23, 1);
            this.btnDelKnow.Name = "btnDelKnow";
            this.btnDelKnow.Size = new System.Drawing.Size(18, 18);
            this.btnDelKnow.TabIndex = 1;
            this.btnDelKnow.Click += new System.EventHandler(this.btnDelKnow_Click);
            // 
            // btnAddKnow
            // 
            this.btnAddKnow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddKnow.Image = ((System.Drawing.Image)(resources.GetObject("btnAddKnow.Image")));
            this.btnAddKnow.Location = new System.Drawing.Point(3, 1);
            this.btnAddKnow.Name = "btnAddKnow";
            this.btnAddKnow.Size = new System.Drawing.Size(18, 18);
            this.btnAddKnow.TabIndex = 0;
            this.btnAddKnow.Click += new System.EventHandler(this.btnAddKnow_Click);
            // 
            // tvKnow
            // 
            this.tvKnow.ContextMenuStrip = this.contextMenuStrip2;
            this.tvKnow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvKnow.HideSelection = false;
            this.tvKnow.ImageIndex = 0;
            this.tvKnow.ImageList = this.imageList1;
            this.tvKnow.ItemHeight = 20;
            this.tvKnow.LabelEdit = true;
            this.tvKnow.Location = new System.Drawing.Point(0, 0);
            this.tvKnow.Name = "tvKnow";
            this.tvKnow.SelectedImageIndex = 0;
            this.tvKnow.Size = new System.Drawing.Size(170, 531);
            this.tvKnow.TabIndex = 1;
            this.tvKnow.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvKnow_AfterLabelEdit);
            this.tvKnow.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvKnow_AfterSelect);
            this.tvKnow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvKnow_MouseDown);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniAddKnow,
            this.toolStripSeparator2,
            this.mniDelKnow,
            this.mniRenKnow});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(101, 76);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // mniAddKnow
            // 
            this.mniAddKnow.Name = "mniAddKnow";
            this.mniAddKnow.Size = new System.Drawing.Size(100, 22);
            this.mniAddKnow.Text = "新增";
            this.mniAddKnow.Click += new System.EventHandler(this.mniAddKnow_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(97, 6);
            // 
            // mniDelKnow
            // 
            this.mniDelKnow.Name = "mniDelKnow";
            this.mniDelKnow.Size = new System.Drawing.Size(100, 22);
            this.mniDelKnow.Text = "删除";
            this.mniDelKnow.Click += new System.EventHandler(this.mniDelKnow_Click);
            // 
            // mniRenKnow
            // 
            this.mniRenKnow.Name = "mniRenKnow";
            this.mniRenKnow.Size = new System.Drawing.Size(100, 22);
            this.mniRenKnow.Text = "改名";
            this.mniRenKnow.Click += new System.EventHandler(this.mniRenKnow_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "5470.png");
            // 
            // FmQuestionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 572);
            this.Controls.Add(this.tabQuestion);
            this.Controls.Add(this.pnlType);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FmQuestionEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmQuestionEditor_FormClosing);
            this.tabQuestion.ResumeLayout(false);
            this.tplSingle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlType.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
