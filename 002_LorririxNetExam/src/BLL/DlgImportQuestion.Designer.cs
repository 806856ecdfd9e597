namespace Lorririx.NetExam.BLL
{
    partial class DlgImportQuestion
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImportQuestion));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.dgvSelectedFields = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSourceField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlExcel = new System.Windows.Forms.Panel();
            this.pnlWord = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.lblWordNotice = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.pnlSourceSqlServer = new System.Windows.Forms.Panel();
            this.cmbSqlTable = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbSqlDataBase = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSqlPwd = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSqlUserId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rdbSqlModeServer = new System.Windows.Forms.RadioButton();
            this.rdbSqlModeWindows = new System.Windows.Forms.RadioButton();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMySql = new System.Windows.Forms.Panel();
            this.txtMySqlTable = new System.Windows.Forms.TextBox();
            this.txtMySqlDb = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMySqlPwd = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMySqlUid = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtMySqlServer = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbWord = new System.Windows.Forms.RadioButton();
            this.rdbSelfDefine = new System.Windows.Forms.RadioButton();
            this.rdbStandard = new System.Windows.Forms.RadioButton();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblImportMsg = new System.Windows.Forms.Label();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlNotice = new System.Windows.Forms.Panel();
            this.lblNotice = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.rdbNPOI = new System.Windows.Forms.RadioButton();
            this.pnlStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).BeginInit();
            this.pnlStep1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlExcel.SuspendLayout();
            this.pnlWord.SuspendLayout();
            this.pnlSourceSqlServer.SuspendLayout();
            this.pnlMySql.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pnlNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(20, 409);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(423, 409);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 3;
            this.btnPrev.Text = "上一步";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(516, 409);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlStep2
            // 
            this.pnlStep2.Controls.Add(this.dgvSelectedFields);
            this.pnlStep2.Controls.Add(this.label2);
            this.pnlStep2.Location = new System.Drawing.Point(3, 42);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(600, 345);
            this.pnlStep2.TabIndex = 5;
            // 
            // dgvSelectedFields
            // 
            this.dgvSelectedFields.AllowUserToAddRows = false;
            this.dgvSelectedFields.AllowUserToDeleteRows = false;
            this.dgvSelectedFields.BackgroundColor = System.Drawing.Color.White;
            this.dgvSelectedFields.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSelectedFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelectedFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colSourceField,
            this.colTargetField});
            this.dgvSelectedFields.Location = new System.Drawing.Point(19, 25);
            this.dgvSelectedFields.Name = "dgvSelectedFields";
            this.dgvSelectedFields.RowHeadersVisible = false;
            this.dgvSelectedFields.RowTemplate.Height = 23;
            this.dgvSelectedFields.Size = new System.Drawing.Size(553, 317);
            this.dgvSelectedFields.TabIndex = 11;
            this.dgvSelectedFields.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSelectedFields_DataError);
            // 
            // colCheck
            // 
            this.colCheck.DataPropertyName = "Selected";
            this.colCheck.FalseValue = "0";
            this.colCheck.HeaderText = "是否导入";
            this.colCheck.Name = "colCheck";
            this.colCheck.TrueValue = "1";
            this.colCheck.Width = 60;
            // 
            // colSourceField
            // 
            this.colSourceField.DataPropertyName = "SourceField";
            this.colSourceField.HeaderText = "源表字段";
            this.colSourceField.Name = "colSourceField";
            this.colSourceField.ReadOnly = true;
            this.colSourceField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSourceField.Width = 150;
            // 
            // colTargetField
            // 
            this.colTargetField.DataPropertyName = "TargetField";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
            this.colTargetField.DefaultCellStyle = dataGridViewCellStyle1;
            this.colTargetField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colTargetField.HeaderText = "对应目标字段";
            this.colTargetField.Name = "colTargetField";
            this.colTargetField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTargetField.Width = 210;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "字段匹配";
            // 
            // pnlStep1
            // 
            this.pnlStep1.Controls.Add(this.groupBox3);
            this.pnlStep1.Controls.Add(this.groupBox2);
            this.pnlStep1.Location = new System.Drawing.Point(3, 42);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(600, 345);
            this.pnlStep1.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbFileType);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.pnlExcel);
            this.groupBox3.Controls.Add(this.pnlSourceSqlServer);
            this.groupBox3.Controls.Add(this.pnlMySql);
            this.groupBox3.Location = new System.Drawing.Point(17, 86);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(571, 241);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择数据源";
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.Enabled = false;
            this.cmbFileType.Items.AddRange(new object[] {
            "Excel电子表格 (*.xls)",
            "Word文档(*.doc,*.docx)",
            "Access数据库 (*.mdb)",
            "Foxpro文件 (*.dbf)",
            "Sql Server",
            "My Sql",
            "XML文件 (*.xml)",
            "Word文档(*.docx)"});
            this.cmbFileType.Location = new System.Drawing.Point(92, 21);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(316, 20);
            this.cmbFileType.TabIndex = 21;
            this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(32, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "数 据 源:";
            // 
            // pnlExcel
            // 
            this.pnlExcel.Controls.Add(this.pnlWord);
            this.pnlExcel.Controls.Add(this.txtTableName);
            this.pnlExcel.Controls.Add(this.label4);
            this.pnlExcel.Controls.Add(this.txtFilePath);
            this.pnlExcel.Controls.Add(this.label6);
            this.pnlExcel.Controls.Add(this.btnBrowser);
            this.pnlExcel.Location = new System.Drawing.Point(20, 49);
            this.pnlExcel.Name = "pnlExcel";
            this.pnlExcel.Size = new System.Drawing.Size(528, 187);
            this.pnlExcel.TabIndex = 25;
            // 
            // pnlWord
            // 
            this.pnlWord.Controls.Add(this.label10);
            this.pnlWord.Controls.Add(this.lblWordNotice);
            this.pnlWord.Controls.Add(this.label3);
            this.pnlWord.Location = new System.Drawing.Point(5, 46);
            this.pnlWord.Name = "pnlWord";
            this.pnlWord.Size = new System.Drawing.Size(481, 139);
            this.pnlWord.TabIndex = 23;
            this.pnlWord.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(69, 118);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(0, 12);
            this.label10.TabIndex = 2;
            // 
            // lblWordNotice
            // 
            this.lblWordNotice.Location = new System.Drawing.Point(47, 29);
            this.lblWordNotice.Name = "lblWordNotice";
            this.lblWordNotice.Size = new System.Drawing.Size(422, 108);
            this.lblWordNotice.TabIndex = 1;
            this.lblWordNotice.Text = "一、多选题 【知识点】(题型是必须的，并且文字和系统使用的相同）\r\n1．下面诗人中生在唐朝的是： (换行)\r\nA、李白      B、苏东坡     C、纳兰性德    D、白居易 (换行)\r\n答案：AD (必须的）（换行)\r\n解析：这是一道常识题（换行)\r\n\r\n二、填空题：\r\n1、唐朝三大著名诗人是：___ ,____ ,_____。\r\n答案: 李白、杜甫、白居易";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(377, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "注意：Word文档的题目格式，应符合以下示例：(更多请查看操作手册)";
            // 
            // txtTableName
            // 
            this.txtTableName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtTableName.FormattingEnabled = true;
            this.txtTableName.Location = new System.Drawing.Point(69, 52);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(178, 20);
            this.txtTableName.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "数据表名:";
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.SystemColors.Control;
            this.txtFilePath.Location = new System.Drawing.Point(69, 16);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(355, 21);
            this.txtFilePath.TabIndex = 1;
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "文 件 名:";
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(430, 14);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(45, 23);
            this.btnBrowser.TabIndex = 2;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // pnlSourceSqlServer
            // 
            this.pnlSourceSqlServer.Controls.Add(this.cmbSqlTable);
            this.pnlSourceSqlServer.Controls.Add(this.label13);
            this.pnlSourceSqlServer.Controls.Add(this.cmbSqlDataBase);
            this.pnlSourceSqlServer.Controls.Add(this.label12);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlPwd);
            this.pnlSourceSqlServer.Controls.Add(this.label9);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlUserId);
            this.pnlSourceSqlServer.Controls.Add(this.label5);
            this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeServer);
            this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeWindows);
            this.pnlSourceSqlServer.Controls.Add(this.txtServer);
            this.pnlSourceSqlServer.Controls.Add(this.label1);
            this.pnlSourceSqlServer.Location = new System.Drawing.Point(19, 48);
            this.pnlSourceSqlServer.Name = "pnlSourceSqlServer";
            this.pnlSourceSqlServer.Size = new System.Drawing.Size(516, 181);
            this.pnlSourceSqlServer.TabIndex = 23;
            this.pnlSourceSqlServer.Visible = false;
            // 
            // cmbSqlTable
            // 
            this.cmbSqlTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSqlTable.FormattingEnabled = true;
            this.cmbSqlTable.Location = new System.Drawing.Point(294, 106);
            this.cmbSqlTable.Name = "cmbSqlTable";
            this.cmbSqlTable.Size = new System.Drawing.Size(168, 20);
            this.cmbSqlTable.TabIndex = 11;
            this.cmbSqlTable.SelectedIndexChanged += new System.EventHandler(this.cmbSqlTable_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(245, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "数据表：";
            // 
            // cmbSqlDataBase
            // 
            this.cmbSqlDataBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSqlDataBase.FormattingEnabled = true;
            this.cmbSqlDataBase.Location = new System.Drawing.Point(73, 106);
            this.cmbSqlDataBase.Name = "cmbSqlDataBase";
            this.cmbSqlDataBase.Size = new System.Drawing.Size(153, 20);
            this.cmbSqlDataBase.TabIndex = 9;
            this.cmbSqlDataBase.DropDown += new System.EventHandler(this.cmbSqlDataBase_DropDown);
            this.cmbSqlDataBase.SelectedIndexChanged += new System.EventHandler(this.cmbSqlDataBase_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 109);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "数据库：";
            // 
            // txtSqlPwd
            // 
            this.txtSqlPwd.Enabled = false;
            this.txtSqlPwd.Location = new System.Drawing.Point(294, 74);
            this.txtSqlPwd.Name = "txtSqlPwd";
            this.txtSqlPwd.Size = new System.Drawing.Size(168, 21);
            this.txtSqlPwd.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(257, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "密码：";
            // 
            // txtSqlUserId
            // 
            this.txtSqlUserId.Enabled = false;
            this.txtSqlUserId.Location = new System.Drawing.Point(73, 74);
            this.txtSqlUserId.Name = "txtSqlUserId";
            this.txtSqlUserId.Size = new System.Drawing.Size(153, 21);
            this.txtSqlUserId.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "用户名：";
            // 
            // rdbSqlModeServer
            // 
            this.rdbSqlModeServer.AutoSize = true;
            this.rdbSqlModeServer.Location = new System.Drawing.Point(238, 43);
            this.rdbSqlModeServer.Name = "rdbSqlModeServer";
            this.rdbSqlModeServer.Size = new System.Drawing.Size(173, 16);
            this.rdbSqlModeServer.TabIndex = 3;
            this.rdbSqlModeServer.Text = "使用Sql Server身份验证(&Q)";
            this.rdbSqlModeServer.UseVisualStyleBackColor = true;
            this.rdbSqlModeServer.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
            // 
            // rdbSqlModeWindows
            // 
            this.rdbSqlModeWindows.AutoSize = true;
            this.rdbSqlModeWindows.Checked = true;
            this.rdbSqlModeWindows.Location = new System.Drawing.Point(74, 43);
            this.rdbSqlModeWindows.Name = "rdbSqlModeWindows";
            this.rdbSqlModeWindows.Size = new System.Drawing.Size(155, 16);
            this.rdbSqlModeWindows.TabIndex = 2;
            this.rdbSqlModeWindows.TabStop = true;
            this.rdbSqlModeWindows.Text = "使用Windows身份验证(&W)";
            this.rdbSqlModeWindows.UseVisualStyleBackColor = true;
            this.rdbSqlModeWindows.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(74, 12);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(237, 21);
            this.txtServer.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器：";
            // 
            // pnlMySql
            // 
            this.pnlMySql.Controls.Add(this.txtMySqlTable);
            this.pnlMySql.Controls.Add(this.txtMySqlDb);
            this.pnlMySql.Controls.Add(this.label16);
            this.pnlMySql.Controls.Add(this.label17);
            this.pnlMySql.Controls.Add(this.txtMySqlPwd);
            this.pnlMySql.Controls.Add(this.label18);
            this.pnlMySql.Controls.Add(this.txtMySqlUid);
            this.pnlMySql.Controls.Add(this.label19);
            this.pnlMySql.Controls.Add(this.txtMySqlServer);
            this.pnlMySql.Controls.Add(this.label20);
            this.pnlMySql.Location = new System.Drawing.Point(20, 49);
            this.pnlMySql.Name = "pnlMySql";
            this.pnlMySql.Size = new System.Drawing.Size(513, 178);
            this.pnlMySql.TabIndex = 24;
            this.pnlMySql.Visible = false;
            // 
            // txtMySqlTable
            // 
            this.txtMySqlTable.Location = new System.Drawing.Point(278, 68);
            this.txtMySqlTable.Name = "txtMySqlTable";
            this.txtMySqlTable.Size = new System.Drawing.Size(163, 21);
            this.txtMySqlTable.TabIndex = 12;
            this.txtMySqlTable.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // txtMySqlDb
            // 
            this.txtMySqlDb.Location = new System.Drawing.Point(58, 67);
            this.txtMySqlDb.Name = "txtMySqlDb";
            this.txtMySqlDb.Size = new System.Drawing.Size(163, 21);
            this.txtMySqlDb.TabIndex = 11;
            this.txtMySqlDb.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(230, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 10;
            this.label16.Text = "数据表：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "数据库：";
            // 
            // txtMySqlPwd
            // 
            this.txtMySqlPwd.Location = new System.Drawing.Point(278, 39);
            this.txtMySqlPwd.Name = "txtMySqlPwd";
            this.txtMySqlPwd.Size = new System.Drawing.Size(163, 21);
            this.txtMySqlPwd.TabIndex = 7;
            this.txtMySqlPwd.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(242, 42);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 6;
            this.label18.Text = "密码：";
            // 
            // txtMySqlUid
            // 
            this.txtMySqlUid.Location = new System.Drawing.Point(58, 39);
            this.txtMySqlUid.Name = "txtMySqlUid";
            this.txtMySqlUid.Size = new System.Drawing.Size(163, 21);
            this.txtMySqlUid.TabIndex = 5;
            this.txtMySqlUid.Text = "root";
            this.txtMySqlUid.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 42);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 4;
            this.label19.Text = "用户名：";
            // 
            // txtMySqlServer
            // 
            this.txtMySqlServer.Location = new System.Drawing.Point(58, 11);
            this.txtMySqlServer.Name = "txtMySqlServer";
            this.txtMySqlServer.Size = new System.Drawing.Size(163, 21);
            this.txtMySqlServer.TabIndex = 1;
            this.txtMySqlServer.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "服务器：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbNPOI);
            this.groupBox2.Controls.Add(this.rdbWord);
            this.groupBox2.Controls.Add(this.rdbSelfDefine);
            this.groupBox2.Controls.Add(this.rdbStandard);
            this.groupBox2.Location = new System.Drawing.Point(17, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(571, 70);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据源格式";
            // 
            // rdbWord
            // 
            this.rdbWord.AutoSize = true;
            this.rdbWord.Location = new System.Drawing.Point(136, 30);
            this.rdbWord.Name = "rdbWord";
            this.rdbWord.Size = new System.Drawing.Size(149, 16);
            this.rdbWord.TabIndex = 18;
            this.rdbWord.Text = "Word文档(支持图片,慢)";
            this.rdbWord.UseVisualStyleBackColor = true;
            this.rdbWord.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // rdbSelfDefine
            // 
            this.rdbSelfDefine.AutoSize = true;
            this.rdbSelfDefine.Location = new System.Drawing.Point(480, 30);
            this.rdbSelfDefine.Name = "rdbSelfDefine";
            this.rdbSelfDefine.Size = new System.Drawing.Size(71, 16);
            this.rdbSelfDefine.TabIndex = 14;
            this.rdbSelfDefine.Text = "其他格式";
            this.rdbSelfDefine.UseVisualStyleBackColor = true;
            this.rdbSelfDefine.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // rdbStandard
            // 
            this.rdbStandard.AutoSize = true;
            this.rdbStandard.Checked = true;
            this.rdbStandard.Location = new System.Drawing.Point(18, 30);
            this.rdbStandard.Name = "rdbStandard";
            this.rdbStandard.Size = new System.Drawing.Size(101, 16);
            this.rdbStandard.TabIndex = 17;
            this.rdbStandard.TabStop = true;
            this.rdbStandard.Text = "Excel标准格式";
            this.rdbStandard.UseVisualStyleBackColor = true;
            this.rdbStandard.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // pnlStep3
            // 
            this.pnlStep3.Controls.Add(this.lblCount);
            this.pnlStep3.Controls.Add(this.lblImportMsg);
            this.pnlStep3.Controls.Add(this.dgvData);
            this.pnlStep3.Location = new System.Drawing.Point(3, 42);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(600, 345);
            this.pnlStep3.TabIndex = 8;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(348, 5);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(109, 17);
            this.lblCount.TabIndex = 2;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblImportMsg
            // 
            this.lblImportMsg.AutoSize = true;
            this.lblImportMsg.Location = new System.Drawing.Point(15, 9);
            this.lblImportMsg.Name = "lblImportMsg";
            this.lblImportMsg.Size = new System.Drawing.Size(149, 12);
            this.lblImportMsg.TabIndex = 1;
            this.lblImportMsg.Text = "请点击[导入]按钮开始导入";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Location = new System.Drawing.Point(9, 25);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvData.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.Size = new System.Drawing.Size(587, 317);
            this.dgvData.TabIndex = 0;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "error1.png");
            this.imageList1.Images.SetKeyName(1, "OK.bmp");
            this.imageList1.Images.SetKeyName(2, "white.bmp");
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 393);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(587, 10);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // pnlNotice
            // 
            this.pnlNotice.BackColor = System.Drawing.Color.White;
            this.pnlNotice.Controls.Add(this.lblNotice);
            this.pnlNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotice.Location = new System.Drawing.Point(0, 0);
            this.pnlNotice.Name = "pnlNotice";
            this.pnlNotice.Size = new System.Drawing.Size(615, 38);
            this.pnlNotice.TabIndex = 33;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(35, 13);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(317, 12);
            this.lblNotice.TabIndex = 0;
            this.lblNotice.Text = "强大的导入功能，支持多种数据源，不受原字段格式限制。";
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(422, 409);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 34;
            this.button1.Text = "返回第一步";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(39, 389);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(529, 10);
            this.progressBar1.TabIndex = 35;
            this.progressBar1.Value = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // rdbNPOI
            // 
            this.rdbNPOI.AutoSize = true;
            this.rdbNPOI.Location = new System.Drawing.Point(302, 30);
            this.rdbNPOI.Name = "rdbNPOI";
            this.rdbNPOI.Size = new System.Drawing.Size(161, 16);
            this.rdbNPOI.TabIndex = 18;
            this.rdbNPOI.Text = "Word文档(不支持图片,快)";
            this.rdbNPOI.UseVisualStyleBackColor = true;
            this.rdbNPOI.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // DlgImportQuestion
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(615, 444);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.pnlNotice);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep3);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImportQuestion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入向导";
            this.pnlStep2.ResumeLayout(false);
            this.pnlStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).EndInit();
            this.pnlStep1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlExcel.ResumeLayout(false);
            this.pnlExcel.PerformLayout();
            this.pnlWord.ResumeLayout(false);
            this.pnlWord.PerformLayout();
            this.pnlSourceSqlServer.ResumeLayout(false);
            this.pnlSourceSqlServer.PerformLayout();
            this.pnlMySql.ResumeLayout(false);
            this.pnlMySql.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlStep3.ResumeLayout(false);
            this.pnlStep3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlNotice.ResumeLayout(false);
            this.pnlNotice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlStep2;
        private System.Windows.Forms.DataGridView dgvSelectedFields;
        private System.Windows.Forms.Panel pnlStep1;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbSelfDefine;
        private System.Windows.Forms.RadioButton rdbStandard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.Panel pnlStep3;
        private System.Windows.Forms.Label lblImportMsg;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.ComboBox txtTableName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlSourceSqlServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSqlPwd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSqlUserId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSqlTable;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbSqlDataBase;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Panel pnlMySql;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMySqlPwd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtMySqlUid;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtMySqlServer;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtMySqlTable;
        private System.Windows.Forms.TextBox txtMySqlDb;
        private System.Windows.Forms.Panel pnlNotice;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNotice;
        private System.Windows.Forms.RadioButton rdbSqlModeServer;
        private System.Windows.Forms.RadioButton rdbSqlModeWindows;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceField;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTargetField;
        private System.Windows.Forms.Panel pnlExcel;
        private System.Windows.Forms.Panel pnlWord;
        private System.Windows.Forms.Label lblWordNotice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rdbWord;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.RadioButton rdbNPOI;
    }
}
