using System.ComponentModel;

namespace Lorririx.NetExam.UI
{
    partial class DlgGenOprateQuestion
    {
        #region Windows 窗体设计器生成的代码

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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgGenOprateQuestion));
            panel1 = new System.Windows.Forms.Panel();
            btnDel = new System.Windows.Forms.Button();
            btnStepAdd = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnQuestionAdd = new System.Windows.Forms.Button();
            btnSelectFile = new System.Windows.Forms.Button();
            plOprateStep = new System.Windows.Forms.Panel();
            cbOprateStepType2 = new System.Windows.Forms.ComboBox();
            gbOprateStepPanel = new System.Windows.Forms.GroupBox();
            cbOprateStepType = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            btnOpenFile = new System.Windows.Forms.Button();
            txtMaterialFile = new System.Windows.Forms.TextBox();
            rtxtBrowse = new System.Windows.Forms.RichTextBox();
            pnlSelectFile = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            plOprateStep.SuspendLayout();
            pnlSelectFile.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(btnDel);
            panel1.Controls.Add(btnStepAdd);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnQuestionAdd);
            panel1.Location = new System.Drawing.Point(560, 345);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(120, 148);
            panel1.TabIndex = 14;
            // 
            // btnDel
            // 
            btnDel.Location = new System.Drawing.Point(16, 54);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(92, 24);
            btnDel.TabIndex = 5;
            btnDel.Text = "取消上一步(&F)";
            btnDel.Click += new System.EventHandler(btnDel_Click);
            // 
            // btnStepAdd
            // 
            btnStepAdd.Location = new System.Drawing.Point(16, 24);
            btnStepAdd.Name = "btnStepAdd";
            btnStepAdd.Size = new System.Drawing.Size(92, 24);
            btnStepAdd.TabIndex = 4;
            btnStepAdd.Text = "添加步骤(&R)";
            btnStepAdd.Click += new System.EventHandler(btnStepAdd_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(16, 114);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(92, 24);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "返回";
            // 
            // btnQuestionAdd
            // 
            btnQuestionAdd.Location = new System.Drawing.Point(16, 84);
            btnQuestionAdd.Name = "btnQuestionAdd";
            btnQuestionAdd.Size = new System.Drawing.Size(92, 24);
            btnQuestionAdd.TabIndex = 6;
            btnQuestionAdd.Text = "完成(&V)";
            btnQuestionAdd.Click += new System.EventHandler(btnQuestionAdd_Click);
            // 
            // btnSelectFile
            // 
            btnSelectFile.Image = (System.Drawing.Image)resources.GetObject("btnSelectFile.Image");
            btnSelectFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectFile.Location = new System.Drawing.Point(540, 1);
            btnSelectFile.Name = "btnSelectFile";
            btnSelectFile.Size = new System.Drawing.Size(60, 23);
            btnSelectFile.TabIndex = 13;
            btnSelectFile.Text = "浏览";
            btnSelectFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSelectFile.Click += new System.EventHandler(btnSelectFile_Click);
            // 
            // plOprateStep
            // 
            plOprateStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            plOprateStep.Controls.Add(cbOprateStepType2);
            plOprateStep.Controls.Add(gbOprateStepPanel);
            plOprateStep.Controls.Add(cbOprateStepType);
            plOprateStep.Controls.Add(label2);
            plOprateStep.Location = new System.Drawing.Point(8, 338);
            plOprateStep.Name = "plOprateStep";
            plOprateStep.Size = new System.Drawing.Size(546, 155);
            plOprateStep.TabIndex = 10;
            // 
            // cbOprateStepType2
            // 
            cbOprateStepType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbOprateStepType2.Location = new System.Drawing.Point(262, 6);
            cbOprateStepType2.Name = "cbOprateStepType2";
            cbOprateStepType2.Size = new System.Drawing.Size(154, 20);
            cbOprateStepType2.TabIndex = 2;
            cbOprateStepType2.SelectedIndexChanged += new System.EventHandler(cbOprateStepType2_SelectedIndexChanged);
            // 
            // gbOprateStepPanel
            // 
            gbOprateStepPanel.Location = new System.Drawing.Point(4, 32);
            gbOprateStepPanel.Name = "gbOprateStepPanel";
            gbOprateStepPanel.Size = new System.Drawing.Size(537, 198);
            gbOprateStepPanel.TabIndex = 1;
            gbOprateStepPanel.TabStop = false;
            gbOprateStepPanel.Text = "操作内容";
            // 
            // cbOprateStepType
            // 
            cbOprateStepType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbOprateStepType.Location = new System.Drawing.Point(67, 6);
            cbOprateStepType.Name = "cbOprateStepType";
            cbOprateStepType.Size = new System.Drawing.Size(177, 20);
            cbOprateStepType.TabIndex = 0;
            cbOprateStepType.SelectedIndexChanged += new System.EventHandler(cbOprateStepType_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 11);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(65, 12);
            label2.TabIndex = 18;
            label2.Text = "操作类别：";
            // 
            // btnOpenFile
            // 
            btnOpenFile.Image = (System.Drawing.Image)resources.GetObject("btnOpenFile.Image");
            btnOpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOpenFile.Location = new System.Drawing.Point(607, 1);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new System.Drawing.Size(60, 23);
            btnOpenFile.TabIndex = 15;
            btnOpenFile.Text = "打开";
            btnOpenFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnOpenFile.UseVisualStyleBackColor = true;
            btnOpenFile.Click += new System.EventHandler(btnOpenFile_Click);
            // 
            // txtMaterialFile
            // 
            txtMaterialFile.Location = new System.Drawing.Point(68, 2);
            txtMaterialFile.Name = "txtMaterialFile";
            txtMaterialFile.Size = new System.Drawing.Size(466, 21);
            txtMaterialFile.TabIndex = 16;
            // 
            // rtxtBrowse
            // 
            rtxtBrowse.Location = new System.Drawing.Point(10, 5);
            rtxtBrowse.Name = "rtxtBrowse";
            rtxtBrowse.ReadOnly = true;
            rtxtBrowse.Size = new System.Drawing.Size(670, 216);
            rtxtBrowse.TabIndex = 17;
            rtxtBrowse.Text = "";
            // 
            // pnlSelectFile
            // 
            pnlSelectFile.Controls.Add(txtMaterialFile);
            pnlSelectFile.Controls.Add(label1);
            pnlSelectFile.Controls.Add(btnSelectFile);
            pnlSelectFile.Controls.Add(btnOpenFile);
            pnlSelectFile.Location = new System.Drawing.Point(8, 227);
            pnlSelectFile.Name = "pnlSelectFile";
            pnlSelectFile.Size = new System.Drawing.Size(670, 25);
            pnlSelectFile.TabIndex = 18;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 6);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 12);
            label1.TabIndex = 17;
            label1.Text = "素材文件：";
            // 
            // DlgGenOprateQuestion
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(690, 505);
            Controls.Add(pnlSelectFile);
            Controls.Add(rtxtBrowse);
            Controls.Add(panel1);
            Controls.Add(plOprateStep);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgGenOprateQuestion";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "操作题编辑器";
            Load += new System.EventHandler(DlgGenOprateQuestion_Load);
            panel1.ResumeLayout(false);
            plOprateStep.ResumeLayout(false);
            plOprateStep.PerformLayout();
            pnlSelectFile.ResumeLayout(false);
            pnlSelectFile.PerformLayout();
            ResumeLayout(false);
        }


        #endregion

        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnStepAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnQuestionAdd;
        private System.Windows.Forms.Button btnSelectFile;
        public System.Windows.Forms.Panel plOprateStep;
        public System.Windows.Forms.ComboBox cbOprateStepType2;
        public System.Windows.Forms.GroupBox gbOprateStepPanel;
        public System.Windows.Forms.ComboBox cbOprateStepType;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.TextBox txtMaterialFile;
        private System.Windows.Forms.RichTextBox rtxtBrowse;
        private System.Windows.Forms.Panel pnlSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
