/*
 * Drives the question-import wizard step by step and checks its preview and the rows that end up
 * in the bank, reaching the wizard's private controls and handlers by reflection. Each test gets a
 * new bank on the site server and a folder of its own, writes a source there (Excel, Word, XML or
 * a MariaDB table), opens the wizard on that source type and presses 下一步 through the panels.
 * Ui.Modal catches the message boxes raised on the way, and the tests compare them with the
 * expected texts. Import reads the bank back to check types, keys and content, and Dispose closes
 * the last wizard opened.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using MySqlConnector;
using NPOI.XSSF.UserModel;
using NPOI.XWPF.UserModel;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// The import wizard driven as a user would: source on step 1, mapping, preview, then the
    /// import (CheckData + DoAddImport: the "导入" step itself ends in a MessageBox).
    /// </summary>
    public class DlgImportQuestionTests : IDisposable
    {
        /// <summary>
        /// A new bank for each test instance, so checks on the bank see only this test's questions.
        /// </summary>
        readonly string storeId;
        /// <summary>
        /// A folder for each instance under the client directory, so source files of different
        /// tests never clash.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, "import-" + Func.ShortGuid())).FullName;
        /// <summary>
        /// Set by Open; it stays null when a test never opens the wizard, which is why Dispose
        /// checks it.
        /// </summary>
        DlgImportQuestion dlg;

        public DlgImportQuestionTests()
        {
            // Read only for its side effect, so the site server exists before the bank is created
            // through it.
            StandIn.Site.ToString();
            storeId = new QuestionStoreBll().CreateNewStore("", "root");
        }

        public void Dispose()
        {
            if (dlg != null)
                dlg.Dispose();
        }

        T Get<T>(string name)
        {
            // GetField returns null for a wrong name, which becomes a NullReferenceException here
            // rather than an assertion failure.
            return (T)typeof(DlgImportQuestion).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        }

        object Call(string name)
        {
            // Click handlers get a null sender and EventArgs.Empty, and any other name must be a
            // parameterless method. Exceptions thrown inside arrive wrapped in
            // TargetInvocationException.
            return typeof(DlgImportQuestion).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, name.EndsWith("_Click") ? new object[] { null, EventArgs.Empty } : null);
        }

        /// <summary>
        /// Opens the wizard on a source type: 0 Excel standard, 7 Word (NPOI), others under "其他格式".
        /// </summary>
        void Open(int fileType)
        {
            dlg = new DlgImportQuestion(storeId, "", "");
            dlg.Show();
            // Index 0 changes nothing and relies on the wizard opening on the standard Excel
            // source.
            if (fileType == 7)
                Get<RadioButton>("rdbNPOI").Checked = true;
            else if (fileType != 0)
            {
                Get<RadioButton>("rdbSelfDefine").Checked = true;
                Get<ComboBox>("cmbFileType").SelectedIndex = fileType;
            }
        }

        DataGridViewRow Mapping(string source)
        {
            // First throws if no row has that source column, so a missing mapping row fails the
            // test at once.
            return Get<DataGridView>("dgvSelectedFields").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["colSourceField"].Value == source);
        }

        /// <summary>
        /// "导入": checks the types, drops what has none, and imports; returns the bank.
        /// </summary>
        DataTable Import()
        {
            Assert.True((bool)Call("CheckData"));
            Call("DoAddImport");
            DataView view = new QuestionBll().ReadQuestionList(storeId).Tables["Store_Questions"].DefaultView;
            // Sorted so that rows come in QuesId order, not in the order the query returned them.
            view.Sort = "QuesId";
            return view.ToTable();
        }

        [Fact]
        public void ExcelStandardSheetSkipsMappingAndLeavesOutRowsWithoutTypeOrContent()
        {
            string xls = Path.Combine(dir, "题库.xls");
            DataTable sheet = new DataTable("试题");
            foreach (string col in new[] { "题型", "题目内容", "选项A", "答案", "知识点", "难易度" })
                sheet.Columns.Add(col);
            // The 论述题 row names a type the system lacks, the 多选题 row has only a blank for content,
            // and the last row has no type and takes the one above it.
            sheet.Rows.Add("论述题", "没有可用题型", "", "", "", "");
            sheet.Rows.Add("单选题", "1+1=?", "2", "A", "算术", "难");
            sheet.Rows.Add("多选题", " ", "x", "A", "", "");
            sheet.Rows.Add("", "沿用上一题型", "3", "A", "", "易");
            DataSet book = new DataSet();
            book.Tables.Add(sheet);
            new ExcelHelper(xls).WriteBook(book);

            // A sheet without 题型 is refused and the wizard stays on the first page; the next file
            // chosen there is read afresh.
            string noType = Path.Combine(dir, "缺题型.xls");
            DataSet bad = new DataSet();
            bad.Tables.Add("试题").Columns.Add("题目内容");
            bad.Tables[0].Rows.Add("旧文件的题");
            new ExcelHelper(noType).WriteBook(bad);
            Open(0);
            Get<TextBox>("txtFilePath").Text = noType;
            Get<ComboBox>("txtTableName").DataSource = new DataImport().GetExcelTables(noType);
            // Refused with one message, and the file is read afresh on the next 下一步.
            Assert.Equal(new[] { "数据格式缺少【题型】列，已被系统拒绝。" }, Ui.Modal(() => Call("btnNext_Click")));
            Assert.True(Get<Panel>("pnlStep1").Visible);

            Get<TextBox>("txtFilePath").Text = xls;
            Get<ComboBox>("txtTableName").DataSource = new DataImport().GetExcelTables(xls);
            // The standard sheet is accepted without a message and goes straight to the preview.
            Assert.Empty(Ui.Modal(() => Call("btnNext_Click")));

            Assert.True(Get<Panel>("pnlStep3").Visible);
            // Three of the four rows are previewed. Row 1 holding 难 shows the 论述题 row is still
            // first, so the blank-content row is the one left out here, and the 论述题 row goes only
            // at import.
            Assert.Equal("共[3]条记录", Get<Label>("lblCount").Text);
            // 难 becomes level 2 in the preview.
            Assert.Equal("2", Get<DataGridView>("dgvData").Rows[1].Cells["EasyLevel"].Value);

            DataTable bank = Import();
            Assert.Equal(new[] { "1+1=?", "沿用上一题型" }, bank.Rows.Cast<DataRow>().Select(r => r["Descript"]).ToArray());
            Assert.Equal(new[] { "1+1=?", "沿用上一题型" }, bank.Rows.Cast<DataRow>().Select(r => r["Content"]).ToArray());
            // Only the two rows with a known type are kept, both as 单选题, type 1; the last row
            // inherits that type from the row above.
            Assert.Equal(new[] { "1", "1" }, bank.Rows.Cast<DataRow>().Select(r => r["QuesType"]).ToArray());
            Assert.Equal("A", bank.Rows[0]["QuesKey"]);
            // The knowledge point 算术 is added to the bank, and the question keeps its DM in
            // KnowRange.
            Assert.Equal("算术", new QuestionBll().ReadStoreKownPoint(storeId).Select("DM = '" + bank.Rows[0]["KnowRange"] + "'")[0]["MC"]);
        }

        [Fact]
        public void WordFileInTheNoticeLayoutIsParsedPreviewedAndImported()
        {
            string docx = Path.Combine(dir, "试题.docx");
            XWPFDocument doc = new XWPFDocument();
            // Sections are headed by type, and the 多选题 header carries a knowledge point in 【】. The
            // first question spans two paragraphs, its options share one line, the item 2． is
            // empty, and the 填空题 section numbers with 、 and gives its answer after an ASCII colon.
            foreach (string line in new[] { "一、论述题", "1．无法识别的题型", "二、多选题 【唐诗】(题型须与系统相同)", "1．下面诗人中", "生在唐朝的是：",
                "A、李白      B、苏东坡     C、纳兰性德    D、白居易", "答案：AD", "解析：这是一道常识题", "2．", "三、填空题：", "1、唐朝三大著名诗人是：___ ,____ ,_____。", "答案: 李白、杜甫、白居易" })
                doc.CreateParagraph().CreateRun().SetText(line);
            using (FileStream fs = File.Create(docx))
                doc.Write(fs);

            Open(7);
            Get<TextBox>("txtFilePath").Text = docx;
            Call("btnNext_Click");
            Assert.True(Get<Panel>("pnlStep3").Visible);
            Assert.Equal("共[3]条记录", Get<Label>("lblCount").Text);
            // The Word preview hides the Content column.
            Assert.False(Get<DataGridView>("dgvData").Columns["Content"].Visible);

            // "上一步" from the preview returns to the first page: Word has no mapping step.
            Call("btnPrev_Click");
            Assert.True(Get<Panel>("pnlStep1").Visible);
            // 下一步 from the first page leads straight back to the preview.
            Call("btnNext_Click");

            DataTable bank = Import();
            // The 论述题 item has no type in the system and is not among the rows, leaving the
            // multiple-choice and the fill-in questions.
            Assert.Equal(2, bank.Rows.Count);
            DataRow multi = bank.Rows[0];
            Assert.Equal("2", multi["QuesType"]);
            // The paragraphs of one question are joined with \r\n in Descript and with <br/> in
            // Content.
            Assert.Equal("下面诗人中\r\n生在唐朝的是：", multi["Descript"]);
            Assert.Equal("下面诗人中<br/>生在唐朝的是：", multi["Content"]);
            // The options line is split at the letters into Option1 to Option4, and the section's
            // bracketed point becomes KnowText.
            Assert.Equal(new object[] { "李白", "苏东坡", "纳兰性德", "白居易" }, new[] { multi["Option1"], multi["Option2"], multi["Option3"], multi["Option4"] });
            Assert.Equal("AD", multi["QuesKey"]);
            Assert.Equal("这是一道常识题", multi["Analytic"]);
            Assert.Equal("唐诗", multi["KnowText"]);
            // 填空题 is type 4, and its answer is read after the ASCII colon as well.
            Assert.Equal("4", bank.Rows[1]["QuesType"]);
            Assert.Equal("李白、杜甫、白居易", bank.Rows[1]["QuesKey"]);
        }

        [Fact]
        public void XmlTableIsMappedAutomaticallyAndByHand()
        {
            string xml = Path.Combine(dir, "试题.xml");
            DataSet ds = new DataSet("题库");
            DataTable tbl = ds.Tables.Add("题目");
            // 题目内容 and 选项A have known names and Kind does not; 备注 is never mapped.
            foreach (string col in new[] { "题目内容", "Kind", "选项A", "答案", "备注" })
                tbl.Columns.Add(col);
            tbl.Rows.Add("地球是圆的", "判断题", "对", "A", "不导入");
            ds.WriteXml(xml);

            Open(6);
            Get<TextBox>("txtFilePath").Text = xml;
            Get<ComboBox>("txtTableName").DataSource = new DataImport().GetXMLTables(xml);
            Call("btnNext_Click");
            Assert.True(Get<Panel>("pnlStep2").Visible);
            // Source columns with known names are matched and checked automatically, while Kind is
            // left unchecked.
            Assert.Equal("Descript", Mapping("题目内容").Cells["colTargetField"].Value);
            Assert.Equal("1", Mapping("选项A").Cells["colCheck"].Value);
            Assert.NotEqual("1", Mapping("Kind").Cells["colCheck"].Value);

            // By hand, as Mono's grid writes a user's clicks: the item's text, and True for a click on a
            // box. 答案 was matched and checked: one click unchecks it, and a second, still in edit when
            // 下一步 is pressed, checks it again.
            Mapping("Kind").Cells["colTargetField"].Value = "题型";
            Mapping("Kind").Cells["colCheck"].Value = true;
            Mapping("答案").Cells["colCheck"].Value = true;
            DataGridView grid = Get<DataGridView>("dgvSelectedFields");
            grid.CurrentCell = Mapping("答案").Cells["colCheck"];
            Ui.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
            Call("btnNext_Click");
            Assert.True(Get<Panel>("pnlStep3").Visible);
            // QuesKey is still in the preview, so the 答案 box ends up checked after both clicks.
            // Kind comes through as QuesType, and 备注 is absent.
            Assert.Equal(new[] { "Descript", "QuesType", "Option1", "QuesKey" }, Get<DataGridView>("dgvData").Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray());

            DataTable bank = Import();
            // 判断题 is stored as type 3.
            Assert.Equal("3", bank.Rows[0]["QuesType"]);
            Assert.Equal("地球是圆的", bank.Rows[0]["Content"]);
            Assert.Equal("对", bank.Rows[0]["Option1"]);
            Assert.Equal("A", bank.Rows[0]["QuesKey"]);
        }

        [Fact]
        public void ProgressTimerStopsWhenThePreviewOrTheImportFails()
        {
            // 题目内容 is mapped to Descript while the source's own Descript column is left out:
            // renaming the first meets the second, and the preview fails.
            string xml = Path.Combine(dir, "重名.xml");
            DataSet ds = new DataSet("题库");
            DataTable tbl = ds.Tables.Add("题目");
            foreach (string col in new[] { "题目内容", "Descript", "题型" })
                tbl.Columns.Add(col);
            tbl.Rows.Add("地球是圆的", "备注", "判断题");
            ds.WriteXml(xml);

            Open(6);
            Get<TextBox>("txtFilePath").Text = xml;
            Get<ComboBox>("txtTableName").DataSource = new DataImport().GetXMLTables(xml);
            Call("btnNext_Click");
            // Clearing the target leaves the source's Descript column out, so the renamed 题目内容
            // meets it.
            Mapping("Descript").Cells["colTargetField"].Value = "";
            // The failure shows one message and leaves the wizard on the mapping page with the
            // progress timer stopped.
            Assert.Single(Ui.Modal(() => Call("btnNext_Click")));
            Assert.True(Get<Panel>("pnlStep2").Visible);
            Assert.False(Get<Timer>("timer1").Enabled);
            // Disposed here because Open replaces dlg, and Dispose reaches only the last wizard.
            dlg.Dispose();

            // The bank is gone when "导入" is pressed.
            string xls = Path.Combine(dir, "题.xls");
            DataSet book = new DataSet();
            book.Tables.Add("试题");
            book.Tables[0].Columns.Add("题型");
            book.Tables[0].Columns.Add("题目内容");
            book.Tables[0].Rows.Add("判断题", "地球是圆的");
            new ExcelHelper(xls).WriteBook(book);
            Open(0);
            Get<TextBox>("txtFilePath").Text = xls;
            Get<ComboBox>("txtTableName").DataSource = new DataImport().GetExcelTables(xls);
            Call("btnNext_Click");
            Assert.True(Get<Panel>("pnlStep3").Visible);
            // Deleting the bank while the preview is shown makes the import step fail.
            new QuestionStoreBll().DelStore(storeId, "Store_" + storeId + ".db");
            Assert.Single(Ui.Modal(() => Call("btnNext_Click")));
            // The wizard is still on the preview, so the button keeps the 导入 text.
            Assert.Equal("导入", Get<Button>("btnNext").Text);
            Assert.False(Get<Timer>("timer1").Enabled);
        }

        [Fact]
        public void MySqlTableIsReadFromMariaDb()
        {
            // A new table on each run, so a table left over from an earlier run cannot clash with
            // it.
            string table = "q_" + Func.ShortGuid().ToLower();
            using (MySqlConnection conn = new MySqlConnection("Server=127.0.0.1;Database=netexam_test;Uid=netexam;Pwd=netexam"))
            {
                conn.Open();
                // Row 1's content holds angle brackets, and row 2 has no content and no level.
                new MySqlCommand("create table " + table + "(id int primary key, QuesType varchar(10), Descript text, Option1 text, QuesKey text, EasyLevel varchar(4));"
                    + "insert into " + table + " values(1, '单选题', '中国的首都<北京>', '北京', 'A', '中'), (2, '单选题', null, 'x', 'A', null)", conn).ExecuteNonQuery();
            }

            Open(5);
            Get<TextBox>("txtMySqlServer").Text = "127.0.0.1";
            Get<TextBox>("txtMySqlDb").Text = "netexam_test";
            Get<TextBox>("txtMySqlUid").Text = "netexam";
            Get<TextBox>("txtMySqlPwd").Text = "netexam";
            Get<TextBox>("txtMySqlTable").Text = table;
            // With server, database, user, password and table filled in, 下一步 is enabled without
            // any file.
            Assert.True(Get<Button>("btnNext").Enabled);
            Call("btnNext_Click");
            Assert.True(Get<Panel>("pnlStep2").Visible);
            // A source column that already has a target field's name maps to itself.
            Assert.Equal("QuesKey", Mapping("QuesKey").Cells["colTargetField"].Value);
            Call("btnNext_Click");
            // The row without content is left out, which leaves one row.
            Assert.Equal("共[1]条记录", Get<Label>("lblCount").Text);

            DataTable bank = Import();
            // Content is HTML-escaped, so < and > become &lt; and &gt;, and level 中 becomes 1.
            Assert.Equal("中国的首都&lt;北京&gt;", bank.Rows[0]["Content"]);
            Assert.Equal("1", bank.Rows[0]["EasyLevel"]);
            Assert.Single(bank.Rows);
        }

        [Fact]
        public void AccessAndFoxproAreRefusedUnderMonoBeforeAnyConnection()
        {
            Open(6);
            ComboBox type = Get<ComboBox>("cmbFileType");
            foreach (int source in new[] { 2, 3 })
            {
                // Choosing Access (2) or Foxpro (3) shows the message at once, before any file or
                // connection is given.
                Assert.Equal(new[] { "本机运行环境没有OLE DB，无法读取Access或Foxpro数据，请另存为Excel后再导入。" }, Ui.Modal(() => type.SelectedIndex = source));
                // The choice falls back to index 0, Excel, and the open dialog's filter follows
                // it.
                Assert.Equal(0, type.SelectedIndex);
                Assert.Equal("Excel电子表格(*.xls;*.xlsx)|*.xls;*.xlsx", Get<OpenFileDialog>("dlgOpen").Filter);
            }
        }

        [Fact]
        public void DroppedFilesAreReadByExtension()
        {
            DataImport import = new DataImport();
            string xlsx = Path.Combine(dir, "拖入.xlsx");
            XSSFWorkbook book = new XSSFWorkbook();
            NPOI.SS.UserModel.IRow header = book.CreateSheet("Sheet1").CreateRow(0);
            header.CreateCell(0).SetCellValue("题型");
            header.CreateCell(1).SetCellValue("题目内容");
            // Row 1 has only the content cell, and its type cell stays empty.
            book.GetSheetAt(0).CreateRow(1).CreateCell(1).SetCellValue("拖入的题");
            using (FileStream fs = File.Create(xlsx))
                book.Write(fs);
            DataTable sheet = import.ImportFromExcelOrWord(xlsx);
            Assert.Equal("拖入的题", sheet.Rows[0]["题目内容"]);
            // Rows come back as accepted rows, Unchanged, rather than as Added ones.
            Assert.Equal(DataRowState.Unchanged, sheet.Rows[0].RowState);
            // The Excel reader keeps the sheet's own headers; the dictionary is what maps 题目内容 to
            // Descript.
            Assert.Equal("Descript", QuestionFieldBinder.getQuestionColumnDictionary()["题目内容"]);

            string docx = Path.Combine(dir, "拖入.docx");
            XWPFDocument doc = new XWPFDocument();
            doc.CreateParagraph().CreateRun().SetText("一、简答题");
            doc.CreateParagraph().CreateRun().SetText("1.为什么");
            using (FileStream fs = File.Create(docx))
                doc.Write(fs);
            DataTable word = import.ImportFromExcelOrWord(docx);
            // A Word file comes back with target column names already, but with the type as its
            // text, 简答题, and with the 1. numbering stripped.
            Assert.Equal("简答题", word.Rows[0]["QuesType"]);
            Assert.Equal("为什么", word.Rows[0]["Descript"]);

            File.Copy(docx, Path.Combine(dir, "旧.doc"));
            // A .doc file holding docx content is still refused, because the reader goes by the
            // extension.
            Assert.Throws<NotSupportedException>(() => import.ImportFromExcelOrWord(Path.Combine(dir, "旧.doc")));
            // a.txt was never created, yet the error is NotSupportedException rather than a
            // missing file, so the extension is checked before the file is opened.
            Assert.Throws<NotSupportedException>(() => import.ImportFromExcelOrWord(Path.Combine(dir, "a.txt")));
        }
    }
}
