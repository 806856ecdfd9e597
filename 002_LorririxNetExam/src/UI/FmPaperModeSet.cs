/*
 * Manages paper templates grouped by question bank in a borderless WinForms screen. On
 * construction it loads a DataSet from PaperModeLogic and builds two views of the same templates:
 * a tree of folder, bank and template nodes, and a grid that can be filtered by name. Selecting a
 * template node loads its entity and parameter rows into the editor on the right. Editing a
 * question count recomputes the row total and the paper total and sets IsChanged; CheckSave reads
 * that flag before the selection leaves a node and when the form is disposed. New, copy, import,
 * delete and parameter changes go to PaperModeLogic first, then either patch the cached Mode_List
 * table and the tree or reload everything; .pme files are read and written with XmlSerializer on
 * PaperModeEntity.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using Lorririx.API.Controls;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 智能组卷模板定义
    /// 1. 模板管理与导入导出
    /// 2. 模板参数
    /// </summary>
    public class FmPaperModeSet : Form
    {
        //当前试卷模板
        private PaperModeEntity pme;

        //业务逻辑
        private PaperModeLogic pml = new PaperModeLogic();

        //集合
        private DataSet ds;
        /// <summary>
        /// Schema rows of the current template's bank (QuesType, KnowRange, KnowText), refilled by
        /// every getMode call; the question-type and knowledge-point combos are built from it.
        /// </summary>
        private DataTable tblSchema;
        //模板数据视图
        private DataView dv;

        //当前数据是否已修改
        private bool IsChanged = false;
        /// <summary>
        /// The designer controls below are created and wired in InitializeComponent.
        /// </summary>
        private ImageList imageList1;
        private Label label4;
        private Label label5;
        private Label label6;
        private Panel plRandomMode;
        private IContainer components;
        private ToolTip toolTip1;
        private Panel pnlTop;
        private Splitter splitter1;
        private TextBox txtModeName;
        private MenuStrip menuStrip1;
        private ToolStripButton tBtnDel;
        private ToolStripButton tBtnImport;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label11;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tBtnNew;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tBtnSave;
        private ErrorProvider errorProvider1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mniNew;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mniCopyTo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mniDel;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mniGenPaper;
        private ToolStripMenuItem mniExport;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton tBtnNewExam;
        private ToolStripMenuItem mniDistribExam;
        private ToolStripButton tBtnGenPaper;
        private NumericUpDown numTotalScore;
        private Panel pnlOthers;
        private Label label1;
        private ComboBox cmbQuestionType;
        private Label label7;
        private Label label8;
        private Button btnParamAdd;
        private Panel panel2;
        private Label btnShowHideOthers;
        private TextBox txtStore;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TreeView tvModeList;
        private TabPage tabPage2;
        private DataGridView dgvModeList;
        private Lorririx.API.Controls.ucMsg ucMsg1;
        private DataGridViewTextBoxColumn ColModeId;
        private DataGridViewTextBoxColumn ColExamName;
        private DataGridViewComboBoxColumn ColStore;
        private DataGridViewTextBoxColumn ColKownPoint;
        private DataGridViewTextBoxColumn ColTotalScore;
        private Panel panel1;
        private PictureBox pictureBox1;
        private TextBox txtKey;
        private Lorririx.API.Controls.ComboBoxExt cmbKnowPoint;
        private Lorririx.API.Controls.ComboBoxExt cmbEasy;
        private Button btnDel;
        private DataGridViewComboBoxColumn ColQuesType;
        private DataGridViewTextBoxColumn ColKnowPoints;
        private DataGridViewTextBoxColumn ColKnowPointName;
        private DataGridViewTextBoxColumn ColEasyLevel;
        private DataGridViewTextBoxColumn ColEasyText;
        private DataGridViewTextBoxColumn ColTotalAmount;
        private DataGridViewTextBoxColumn ColNumber;
        private DataGridViewTextBoxColumn ColScores;
        private DataGridViewTextBoxColumn ColTotalScores;
        private DataGridViewTextBoxColumn ColParamId;
        private DataGridViewTextBoxColumn ColId;
        private DataGridView dgvParam;

        #region 构造函数与释放

        /// <summary>
        /// 构造函数
        /// </summary>
        public FmPaperModeSet()
        {
            // Any failure while building or loading is reported through ucMsg1 instead of stopping
            // the form.
            try
            {
                InitializeComponent();

                // Every column is defined in the designer with a DataPropertyName, so auto
                // generation is turned off to keep the bound entity's other properties from adding
                // columns.
                dgvParam.AutoGenerateColumns = false;

                // Must run after InitializeComponent, because it fills the tree, grids and combos
                // created there.
                InitializeLoad();
            }
            catch (Exception)
            { ucMsg1.Show("数据加载发生异常!", ucMsg.MessageType.Msg_Error); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsaved grid edits are offered for saving before the components are released, so
                // closing the form runs the same check as leaving a node.
                CheckSave();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件生成代码

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPaperModeSet));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.plRandomMode = new System.Windows.Forms.Panel();
            this.txtStore = new System.Windows.Forms.TextBox();
            this.btnShowHideOthers = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvParam = new System.Windows.Forms.DataGridView();
            this.ColQuesType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColKnowPoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColKnowPointName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEasyLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEasyText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColScores = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalScores = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColParamId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOthers = new System.Windows.Forms.Panel();
            this.btnDel = new System.Windows.Forms.Button();
            this.cmbEasy = new Lorririx.API.Controls.ComboBoxExt();
            this.cmbKnowPoint = new Lorririx.API.Controls.ComboBoxExt();
            this.btnParamAdd = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbQuestionType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numTotalScore = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModeName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnGenPaper = new System.Windows.Forms.ToolStripButton();
            this.tBtnNewExam = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniGenPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDistribExam = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tvModeList = new System.Windows.Forms.TreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvModeList = new System.Windows.Forms.DataGridView();
            this.ColModeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStore = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColKownPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.ucMsg1 = new Lorririx.API.Controls.ucMsg();
            this.plRandomMode.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).BeginInit();
            this.pnlOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeList)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "white.bmp");
            this.imageList1.Images.SetKeyName(1, "error1.png");
            this.imageList1.Images.SetKeyName(2, "CLSDFOLD.ICO");
            this.imageList1.Images.SetKeyName(3, "New0.ico");
            this.imageList1.Images.SetKeyName(4, "New1.ico");
            this.imageList1.Images.SetKeyName(5, "store.ico");
            this.imageList1.Images.SetKeyName(6, "32444.png");
            // 
            // plRandomMode
            // 
            this.plRandomMode.Controls.Add(this.txtStore);
            this.plRandomMode.Controls.Add(this.btnShowHideOthers);
            this.plRandomMode.Controls.Add(this.panel2);
            this.plRandomMode.Controls.Add(this.numTotalScore);
            this.plRandomMode.Controls.Add(this.label4);
            this.plRandomMode.Controls.Add(this.label5);
            this.plRandomMode.Controls.Add(this.txtModeName);
            this.plRandomMode.Controls.Add(this.label6);
            this.plRandomMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRandomMode.Location = new System.Drawing.Point(5, 34);
            this.plRandomMode.Name = "plRandomMode";
            this.plRandomMode.Size = new System.Drawing.Size(717, 519);
            this.plRandomMode.TabIndex = 1;
            // 
            // txtStore
            // 
            this.txtStore.Location = new System.Drawing.Point(74, 36);
            this.txtStore.Name = "txtStore";
            this.txtStore.ReadOnly = true;
            this.txtStore.Size = new System.Drawing.Size(340, 21);
            this.txtStore.TabIndex = 71;
            // 
            // btnShowHideOthers
            // 
            this.btnShowHideOthers.Image = ((System.Drawing.Image)(resources.GetObject("btnShowHideOthers.Image")));
            this.btnShowHideOthers.Location = new System.Drawing.Point(652, 34);
            this.btnShowHideOthers.Name = "btnShowHideOthers";
            this.btnShowHideOthers.Size = new System.Drawing.Size(16, 23);
            this.btnShowHideOthers.TabIndex = 70;
            this.toolTip1.SetToolTip(this.btnShowHideOthers, "增减参数");
            this.btnShowHideOthers.Click += new System.EventHandler(this.btnShowHideOthers_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.dgvParam);
            this.panel2.Controls.Add(this.pnlOthers);
            this.panel2.Location = new System.Drawing.Point(14, 70);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(696, 443);
            this.panel2.TabIndex = 69;
            // 
            // dgvParam
            // 
            this.dgvParam.AllowUserToAddRows = false;
            this.dgvParam.AllowUserToDeleteRows = false;
            this.dgvParam.AllowUserToOrderColumns = true;
            this.dgvParam.BackgroundColor = System.Drawing.Color.White;
            this.dgvParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColQuesType,
            this.ColKnowPoints,
            this.ColKnowPointName,
            this.ColEasyLevel,
            this.ColEasyText,
            this.ColTotalAmount,
            this.ColNumber,
            this.ColScores,
            this.ColTotalScores,
            this.ColParamId,
            this.ColId});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParam.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParam.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvParam.Location = new System.Drawing.Point(0, 40);
            this.dgvParam.Name = "dgvParam";
            this.dgvParam.RowHeadersWidth = 21;
            this.dgvParam.RowTemplate.Height = 23;
            this.dgvParam.Size = new System.Drawing.Size(696, 403);
            this.dgvParam.TabIndex = 65;
            this.dgvParam.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParam_CellEndEdit);
            this.dgvParam.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvParam_DataBindingComplete);
            this.dgvParam.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvParam_DataError);
            // 
            // ColQuesType
            // 
            this.ColQuesType.DataPropertyName = "QuestionType";
            this.ColQuesType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColQuesType.Frozen = true;
            this.ColQuesType.HeaderText = "题型";
            this.ColQuesType.Name = "ColQuesType";
            this.ColQuesType.ReadOnly = true;
            this.ColQuesType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColQuesType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColQuesType.Width = 120;
            // 
            // ColKnowPoints
            // 
            this.ColKnowPoints.DataPropertyName = "KownPoint";
            this.ColKnowPoints.HeaderText = "知识点ID";
            this.ColKnowPoints.Name = "ColKnowPoints";
            this.ColKnowPoints.ReadOnly = true;
            this.ColKnowPoints.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColKnowPoints.Visible = false;
            this.ColKnowPoints.Width = 160;
            // 
            // ColKnowPointName
            // 
            this.ColKnowPointName.DataPropertyName = "KnowText";
            this.ColKnowPointName.HeaderText = "知识点";
            this.ColKnowPointName.Name = "ColKnowPointName";
            this.ColKnowPointName.ReadOnly = true;
            // 
            // ColEasyLevel
            // 
            this.ColEasyLevel.DataPropertyName = "EasyLevel";
            this.ColEasyLevel.HeaderText = "难易度ID";
            this.ColEasyLevel.Name = "ColEasyLevel";
            this.ColEasyLevel.ReadOnly = true;
            this.ColEasyLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColEasyLevel.Visible = false;
            this.ColEasyLevel.Width = 50;
            // 
            // ColEasyText
            // 
            this.ColEasyText.DataPropertyName = "EasyText";
            this.ColEasyText.HeaderText = "难易度";
            this.ColEasyText.Name = "ColEasyText";
            this.ColEasyText.ReadOnly = true;
            // 
            // ColTotalAmount
            // 
            this.ColTotalAmount.DataPropertyName = "EnableCount";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColTotalAmount.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColTotalAmount.HeaderText = "总题数";
            this.ColTotalAmount.Name = "ColTotalAmount";
            this.ColTotalAmount.ReadOnly = true;
            // 
            // ColNumber
            // 
            this.ColNumber.DataPropertyName = "QuestionCount";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightYellow;
            this.ColNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColNumber.HeaderText = "出题数";
            this.ColNumber.MaxInputLength = 3;
            this.ColNumber.Name = "ColNumber";
            this.ColNumber.Width = 60;
            // 
            // ColScores
            // 
            this.ColScores.DataPropertyName = "Score";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightYellow;
            this.ColScores.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColScores.HeaderText = "每题分数";
            this.ColScores.MaxInputLength = 3;
            this.ColScores.Name = "ColScores";
            this.ColScores.Width = 60;
            // 
            // ColTotalScores
            // 
            this.ColTotalScores.DataPropertyName = "SumScore";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColTotalScores.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColTotalScores.HeaderText = "合计分数";
            this.ColTotalScores.Name = "ColTotalScores";
            this.ColTotalScores.ReadOnly = true;
            // 
            // ColParamId
            // 
            this.ColParamId.DataPropertyName = "ModeId";
            this.ColParamId.HeaderText = "模板ID";
            this.ColParamId.Name = "ColParamId";
            this.ColParamId.ReadOnly = true;
            this.ColParamId.Visible = false;
            // 
            // ColId
            // 
            this.ColId.DataPropertyName = "ID";
            this.ColId.HeaderText = "参数ID";
            this.ColId.Name = "ColId";
            this.ColId.ReadOnly = true;
            this.ColId.Visible = false;
            // 
            // pnlOthers
            // 
            this.pnlOthers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOthers.Controls.Add(this.btnDel);
            this.pnlOthers.Controls.Add(this.cmbEasy);
            this.pnlOthers.Controls.Add(this.cmbKnowPoint);
            this.pnlOthers.Controls.Add(this.btnParamAdd);
            this.pnlOthers.Controls.Add(this.label8);
            this.pnlOthers.Controls.Add(this.label1);
            this.pnlOthers.Controls.Add(this.cmbQuestionType);
            this.pnlOthers.Controls.Add(this.label7);
            this.pnlOthers.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOthers.Location = new System.Drawing.Point(0, 0);
            this.pnlOthers.Name = "pnlOthers";
            this.pnlOthers.Size = new System.Drawing.Size(696, 40);
            this.pnlOthers.TabIndex = 67;
            this.pnlOthers.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Location = new System.Drawing.Point(627, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(64, 24);
            this.btnDel.TabIndex = 70;
            this.btnDel.Text = "删除(&D)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // cmbEasy
            // 
            this.cmbEasy.DataSource = null;
            this.cmbEasy.DefaultText = "(不限)";
            this.cmbEasy.DefaultValue = "_all_";
            this.cmbEasy.DisplayMember = null;
            this.cmbEasy.ItemHeight = 16;
            this.cmbEasy.Location = new System.Drawing.Point(440, 8);
            this.cmbEasy.MaxDropDownItems = 8;
            this.cmbEasy.Name = "cmbEasy";
            this.cmbEasy.Size = new System.Drawing.Size(72, 21);
            this.cmbEasy.TabIndex = 69;
            this.cmbEasy.ValueMember = null;
            // 
            // cmbKnowPoint
            // 
            this.cmbKnowPoint.DataSource = null;
            this.cmbKnowPoint.DefaultText = "(不限)";
            this.cmbKnowPoint.DefaultValue = "_all_";
            this.cmbKnowPoint.DisplayMember = null;
            this.cmbKnowPoint.ItemHeight = 16;
            this.cmbKnowPoint.Location = new System.Drawing.Point(226, 8);
            this.cmbKnowPoint.MaxDropDownItems = 8;
            this.cmbKnowPoint.Name = "cmbKnowPoint";
            this.cmbKnowPoint.Size = new System.Drawing.Size(158, 21);
            this.cmbKnowPoint.TabIndex = 68;
            this.cmbKnowPoint.ValueMember = null;
            // 
            // btnParamAdd
            // 
            this.btnParamAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParamAdd.Location = new System.Drawing.Point(518, 6);
            this.btnParamAdd.Name = "btnParamAdd";
            this.btnParamAdd.Size = new System.Drawing.Size(64, 24);
            this.btnParamAdd.TabIndex = 67;
            this.btnParamAdd.Text = "添加(&A)";
            this.btnParamAdd.Click += new System.EventHandler(this.btnParamAdd_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(390, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 66;
            this.label8.Text = "难易度：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(178, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "知识点：";
            // 
            // cmbQuestionType
            // 
            this.cmbQuestionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuestionType.Items.AddRange(new object[] {
            "单选题",
            "多选题",
            "判断题",
            "填空题",
            "操作题"});
            this.cmbQuestionType.Location = new System.Drawing.Point(60, 8);
            this.cmbQuestionType.Name = "cmbQuestionType";
            this.cmbQuestionType.Size = new System.Drawing.Size(101, 20);
            this.cmbQuestionType.TabIndex = 24;
            this.cmbQuestionType.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "题  型：";
            // 
            // numTotalScore
            // 
            this.numTotalScore.Enabled = false;
            this.numTotalScore.Location = new System.Drawing.Point(492, 36);
            this.numTotalScore.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numTotalScore.Name = "numTotalScore";
            this.numTotalScore.ReadOnly = true;
            this.numTotalScore.Size = new System.Drawing.Size(91, 21);
            this.numTotalScore.TabIndex = 66;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(421, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "试卷总分：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "试 题 库：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModeName
            // 
            this.txtModeName.Location = new System.Drawing.Point(74, 7);
            this.txtModeName.MaxLength = 30;
            this.txtModeName.Name = "txtModeName";
            this.txtModeName.Size = new System.Drawing.Size(509, 21);
            this.txtModeName.TabIndex = 0;
            this.txtModeName.TextChanged += new System.EventHandler(this.txtModeName_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.TabIndex = 15;
            this.label6.Text = "试卷名称：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 50000;
            this.toolTip1.InitialDelay = 5;
            this.toolTip1.ReshowDelay = 5;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.menuStrip1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(970, 42);
            this.pnlTop.TabIndex = 33;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnNew,
            this.tBtnImport,
            this.toolStripSeparator1,
            this.tBtnSave,
            this.toolStripSeparator3,
            this.tBtnDel,
            this.toolStripSeparator2,
            this.tBtnGenPaper,
            this.tBtnNewExam});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(970, 44);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tBtnNew
            // 
            this.tBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNew.Image")));
            this.tBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNew.Name = "tBtnNew";
            this.tBtnNew.Size = new System.Drawing.Size(60, 37);
            this.tBtnNew.Text = "新建试卷";
            this.tBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnNew.ToolTipText = "新建试卷模板,即动态试卷";
            this.tBtnNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(36, 37);
            this.tBtnImport.Text = "导入";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "打开现有试卷模板文件";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnSave
            // 
            this.tBtnSave.Enabled = false;
            this.tBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tBtnSave.Image")));
            this.tBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnSave.Name = "tBtnSave";
            this.tBtnSave.Size = new System.Drawing.Size(36, 37);
            this.tBtnSave.Text = "保存";
            this.tBtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnSave.Click += new System.EventHandler(this.tBtnSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnDel
            // 
            this.tBtnDel.Enabled = false;
            this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
            this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new System.Drawing.Size(36, 37);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnGenPaper
            // 
            this.tBtnGenPaper.Enabled = false;
            this.tBtnGenPaper.Image = ((System.Drawing.Image)(resources.GetObject("tBtnGenPaper.Image")));
            this.tBtnGenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnGenPaper.Name = "tBtnGenPaper";
            this.tBtnGenPaper.Size = new System.Drawing.Size(60, 37);
            this.tBtnGenPaper.Text = "固化试卷";
            this.tBtnGenPaper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnGenPaper.ToolTipText = "根据当前试卷模板组成固化试卷";
            this.tBtnGenPaper.Click += new System.EventHandler(this.tBtnGenPaper_Click);
            // 
            // tBtnNewExam
            // 
            this.tBtnNewExam.Enabled = false;
            this.tBtnNewExam.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNewExam.Image")));
            this.tBtnNewExam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNewExam.Name = "tBtnNewExam";
            this.tBtnNewExam.Size = new System.Drawing.Size(60, 37);
            this.tBtnNewExam.Text = "发布考试";
            this.tBtnNewExam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnNewExam.Click += new System.EventHandler(this.tBtnNewExam_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniNew,
            this.toolStripMenuItem1,
            this.mniExport,
            this.mniCopyTo,
            this.toolStripMenuItem2,
            this.mniDel,
            this.toolStripMenuItem3,
            this.mniGenPaper,
            this.mniDistribExam});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 154);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mniNew
            // 
            this.mniNew.Name = "mniNew";
            this.mniNew.Size = new System.Drawing.Size(148, 22);
            this.mniNew.Text = "新建";
            this.mniNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // mniExport
            // 
            this.mniExport.Name = "mniExport";
            this.mniExport.Size = new System.Drawing.Size(148, 22);
            this.mniExport.Text = "导出";
            this.mniExport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // mniCopyTo
            // 
            this.mniCopyTo.Name = "mniCopyTo";
            this.mniCopyTo.Size = new System.Drawing.Size(148, 22);
            this.mniCopyTo.Text = "复制为";
            this.mniCopyTo.Click += new System.EventHandler(this.mniCopyTo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(145, 6);
            // 
            // mniDel
            // 
            this.mniDel.Name = "mniDel";
            this.mniDel.Size = new System.Drawing.Size(148, 22);
            this.mniDel.Text = "删除";
            this.mniDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            // 
            // mniGenPaper
            // 
            this.mniGenPaper.Name = "mniGenPaper";
            this.mniGenPaper.Size = new System.Drawing.Size(148, 22);
            this.mniGenPaper.Text = "生成固化试卷";
            this.mniGenPaper.Click += new System.EventHandler(this.tBtnGenPaper_Click);
            // 
            // mniDistribExam
            // 
            this.mniDistribExam.Name = "mniDistribExam";
            this.mniDistribExam.Size = new System.Drawing.Size(148, 22);
            this.mniDistribExam.Text = "发布考试";
            this.mniDistribExam.Click += new System.EventHandler(this.tBtnNewExam_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(237, 42);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 558);
            this.splitter1.TabIndex = 35;
            this.splitter1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.plRandomMode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Enabled = false;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(243, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(727, 558);
            this.tableLayoutPanel1.TabIndex = 45;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(5, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(717, 27);
            this.label11.TabIndex = 46;
            this.label11.Text = "定义试卷模板";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl1.Location = new System.Drawing.Point(0, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(237, 558);
            this.tabControl1.TabIndex = 47;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvModeList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(229, 532);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "树形视图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tvModeList
            // 
            this.tvModeList.ContextMenuStrip = this.contextMenuStrip1;
            this.tvModeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvModeList.HideSelection = false;
            this.tvModeList.ImageIndex = 0;
            this.tvModeList.ImageList = this.imageList1;
            this.tvModeList.ItemHeight = 20;
            this.tvModeList.Location = new System.Drawing.Point(3, 3);
            this.tvModeList.Name = "tvModeList";
            this.tvModeList.SelectedImageIndex = 0;
            this.tvModeList.Size = new System.Drawing.Size(223, 526);
            this.tvModeList.TabIndex = 34;
            this.tvModeList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvModeList_BeforeSelect);
            this.tvModeList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.tvModeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvModeList_MouseDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvModeList);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(229, 532);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表格视图";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvModeList
            // 
            this.dgvModeList.AllowUserToAddRows = false;
            this.dgvModeList.AllowUserToDeleteRows = false;
            this.dgvModeList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModeList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModeId,
            this.ColExamName,
            this.ColStore,
            this.ColKownPoint,
            this.ColTotalScore});
            this.dgvModeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvModeList.Location = new System.Drawing.Point(3, 36);
            this.dgvModeList.Name = "dgvModeList";
            this.dgvModeList.ReadOnly = true;
            this.dgvModeList.RowHeadersWidth = 20;
            this.dgvModeList.RowTemplate.Height = 23;
            this.dgvModeList.Size = new System.Drawing.Size(223, 493);
            this.dgvModeList.TabIndex = 1;
            this.dgvModeList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvModeList_DataError);
            this.dgvModeList.SelectionChanged += new System.EventHandler(this.dgvModeList_SelectionChanged);
            // 
            // ColModeId
            // 
            this.ColModeId.DataPropertyName = "ModeId";
            this.ColModeId.HeaderText = "模板ID";
            this.ColModeId.Name = "ColModeId";
            this.ColModeId.ReadOnly = true;
            this.ColModeId.Visible = false;
            // 
            // ColExamName
            // 
            this.ColExamName.DataPropertyName = "ModeName";
            this.ColExamName.HeaderText = "模板名称";
            this.ColExamName.Name = "ColExamName";
            this.ColExamName.ReadOnly = true;
            this.ColExamName.Width = 200;
            // 
            // ColStore
            // 
            this.ColStore.DataPropertyName = "StoreId";
            this.ColStore.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColStore.HeaderText = "题库";
            this.ColStore.Name = "ColStore";
            this.ColStore.ReadOnly = true;
            this.ColStore.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColKownPoint
            // 
            this.ColKownPoint.DataPropertyName = "KnowRange";
            this.ColKownPoint.HeaderText = "知识点范围";
            this.ColKownPoint.Name = "ColKownPoint";
            this.ColKownPoint.ReadOnly = true;
            this.ColKownPoint.Visible = false;
            // 
            // ColTotalScore
            // 
            this.ColTotalScore.DataPropertyName = "TotalScore";
            this.ColTotalScore.HeaderText = "总分";
            this.ColTotalScore.Name = "ColTotalScore";
            this.ColTotalScore.ReadOnly = true;
            this.ColTotalScore.Visible = false;
            this.ColTotalScore.Width = 60;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.txtKey);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 33);
            this.panel1.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 20);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(32, 6);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(181, 21);
            this.txtKey.TabIndex = 14;
            this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            // 
            // ucMsg1
            // 
            this.ucMsg1.BackColor = System.Drawing.SystemColors.Info;
            this.ucMsg1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucMsg1.Location = new System.Drawing.Point(418, 328);
            this.ucMsg1.Name = "ucMsg1";
            this.ucMsg1.Size = new System.Drawing.Size(271, 46);
            this.ucMsg1.TabIndex = 61;
            this.ucMsg1.Visible = false;
            // 
            // FmPaperModeSet
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(970, 600);
            this.Controls.Add(this.ucMsg1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FmPaperModeSet";
            this.plRandomMode.ResumeLayout(false);
            this.plRandomMode.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParam)).EndInit();
            this.pnlOthers.ResumeLayout(false);
            this.pnlOthers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region 初始化、加载数据和赋值

        /// <summary>
        /// 初始化加载
        /// </summary>
        private void InitializeLoad()
        {
            // The returned DataSet must hold the tables Store_List, Mode_List and
            // Store_QuestionType read below; a null result leaves every view as it was.
            ds = pml.InitializeLoad();
            if (ds != null)
            {
                //加载模板树
                tvModeList.BeginUpdate();
                // Clearing first lets this method serve as a full reload after a grid delete or an
                // import.
                tvModeList.Nodes.Clear();
                TreeNode tn = new TreeNode();
                // bindChildNode picks Store_List rows whose GroupId equals the parent's Tag, so
                // the top level is made of rows with GroupId 'root'.
                tn.Tag = "root";
                tn.Text = "试卷模板列表";
                tn.ImageIndex = 6;
                tn.SelectedImageIndex = 6;
                tvModeList.Nodes.Add(tn);
                bindChildNode(tn);
                tn.ExpandAll();
                tvModeList.EndUpdate();
                
                //加载随机试卷
                ColStore.DisplayMember = "StoreName";
                // The bank column stores StoreId and shows the matching StoreName from Store_List.
                ColStore.ValueMember = "StoreId";
                ColStore.DataSource = ds.Tables["Store_List"];

                dgvModeList.AutoGenerateColumns = false;
                // dgvModeList shows dv rather than the table, so the txtKey filter and the row
                // index read in dgvModeList_SelectionChanged both refer to the filtered view.
                dv = new DataView(ds.Tables["Mode_List"]);
                dgvModeList.DataSource = dv;

                // Question-type codes (DM) are shown as their names (MC) in the parameter grid.
                ColQuesType.DisplayMember = "MC";
                ColQuesType.ValueMember = "DM";
                ColQuesType.DataSource = ds.Tables["Store_QuestionType"];

                cmbEasy.ValueMember = "ValueField";
                cmbEasy.DisplayMember = "TextField";
                // The difficulty list is loaded here once; BindQuestionType clears its DataSource
                // when a template loads, and cmbQuestionType_SelectedIndexChanged only resets it.
                cmbEasy.DataSource = Func.getEasyLevel(false);
                cmbEasy.DataBind();
            }
        }

        /// <summary>
        /// 为树形视图的节点项添加下级节点项
        /// </summary>
        /// <param name="tn">父节点项</param>
        private void bindChildNode(TreeNode tn)
        {
            // Recursive: rows of type "0" are banks and carry their templates, and every other row
            // is a folder searched again with its StoreId as the new GroupId. Example: root →
            // folder A (GroupId 'root') → bank B (GroupId = A's StoreId) → B's templates.
            DataRow[] rows = ds.Tables["Store_List"].Select("GroupId = '" + tn.Tag.ToString() + "'");
            foreach (DataRow dr in rows)
            {
                TreeNode child = new TreeNode();
                child.Tag = dr["StoreId"].ToString();
                child.Text = dr["StoreName"].ToString().Trim() ;
                if (dr["Type"].ToString() == "0")
                {
                    //题库节点
                    child.ImageIndex = 5;
                    child.SelectedImageIndex = 5;
                    // The node Name marks its kind ("StoreNode", "FoldeNode", "ModeNode");
                    // AfterSelect, TreeViewAddNode and the context menu branch on these names.
                    child.Name = "StoreNode";
                    // Templates hang only under bank nodes, matched on StoreId; the context menu
                    // knows them by the node name "ModeNode".
                    DataRow[] rs = ds.Tables["Mode_List"].Select("StoreId = '" + dr["StoreId"].ToString ().Trim()  + "'");
                    foreach (DataRow r in rs)
                    {
                        //智能组卷节点
                        TreeNode modeNode = new TreeNode();
                        modeNode.Tag = r["ModeId"].ToString();
                        modeNode.Text = r["ModeName"].ToString().Trim() ;
                        modeNode.Name = "ModeNode";
                        modeNode.ImageIndex = 3;
                        modeNode.SelectedImageIndex = 4;
                        child.Nodes.Add(modeNode);
                    }
                }
                else
                {
                    //文件夹节点
                    child.ImageIndex = 2;
                    child.SelectedImageIndex = 2;
                    child.Name = "FoldeNode";
                    // Only folders recurse, so a bank node's children are always its templates.
                    bindChildNode(child);
                }
                // The child is attached only after its own subtree has been built.
                tn.Nodes.Add(child);
            }

        }

        /// <summary>
        /// Builds the distinct question types in tblSchema in the order they first appear; rows
        /// with QuesType 1, 1, 2 give two items. The knowledge-point and difficulty combos are
        /// emptied first. Binding cmbQuestionType moves its selection to the first item, which
        /// raises SelectedIndexChanged and fills cmbKnowPoint for that type.
        /// </summary>
        private void BindQuestionType()
        {
            List<MyListItem> types = new List<MyListItem>();
            List<string> codes = new List<string>();
            cmbKnowPoint.DataSource = null;
            cmbEasy.DataSource = null;
            foreach (DataRow dr in tblSchema.Rows)
            {
                if (!codes.Contains(dr["QuesType"].ToString()))
                {
                    MyListItem li = new MyListItem();
                    li.ValueField = dr["QuesType"].ToString();
                    li.TextField = Func.GetQuestionTypeName(dr["QuesType"].ToString());
                    codes.Add(dr["QuesType"].ToString());
                    types.Add(li);
                }
            }
            cmbQuestionType.ValueMember = "ValueField";
            cmbQuestionType.DisplayMember = "TextField";
            cmbQuestionType.DataSource = types;
        }

        /// <summary>
        /// 总分计算
        /// </summary>
        private void TotalScore()
        {
            // Sums the row totals; each cell value must be a boxed decimal for the cast, which
            // CellEndEdit ensures. Rows 10×2 and 5×4 give 20 + 20 = 40.
            decimal total = 0;
            for (int i = 0; i < dgvParam.Rows.Count ; i++)
            {
                total += (decimal)dgvParam.Rows[i].Cells["ColTotalScores"].Value;
            }
            // numTotalScore has a Maximum of 1000, and NumericUpDown throws when Value is set
            // above it.
            numTotalScore.Value = total;
        }

        /// <summary>
        /// 全体重置
        /// </summary>
        private void ResetAll()
        {
            // Clears the editor but keeps txtStore, pme and tblSchema. Clearing the name raises
            // TextChanged, which also turns the Save button off.
            txtModeName.Clear();
            numTotalScore.Value = 0;
            dgvParam.DataSource = null;
            cmbKnowPoint.Clear();
            cmbEasy.Reset();
            tBtnDel.Enabled = tBtnNewExam.Enabled = tBtnGenPaper.Enabled = btnParamAdd.Enabled = false;
        }

        /// <summary>
        /// 生成一个新组卷模板名称
        /// </summary>
        /// <returns></returns>
        private string GenNewModeName()
        {
            // Numbers the name from the bank's templates in the cached Mode_List: bank "数学" with
            // two templates gives "数学试卷(3)". TreeViewAddNode adds the new row afterwards, so the
            // next template gets (4).
            string newName = txtStore.Text + "试卷";
            int number = ds.Tables["Mode_List"].Select("StoreId = '" + txtStore.Tag.ToString().Trim() + "'").Length + 1;
            return newName + "(" + number.ToString() + ")";
        }

        /// <summary>
        /// 检查数据是否被更改并保存
        /// </summary>
        private void CheckSave()
        {
            // Asks only when grid edits are pending. "Yes" saves through tBtnSave_Click, which
            // reads the editor and the still-selected node; "No" leaves IsChanged for the caller
            // to reset.
            if (IsChanged)
            {
                if (MessageBox.Show("是否保存当前更改?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tBtnSave_Click(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// 更新树形视图
        /// </summary>
        /// <param name="entity"></param>
        private void TreeViewAddNode(PaperModeEntity entity)
        {
            // The row is added to the cached list and accepted, so it shows in the grid view and
            // later counts in GenNewModeName.
            DataRow dr = ds.Tables["Mode_List"].NewRow();
            dr["ModeId"] = entity.ModeId;
            dr["ModeName"] = entity.ModeName;
            dr["StoreId"] = entity.StoreId;
            dr["SubjectId"] = entity.SubjectId;
            dr["KnowRange"] = entity.KnowPoint;
            dr["TotalScore"] = entity.TotalScore;
            ds.Tables["Mode_List"].Rows.Add(dr);
            ds.Tables["Mode_List"].AcceptChanges();

            if (tvModeList.SelectedNode != null)
            {
                //添加模板节点
                TreeNode tn = new TreeNode();
                tn.Tag = entity.ModeId;
                tn.Text = entity.ModeName;
                tn.Name = "ModeNode";
                tn.ImageIndex = 3;
                tn.SelectedImageIndex = 4;
                // A template node gets the new node as a sibling under its bank; a bank node gets
                // it as a child.
                if (tvModeList.SelectedNode.Name == "ModeNode")
                {
                    tvModeList.SelectedNode.Parent.Nodes.Add(tn);
                }
                else
                {
                    tvModeList.SelectedNode.Nodes.Add(tn);
                    tvModeList.SelectedNode.Expand();
                }
                // Selecting the new node raises AfterSelect, which reloads the template from
                // PaperModeLogic; AddMode must therefore have stored it already.
                tvModeList.SelectedNode = tn;
            }
        }

        /// <summary>
        /// 查找和定位节点
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="storeId"></param>
        private void SeekNode(TreeNode tn, string storeId)
        {
            // Depth-first search comparing each node's Tag with the id. Bank tags hold StoreId and
            // template tags hold ModeId, so both are compared. Selecting a match raises
            // AfterSelect and loads it into the editor.
            foreach (TreeNode node in tn.Nodes)
            {
                if (node.Tag.ToString() == storeId)
                {
                    tvModeList.SelectedNode = node;
                    break;
                }
                else
                {
                    SeekNode(node, storeId);
                }
            }
        }

        #endregion

        #region 事件处理

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A click or a key that moves to another node has already offered unsaved edits
                // for saving (tvModeList_MouseDown, tvModeList_BeforeSelect), so the change flag starts
                // afresh here.
                IsChanged = false;
                ResetAll();
                tableLayoutPanel1.Enabled = false;
                if (e.Node != null && e.Node.Name == "ModeNode")
                {
                    // getMode also refills tblSchema, and BindQuestionType and the question-type
                    // combo read that table. So it must be loaded before BindQuestionType runs.
                    pme = pml.getMode(e.Node.Tag.ToString().Trim(), out tblSchema);
                    txtStore.Tag = pme.StoreId;
                    // Template nodes always hang under their bank node, so the parent's text is
                    // the bank name.
                    txtStore.Text = e.Node.Parent.Text;
                    numTotalScore.Value = pme.TotalScore;
                    txtModeName.Text = pme.ModeName;
                    txtModeName.Tag = pme.ModeId;
                    // Rebinding raises DataBindingComplete, which bolds the counts above zero.
                    dgvParam.DataSource = new BindingCollection<PaperModeParaEntity>(pme.ParaCollection);
                    BindQuestionType();
                    tBtnDel.Enabled = tBtnNewExam.Enabled = tBtnGenPaper.Enabled = btnParamAdd.Enabled = true;
                    // Editing is allowed only when the template's Master is this product's ProdID
                    // or empty. Otherwise the panel stays disabled while the toolbar actions
                    // remain enabled.
                    tableLayoutPanel1.Enabled = SysEnv.ProdID == pme.Master || pme.Master == "";
                    if (!tableLayoutPanel1.Enabled) ucMsg1.ShowMsg("受权限限制，您不能编辑当前试卷", ucMsg.MessageType.Msg_Warning);
                }
                else if (e.Node != null && e.Node.Name == "StoreNode")
                {
                    //加载题库信息
                    txtStore.Tag = e.Node.Tag.ToString();
                    txtStore.Text = e.Node.Text;
                }
                else
                {
                    // Root and folder nodes clear the bank, so New then asks the user to pick a
                    // bank first.
                    txtStore.Tag = "";
                    txtStore.Text = "";
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }

        }

        private void txtModeName_TextChanged(object sender, EventArgs e)
        {
            // Only grid edits set IsChanged, so a change to the name alone turns Save on without
            // making CheckSave prompt.
            tBtnSave.Enabled = txtModeName.Text.Trim() != "";
        }

        private void tBtnGenPaper_Click(object sender, EventArgs e)
        {

            // pme is set only after a template is loaded, created or copied; otherwise the click
            // does nothing.
            if (pme != null)
            {
                try
                {
                    FmPaperViewer fp = new FmPaperViewer(pme);
                    fp.ShowDialog();
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }
        }

        private void tBtnDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要删除当前模板吗?", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    List<string> modeIds = new List<string>();
                    // On 表格视图 every selected grid row is deleted and the whole form reloads; on
                    // the tree only the loaded template is deleted, and the cache and tree are
                    // patched in place.
                    if (tabControl1.SelectedTab == tabPage2)
                    {
                        foreach (DataGridViewRow row in dgvModeList.SelectedRows)
                        {
                            // Cell 0 is the hidden ColModeId column, by the designer's column
                            // order.
                            modeIds.Add(row.Cells[0].Value.ToString());
                        }
                        pml.DelModes(modeIds);
                        InitializeLoad();
                    }
                    else
                    {
                        modeIds.Add(pme.ModeId);
                        pml.DelModes(modeIds);
                        foreach (DataRow dr in ds.Tables["Mode_List"].Rows)
                        {
                            if (dr["ModeId"].ToString().Trim() == pme.ModeId)
                            {
                                // Delete only marks the row; AcceptChanges below removes it from
                                // the table, and so from dv as well.
                                dr.Delete();
                                break;
                            }
                        }
                        ds.Tables["Mode_List"].AcceptChanges();
                        tvModeList.SelectedNode.Remove();
                    }
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }
        }

        private void tBtnImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(PaperModeEntity));
                FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open);
                XmlReaderSettings settings = new XmlReaderSettings();
                // Files that contain a DTD fail to read and end in the catch below with a message.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(fs, settings);
                PaperModeEntity imported;
                try
                {
                    imported = (PaperModeEntity)xs.Deserialize(reader);
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message, "操作失败");
                    return;
                }
                finally
                {
                    // Runs on success and on failure, so the file is never left open after the
                    // dialog.
                    reader.Close();
                    fs.Close();
                }
                // Import is refused when the ModeId already exists. After an import the tree is
                // reloaded and the imported template's node selected, which loads it into the editor.
                if (!pml.ModeIsExist(imported.ModeId))
                {
                    pml.AddMode(imported);
                    InitializeLoad();
                    SeekNode(tvModeList.Nodes[0], imported.ModeId);
                }
                else
                {
                    MessageBox.Show("抱歉，模板已存在，无法导入。");
                }
            }
        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // The suggested file name is the selected node's text. The context menu enables Export
            // only on template nodes, so pme is the entity last loaded or saved; FileMode.Create
            // overwrites an existing file.
            saveFileDialog1.FileName = tvModeList.SelectedNode.Text;
            saveFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(PaperModeEntity));
                FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                xs.Serialize(fs, pme);
                fs.Close();
            }
        }

        private void tBtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A bank must be chosen first: txtStore.Tag is set by selecting a bank or template
                // node and cleared for root and folders.
                if (txtStore.Tag != null && txtStore.Tag.ToString() != "")
                {
                    ResetAll();
                    pme = new PaperModeEntity();
                    // The new template is stored at once with a total of 100 and the generated
                    // parameters, before the user edits its name; a later Save updates it.
                    pme.ModeId = pml.GenNewModeId();
                    pme.ModeName = GenNewModeName();
                    pme.TotalScore = 100;
                    pme.StoreId = txtStore.Tag.ToString().Trim();
                    pme.KnowPoint = "";
                    pme.Master = SysEnv.ProdID ;
                    pme.UserId = SysEnv.UserId;
                    pme.ParaCollection = pml.genNewModeParams(pme.ModeId, pme.StoreId);
                    pml.AddMode(pme);
                    numTotalScore.Value = 100;
                    txtModeName.Tag = pme.ModeId;
                    txtModeName.Text = pme.ModeName;
                    // TreeViewAddNode places and selects the node, which reloads the template into
                    // the editor.
                    TreeViewAddNode(pme);

                    // The generated name is selected so typing replaces it.
                    txtModeName.SelectAll();
                    txtModeName.Focus();
                }
                else
                {
                    MessageBox.Show("请您先选择某个题库。", "提示");
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "操作失败");
            }
        }

        private void tBtnSave_Click(object sender, EventArgs e)
        {
            //名称为空 或已存在，则禁止保存
            if (txtModeName.Text.Trim() != string.Empty && !pml.ModeNameIsExist(txtModeName.Tag.ToString().Trim(), txtModeName.Text.Trim()))
            {
                //如果更改的数据项仍未确保生效
                dgvParam.CurrentCell = null;
                try
                {
                    //更新模板基本信息
                    pme = new PaperModeEntity();
                    pme.ModeId = txtModeName.Tag.ToString().Trim();
                    pme.ModeName = txtModeName.Text.Trim();
                    pme.TotalScore = (int)numTotalScore.Value;
                    pme.StoreId = txtStore.Tag.ToString();
                    pme.Master = SysEnv.ProdID;
                    pme.ParaCollection.Clear();
                    //更新模板参数
                    for (int i = 0; i < dgvParam.Rows.Count; i++)
                    {
                        // The casts need the cells to hold boxed int and decimal values, as the
                        // bound entity and CellEndEdit provide.
                        int count = (int)dgvParam.Rows[i].Cells["ColNumber"].Value;
                        decimal score = (decimal)dgvParam.Rows[i].Cells["ColTotalScores"].Value;
                        // Every row is sent, so a count set back to 0 is stored as 0 too.
                        PaperModeParaEntity param = new PaperModeParaEntity();
                        // The hidden ColId carries each parameter's stored id, which lets
                        // UpdateModePara match the rows.
                        param.Id = (int)dgvParam.Rows[i].Cells["ColId"].Value;
                        param.ModeId = pme.ModeId;
                        param.QuestionType = dgvParam.Rows[i].Cells["ColQuesType"].Value.ToString();
                        // Empty knowledge-range and difficulty cells are stored as empty strings
                        // instead of null.
                        param.KnowRange = (dgvParam.Rows[i].Cells["ColKnowPoints"].Value == null ) ? "" : dgvParam.Rows[i].Cells["ColKnowPoints"].Value.ToString() ;
                        param.EasyLevel = (dgvParam.Rows[i].Cells["ColEasyLevel"].Value == null) ? "" : dgvParam.Rows[i].Cells["ColEasyLevel"].Value.ToString();
                        param.QuestionCount =count;
                        param.Score = score;
                        pme.ParaCollection.Add(param);
                    }
                    pml.UpdateModePara(pme);
                    // The cached list row follows the save, so 表格视图 and its name filter show
                    // the new name.
                    foreach (DataRow dr in ds.Tables["Mode_List"].Rows)
                    {
                        if (dr["ModeId"].ToString().Trim() == pme.ModeId)
                        {
                            dr["ModeName"] = pme.ModeName;
                            dr["TotalScore"] = pme.TotalScore;
                        }
                    }
                    ds.Tables["Mode_List"].AcceptChanges();
                    // Save relies on a selected tree node; CheckSave callers run it before the
                    // selection moves away.
                    tvModeList.SelectedNode.Text = txtModeName.Text;
                    IsChanged = false;
                    tBtnSave.Enabled = false;
                    ucMsg1.Show("保存成功。");
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message);
                }
            }
            else
            {
                MessageBox.Show("试卷模板名称为空 或已存在！请重新命名。");
            }
        }

        private void cmbQuestionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<MyListItem> knowPoints;
            List<string> ranges;
            if (cmbQuestionType.SelectedItem != null)
            {
                // Lists the distinct knowledge ranges of the chosen type; rows with KnowRange A,
                // A, B give two items, and an empty KnowText is shown as "(空)".
                DataRow[] rs = tblSchema.Select("QuesType='" + cmbQuestionType.SelectedValue.ToString() + "'");
                knowPoints = new List<MyListItem>();
                ranges = new List<string>();
                foreach (DataRow dr in rs)
                {
                    if (!ranges.Contains(dr["KnowRange"].ToString()))
                    { 
                        ranges.Add(dr["KnowRange"].ToString());
                        MyListItem li = new MyListItem();
                        li.ValueField = dr["KnowRange"].ToString();
                        li.TextField = (dr["KnowText"].ToString() == string.Empty) ? "(空)" : dr["KnowText"].ToString();
                        knowPoints.Add(li);
                    }
                }
                cmbKnowPoint.ValueMember = "ValueField";
                cmbKnowPoint.DisplayMember = "TextField";
                cmbKnowPoint.DataSource = knowPoints;
                cmbKnowPoint.DataBind();
                // The difficulty choice starts over for each question type.
                cmbEasy.Reset();
            }
        }

        private void mniCopyTo_Click(object sender, EventArgs e)
        {
            DlgNewModeName dlg = new DlgNewModeName();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The copy reuses the loaded entity and changes only its id and name, so it keeps
                // the same bank, total and parameter list.
                pme.ModeId = pml.GenNewModeId();
                pme.ModeName = dlg.ModeName;
                pml.AddMode(pme);
                numTotalScore.Value = 100;
                txtModeName.Tag = pme.ModeId;
                txtModeName.SelectedText = pme.ModeName;
                // The copy is added next to the selected template and then selected, which reloads
                // it from the store.
                TreeViewAddNode(pme);
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A template node allows everything but New; other nodes, or none, allow only New.
            if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Name == "ModeNode")
            {
                mniCopyTo.Enabled = mniDel.Enabled = mniExport.Enabled = mniGenPaper.Enabled = mniDistribExam.Enabled = true;
                mniNew.Enabled = false;
            }
            else
            {
                mniCopyTo.Enabled = mniDel.Enabled = mniExport.Enabled = mniGenPaper.Enabled = mniDistribExam.Enabled = false;
                mniNew.Enabled = true;
            }
        }

        /// <summary>
        /// A node reached with the keyboard: unsaved edits are first offered for saving while their
        /// node is still selected, as a click does in tvModeList_MouseDown.
        /// </summary>
        private void tvModeList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Action == TreeViewAction.ByKeyboard) CheckSave();
        }

        /// <summary>
        /// Right-click does not select a tree node by default, so the hit node is selected here to
        /// make the context menu act on it. A click on empty space clears the selection and the
        /// editor. Unsaved edits are first offered for saving while their node is still selected.
        /// </summary>
        private void tvModeList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo info = tvModeList.HitTest(e.X, e.Y);
            // Compared before the selection changes, so a save from CheckSave still goes to the
            // node being left.
            if (info.Node != tvModeList.SelectedNode) CheckSave();
            if (info.Node != null)
            {
                tvModeList.SelectedNode = info.Node;
            }
            else
            {
                // A click on empty space drops the pending edits that CheckSave has just offered
                // for saving.
                IsChanged = false;
                ResetAll();
                tBtnDel.Enabled = tBtnNewExam.Enabled = tBtnGenPaper.Enabled = false;
                tvModeList.SelectedNode = null;
            }
        }

        private void tBtnNewExam_Click(object sender, EventArgs e)
        {
            // The server port decides which publish dialog opens; both receive the loaded
            // template's id and name.
            if (SysEnv.ServerPort == 1103)
            {
                DlgExamInfo dlg = new DlgExamInfo(pme.ModeId, pme.ModeName);
                dlg.ShowDialog();
            }
            else
            {
                DlgExamIssue dlg = new DlgExamIssue(pme.ModeId, pme.ModeName);
                dlg.ShowDialog();
            }

        }

        private void cmbPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            tBtnSave.Enabled = true;
        }

        /// <summary>
        /// An attached handler that does nothing keeps the grid from showing its default error
        /// dialog for values that fail conversion.
        /// </summary>
        private void dgvParam_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }


        private void dgvParam_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Example: with 8 questions available, an entry of 12 is cut to 8, and with 2.5
                // points each the row total becomes 20.
                int currNum = (int)dgvParam.Rows[e.RowIndex].Cells["ColNumber"].Value;
                int totalNum = (int)dgvParam.Rows[e.RowIndex].Cells["ColTotalAmount"].Value;
                decimal scores = (decimal)dgvParam.Rows[e.RowIndex].Cells["ColScores"].Value;
                if (currNum > totalNum)
                {
                    dgvParam.Rows[e.RowIndex].Cells["ColNumber"].Value = dgvParam.Rows[e.RowIndex].Cells["ColTotalAmount"].Value;
                    currNum = totalNum;
                }
                // int times decimal gives a decimal, the type TotalScore and tBtnSave_Click unbox
                // from this cell.
                dgvParam.Rows[e.RowIndex].Cells["ColTotalScores"].Value = currNum * scores;
                if (currNum > 0)
                    dgvParam.Rows[e.RowIndex].Cells["ColNumber"].Style.Font = new Font(dgvParam.DefaultCellStyle.Font, FontStyle.Bold);
                else
                    dgvParam.Rows[e.RowIndex].Cells["ColNumber"].Style.Font = dgvParam.DefaultCellStyle.Font;
                // If any step fails, including the cast on an empty cell or a total above 1000,
                // the catch below ends the handler and IsChanged stays as it was.
                TotalScore();
                IsChanged = true;
                tBtnSave.Enabled = true;
            }
            catch
            {
            }
        }

        private void cmbSourceStore_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void dgvParam_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every rebind; counts above zero are bolded, matching the styling
            // CellEndEdit applies.
            for (int i = 0; i < dgvParam.Rows.Count; i++)
            {
                int count = (int)dgvParam.Rows[i].Cells["ColNumber"].Value;
                if (count > 0)
                    dgvParam.Rows[i].Cells["ColNumber"].Style.Font = new Font(dgvParam.DefaultCellStyle.Font, FontStyle.Bold);
            }
        }

        private void btnShowHideOthers_Click(object sender, EventArgs e)
        {
            // pnlOthers starts hidden and holds the controls for adding and deleting parameters.
            pnlOthers.Visible = !pnlOthers.Visible;
        }

        private void cmbKnowPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnParamAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbQuestionType.SelectedValue != null)
                {
                    string queType = cmbQuestionType.SelectedValue.ToString(); ;
                    string knowRange = cmbKnowPoint.SelectedValue;
                    string easyLevel = cmbEasy.SelectedValue;
                    foreach (PaperModeParaEntity param in pme.ParaCollection)
                    {
                        // A parameter counts as a duplicate when question type, knowledge range
                        // and difficulty all match one in the loaded entity.
                        if (param.QuestionType == queType && param.KnowRange == knowRange && param.EasyLevel == easyLevel)
                        {
                            MessageBox.Show("参数已经存在！", "提示");
                            return;
                        }
                    }
                    PaperModeParaEntity newParam = new PaperModeParaEntity();
                    newParam.ModeId = pme.ModeId;
                    newParam.QuestionType = queType;
                    newParam.KnowRange = knowRange;
                    newParam.EasyLevel = easyLevel;
                    newParam.KnowText = cmbKnowPoint.Text;
                    newParam.EasyText = cmbEasy.Text;
                    pml.AddParam(newParam);
                    // After AddParam the template is read back from the store, which also
                    // refreshes tblSchema, and the grid is rebound to the new list.
                    pme = pml.getMode(pme.ModeId, out tblSchema);
                    dgvParam.DataSource = new BindingCollection<PaperModeParaEntity>(pme.ParaCollection);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }

        private void dgvModeList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Reacts only while 表格视图 is shown. The current row's index is read from dv, so it
                // stays right under a filter, and SeekNode selects the matching tree node, which
                // loads the editor. Failures such as no current row are swallowed.
                if ( dv != null && dv.Count > 0 && tabControl1.SelectedTab == tabPage2)
                {
                    SeekNode(tvModeList.Nodes[0], dv[dgvModeList.CurrentRow.Index]["ModeId"].ToString().Trim());
                }

            }
            catch { }
        }

        private void dgvModeList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Whole rows must be selected through the row header; selected cells alone are not
                // enough.
                if (dgvParam.SelectedRows.Count == 0)
                {
                    MessageBox.Show("请先选中要删除的参数（点击行头）");
                    return;
                }
                if (MessageBox.Show("确定要删除选中的参数吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    List<string> Ids = new List<string> ();
                    foreach (DataGridViewRow row in dgvParam.SelectedRows)
                    {
                        // ColId holds the stored parameter id; after DelParam the template is read
                        // back and the grid rebound.
                        Ids.Add(row.Cells["ColId"].Value.ToString ());
                    }
                    pml.DelParam(Ids);
                    pme = pml.getMode(pme.ModeId, out tblSchema);
                    dgvParam.DataSource = new BindingCollection<PaperModeParaEntity>(pme.ParaCollection);
                }
            }
            catch { }
            
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dv != null)
                {
                    // An empty box removes the filter; a box of spaces trims to '%%' and also
                    // matches every name.
                    if (txtKey.Text == string.Empty)
                    {
                        dv.RowFilter = "";
                        return;
                    }
                    // Single quotes are doubled for the RowFilter string: typing it's gives
                    // ModeName like '%it''s%'. A filter expression the DataView rejects is
                    // swallowed and leaves the list unchanged.
                    dv.RowFilter = string.Format("ModeName like '%{0}%'", txtKey.Text.Trim().Replace("'", "''"));
                }
            }
            catch { }
        }


        #endregion
    }
}
