namespace Lorririx.NetExam.UI
{
    partial class FmPaperViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPaperViewer));
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnExchange = new System.Windows.Forms.Button();
            this.pnlExchange = new System.Windows.Forms.Panel();
            this.dgvQuestion = new System.Windows.Forms.DataGridView();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDiscript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvPaperList = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnGenPaper = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnEditMark = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOutportWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnShowExchangePanel = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.ucPaperViewer1 = new Lorririx.API.Controls.UcPaperViewer();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlButton.SuspendLayout();
            this.pnlExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            this.pnlTree.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnExchange);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(45, 448);
            this.pnlButton.TabIndex = 4;
            // 
            // btnExchange
            // 
            this.btnExchange.Image = ((System.Drawing.Image)(resources.GetObject("btnExchange.Image")));
            this.btnExchange.Location = new System.Drawing.Point(7, 18);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(32, 30);
            this.btnExchange.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnExchange, "置换");
            this.btnExchange.UseVisualStyleBackColor = true;
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // pnlExchange
            // 
            this.pnlExchange.Controls.Add(this.dgvQuestion);
            this.pnlExchange.Controls.Add(this.pnlButton);
            this.pnlExchange.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlExchange.Location = new System.Drawing.Point(345, 25);
            this.pnlExchange.Name = "pnlExchange";
            this.pnlExchange.Size = new System.Drawing.Size(347, 448);
            this.pnlExchange.TabIndex = 5;
            this.pnlExchange.Visible = false;
            // 
            // dgvQuestion
            // 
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
            this.ColAnswer,
            this.ColImage});
            this.dgvQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestion.Location = new System.Drawing.Point(45, 0);
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.ReadOnly = true;
            this.dgvQuestion.RowTemplate.Height = 23;
            this.dgvQuestion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestion.Size = new System.Drawing.Size(302, 448);
            this.dgvQuestion.TabIndex = 30;
            this.toolTip1.SetToolTip(this.dgvQuestion, "请双击题目或点击置换按钮");
            this.dgvQuestion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuestion_CellDoubleClick);
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "QuesId";
            this.ColID.HeaderText = "题号";
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Visible = false;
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
            // ColAnswer
            // 
            this.ColAnswer.DataPropertyName = "QuesKey";
            this.ColAnswer.HeaderText = "答案";
            this.ColAnswer.Name = "ColAnswer";
            this.ColAnswer.ReadOnly = true;
            // 
            // ColImage
            // 
            this.ColImage.HeaderText = "图片文件";
            this.ColImage.Name = "ColImage";
            this.ColImage.ReadOnly = true;
            this.ColImage.Visible = false;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(341, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 448);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvPaperList);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 25);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(188, 448);
            this.pnlTree.TabIndex = 8;
            // 
            // tvPaperList
            // 
            this.tvPaperList.CheckBoxes = true;
            this.tvPaperList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPaperList.HideSelection = false;
            this.tvPaperList.ImageIndex = 0;
            this.tvPaperList.ImageList = this.imageList1;
            this.tvPaperList.Location = new System.Drawing.Point(0, 0);
            this.tvPaperList.Name = "tvPaperList";
            this.tvPaperList.SelectedImageIndex = 0;
            this.tvPaperList.ShowNodeToolTips = true;
            this.tvPaperList.ShowRootLines = false;
            this.tvPaperList.Size = new System.Drawing.Size(188, 448);
            this.tvPaperList.TabIndex = 1;
            this.tvPaperList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvPaperList_AfterCheck);
            this.tvPaperList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPaperList_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "New1.ico");
            // 
            // btnGenPaper
            // 
            this.btnGenPaper.Image = ((System.Drawing.Image)(resources.GetObject("btnGenPaper.Image")));
            this.btnGenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGenPaper.Name = "btnGenPaper";
            this.btnGenPaper.Size = new System.Drawing.Size(76, 22);
            this.btnGenPaper.Text = "生成试卷";
            this.btnGenPaper.Click += new System.EventHandler(this.btnGenPaper_Click);
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(52, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEditMark
            // 
            this.btnEditMark.Enabled = false;
            this.btnEditMark.Image = ((System.Drawing.Image)(resources.GetObject("btnEditMark.Image")));
            this.btnEditMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditMark.Name = "btnEditMark";
            this.btnEditMark.Size = new System.Drawing.Size(76, 22);
            this.btnEditMark.Text = "修改分数";
            this.btnEditMark.Click += new System.EventHandler(this.btnEditMark_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOutportWord
            // 
            this.btnOutportWord.Image = ((System.Drawing.Image)(resources.GetObject("btnOutportWord.Image")));
            this.btnOutportWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutportWord.Name = "btnOutportWord";
            this.btnOutportWord.Size = new System.Drawing.Size(121, 22);
            this.btnOutportWord.Text = "导出到Word文档";
            this.btnOutportWord.Click += new System.EventHandler(this.btnOutportWord_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnShowExchangePanel
            // 
            this.btnShowExchangePanel.Image = ((System.Drawing.Image)(resources.GetObject("btnShowExchangePanel.Image")));
            this.btnShowExchangePanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowExchangePanel.Name = "btnShowExchangePanel";
            this.btnShowExchangePanel.Size = new System.Drawing.Size(52, 22);
            this.btnShowExchangePanel.Text = "换题";
            this.btnShowExchangePanel.Click += new System.EventHandler(this.btnShowExchangePanel_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGenPaper,
            this.btnDel,
            this.btnEditMark,
            this.tBtnSave,
            this.toolStripSeparator2,
            this.btnOutportWord,
            this.toolStripSeparator1,
            this.btnShowExchangePanel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(692, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnSave
            // 
            this.tBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tBtnSave.Image")));
            this.tBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnSave.Name = "tBtnSave";
            this.tBtnSave.Size = new System.Drawing.Size(52, 22);
            this.tBtnSave.Text = "保存";
            this.tBtnSave.Click += new System.EventHandler(this.tBtnSave_Click);
            // 
            // ucPaperViewer1
            // 
            this.ucPaperViewer1.AutoScroll = true;
            this.ucPaperViewer1.AutoSize = true;
            this.ucPaperViewer1.BackColor = System.Drawing.SystemColors.Info;
            this.ucPaperViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPaperViewer1.Location = new System.Drawing.Point(188, 25);
            this.ucPaperViewer1.Name = "ucPaperViewer1";
            this.ucPaperViewer1.PaperPath = null;
            this.ucPaperViewer1.Size = new System.Drawing.Size(153, 448);
            this.ucPaperViewer1.TabIndex = 6;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(188, 25);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 448);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // FmPaperViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.ucPaperViewer1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlExchange);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FmPaperViewer";
            this.ShowIcon = false;
            this.Text = "试卷查看器";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlButton.ResumeLayout(false);
            this.pnlExchange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            this.pnlTree.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Lorririx.API.Controls.UcPaperViewer ucPaperViewer1;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnExchange;
        private System.Windows.Forms.Panel pnlExchange;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.DataGridView dgvQuestion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDiscript;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAnswer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColImage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.TreeView tvPaperList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton btnGenPaper;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.ToolStripButton btnEditMark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnOutportWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnShowExchangePanel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnSave;
        private System.Windows.Forms.Splitter splitter2;
    }
}
