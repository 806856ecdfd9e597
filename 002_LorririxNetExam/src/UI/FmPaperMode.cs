/*
 * Lets a user build, edit and store exam paper templates, each tied to one question store, with
 * rows that give question type, count, score, difficulty and knowledge-point range. PaperModeLogic
 * supplies the store, template and question-type tables and each template's detail, and it also
 * adds, updates, deletes and counts. The tree and grid views both load a template into the editor
 * fields and into the shared pme. Row edits raise IsDirty, and CheckSave offers to save before the
 * selection moves or the form is disposed. A save rebuilds the entity from the controls, then
 * replaces the template's row and tree node, and .pme files are read and written with
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using System.Xml;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// Borderless form whose editor panel is enabled only while a template node or grid row is
    /// loaded and the template's Master allows editing.
    /// </summary>
    public class FmPaperMode : Form
    {
        /// <summary>
        /// Every read and write of stores, templates and question counts goes through this object.
        /// </summary>
        private PaperModeLogic pml = new PaperModeLogic();
        /// <summary>
        /// Template last loaded or created: set by tree selection, grid selection, New and Copy,
        /// and read by generate, export, delete (tree tab), copy and exam publishing. Editor
        /// changes do not write into it.
        /// </summary>
        private PaperModeEntity pme;

        /// <summary>
        /// Set true only by adding, updating or deleting a parameter row; name or store changes
        /// leave it false. Cleared on each selection, after a save, and by CheckSave before it
        /// asks.
        /// </summary>
        private bool IsDirty = false;
        /// <summary>
        /// Holds the "Store_List", "Mode_List" and "Store_QuestionType" tables; TreeViewAddNode and
        /// TreeViewRemoveNode keep Mode_List in step with the tree.
        /// </summary>
        DataSet ds = null;
        /// <summary>
        /// View over Mode_List bound to the grid; dgvModeList_SelectionChanged indexes it with the
        /// grid's current row index to compare ModeIds.
        /// </summary>
        DataView dv = null;///表格模式

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel plRandomMode;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colEasy;
        private System.Windows.Forms.ColumnHeader colKown;
        private System.Windows.Forms.ColumnHeader colCount;
        private System.Windows.Forms.ColumnHeader colScore;
        private System.Windows.Forms.GroupBox gbQuestion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TreeView tvModeList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblScoreTitle;
        private System.Windows.Forms.NumericUpDown numTotalScore;
        private System.Windows.Forms.TextBox txtModeName;
        private System.Windows.Forms.NumericUpDown numMiScore;
        private System.Windows.Forms.NumericUpDown numQuestionNum;
        private System.Windows.Forms.ComboBox cmbQuestionType;
        private System.Windows.Forms.Button btnParamAdd;
        private System.Windows.Forms.Button btnParamDel;
        private System.Windows.Forms.ListView lvParam;
        private System.Windows.Forms.ComboBox cmbSourceStore;
        private System.Windows.Forms.GroupBox gbKnowRange;
        private System.Windows.Forms.Label lblEnableCount;
        private System.Windows.Forms.CheckedListBox clbKnowPoint;
        private System.Windows.Forms.TextBox txtKnowPoint;
        private System.Windows.Forms.Button cmbKownPoint;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton tBtnGenPaper;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tBtnSave;
        private System.Windows.Forms.TextBox txtEnableCount;
        private System.Windows.Forms.ComboBox cmbEasyLevel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mniNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mniCopyTo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mniDel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mniGenPaper;
        private System.Windows.Forms.ToolStripMenuItem mniExport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton tBtnNewExam;
        private System.Windows.Forms.ComboBox cmbPaperType;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvModeList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColExamName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColStore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColKownPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalScore;
        private System.Windows.Forms.ToolStripMenuItem mniDistribExam;
        private ucKownPoint ucKownPoint12;
        private System.Windows.Forms.Button btnParaUpdate;

        /// <summary>
        /// InitializeComponent must run first because InitializeLoad fills the controls it creates.
        /// A load failure is shown in a message box, so the form still opens, possibly with empty
        /// lists.
        /// </summary>
        public FmPaperMode()
        {
            try
            {
                InitializeComponent();
                InitializeLoad();
                ucKownPoint12.ItemChecked += new ucKownPoint.ItemCheckedHandler(ucKownPoint1_ItemChecked);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }

        /// <summary>
        /// CheckSave runs before the components are disposed, so unsaved row edits are offered for
        /// saving while the controls still hold them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CheckSave();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Besides layout, this wires shared handlers: the difficulty combo's commit and the
        /// knowledge list's selection both go to cmbQuestionType_SelectedIndexChanged. A
        /// double-click on the tree runs tBtnGenPaper_Click, and the context menu items reuse the
        /// toolbar handlers. imageList1 index 1 marks short rows, 3 and 4 mark template nodes, 5
        /// marks stores and 6 marks the root.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPaperMode));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.plRandomMode = new System.Windows.Forms.Panel();
            this.numTotalScore = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSourceStore = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModeName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gbKnowRange = new System.Windows.Forms.GroupBox();
            this.ucKownPoint12 = new ucKownPoint();
            this.gbQuestion = new System.Windows.Forms.GroupBox();
            this.cmbEasyLevel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbKownPoint = new System.Windows.Forms.Button();
            this.txtKnowPoint = new System.Windows.Forms.TextBox();
            this.clbKnowPoint = new System.Windows.Forms.CheckedListBox();
            this.btnParaUpdate = new System.Windows.Forms.Button();
            this.numMiScore = new System.Windows.Forms.NumericUpDown();
            this.lblScoreTitle = new System.Windows.Forms.Label();
            this.numQuestionNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbQuestionType = new System.Windows.Forms.ComboBox();
            this.btnParamAdd = new System.Windows.Forms.Button();
            this.btnParamDel = new System.Windows.Forms.Button();
            this.lvParam = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colCount = new System.Windows.Forms.ColumnHeader();
            this.colScore = new System.Windows.Forms.ColumnHeader();
            this.colEasy = new System.Windows.Forms.ColumnHeader();
            this.colKown = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEnableCount = new System.Windows.Forms.TextBox();
            this.lblEnableCount = new System.Windows.Forms.Label();
            this.cmbPaperType = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnNewExam = new System.Windows.Forms.ToolStripButton();
            this.tBtnGenPaper = new System.Windows.Forms.ToolStripButton();
            this.tvModeList = new System.Windows.Forms.TreeView();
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
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvModeList = new System.Windows.Forms.DataGridView();
            this.ColModeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStore = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColKownPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plRandomMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).BeginInit();
            this.gbKnowRange.SuspendLayout();
            this.gbQuestion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMiScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuestionNum)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeList)).BeginInit();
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
            this.plRandomMode.Controls.Add(this.numTotalScore);
            this.plRandomMode.Controls.Add(this.label4);
            this.plRandomMode.Controls.Add(this.cmbSourceStore);
            this.plRandomMode.Controls.Add(this.label5);
            this.plRandomMode.Controls.Add(this.txtModeName);
            this.plRandomMode.Controls.Add(this.label6);
            this.plRandomMode.Controls.Add(this.gbKnowRange);
            this.plRandomMode.Controls.Add(this.gbQuestion);
            this.plRandomMode.Controls.Add(this.cmbPaperType);
            this.plRandomMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRandomMode.Location = new System.Drawing.Point(5, 34);
            this.plRandomMode.Name = "plRandomMode";
            this.plRandomMode.Size = new System.Drawing.Size(590, 519);
            this.plRandomMode.TabIndex = 1;
            // 
            // numTotalScore
            // 
            this.numTotalScore.Enabled = false;
            this.numTotalScore.Location = new System.Drawing.Point(488, 34);
            this.numTotalScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numTotalScore.Name = "numTotalScore";
            this.numTotalScore.ReadOnly = true;
            this.numTotalScore.Size = new System.Drawing.Size(55, 21);
            this.numTotalScore.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(452, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "总分：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSourceStore
            // 
            this.cmbSourceStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceStore.Location = new System.Drawing.Point(74, 35);
            this.cmbSourceStore.Name = "cmbSourceStore";
            this.cmbSourceStore.Size = new System.Drawing.Size(337, 20);
            this.cmbSourceStore.TabIndex = 1;
            this.cmbSourceStore.SelectedIndexChanged += new System.EventHandler(this.cmbSourceStore_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "试题来源：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModeName
            // 
            this.txtModeName.Location = new System.Drawing.Point(74, 7);
            this.txtModeName.MaxLength = 30;
            this.txtModeName.Name = "txtModeName";
            this.txtModeName.Size = new System.Drawing.Size(469, 21);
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
            // gbKnowRange
            // 
            this.gbKnowRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKnowRange.Controls.Add(this.ucKownPoint12);
            this.gbKnowRange.Location = new System.Drawing.Point(14, 68);
            this.gbKnowRange.Name = "gbKnowRange";
            this.gbKnowRange.Size = new System.Drawing.Size(562, 94);
            this.gbKnowRange.TabIndex = 21;
            this.gbKnowRange.TabStop = false;
            this.gbKnowRange.Text = "知识点范围（全局）";
            // 
            // ucKownPoint12
            // 
            this.ucKownPoint12.AutoScroll = true;
            this.ucKownPoint12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucKownPoint12.Location = new System.Drawing.Point(3, 17);
            this.ucKownPoint12.Name = "ucKownPoint12";
            this.ucKownPoint12.Size = new System.Drawing.Size(556, 74);
            this.ucKownPoint12.TabIndex = 0;
            // 
            // gbQuestion
            // 
            this.gbQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbQuestion.Controls.Add(this.cmbEasyLevel);
            this.gbQuestion.Controls.Add(this.label8);
            this.gbQuestion.Controls.Add(this.cmbKownPoint);
            this.gbQuestion.Controls.Add(this.txtKnowPoint);
            this.gbQuestion.Controls.Add(this.clbKnowPoint);
            this.gbQuestion.Controls.Add(this.btnParaUpdate);
            this.gbQuestion.Controls.Add(this.numMiScore);
            this.gbQuestion.Controls.Add(this.lblScoreTitle);
            this.gbQuestion.Controls.Add(this.numQuestionNum);
            this.gbQuestion.Controls.Add(this.label1);
            this.gbQuestion.Controls.Add(this.cmbQuestionType);
            this.gbQuestion.Controls.Add(this.btnParamAdd);
            this.gbQuestion.Controls.Add(this.btnParamDel);
            this.gbQuestion.Controls.Add(this.lvParam);
            this.gbQuestion.Controls.Add(this.label7);
            this.gbQuestion.Controls.Add(this.label2);
            this.gbQuestion.Controls.Add(this.txtEnableCount);
            this.gbQuestion.Controls.Add(this.lblEnableCount);
            this.gbQuestion.Location = new System.Drawing.Point(14, 171);
            this.gbQuestion.Name = "gbQuestion";
            this.gbQuestion.Size = new System.Drawing.Size(562, 341);
            this.gbQuestion.TabIndex = 45;
            this.gbQuestion.TabStop = false;
            this.gbQuestion.Text = "试题组成";
            // 
            // cmbEasyLevel
            // 
            this.cmbEasyLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbEasyLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasyLevel.Location = new System.Drawing.Point(290, 220);
            this.cmbEasyLevel.Name = "cmbEasyLevel";
            this.cmbEasyLevel.Size = new System.Drawing.Size(74, 20);
            this.cmbEasyLevel.TabIndex = 63;
            this.cmbEasyLevel.SelectionChangeCommitted += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(238, 225);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 64;
            this.label8.Text = "难易度：";
            // 
            // cmbKownPoint
            // 
            this.cmbKownPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbKownPoint.Image = ((System.Drawing.Image)(resources.GetObject("cmbKownPoint.Image")));
            this.cmbKownPoint.Location = new System.Drawing.Point(203, 221);
            this.cmbKownPoint.Name = "cmbKownPoint";
            this.cmbKownPoint.Size = new System.Drawing.Size(17, 17);
            this.cmbKownPoint.TabIndex = 61;
            this.cmbKownPoint.Click += new System.EventHandler(this.cmbKownPoint_Click);
            // 
            // txtKnowPoint
            // 
            this.txtKnowPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtKnowPoint.BackColor = System.Drawing.Color.White;
            this.txtKnowPoint.Location = new System.Drawing.Point(66, 219);
            this.txtKnowPoint.Name = "txtKnowPoint";
            this.txtKnowPoint.ReadOnly = true;
            this.txtKnowPoint.Size = new System.Drawing.Size(154, 21);
            this.txtKnowPoint.TabIndex = 4;
            this.txtKnowPoint.Text = "(同全局设置)";
            // 
            // clbKnowPoint
            // 
            this.clbKnowPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clbKnowPoint.CheckOnClick = true;
            this.clbKnowPoint.Location = new System.Drawing.Point(66, 240);
            this.clbKnowPoint.Name = "clbKnowPoint";
            this.clbKnowPoint.Size = new System.Drawing.Size(152, 84);
            this.clbKnowPoint.TabIndex = 5;
            this.clbKnowPoint.Visible = false;
            this.clbKnowPoint.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            this.clbKnowPoint.Leave += new System.EventHandler(this.clbKnowPoint_Leave);
            this.clbKnowPoint.MouseLeave += new System.EventHandler(this.clbKnowPoint_Leave);
            // 
            // btnParaUpdate
            // 
            this.btnParaUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParaUpdate.Enabled = false;
            this.btnParaUpdate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParaUpdate.Location = new System.Drawing.Point(378, 275);
            this.btnParaUpdate.Name = "btnParaUpdate";
            this.btnParaUpdate.Size = new System.Drawing.Size(64, 24);
            this.btnParaUpdate.TabIndex = 7;
            this.btnParaUpdate.Text = "修改(&E)";
            this.btnParaUpdate.Click += new System.EventHandler(this.btnParaUpdate_Click);
            // 
            // numMiScore
            // 
            this.numMiScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numMiScore.DecimalPlaces = 2;
            this.numMiScore.Location = new System.Drawing.Point(456, 196);
            this.numMiScore.Name = "numMiScore";
            this.numMiScore.Size = new System.Drawing.Size(69, 21);
            this.numMiScore.TabIndex = 3;
            this.numMiScore.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblScoreTitle
            // 
            this.lblScoreTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblScoreTitle.AutoSize = true;
            this.lblScoreTitle.Location = new System.Drawing.Point(385, 200);
            this.lblScoreTitle.Name = "lblScoreTitle";
            this.lblScoreTitle.Size = new System.Drawing.Size(65, 12);
            this.lblScoreTitle.TabIndex = 54;
            this.lblScoreTitle.Text = "每题分数：";
            this.lblScoreTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numQuestionNum
            // 
            this.numQuestionNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numQuestionNum.Location = new System.Drawing.Point(290, 196);
            this.numQuestionNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numQuestionNum.Name = "numQuestionNum";
            this.numQuestionNum.Size = new System.Drawing.Size(74, 21);
            this.numQuestionNum.TabIndex = 1;
            this.numQuestionNum.ValueChanged += new System.EventHandler(this.numQuestionNum_ValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 52;
            this.label1.Text = "数  量：";
            // 
            // cmbQuestionType
            // 
            this.cmbQuestionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbQuestionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuestionType.Items.AddRange(new object[] {
            "单选题",
            "多选题",
            "判断题",
            "填空题",
            "操作题"});
            this.cmbQuestionType.Location = new System.Drawing.Point(66, 196);
            this.cmbQuestionType.Name = "cmbQuestionType";
            this.cmbQuestionType.Size = new System.Drawing.Size(154, 20);
            this.cmbQuestionType.TabIndex = 0;
            this.cmbQuestionType.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            this.cmbQuestionType.SelectionChangeCommitted += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            // 
            // btnParamAdd
            // 
            this.btnParamAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamAdd.Enabled = false;
            this.btnParamAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParamAdd.Location = new System.Drawing.Point(314, 275);
            this.btnParamAdd.Name = "btnParamAdd";
            this.btnParamAdd.Size = new System.Drawing.Size(64, 24);
            this.btnParamAdd.TabIndex = 6;
            this.btnParamAdd.Text = "添加(&A)";
            this.btnParamAdd.Click += new System.EventHandler(this.btnParamAdd_Click);
            // 
            // btnParamDel
            // 
            this.btnParamDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnParamDel.Enabled = false;
            this.btnParamDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParamDel.Location = new System.Drawing.Point(442, 275);
            this.btnParamDel.Name = "btnParamDel";
            this.btnParamDel.Size = new System.Drawing.Size(64, 24);
            this.btnParamDel.TabIndex = 8;
            this.btnParamDel.Text = "删除(&D)";
            this.btnParamDel.Click += new System.EventHandler(this.btnParamDel_Click);
            // 
            // lvParam
            // 
            this.lvParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colType,
            this.colCount,
            this.colScore,
            this.colEasy,
            this.colKown});
            this.lvParam.FullRowSelect = true;
            this.lvParam.GridLines = true;
            this.lvParam.HideSelection = false;
            this.lvParam.Location = new System.Drawing.Point(18, 20);
            this.lvParam.Name = "lvParam";
            this.lvParam.Size = new System.Drawing.Size(507, 170);
            this.lvParam.SmallImageList = this.imageList1;
            this.lvParam.TabIndex = 33;
            this.lvParam.UseCompatibleStateImageBehavior = false;
            this.lvParam.View = System.Windows.Forms.View.Details;
            this.lvParam.SelectedIndexChanged += new System.EventHandler(this.lvParam_SelectedIndexChanged);
            // 
            // colType
            // 
            this.colType.Text = "题型";
            this.colType.Width = 120;
            // 
            // colCount
            // 
            this.colCount.Text = "题数";
            this.colCount.Width = 80;
            // 
            // colScore
            // 
            this.colScore.Text = "分数";
            // 
            // colEasy
            // 
            this.colEasy.Text = "难易度";
            // 
            // colKown
            // 
            this.colKown.Text = "知识点范围";
            this.colKown.Width = 180;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Location = new System.Drawing.Point(18, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 23;
            this.label7.Text = "题  型：";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Location = new System.Drawing.Point(18, 219);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 50;
            this.label2.Text = "知识点：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEnableCount
            // 
            this.txtEnableCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEnableCount.Location = new System.Drawing.Point(456, 219);
            this.txtEnableCount.Name = "txtEnableCount";
            this.txtEnableCount.ReadOnly = true;
            this.txtEnableCount.Size = new System.Drawing.Size(69, 21);
            this.txtEnableCount.TabIndex = 62;
            // 
            // lblEnableCount
            // 
            this.lblEnableCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEnableCount.AutoSize = true;
            this.lblEnableCount.Location = new System.Drawing.Point(385, 223);
            this.lblEnableCount.Name = "lblEnableCount";
            this.lblEnableCount.Size = new System.Drawing.Size(65, 12);
            this.lblEnableCount.TabIndex = 58;
            this.lblEnableCount.Text = "可用题数：";
            this.lblEnableCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPaperType
            // 
            this.cmbPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperType.Location = new System.Drawing.Point(376, 34);
            this.cmbPaperType.Name = "cmbPaperType";
            this.cmbPaperType.Size = new System.Drawing.Size(31, 20);
            this.cmbPaperType.TabIndex = 46;
            this.cmbPaperType.Visible = false;
            this.cmbPaperType.SelectedIndexChanged += new System.EventHandler(this.cmbPaperType_SelectedIndexChanged);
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
            this.pnlTop.Size = new System.Drawing.Size(843, 42);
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
            this.tBtnOutport,
            this.toolStripSeparator3,
            this.tBtnDel,
            this.toolStripSeparator2,
            this.tBtnNewExam,
            this.tBtnGenPaper});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(843, 44);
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
            this.tBtnImport.Text = "打开";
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
            // tBtnOutport
            // 
            this.tBtnOutport.Enabled = false;
            this.tBtnOutport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOutport.Image")));
            this.tBtnOutport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOutport.Name = "tBtnOutport";
            this.tBtnOutport.Size = new System.Drawing.Size(48, 37);
            this.tBtnOutport.Text = "另存为";
            this.tBtnOutport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOutport.ToolTipText = "将当前模板保存为文件";
            this.tBtnOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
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
            this.tvModeList.DoubleClick += new System.EventHandler(this.tBtnGenPaper_Click);
            this.tvModeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvModeList_MouseDown);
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
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 154);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mniNew
            // 
            this.mniNew.Name = "mniNew";
            this.mniNew.Size = new System.Drawing.Size(160, 22);
            this.mniNew.Text = "新建";
            this.mniNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // mniExport
            // 
            this.mniExport.Name = "mniExport";
            this.mniExport.Size = new System.Drawing.Size(160, 22);
            this.mniExport.Text = "另存为";
            this.mniExport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // mniCopyTo
            // 
            this.mniCopyTo.Name = "mniCopyTo";
            this.mniCopyTo.Size = new System.Drawing.Size(160, 22);
            this.mniCopyTo.Text = "复制为";
            this.mniCopyTo.Click += new System.EventHandler(this.mniCopyTo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // mniDel
            // 
            this.mniDel.Name = "mniDel";
            this.mniDel.Size = new System.Drawing.Size(160, 22);
            this.mniDel.Text = "删除";
            this.mniDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // mniGenPaper
            // 
            this.mniGenPaper.Name = "mniGenPaper";
            this.mniGenPaper.Size = new System.Drawing.Size(160, 22);
            this.mniGenPaper.Text = "生成固化试卷卷";
            this.mniGenPaper.Click += new System.EventHandler(this.tBtnGenPaper_Click);
            // 
            // mniDistribExam
            // 
            this.mniDistribExam.Name = "mniDistribExam";
            this.mniDistribExam.Size = new System.Drawing.Size(160, 22);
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 558);
            this.tableLayoutPanel1.TabIndex = 45;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(5, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(590, 27);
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
            this.tabControl1.TabIndex = 46;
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
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvModeList);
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
            this.dgvModeList.Location = new System.Drawing.Point(3, 3);
            this.dgvModeList.Name = "dgvModeList";
            this.dgvModeList.ReadOnly = true;
            this.dgvModeList.RowHeadersWidth = 20;
            this.dgvModeList.RowTemplate.Height = 23;
            this.dgvModeList.Size = new System.Drawing.Size(223, 526);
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
            this.ColExamName.Width = 120;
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
            // 
            // ColTotalScore
            // 
            this.ColTotalScore.DataPropertyName = "TotalScore";
            this.ColTotalScore.HeaderText = "总分";
            this.ColTotalScore.Name = "ColTotalScore";
            this.ColTotalScore.ReadOnly = true;
            this.ColTotalScore.Width = 60;
            // 
            // FmPaperMode
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(843, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FmPaperMode";
            this.plRandomMode.ResumeLayout(false);
            this.plRandomMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).EndInit();
            this.gbKnowRange.ResumeLayout(false);
            this.gbQuestion.ResumeLayout(false);
            this.gbQuestion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMiScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuestionNum)).EndInit();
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
            this.ResumeLayout(false);
        }
        #endregion

        #region InitializeLoad
        /// <summary>
        /// Rebuilds the table data, grid and tree from one pml.InitializeLoad call; it runs at
        /// construction and again after an import. The tree has three levels: a root tagged
        /// "_root", stores tagged with StoreId, and templates tagged with ModeId. The Level == 2
        /// checks and the Nodes[0].Nodes loops elsewhere rely on that shape.
        /// </summary>
        private void InitializeLoad()
        {
            // The whole DataSet is replaced, so the earlier view and bindings point at old tables
            // until they are reassigned below.
            ds = pml.InitializeLoad();
            // 模板数据装载入试卷树
            tvModeList.BeginUpdate();
            tvModeList.Nodes.Clear();
            TreeNode root = new TreeNode();
            root.Tag = "_root";
            root.Text = "试卷模板列表";
            root.ImageIndex = 6;
            root.SelectedImageIndex = 6;
            tvModeList.Nodes.Add(root);
            
            // The grid's store column shows StoreName for each row's StoreId value, looked up in
            // Store_List.
            ColStore.DisplayMember = "StoreName";
            ColStore.ValueMember = "StoreId";
            ColStore.DataSource = ds.Tables["Store_List"];

            dgvModeList.AutoGenerateColumns = false;
            // A fresh view each load keeps the grid bound to the new Mode_List table.
            dv = new DataView(ds.Tables["Mode_List"]);
            dgvModeList.DataSource = dv;
         
            DataRow[] drs;
            TreeNode node, node2;
            foreach (DataRow dr in ds.Tables["Store_List"].Rows)
            {
                // Finds this store's templates with a quoted, trimmed StoreId filter. A template
                // whose StoreId matches no store row gets no tree node.
                drs = ds.Tables["Mode_List"].Select("StoreId = '" + dr["StoreId"].ToString().Trim() + "'");
               
                node = new TreeNode();
                node.Text = dr["StoreName"].ToString();
                node.Tag = dr["StoreId"].ToString();
               
                 node.ImageIndex = 5;
                node.SelectedImageIndex = 5;
               
                root.Nodes.Add(node);

                foreach (DataRow drInner in drs)
                {
                    node2 = new TreeNode();
                    node2.Tag = drInner["ModeId"].ToString();
                    node2.Text = drInner["ModeName"].ToString().Trim();
                    
                    node2.ImageIndex = 3;
                    node2.SelectedImageIndex = 4;
                    node.Nodes.Add(node2);
                }
            }
          
            // With more than three stores only the root opens and stores stay collapsed; with
            // three or fewer every level is expanded.
            if (ds.Tables["Store_List"].Rows.Count > 3)
            {
                root.Expand();
            }
            else
            {
                tvModeList.ExpandAll();
            }
            tvModeList.EndUpdate();
            // Store combo shows StoreName with StoreId as value; question-type combo shows MC with
            // DM as the type code that rows store in their Tag.
            Lorririx.API.Common.Func.ComboBoxBinder(cmbSourceStore, ds.Tables["Store_List"], "StoreName", "StoreId");
            Lorririx.API.Common.Func.ComboBoxBinder(cmbQuestionType, ds.Tables["Store_QuestionType"], "MC", "DM");

            cmbEasyLevel.DisplayMember = "TextField";
            cmbEasyLevel.ValueMember = "ValueField";
            // The difficulty combo uses the TextField/ValueField pairs returned by
            // Func.getEasyLevel(false). Its value is sent to the count query, and its text is
            // shown in rows.
            cmbEasyLevel.DataSource = Lorririx.API.Common.Func.getEasyLevel(false);
        }
        #endregion

        /// <summary>
        /// TreeView选择事件
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any exception from loading the detail is shown in a message box, and the editor
            // stays reset.
            try
            {
                // A click or a key that moves to another node has already offered unsaved edits
                // for saving (tvModeList_MouseDown, tvModeList_BeforeSelect), so the dirty flag starts
                // afresh here.
                IsDirty = false;
                ResetAll();
                this.tBtnDel.Enabled = this.tBtnNewExam.Enabled = this.tBtnGenPaper.Enabled = this.tBtnOutport.Enabled =  false;
                this.tableLayoutPanel1.Enabled = false;
                // Only a template node (level 2) fills the editor; the root and store nodes leave
                // it cleared and disabled.
                if (e.Node != null && e.Node.Level==2)
                {
                    // Tag is the template's ModeId; the detail, including its parameter rows,
                    // comes fresh from pml.
                    pme = pml.GetModeDetail(e.Node.Tag.ToString().Trim());
                    // Setting the store first matters: a store change raises
                    // cmbSourceStore_SelectedIndexChanged, which reloads ucKownPoint12's list. The
                    // template's own points are marked on that list just after.
                    cmbSourceStore.SelectedValue = pme.SourseStoreId;
                    // ShowModeParams then zeroes this and sums the row scores, so the shown total
                    // is the sum, not the stored value.
                    numTotalScore.Value = pme.TotalScore;

                    ucKownPoint12.SetKownpointShow(pme.KnowPoint);
                    ShowModeParams(pme.ModeId);
                    errorProvider1.SetError(numQuestionNum, "");
                    txtModeName.Text = pme.ModeName;
                    // Tag carries the ModeId for save, for the name-exists check and for
                    // MarkModeNodeUnsaved.
                    txtModeName.Tag = pme.ModeId;
                    this.tBtnDel.Enabled = this.tBtnNewExam.Enabled = this.tBtnGenPaper.Enabled = this.tBtnOutport.Enabled = true;
                    // Editing is allowed only when the template has no Master or its Master equals
                    // the running product's ID.
                    tableLayoutPanel1.Enabled = SysEnv.ProdID == pme.Master || pme.Master == ""; 
                    GetCurrentEnableQuestionCount();
                }
                else  if (e.Node != null && e.Node.Level==1)
                {
                    // A store node only moves the store combo, so New then creates the template in
                    // that store.
                    cmbSourceStore.SelectedValue = e.Node.Tag.ToString();
                }
               
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

   
        /// <summary>
        /// 重置知识点范围
        /// </summary>
        private void ResetQuestionKnowledge()
        {
            // The "(同全局设置)" text is the sentinel that GetQuestionKnowledge and
            // ucKownPoint1_ItemChecked test; restoring it makes the next row use the global range.
            for (int i = 0; i < clbKnowPoint.Items.Count; i++)
                clbKnowPoint.SetItemChecked(i, false);
            txtKnowPoint.Text = "(同全局设置)";
        }

        /// <summary>
        /// clbKnowPoint's items mirror the global points that are checked: a check adds the name
        /// and an uncheck removes its first match. A row's own range can therefore pick only from
        /// the global selection.
        /// </summary>
        private void ucKownPoint1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
          ListViewItem it =   e.Item;
          if (it.Checked)
          {
              clbKnowPoint.Items.Add(it.Text);
          }
          else clbKnowPoint.Items.Remove(it.Text);
          // Only a row that follows the global setting depends on the global checks, so only then
          // is the available count refreshed.
          if (txtKnowPoint.Text == "(同全局设置)")
          {
              GetCurrentEnableQuestionCount();
          }

        }

        private void TotalScore()
        {
            // Sums the score column (sub-item 2) of every row; rows scored 10 and 20.5 give 30.5.
            decimal totalScore = 0;
            foreach (ListViewItem i in lvParam.Items)
            {
                totalScore += Func.ConvertToDecimal(i.SubItems[2].Text.Trim());
            }
            // numTotalScore's Maximum is 1000, so a larger sum throws here and reaches the
            // caller's catch.
            numTotalScore.Value = totalScore;
        }

        private void ResetAll()
        {
            // Clears only the editor controls; pme, the tree and the grid keep their state.
            txtModeName.Clear();
            numTotalScore.Value = 0;//设置总分
            ucKownPoint12.ResetCheckState();
            ResetQuestionKnowledge();
           lvParam.Items.Clear();
            // Setting 0 raises numQuestionNum_ValueChanged when the value changes, which disables
            // Add and Update; the line after disables them in every case.
            numQuestionNum.Value = 0;
            numMiScore.Value = 0;
            txtEnableCount.Text = "";
            errorProvider1.SetError(numQuestionNum, "");
            btnParaUpdate.Enabled = btnParamDel.Enabled = btnParamAdd.Enabled = false;
        }

        /// <summary>
        /// Fills rows from pme.ParaCollection rather than from the ModeId argument.
        /// </summary>
        private void ShowModeParams(string ModeId)
        {
            lvParam.Items.Clear();
            numTotalScore.Value = 0;
            foreach (PaperModeParaEntity entity in pme.ParaCollection)
            {
                // Columns: type name, count, row score (count × per-question score), difficulty
                // name, knowledge points. The row's Tag keeps the type code that save writes back.
                string[] names = { entity.QuestionTypeName, entity.QuestionCount.ToString(), entity.Score.ToString().Trim(), Func.getEasyLevelName(entity.EasyLevel), entity.KownPoint };

                ListViewItem item = new ListViewItem(names);
                item.Tag = entity.QuestionType;
                lvParam.Items.Add(item);
                numTotalScore.Value += entity.Score;
            }
            
        }
        #region 试题类型相关事件
        //参数添加按钮
        private void btnParamAdd_Click(object sender, EventArgs e)
        {
            // Any exception, for example no type selected, is swallowed and no row is added.
            try
            {
                ListViewItem item;
                // Row score is count × per-question score: 5 questions at 2.00 give "10.00".
                string[] names = { cmbQuestionType.Text, numQuestionNum.Value.ToString(), Convert.ToString(numQuestionNum.Value * numMiScore.Value), cmbEasyLevel.Text, GetQuestionKnowledge()};
                item = new ListViewItem(names);
                
                item.Tag = cmbQuestionType.SelectedValue.ToString();
                    // Icon 1 flags a row asking for more than the store offers: 3 available and 5
                    // asked shows the flag.
                    if (Func.ConvertToInt32( txtEnableCount.Text) < numQuestionNum.Value) item.ImageIndex = 1;
                    lvParam.Items.Add(item);
                    TotalScore();
                    // The per-row range goes back to the global setting so the next row does not
                    // inherit this one's choice.
                    ResetQuestionKnowledge();
                    // Moves to the next question type but stops at the last: with five types,
                    // index 4 stays 4.
                    cmbQuestionType.SelectedIndex = Math.Min(cmbQuestionType.SelectedIndex + 1, cmbQuestionType.Items.Count - 1);
                btnParamDel.Enabled = btnParaUpdate.Enabled = false;
                tBtnSave.Enabled = txtModeName.Text.Trim() != "";
                 // Marks the template's node as unsaved and raises IsDirty so switching away
                 // prompts via CheckSave.
                 MarkModeNodeUnsaved();
                 IsDirty = true;
            }
            catch
            {
            }
        }
        //参数修改按钮
        private void btnParaUpdate_Click(object sender, EventArgs e)
        {
            // Overwrites the first selected row with the current inputs, using the same score
            // formula as Add.
            if (lvParam.SelectedItems.Count > 0)
            {
                ListViewItem item = lvParam.SelectedItems[0];
                    item.Tag = cmbQuestionType.SelectedValue.ToString();
                    item.SubItems[0].Text = cmbQuestionType.Text;
                    item.SubItems[1].Text = numQuestionNum.Value.ToString();
                    item.SubItems[2].Text = Convert.ToString(numQuestionNum.Value * numMiScore.Value);
                    item.SubItems[3].Text = cmbEasyLevel.Text;
                    item.SubItems[4].Text = GetQuestionKnowledge();

                    // Unlike Add, this also clears the flag back to icon 0 when enough questions
                    // are available.
                    if (Func.ConvertToInt32(txtEnableCount.Text) < numQuestionNum.Value) item.ImageIndex = 1;
                    else item.ImageIndex = 0;
                tBtnSave.Enabled = txtModeName.Text.Trim() != "";
                
               TotalScore();
               MarkModeNodeUnsaved();
               IsDirty = true;
            }
        }
        //删除试题类型
        private void btnParamDel_Click(object sender, EventArgs e)
        {
            // Removes every selected row, then recomputes the total.
            foreach (ListViewItem item in lvParam.SelectedItems)
            {
                item.Remove();
            }
            TotalScore();
            // Save stays enabled only while rows remain and the name is not blank.
            if (lvParam.Items.Count > 0 )tBtnSave.Enabled = txtModeName.Text.Trim() != "";
            else tBtnSave.Enabled = false;
            MarkModeNodeUnsaved();
            IsDirty = true;
        }
        /// <summary>
        /// 当前模板在树中的节点标为未保存：由表格视图打开的模板未必是树中选中的节点
        /// </summary>
        private void MarkModeNodeUnsaved()
        {
            // Searches all store nodes for the template whose Tag equals txtModeName.Tag and stops
            // at the first match. The red "(未保存)" text goes away when save removes and re-adds the
            // node.
            foreach (TreeNode node in tvModeList.Nodes[0].Nodes)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    if (txtModeName.Tag != null && node2.Tag.ToString().Trim() == txtModeName.Tag.ToString().Trim())
                    {
                        node2.ForeColor = Color.Red;
                        node2.Text = txtModeName.Text.Trim() + "(未保存)";
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 试卷模板参数名称的唯一性应由 "题型"和"难易度"共同确认
        /// </summary>
        /// <returns></returns>
        private bool ParamNotExist(string questionType,string kownPoint,string easyLevel)
        {
            // Compares displayed text only: type name in column 0 and difficulty name in column 3.
            // The kownPoint argument takes no part, so two rows differing only in range count as
            // the same.
            bool rtn = true;
            foreach (ListViewItem item in lvParam.Items)
            {
                if (item.SubItems[0].Text == questionType && item.SubItems[3].Text == easyLevel)
                {
                    rtn = false;
                    break;
                }
            }
            return rtn;
        }
        private string GetQuestionKnowledge()
        {
            // With the sentinel text the row follows the global string from ucKownPoint12.
            // Otherwise the checked names are joined with commas, so checks on "A" and "B" give
            // "A,B".
            string knowPoints = "";
            if (txtKnowPoint.Text == "(同全局设置)")
            {
                knowPoints = ucKownPoint12.GetKnowpointString();
            }
            else
            {
                foreach(object o in clbKnowPoint.CheckedItems)
                {
                    knowPoints += o.ToString() + ",";
                }
                knowPoints = knowPoints.TrimEnd(',');
            }
            return knowPoints;
        }
        private void SetQuestionKnowledge(string knowPoints)
        {
            try
            {
                // Each comma-separated name that matches a list item is checked again, and the row
                // shows its own range ("···") as clbKnowPoint_Leave does.
                ResetQuestionKnowledge();
                // Names with no matching item are skipped; if none match, nothing is checked and
                // the sentinel text stays.
                foreach (string name in knowPoints.Split(','))
                {
                    for (int i = 0; i < clbKnowPoint.Items.Count; i++)
                    {
                        if (clbKnowPoint.Items[i].ToString() == name) clbKnowPoint.SetItemChecked(i, true);
                    }
                }
                if (clbKnowPoint.CheckedItems.Count > 0) txtKnowPoint.Text = "···";
            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// 生成新试卷模板默认名称 如 化学试卷2
        /// </summary>
        /// <returns></returns>
        private string GenNewModeName()
        {
            // Counts every template node whose text contains the base name and adds one. With
            // store "化学" and two such nodes, the result is "化学试卷3".
            string baseName = cmbSourceStore.Text + "试卷";
            int i = 1;
            foreach (TreeNode node in tvModeList.Nodes[0].Nodes)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    // Unsaved nodes still contain the base name inside their "(未保存)" text, so they
                    // are counted too.
                    if (node2.Text.Contains(baseName)) i++;
                }
            }
            return baseName + i.ToString();
        }

        #region 按钮事件
        /// <summary>
        /// 弹出知识点选择列表
        /// </summary>
        private void cmbKownPoint_Click(object sender, EventArgs e)
        {
            // The button toggles the per-row list; clbKnowPoint_Leave hides it again.
            clbKnowPoint.Visible = !clbKnowPoint.Visible;
        }
        /// <summary>
        /// 知识点选择列表失去焦点
        /// </summary>
        private void clbKnowPoint_Leave(object sender, EventArgs e)
        {
            // Wired to both Leave and MouseLeave, so moving the pointer off the list closes it.
            // "···" marks a row-specific range, and the sentinel marks the global one.
            clbKnowPoint.Visible = false;
            if (clbKnowPoint.CheckedItems.Count > 0) txtKnowPoint.Text = "···";
            else txtKnowPoint.Text = "(同全局设置)";
        }

        private void txtModeName_TextChanged(object sender, EventArgs e)
        {
            // Only enables Save; a name edit does not raise IsDirty, so switching away does not
            // prompt for it.
            tBtnSave.Enabled =  txtModeName.Text.Trim() != "";
        }
        private void tBtnGenPaper_Click(object sender, EventArgs e)
        {
            // Also reached by a tree double-click and the context menu. With no template loaded
            // nothing happens, and the viewer gets pme as last loaded, without unsaved editor
            // rows.
            if (pme != null)
            {
                try
                {
                    FmPaperViewer fmpv = new FmPaperViewer(pme);
                    fmpv.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        private void tBtnDel_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show("您确定要删除当前模板吗?", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    List<string> deleteList = new List<string>();
                    // On the grid tab every selected row is deleted. Cell 0 is the hidden
                    // ColModeId column.
                    if(tabControl1.SelectedTab == tabPage2)
                    {
                        foreach (DataGridViewRow r in dgvModeList.SelectedRows)
                        {
                            deleteList.Add(r.Cells[0].Value.ToString());
                        }
                        pml.DelModes(deleteList);
                    }
                    else
                    {
                        // On the tree tab only the loaded template is deleted.
                        deleteList.Add(pme.ModeId);
                        pml.DelModes(deleteList);
                    }

                    // Removes the deleted templates from Mode_List and the tree; the editor keeps
                    // its current contents.
                    TreeViewRemoveNode(deleteList);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 导入按钮事件
        /// </summary>
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            // Reads a .pme XML file back into a PaperModeEntity.
            openFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer xs = new XmlSerializer(typeof(PaperModeEntity));
                FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open);
                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, a file carrying a DTD fails to parse and
                // lands in the catch below.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(fs, settings);
                PaperModeEntity imported;
                try
                {
                    imported = (PaperModeEntity)xs.Deserialize(reader);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "操作失败");
                    return;
                }
                finally
                {
                    // The reader and stream are closed whether deserialization succeeds or fails.
                    reader.Close();
                    fs.Close();
                }
                // An import whose ModeId already exists is refused. Otherwise it is added and the
                // whole form reloads, which rebuilds the tree and grid from pml.
                if (!pml.ModeIsExist(imported.ModeId))
                {
                    pml.AddMode(imported);
                    InitializeLoad();
                }
                else
                {
                    MessageBox.Show("抱歉，模板已存在，无法导入。");
                }
            }
         
        }
        /// <summary>
        /// 另存为按钮事件
        /// </summary>
        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // The default file name is the name of the template that is written.
            saveFileDialog1.FileName = pme.ModeName;
            // Writes pme, not the editor fields; FileMode.Create overwrites an existing file of
            // that name.
            saveFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
              XmlSerializer xs = new XmlSerializer(typeof(PaperModeEntity));
              FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
              xs.Serialize(fs, pme);
              fs.Close();
              
            }

        }

        private void numQuestionNum_ValueChanged(object sender, EventArgs e)
        {
            // Add needs a positive count; Update also needs a selected row.
            if (numQuestionNum.Value > 0)
            {
                btnParamAdd.Enabled = true;
                btnParaUpdate.Enabled = (lvParam.SelectedItems.Count > 0);
            }
            else
            {
                btnParamAdd.Enabled =  btnParaUpdate.Enabled = false;
            }
            // Flags the count when it exceeds the available number shown: 5 asked against "3"
            // shows the warning.
            if (numQuestionNum.Value > Func.ConvertToDecimal(txtEnableCount.Text)) errorProvider1.SetError(numQuestionNum, "题库中可用题目不足");
            else errorProvider1.SetError(numQuestionNum, "");
        }

        /// <summary>
        /// Shows the per-row knowledge list while a drop-down is open; the handler below hides it
        /// when the drop-down closes.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = true;
        }

        private void comboBox1_DropDownClosed(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = false;
        }
        /// <summary>
        /// 新建试卷模板
        /// </summary>
        private void tBtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A new template needs a store, taken from the store combo, which a store-node
                // click also sets.
                if (cmbSourceStore.SelectedValue != null)
                {
                    ResetAll();
                    pme = new PaperModeEntity();
                    // The name is generated before the node is added, so the new node is not
                    // counted in its own number.
                    pme.ModeId = pml.GenNewModeId();
                    pme.ModeName = GenNewModeName();
                    pme.TotalScore = 100;
                    pme.SourseStoreId = cmbSourceStore.SelectedValue.ToString().Trim();
                    pme.KnowPoint = "";
                    // Master is the product ID, so the new template is editable here.
                    pme.Master = SysEnv.ProdID;
                    pme.PaperTypeId = cmbPaperType.SelectedValue != null ? cmbPaperType.SelectedValue.ToString() : "";
                    pme.UserId = SysEnv.UserId;
                    // The template is stored at once, before any save, with no parameter rows and
                    // a total of 100.
                    pml.AddMode(pme);
                    numTotalScore.Value = 100;
                    txtModeName.Tag = pme.ModeId;
                    txtModeName.Text = pme.ModeName;
                    // Adding the node selects it, which raises treeView1_AfterSelect and reloads
                    // the editor from pml for this ModeId. The lines below then focus the name for
                    // renaming.
                    TreeViewAddNode(pme);
                    GetCurrentEnableQuestionCount();
                    txtModeName.SelectAll();
                    txtModeName.Focus();
                }
                else
                {
                    MessageBox.Show("请您先选择某个题库。", "操作失败");
                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "操作失败");
            }
        }

        private void TreeViewAddNode(PaperModeEntity entity)
        {
            // Adds a Mode_List row for the grid. AcceptChanges leaves it Unchanged, so a later
            // Delete plus AcceptChanges removes it outright.
            DataRow r = ds.Tables["Mode_List"].NewRow();
            r["ModeId"] = entity.ModeId;
            r["ModeName"] = entity.ModeName;
            r["StoreId"] = entity.SourseStoreId;
            r["SubjectId"] = entity.SubjectId;
            r["KnowRange"] = entity.KnowPoint;
            r["TotalScore"] = entity.TotalScore;

            ds.Tables["Mode_List"].Rows.Add(r);
            ds.Tables["Mode_List"].AcceptChanges();

            if (tvModeList.Nodes.Count > 0)
            {
                TreeNode node;
                foreach (TreeNode nd in tvModeList.Nodes[0].Nodes)
                {
                    // Finds the store node by StoreId; if none matches, only the table row is
                    // added.
                    if (nd.Tag.ToString() == entity.SourseStoreId)
                    {
                        node = new TreeNode();
                        node.Tag = entity.ModeId;
                        node.Text = entity.ModeName;
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 4;
                        nd.Nodes.Add(node);
                        nd.ExpandAll();
                        // Selecting the node raises treeView1_AfterSelect, which loads this
                        // template into the editor.
                        tvModeList.SelectedNode = node;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 从treeview中移除被删除的节点
        /// </summary>
        private void TreeViewRemoveNode(List<string> lstModeId)
        {
            // The store is looked up from the Mode_List row before that row is deleted, because
            // the tree is searched by store first. The table and tree therefore have to stay in
            // step.
            string storeId;
            foreach (string modeId in lstModeId)
            {
                storeId = "";
                foreach (DataRow r in ds.Tables["Mode_List"].Rows)
                {
                    if (r["ModeId"].ToString().Trim() == modeId)
                    {
                        storeId = r["StoreId"].ToString().Trim();
                        // Only the first row with this ModeId is deleted; AcceptChanges below
                        // removes it from the table.
                        r.Delete();
                        break;
                    }
                }
                ds.Tables["Mode_List"].AcceptChanges();
                // If the ModeId was not in the table, storeId stays empty and the tree is left
                // unchanged.
                foreach (TreeNode node in tvModeList.Nodes[0].Nodes)
                {
                    if (node.Tag.ToString() == storeId)
                    {
                        foreach (TreeNode node2 in node.Nodes)
                        {
                            if (node2.Tag.ToString().Trim() == modeId)
                            {
                                node2.Remove();
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }
        //保存
        private void tBtnSave_Click(object sender, EventArgs e)
        {
            // Tag holds the ModeId, so the name-exists check excludes the template's own record.
            // An empty or duplicate name refuses the save and shows the message.
            if (txtModeName.Text.Trim() != string.Empty && !pml.ModeNameIsExist(txtModeName.Tag.ToString().Trim(),txtModeName.Text.Trim()))
            {
                try
                {
                    // A new entity is built from the controls rather than from pme, so the
                    // editor's current state is what gets stored.
                    PaperModeEntity entity = new PaperModeEntity();
                    entity.ModeId = txtModeName.Tag.ToString().Trim();
                    entity.ModeName = txtModeName.Text.Trim();
                    // The cast truncates the decimal total: 99.50 is stored as 99.
                    entity.TotalScore = (int)numTotalScore.Value;
                    entity.SourseStoreId = cmbSourceStore.SelectedValue.ToString().Trim();

                    entity.KnowPoint = ucKownPoint12.GetKnowpointString();
                    // Master is the product ID, as for a new template and the enable check.
                    entity.Master = Lorririx.API.Common.SysEnv.ProdID;
                    entity.PaperTypeId = (cmbPaperType.SelectedValue != null) ? cmbPaperType.SelectedValue.ToString() : "";
                    
                    PaperModeParaEntity para;
                    foreach (ListViewItem item in lvParam.Items)
                    {
                        para = new PaperModeParaEntity();
                        para.ModeId = entity.ModeId;
                        // The type code comes from the row's Tag and the difficulty code from its
                        // displayed name. Count and score are parsed from the row text.
                        para.QuestionType = item.Tag.ToString().Trim();
                        para.QuestionTypeName = item.Text;
                        para.EasyLevel = Func.getEasyLevelCode(item.SubItems[3].Text);
                        para.KownPoint = item.SubItems[4].Text;
                        para.QuestionCount = Func.ConvertToInt32(item.SubItems[1].Text);
                        para.Score = Func.ConvertToDecimal(item.SubItems[2].Text);
                        entity.ParaCollection.Add(para);
                    }
                    // After the update, the node is removed and re-added. This drops the unsaved
                    // mark and shows the new name, and re-selecting the node reloads the editor
                    // from pml.
                    pml.UpdateMode(entity);
                    List<string> list = new List<string>();
                    list.Add(entity.ModeId);
                    TreeViewRemoveNode(list);
                    TreeViewAddNode(entity);
                    IsDirty = false;
                    tBtnSave.Enabled = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("试卷模板名称为空 或已存在！请重新命名。");
            }
        }
        #endregion

        private void lvParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Loads the selected row back into the inputs. The per-question score is the row
                // score divided by the count, so 10 for 5 questions gives 2.
                if (lvParam.SelectedItems.Count > 0)
                {
                    // Setting Text on the drop-down-list combo selects the matching type and
                    // raises cmbQuestionType_SelectedIndexChanged.
                    cmbQuestionType.Text = lvParam.SelectedItems[0].SubItems[0].Text;
                    numQuestionNum.Value = Func.ConvertToDecimal(lvParam.SelectedItems[0].SubItems[1].Text.Trim());
                    // With a count of 0 the per-question score is left unchanged, so no division
                    // by zero happens.
                    if (numQuestionNum.Value > 0)numMiScore.Value = Func.ConvertToDecimal(lvParam.SelectedItems[0].SubItems[2].Text.Trim()) / numQuestionNum.Value;
                    SetQuestionKnowledge(lvParam.SelectedItems[0].SubItems[4].Text);
                    cmbEasyLevel.Text = lvParam.SelectedItems[0].SubItems[3].Text;
                    // The count is refreshed after the type, range and difficulty are all set, so
                    // it matches the selected row.
                    GetCurrentEnableQuestionCount();
                    btnParamDel.Enabled = btnParaUpdate.Enabled = true;
                    // Add is disabled last, after the handlers raised above may have enabled it;
                    // with a row selected, Update is the action offered.
                    btnParamAdd.Enabled = false;
                }
                else
                {
                    btnParamDel.Enabled = btnParaUpdate.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by the type combo, the difficulty combo's commit and the knowledge list, so any
        /// change of criteria refreshes the available count.
        /// </summary>
        private void cmbQuestionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type code "4" switches the score label to the per-blank wording.
            if (cmbQuestionType.SelectedValue.ToString() == "4")
            {
                lblScoreTitle.Text = "每空分数：";
            }
            else
            {
                lblScoreTitle.Text = "每题分数：";
            }
            GetCurrentEnableQuestionCount();
            if (numQuestionNum.Value > 0)
            {
                btnParamAdd.Enabled = true;
            }
        }

        private void GetCurrentEnableQuestionCount()
        {
            // Without a selected type or store nothing is queried, and the previous count text
            // stays.
            if (cmbQuestionType.SelectedValue != null)
            {
                string QuestionType = cmbQuestionType.SelectedValue.ToString().Trim();
                string KownPoint = GetQuestionKnowledge();
                // No selected difficulty sends an empty value to the count query.
                string EasyLevel = cmbEasyLevel.SelectedValue != null ? cmbEasyLevel.SelectedValue.ToString() : ""; 
                if (cmbSourceStore.SelectedValue != null)
                {
                    int enableCount = pml.GetEnableQuestionCount(cmbSourceStore.SelectedValue.ToString().Trim(), QuestionType, KownPoint, EasyLevel);
                    txtEnableCount.Text = enableCount.ToString();
                      // Same rule as numQuestionNum_ValueChanged: count above the available number
                      // shows the warning.
                      if (enableCount < numQuestionNum.Value) errorProvider1.SetError(numQuestionNum, "题库中可用题目不足");
                      else errorProvider1.SetError(numQuestionNum, "");
                }
            }
        }

        private void cmbSourceStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the global knowledge-point list (MC shown, DM value) for the chosen store. A
            // null table clears the list.
            if (cmbSourceStore.SelectedValue != null)
            {
                DataTable dt = pml.ReadKownpoint(cmbSourceStore.SelectedValue.ToString());
                ucKownPoint12.DisplayMember = "MC";
                ucKownPoint12.ValueMember = "DM";
                if (dt != null) ucKownPoint12.DataSource = dt;
                else ucKownPoint12.Clear();
                tBtnSave.Enabled = true;
            }
            GetCurrentEnableQuestionCount();
        }

        private void mniCopyTo_Click(object sender, EventArgs e)
        {
            // Turns pme into the copy: a new ModeId and the dialog's name, stored with the rows
            // pme was loaded with. The source template is left as stored.
            DlgNewModeName dlg = new DlgNewModeName();
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                pme.ModeId = pml.GenNewModeId();
                pme.ModeName = dlg.ModeName;
                pml.AddMode(pme);
                numTotalScore.Value = 100;
                txtModeName.Tag = pme.ModeId;
                txtModeName.SelectedText = pme.ModeName;
                // Adding the node selects it, and treeView1_AfterSelect loads the copy into the
                // editor.
                TreeViewAddNode(pme);
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A template node enables the template actions and disables New; any other node, or
            // none, leaves only New enabled.
            if (tvModeList.SelectedNode!=null && tvModeList.SelectedNode.Level == 2)
            {
                this.mniCopyTo.Enabled = this.mniDel.Enabled = this.mniExport.Enabled = this.mniGenPaper.Enabled = this.mniDistribExam.Enabled = true;
                mniNew.Enabled = false;
            }
            else
            {
                this.mniCopyTo.Enabled = this.mniDel.Enabled = this.mniExport.Enabled = this.mniGenPaper.Enabled  = false;
                mniDistribExam.Enabled = false;
                mniNew.Enabled = true;
            }
        }

        /// <summary>
        /// A node reached with the keyboard: unsaved edits are first offered for saving while their
        /// node is still selected, as a click does in tvModeList_MouseDown.
        /// </summary>
        private void tvModeList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Mouse selections are handled in tvModeList_MouseDown, so only keyboard moves prompt
            // here.
            if (e.Action == TreeViewAction.ByKeyboard) CheckSave();
        }

        private void tvModeList_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on empty space clears the selection and the editor, so the context menu
            // opens in the no-node state. Unsaved edits are first offered for saving.
            TreeViewHitTestInfo info = tvModeList.HitTest(e.X, e.Y);
            // Comparing before the selection moves makes the prompt come while the edited node is
            // still selected. Clicking the already selected node does not prompt.
            if (info.Node != tvModeList.SelectedNode) CheckSave();
            if (info.Node != null)
            {
                // Selecting the clicked node, also on a right-click, raises treeView1_AfterSelect.
                // The context menu then acts on the node under the pointer.
                tvModeList.SelectedNode = info.Node;
            }
            else
            {
                // Same reset as treeView1_AfterSelect for a non-template node.
                IsDirty = false;
                ResetAll();
                this.tBtnDel.Enabled = this.tBtnNewExam.Enabled = this.tBtnGenPaper.Enabled = this.tBtnOutport.Enabled =  false;
                this.tableLayoutPanel1.Enabled = false;
                tvModeList.SelectedNode = null;
            }
        }


 
        /// <summary>
        /// Called on a mouse-down on another node, on keyboard selection and on Dispose. It does
        /// nothing unless a row was added, changed or deleted.
        /// </summary>
        private void CheckSave()
        {
            if (IsDirty)
            {
                // The flag is cleared before asking: the save removes and re-adds the template's
                // node, and the selections that makes must not ask again.
                IsDirty = false;
                if (MessageBox.Show("是否保存当前更改?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    // Runs the same save as the toolbar. If the name is empty or taken, the save
                    // shows its message and stores nothing, and the edits are not offered again.
                    tBtnSave_Click(new object(), new EventArgs());
                }
            }
        }





        private void tBtnNewExam_Click(object sender, EventArgs e)
        {
            // Opens the exam dialog modally for the loaded template's id and name.
            DlgExamInfo d = new DlgExamInfo(pme.ModeId,pme.ModeName);
            d.ShowDialog();
        }

        private void cmbPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The paper-type combo is hidden; any change to it enables Save.
            tBtnSave.Enabled = true;
        }

        private void dgvModeList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Acts only on the grid tab, with rows present, and when the current row is a
                // different template from pme. Re-selecting the loaded row therefore does not
                // reload it.
                if (dv != null && dv.Count > 0 && tabControl1.SelectedTab == tabPage2 && (pme == null || pme.ModeId.Trim() != dv[dgvModeList.CurrentRow.Index].Row["ModeId"].ToString().Trim()))
                {

                    // Reads the ModeId from the hidden ColModeId cell and loads the detail as
                    // treeView1_AfterSelect does, with the same Master rule for editing. Any
                    // exception is swallowed.
                    pme = pml.GetModeDetail(dgvModeList.CurrentRow.Cells["ColModeId"].Value.ToString());
                    cmbSourceStore.SelectedValue = pme.SourseStoreId;
                    numTotalScore.Value = pme.TotalScore;

                    ucKownPoint12.SetKownpointShow(pme.KnowPoint);
                    ShowModeParams(pme.ModeId);
                    errorProvider1.SetError(numQuestionNum, "");
                    txtModeName.Text = pme.ModeName;
                    txtModeName.Tag = pme.ModeId;
                    this.tBtnDel.Enabled = this.tBtnNewExam.Enabled = this.tBtnGenPaper.Enabled = this.tBtnOutport.Enabled = true;
                    tableLayoutPanel1.Enabled = pme.Master == "" || SysEnv.ProdID == pme.Master;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handling the event with an empty body keeps the grid from showing its default error
        /// dialog. One such error is a StoreId with no match in ColStore's list.
        /// </summary>
        private void dgvModeList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
    }
}
