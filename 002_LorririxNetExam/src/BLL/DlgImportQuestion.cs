/*
 * Runs a multi-step import wizard. It reads questions from a chosen source into a DataTable, lets
 * the user map source columns onto question fields, previews the result and passes the rows to the
 * question business layer for one store. Step one picks a format and a source; every source ends
 * up as a path or connection string in txtFilePath plus a table name. PerformStep, driven by
 * iStep, then calls OpenDataFile to fill tblData and seed tblField, FieldChecked to validate the
 * mapping, BrowserData to rename, drop and fill columns, and CheckData and DoAddImport to
 * normalise question types and save. Standard Excel and the two Word sources skip the mapping
 * page, so iStep jumps forward and falls back by two for them. IsOk records a completed import and
 * decides the dialog result on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using System.Collections;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 数据导入
    /// </summary>
    public partial class DlgImportQuestion : Form
    {
        /// <summary>
        /// 系统知识点列表
        /// </summary>
        ArrayList lstKownpoint;
        /// <summary>
        /// 系统字段列表
        /// </summary>
        List<MyListItem> lstFields;

        /// <summary>
        /// 实际数据处理类
        /// </summary>
        private readonly DataImport dataImport = new DataImport();
        /// <summary>
        /// 默认目标表字段
        /// </summary>
        private DataTable tblField = new DataTable();
        /// <summary>
        /// 数据源数据
        /// </summary>
        private DataTable tblData = new DataTable();

        /// <summary>
        /// 当前步骤
        /// </summary>
        int iStep = 0;

        /// <summary>
        /// Set only after DoAddImport returns without throwing. Both close paths turn it into
        /// DialogResult.OK, so the caller learns that data changed even if the user went back to
        /// step one afterwards.
        /// </summary>
        bool IsOk = false;

        /// <summary>
        /// 题库ID
        /// </summary>
        string StoreId;

        /// <summary>
        /// 强制设定知识点范围
        /// </summary>
        string KownFilter;

        /// <summary>
        /// 强制设定难易度
        /// </summary>
        string EasyFilter;

        /// <summary>
        /// 构造
        /// </summary>
        public DlgImportQuestion(string storeId)
        {
            // This must run before InitialUI, which binds grid columns and sets
            // cmbFileType.SelectedIndex; that assignment fires the SelectedIndexChanged handler
            // wired here.
            InitializeComponent();
            StoreId = storeId;
            // Empty filters mean BrowserData adds no forced knowledge-range or difficulty columns.
            KownFilter = EasyFilter = "";

            InitialUI();
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="kownFilter"></param>
        /// <param name="easyFilter"></param>
        public DlgImportQuestion(string storeId, string kownFilter, string easyFilter)
        {
            InitializeComponent();
            StoreId = storeId;
            // A non-empty kownFilter is written into a new KnowRange column unless the source
            // already has KnowText. A non-empty easyFilter fills a new EasyLevel column when the
            // source has none.
            KownFilter = kownFilter;
            EasyFilter = easyFilter;

            InitialUI();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitialUI()
        {
            // Target question fields. TextField is shown in the mapping combo; ValueField is
            // stored and later becomes the tblData column name.
            lstFields = QuestionFieldBinder.getQuestionFieldList();

            colTargetField.DisplayMember = "TextField";
            colTargetField.ValueMember = "ValueField";
            colTargetField.DataSource = lstFields;

            // One row per source column, all string-valued. Selected holds "1", "0" or empty;
            // TargetField holds a field's ValueField.
            tblField.Columns.AddRange(new DataColumn[]{
                new DataColumn("Selected"),
                new DataColumn("SourceField"),
                new DataColumn("TargetField")
            });

            // Hooked before binding, so every value the grid writes passes through the translation
            // in tblField_ColumnChanging.
            tblField.ColumnChanging += tblField_ColumnChanging;
            dgvSelectedFields.DataSource = tblField;

            // Moving from no selection to index 0 fires cmbFileType_SelectedIndexChanged, which
            // shows the Excel panel and sets the Excel file filter.
            cmbFileType.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // After a restart, an import that has already worked still tells the caller to reload.
            DialogResult = IsOk ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 浏览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    txtFilePath.Text = dlgOpen.FileName;

                    // The extension is matched case-insensitively as a suffix, so "A.XLSX" is
                    // handled here. Each branch fills the table-name combo in its own way; an
                    // unrecognised extension leaves it as it was.
                    if (txtFilePath.Text.ToLower().EndsWith("xls") || txtFilePath.Text.ToLower().EndsWith("xlsx"))
                    {
                        txtTableName.DataSource = dataImport.GetExcelTables(txtFilePath.Text.Trim());
                    }
                    else if (txtFilePath.Text.ToLower().EndsWith("mdb"))
                    {
                        txtTableName.DataSource = dataImport.GetAccessTables(txtFilePath.Text.Trim());
                    }
                    else if (txtFilePath.Text.ToLower().EndsWith("dbf"))
                    {
                        // A Foxpro file is itself the table, so its path goes into the table-name
                        // box.
                        txtTableName.Text = txtFilePath.Text.Trim();
                    }
                    else if (txtFilePath.Text.ToLower().EndsWith("xml"))
                    {
                        txtTableName.DataSource = dataImport.GetXMLTables(txtFilePath.Text.Trim());
                    }
                    else if (txtFilePath.Text.ToLower().EndsWith("doc") || txtFilePath.Text.ToLower().EndsWith("docx"))
                    {
                        // Word parsing reads the whole document. The path goes into the table-name
                        // box only so that step 0's non-empty check on txtTableName passes.
                        txtTableName.Text = txtFilePath.Text;
                        lblWordNotice.ForeColor = Color.Red;
                        lblWordNotice.Text = "WORD格式题目解析需要一点时间，大约每道题0.3秒，软件在这期间会出现不响应，并非死机，请您耐心等候。";
                    }

                    // Called directly because choosing the same file again leaves the text
                    // unchanged, and then TextChanged would not fire to re-enable Next.
                    txtFilePath_TextChanged(sender, e);
                }

            }
            catch (Exception ex)
            {
                // Any exception while listing tables leaves Next disabled, so the wizard cannot
                // continue with this source.
                btnNext.Enabled = false;
                MessageBox.Show(ex.Message,"文件打开失败");
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // iStep is advanced first. PerformStep moves it back itself whenever a step fails, so
            // a failed step leaves the wizard on the page it was on.
            iStep++;
            PerformStep();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // After a successful import, step 3 renames this button, and it then resets the wizard
            // to step 0 instead of going back one page.
            if (btnPrev.Text == "返回第一步")
            {
                iStep = 0;
            }
            else
            {
                iStep--;
                // Sources that skipped the mapping page (standard Excel, or Word at index 1 or 7)
                // go from preview straight to step 0: iStep 2 becomes 1, then 0.
                if ((rdbStandard.Checked || cmbFileType.SelectedIndex == 1 || cmbFileType.SelectedIndex == 7) && iStep == 1)//选择标准表格格式的话，只有两步
                    iStep--;

                if (iStep < 0) iStep = 0;
            }
            PerformStep();

        }

        /// <summary>
        /// 自定义步骤
        /// </summary>
        private void PerformStep()
        {
            // The whole form is disabled during a step so that clicks pumped through the DoEvents
            // calls cannot start a second step while a load or import runs.
            this.Enabled = false;
            switch (iStep)
            {
                case 0:    //step1
                    btnNext.Text = "下一步";
                    btnPrev.Text = "上一步";
                    pnlStep1.Visible = true;
                    pnlStep2.Visible = pnlStep3.Visible = false;
                    btnCancel.Visible = true;
                    // Next is enabled only when both a path or connection string and a table name
                    // are present.
                    if (txtFilePath.Text.Trim() == "" || txtTableName.Text == "")
                        btnNext.Enabled = false;
                    else
                        btnNext.Enabled = true;
                    break;
                case 1:  //step2 映射关系
                    try
                    {
                        // The source is re-read on every entry to step 1, and tblField is rebuilt,
                        // so earlier mapping edits are discarded.
                        OpenDataFile();

                        // These sources already use the system field names, so the mapping page is
                        // skipped: iStep becomes 2 and control falls into the preview case.
                        if (rdbStandard.Checked || pnlWord.Visible)
                        {
                            iStep++;
                            goto case 2;
                        }

                        pnlStep2.Visible = true;
                        pnlStep1.Visible = pnlStep3.Visible = false;

                        btnNext.Text = "下一步";
                        btnPrev.Text = "上一步";
                        btnPrev.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // Returns to step 0, so the next Next click retries the load.
                        iStep--;
                        MessageBox.Show(ex.Message, "数据读入失败");
                    }
                    break;
                case 2:  //step3 数据预览
                    // FieldChecked shows its own warning when it rejects the mapping; the else
                    // branch only moves iStep back.
                    if (FieldChecked())
                    {
                        try
                        {
                            // While enabled, the timer advances progressBar1 once a second.
                            // DoEvents lets the form repaint before the preview work starts.
                            timer1.Enabled = true;
                            Application.DoEvents();

                            BrowserData();

                            timer1.Enabled = false;
                            progressBar1.Value = 100;
                            pnlStep3.Visible = true;
                            pnlStep1.Visible = pnlStep2.Visible = false;

                            btnPrev.Enabled = true;
                            btnNext.Text = "导入";
                        }
                        catch (Exception ex)
                        {
                            timer1.Enabled = false;
                            // 标准格式和Word跳过了映射步骤，退回第一页，下一步时重新读入文件
                            iStep -= (rdbStandard.Checked || pnlWord.Visible) ? 2 : 1;
                            MessageBox.Show(ex.Message, "文件打开失败");
                        }
                    }
                    else
                    {
                        // Same fallback as the catch: two steps back to the source page when
                        // mapping was skipped, otherwise one step back to the mapping page.
                        iStep -= (rdbStandard.Checked || pnlWord.Visible) ? 2 : 1;
                    }
                    break;
                case 3:   //导入
                    // Navigation is locked and cancel is hidden while the import runs.
                    btnCancel.Visible = false;
                    btnPrev.Enabled = false;
                    btnNext.Enabled = false;
                    lblImportMsg.Text = "正在导入...";
                    if (CheckData())
                    {
                        try
                        {
                            timer1.Enabled = true;
                            
                            // Writes tblData as it stands after CheckData has converted and filled
                            // in question types.
                            DoAddImport();
                            timer1.Enabled = false;
                            progressBar1.Value = 100;
                            // Setting this flag is what later turns Cancel or Close into
                            // DialogResult.OK.
                            IsOk = true;
                            MessageBox.Show("导入成功。");
                            // iStep stays at 3, so the next Next click reaches case 4 and closes
                            // the dialog. Prev now reads "返回第一步" and resets to step 0.
                            btnNext.Text = "关闭";
                            btnPrev.Text = "返回第一步";
                            lblImportMsg.Text = "导入完毕";
                        }
                        catch (Exception ex)
                        {
                            timer1.Enabled = false;
                            // Back to the preview step, so the user can retry the import.
                            iStep--;
                            MessageBox.Show(ex.Message, "导入失败");
                        }
                    }
                    else
                    {
                        iStep--;
                        lblImportMsg.Text = "请点击[完成]按钮开始导入";
                    }
                    // Both buttons are re-enabled on every outcome so the user can retry or close;
                    // cancel comes back unless this import has worked (iStep stays at 3).
                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                    btnCancel.Visible = iStep < 3;
                    break;

                case 4: //关闭
                    // Only reached through the Close button shown after an import attempt at step
                    // 3.
                    DialogResult = IsOk ? DialogResult.OK : DialogResult.Cancel;

                    Close();
                    break;

            }
            this.Enabled = true;
        }

        /// <summary>
        /// 打开文件，读取数据
        /// </summary>
        private void OpenDataFile()
        {
            // The standard format always reads Excel; the radio handler has already forced the
            // combo to index 0 in this case.
            if (rdbStandard.Checked)
            {
                tblData = dataImport.ImportFromExcel(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
            }
            else
            {
                // The indexes follow the cmbFileType item order. For Sql Server and MySQL,
                // txtFilePath holds the connection string built by their handlers. For the Word
                // readers, the table name is not used.
                switch (cmbFileType.SelectedIndex)
                {
                    case 0:
                        tblData = dataImport.ImportFromExcel(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 1:
                        tblData = dataImport.ImportFromWord(txtFilePath.Text.Trim()); //Word文档导入（慢）
                        break;
                    case 2:
                        tblData = dataImport.ImportFromAccess(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 3:
                        tblData = dataImport.ImportFromFoxpro(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 4:
                        tblData = dataImport.ImportFromSqlServer(txtFilePath.Text.Trim(), cmbSqlTable.Text.Trim());
                        break;
                    case 5:
                        tblData = dataImport.ImportFromMySql(txtFilePath.Text.Trim(), txtMySqlTable.Text.Trim());
                        break;
                    case 6:
                        tblData = dataImport.ImportFromXml(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 7:
                        tblData =dataImport.ImportFromNPOI(txtFilePath.Text.Trim());
                        break;
                }
            }

            // A null result from any reader becomes an exception. PerformStep's step-1 catch shows
            // it and returns the wizard to step 0.
            if (tblData == null)
            {
                throw new Exception("数据读取失败。");
            }

            // Previous rows are cleared, then one row is added per source column, with TargetField
            // set to the source name until matching below replaces it.
            tblField.Clear();
            foreach (DataColumn dc in tblData.Columns)
            {
                DataRow dr = tblField.NewRow(); ;
                dr["SourceField"] = dc.ColumnName;
                dr["TargetField"] = dc.ColumnName;
                tblField.Rows.Add(dr);
            }
            tblField.AcceptChanges();

            // A source column whose trimmed name equals a field's display text or its field name
            // gets that field's ValueField and is ticked; the first match wins. Unmatched rows
            // keep their own name as TargetField and are left unticked.
            foreach (DataGridViewRow dr in dgvSelectedFields.Rows)
            {
                for (int i = 0; i < lstFields.Count; i++)
                {
                    MyListItem fd = lstFields[i];
                    if (dr.Cells["colSourceField"].Value.ToString().Trim() == fd.TextField || dr.Cells["colSourceField"].Value.ToString().Trim() == fd.ValueField)
                    {
                        dr.Cells["colTargetField"].Value = fd.ValueField;
                        dr.Cells["colCheck"].Value = "1";
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 检查字段映射
        /// </summary>
        /// <returns></returns>
        private bool FieldChecked()
        {
            // 点“下一步”时映射表格可能仍在编辑某个单元格（Mono不因按钮取得焦点而提交）：先结束编辑再读映射
            dgvSelectedFields.EndEdit();
            // Commits the edits ended above, so the Select filters below see the user's final
            // mapping.
            tblField.AcceptChanges();
            // Mappings for Descript (question text) and QuesType are required. The first row
            // mapped to each is force-ticked even if the user unticked it.
            DataRow[] drs = tblField.Select("TargetField='Descript'");
            if (drs.Length > 0)
            {
                drs[0]["selected"] = "1";
            }
            else
            {
                MessageCenter.Waring("数据格式缺少【题目内容】列，已被系统拒绝。");
                return false;
            }
            drs = tblField.Select("TargetField='QuesType'");
            if (drs.Length > 0)
            {
                drs[0]["selected"] = "1";
            }
            else
            {
                MessageCenter.Waring("数据格式缺少【题型】列，已被系统拒绝。");
                return false;
            }

            // Any target field that appears on more than one ticked row rejects the mapping. For
            // example, two ticked source columns both mapped to one field give a count of 2 and a
            // message. Rows with a blank target are unticked, so BrowserData drops them.
            foreach (DataGridViewRow dr in dgvSelectedFields.Rows)
            {
                if (dr.Cells["colTargetField"].FormattedValue.ToString().Trim() != "")
                {
                    if (tblField.Select("Selected='1' and TargetField='" + dr.Cells["colTargetField"].Value.ToString().Trim() + "'").Length > 1)
                    {
                        MessageBox.Show("字段【" + dr.Cells["colTargetField"].FormattedValue.ToString().Trim() + "】重复！");
                        return false;
                    }
                }
                else
                {
                    dr.Cells["colCheck"].Value = "";
                }
            }
            return true;
        }

        /// <summary>
        /// 浏览数据
        /// </summary>
        private void BrowserData()
        {
            // Preview columns are built by hand, so only mapped fields appear, in mapping order,
            // headed by the fields' display text.
            dgvData.Columns.Clear();
            dgvData.AutoGenerateColumns = false;

            foreach (DataGridViewRow dr in dgvSelectedFields.Rows)
            {
                // A ticked row with a target renames its tblData column to the field name, which
                // the preview column binds to through DataPropertyName. Every other source column
                // still present is removed from tblData.
                if (dr.Cells["colCheck"].Value.ToString().Trim() == "1" && dr.Cells["colTargetField"].FormattedValue.ToString().Trim() != "")
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.HeaderText = dr.Cells["colTargetField"].FormattedValue.ToString().Trim();
                    col.DataPropertyName = dr.Cells["colTargetField"].Value.ToString().Trim();
                    col.Name = dr.Cells["colTargetField"].Value.ToString().Trim();
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvData.Columns.Add(col);

                    tblData.Columns[dr.Cells["colSourceField"].Value.ToString().Trim()].ColumnName = dr.Cells["colTargetField"].Value.ToString().Trim();
                }
                else if (tblData.Columns.Contains(dr.Cells["colSourceField"].Value.ToString().Trim()))
                {
                    tblData.Columns.Remove(dr.Cells["colSourceField"].Value.ToString().Trim());
                }
            }
            //题目内容为空的行删除
            foreach (DataRow drData in tblData.Rows)
            {
                // Descript exists because FieldChecked required it. Rows whose trimmed question
                // text is empty are deleted, and the AcceptChanges below commits the removal.
                if (drData["Descript"].ToString().Trim() == string.Empty)
                {
                    drData.Delete();
                }
            }
            tblData.AcceptChanges();

            // The forced knowledge range is applied only when the source has no KnowText column; a
            // KnowText column is added empty beside KnowRange.
            if (KownFilter != string.Empty && !tblData.Columns.Contains("KnowText"))
            {
                tblData.Columns.Add("KnowRange");
                tblData.Columns.Add("KnowText");
                foreach (DataRow dr in tblData.Rows)
                {
                    dr["KnowRange"] = KownFilter;
                }
            }
            // When the source already has EasyLevel, this test fails even if a filter is set. The
            // else branch then converts the source's difficulty text with Func.getEasyLevelCode,
            // and the filter is not applied.
            if (EasyFilter != string.Empty && !tblData.Columns.Contains("EasyLevel"))
            {
                tblData.Columns.Add("EasyLevel");
                foreach (DataRow dr in tblData.Rows)
                {
                    dr["EasyLevel"] = EasyFilter;
                }
            }
            else if (tblData.Columns.Contains("EasyLevel"))
            {
                foreach (DataRow dr in tblData.Rows)
                {
                    dr["EasyLevel"] = Func.getEasyLevelCode(dr["EasyLevel"].ToString().Trim());
                }
            }
           
            tblData.AcceptChanges();

            dgvData.DataSource = tblData;
            // A mapped Content column stays in the data for the import but is hidden in the
            // preview.
            if (dgvData.Columns.Contains("Content"))
                dgvData.Columns["Content"].Visible = false;
            // Counts rows after the empty-text deletions above, so it matches what will be
            // imported.
            lblCount.Text = "共[" + tblData.Rows.Count.ToString() + "]条记录";
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        private void DoAddImport()
        {
            // The table name is set just before handing the whole table to ImportQuestions
            // together with the store id.
            tblData.TableName = "Store_Questions"; //强制定义制定表名

            QuestionBll bll = new QuestionBll();

            bll.ImportQuestions(StoreId,tblData);
        }

        /// <summary>
        /// 检查导入的数据格式 true-通过检查 false-未通过检查
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            int rowIndex = 0;

            string quesTypePrev = ""; //防上一条题目的类型

            // Each row's question-type text is converted to a code. A row whose result is blank or
            // "(未知)" takes the previous valid row's code; if no earlier row had one, it is
            // deleted. Example: rows typed A, blank, B give A's code to the second row, while
            // blank rows before any valid type are dropped.
            foreach (DataRow dr in tblData.Rows)
            {
                rowIndex++;
                //验证题型编码
                dr["QuesType"] = Func.GetQuestionTypeCode(dr["QuesType"].ToString().Trim());
                if (dr["QuesType"].ToString().Trim() == "" || dr["QuesType"].ToString().Trim() == "(未知)")
                {
                    if (quesTypePrev != string.Empty)
                    {
                        dr["QuesType"] = quesTypePrev;
                    }
                    else
                    {
                        dr.Delete();
                    }
                }
                else
                {
                    quesTypePrev = dr["QuesType"].ToString().Trim();
                }
            }

            // Commits the deletions, so DoAddImport receives only the remaining rows.
            tblData.AcceptChanges();

            return true;
        }

        /// <summary>
        /// Mono的表格不用TrueValue和ValueMember：勾选写入True/False，下拉写入显示文本。换成向导所用的"1"/"0"和字段名
        /// </summary>
        private void tblField_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Example: clicking a cell that holds "1" writes "True", which becomes "0" (untick);
            // clicking one holding "0" or empty gives "1". A proposed "False" always becomes "0".
            // The "1" and "0" values written by a grid that honours TrueValue and FalseValue pass
            // through unchanged.
            string value = e.ProposedValue == null ? "" : e.ProposedValue.ToString();
            if (e.Column.ColumnName == "Selected" && (value == "True" || value == "False"))
            {
                // Mono的勾选框只画bool值，"1"总显示为未勾选，单击总写入True：按当前值切换
                e.ProposedValue = value == "True" && e.Row["Selected"].ToString() != "1" ? "1" : "0";
            }
            else if (e.Column.ColumnName == "TargetField")
            {
                // Display text written by the combo is mapped back to its field name. Values that
                // are already field names match no TextField and are kept.
                MyListItem field = lstFields.Find(f => f.TextField == value);
                if (field != null)
                    e.ProposedValue = field.ValueField;
            }
        }

        /// <summary>
        /// Having any handler stops the grid's default error dialog. Combo values the column cannot
        /// show, such as an unmatched source name left in TargetField, are ignored here.
        /// </summary>
        private void dgvSelectedFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// 标准格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbStandard_CheckedChanged(object sender, EventArgs e)
        {
            // The handler fires for both the radio being unchecked and the one being checked. Each
            // call reads the current state, so the final result is the same. Only "other formats"
            // makes the combo editable; the other radios force its index, which runs
            // cmbFileType_SelectedIndexChanged and clears the path.
            cmbFileType.Enabled = rdbSelfDefine.Checked;
            if (rdbStandard.Checked)
            {
                cmbFileType.SelectedIndex = 0;
            }
            else if (rdbWord.Checked)
            {
                cmbFileType.SelectedIndex = 1;
            }
            else if (this.rdbNPOI.Checked)
            {
                cmbFileType.SelectedIndex = 7;
            }
        }

        /// <summary>
        /// 数据源选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono的System.Data.OleDb未实现，建立OleDbConnection会使程序退出：不建立连接，先拒绝Access和Foxpro
            if ((cmbFileType.SelectedIndex == 2 || cmbFileType.SelectedIndex == 3) && Type.GetType("Mono.Runtime") != null)
            {
                MessageBox.Show("本机运行环境没有OLE DB，无法读取Access或Foxpro数据，请另存为Excel后再导入。", "数据源不可用");
                // Setting index 0 re-enters this handler, which then shows the Excel panel; return
                // stops the rest of this call.
                cmbFileType.SelectedIndex = 0;
                return;
            }
            // Clearing the path disables Next through txtFilePath_TextChanged, so a source chosen
            // for a previous type is not carried over.
            txtFilePath.Clear();

            // All panels are hidden first, then the one for the selected type is shown. For Word,
            // pnlWord's visibility is what PerformStep and btnPrev_Click use to recognise a Word
            // source.
            pnlExcel.Visible = pnlWord.Visible = pnlSourceSqlServer.Visible = pnlMySql.Visible = false;
            switch (cmbFileType.SelectedIndex)//0-Excel,1-Word,2-Access,3-Foxpro,4-Sql Server,5-MySql,6-XML,7-Word
            {
                case 0:
                    dlgOpen.Filter = "Excel电子表格(*.xls;*.xlsx)|*.xls;*.xlsx";
                    pnlExcel.Visible = true;
                    break;
                case 1:
                    dlgOpen.Filter = "Word文档(*.doc;*.docx)|*.doc;*.docx";
                    pnlExcel.Visible = true;
                    pnlWord.Visible =  true;
                    break;
                case 2:
                    dlgOpen.Filter = "Aeccess数据库(*.mdb)|*.mdb";
                    pnlExcel.Visible = true;
                    break;
                case 3:
                    dlgOpen.Filter = "Foxpro文件(*.dbf)|*.dbf";
                    pnlExcel.Visible = true;
                    break;
                case 4:
                    pnlSourceSqlServer.Visible = true;
                    break;
                case 5:
                    pnlMySql.Visible = true;
                    break;
                case 6:
                    dlgOpen.Filter = "XML文件(*.xml)|*.xml";
                    pnlExcel.Visible = true;
                    break;
                 case 7:
                    dlgOpen.Filter = "Word文档(*.doc;*.docx)|*.doc;*.docx";
                    pnlExcel.Visible = true;
                    pnlWord.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 检查下一步按钮的可用性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {
            // The value checked may be a file path or a connection string built by the Sql Server
            // or MySQL handlers.
            if (txtFilePath.Text.Trim() == "")
                btnNext.Enabled = false;
            else
                btnNext.Enabled = true;
        }

        private void chkFailureOnly_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rdbSqlModeWindows_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both authentication radios. User id and password are needed only for Sql
            // Server authentication.
            txtSqlUserId.Enabled = txtSqlPwd.Enabled = rdbSqlModeServer.Checked;
        }

        /// <summary>
        /// SQLSERVER数据库浏览，由于数据库后连接也是要时间的所以不预连接取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSqlDataBase_DropDown(object sender, EventArgs e)
        {
            // The database list is fetched once, on the first drop-down while the list is empty,
            // by connecting to master. After that the loaded list is kept.
            if (cmbSqlDataBase.Items.Count == 0)
            {
                string conn = "";
                if (rdbSqlModeWindows.Checked)
                {
                    conn = "Integrated Security=SSPI;server=" + txtServer.Text.Trim() + ";" + "persist security info=False;initial catalog=master;";
                }
                else
                {
                    conn = "server=" + txtServer.Text.Trim() + ";user id=" + txtSqlUserId.Text.Trim() + ";pwd=" + txtSqlPwd.Text.Trim() + ";persist security info=False;initial catalog=master;";
                }

                DataTable tbl = dataImport.GetSqlDataBases(conn);
                if (tbl != null)
                {
                    cmbSqlDataBase.DisplayMember = "name";
                    cmbSqlDataBase.DataSource = tbl;
                }
                else
                {
                    MessageBox.Show("无法连接sql server 数据库！");
                }
            }
        }

        private void cmbSqlDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSqlDataBase.SelectedIndex >= 0)
            {
                if (rdbSqlModeWindows.Checked)
                {
                    // The connection string for the chosen database is kept in txtFilePath.
                    // OpenDataFile passes it for index 4, and TextChanged uses it to enable Next.
                    txtFilePath.Text = "Integrated Security=SSPI;server=" + txtServer.Text.Trim() + ";" + "persist security info=False;initial catalog=" + cmbSqlDataBase.Text;
                }
                else
                {
                    txtFilePath.Text = "server=" + txtServer.Text.Trim() + ";user id=" + txtSqlUserId.Text.Trim() + ";pwd=" + txtSqlPwd.Text.Trim() + ";persist security info=False;initial catalog=" + cmbSqlDataBase.Text;
                }
                DataTable tbl = dataImport.GetSqlTables(txtFilePath.Text);
                if (tbl != null)
                {
                    cmbSqlTable.DisplayMember = "name";
                    cmbSqlTable.DataSource = tbl;
                }
                else
                {
                    MessageBox.Show("无法连接sql server 数据库！");
                }
            }
        }

        private void cmbSqlTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSqlTable.SelectedIndex >= 0)
            {
                // Next follows whether a table is selected in the list.
                btnNext.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
            }
        }

        private void txtMySqlServer_TextChanged(object sender, EventArgs e)
        {
            // All five fields must be non-blank. Then an ODBC connection string is built into
            // txtFilePath and the table name is copied; any blank field clears the path, which
            // disables Next.
            if (txtMySqlServer.Text.Trim() != "" && txtMySqlDb.Text.Trim() != "" && txtMySqlUid.Text.Trim() != "" && txtMySqlPwd.Text.Trim() != "" && txtMySqlTable.Text.Trim() != "")
            {
                txtTableName.Text = txtMySqlTable.Text;
                txtFilePath.Text = "DRIVER={MySQL ODBC 3.51 Driver};SERVER = " + txtMySqlServer.Text.Trim() + ";DATABASE = " + txtMySqlDb.Text.Trim() + ";UID = " + txtMySqlUid.Text.Trim() + ";PASSWORD= " + txtMySqlPwd.Text.Trim() + ";OPTION=3";
            }
            else
            {
                txtFilePath.Text = "";
            }
        }

        /// <summary>
        /// 时钟
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Advances the bar by one while the timer runs; PerformStep sets it to 100 when a step
            // finishes.
            progressBar1.Value++;
            Application.DoEvents();
        }

    }
}
