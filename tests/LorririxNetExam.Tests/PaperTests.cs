/*
 * Exercises paper templates and generated papers end to end: the template pages FmPaperModeSet and
 * FmPaperMode, and generation through DlgGenPaper and RequestHandler messages. They also cover the
 * paper viewer and export to XML, HTML and RTF. Papers builds the fixtures: NewBank makes a
 * nine-question bank in three groups, and NewTemplate makes a template over it with rows 0 and 2
 * filled. Most tests therefore start from two single choices worth 5 each and three true/false
 * questions worth 2 each. Rtf turns exported files into plain text for Contains checks, and Find
 * locates tree nodes by tag.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Lorririx.API.Common;
using Lorririx.API.Controls;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// A bank and templates to make papers and exams from.
    /// </summary>
    public static class Papers
    {
        /// <summary>
        /// Shorthand for a named parameter of the ExecCommand inserts in NewBank.
        /// </summary>
        static SerialParameter P(string name, string value)
        {
            return new SerialParameter(name, value);
        }

        /// <summary>
        /// A bank in the folder: single choice 4 × (k1, 易) and 2 × (k2, 中), true/false 3 × (none, none).
        /// </summary>
        public static string NewBank(string folder)
        {
            // The bank is created in the given folder; k1 and k2 get the names 加法 and 减法, which
            // the pages show.
            string id = new QuestionStoreBll().CreateNewStore("", folder);
            QuesStoreHandler bank = new QuesStoreHandler(id);
            bank.ExecCommand("insert into Store_KownPoint(DM,MC) values('k1','加法'),('k2','减法')");
            // Taking i in turn: 0 to 3 are type 1, k1, level 0; 4 and 5 are type 1, k2, level 1; 6
            // to 8 are type 3 with a null point and level. That gives groups of 4, 2 and 3, every
            // question with options 甲 and 乙 and the key A.
            for (int i = 0; i < 9; i++)
                bank.ExecCommand("insert into Store_Questions(QuesType,Descript,Option1,Option2,KnowRange,EasyLevel,QuesKey,Analytic) values(@t,@d,'甲','乙',@k,@e,'A','')",
                    new[] { P("@t", i < 6 ? "1" : "3"), P("@d", "题" + i), P("@k", i < 4 ? "k1" : i < 6 ? "k2" : null), P("@e", i < 4 ? "0" : i < 6 ? "1" : null) });
            return id;
        }

        /// <summary>
        /// A template with every group of the bank: 2 of (1, k1, 易) for 10 marks and 3 true/false for 6.
        /// </summary>
        public static PaperModeEntity NewTemplate(string bank)
        {
            PaperModeLogic pml = new PaperModeLogic();
            PaperModeEntity pme = new PaperModeEntity();
            pme.ModeId = pml.GenNewModeId();
            pme.ModeName = "模板" + pme.ModeId;
            pme.StoreId = bank;
            pme.TotalScore = 16;
            // genNewModeParams gives one row per group of the bank in the order k1, k2,
            // true/false, so row 1, the two k2 questions, stays at count 0.
            pme.ParaCollection = pml.genNewModeParams(pme.ModeId, bank);
            pme.ParaCollection[0].QuestionCount = 2;
            // Score is the row total: 10 over 2 questions makes each worth 5, and 6 over 3 makes
            // each worth 2, as the generated papers show.
            pme.ParaCollection[0].Score = 10;
            pme.ParaCollection[2].QuestionCount = 3;
            pme.ParaCollection[2].Score = 6;
            pml.AddMode(pme);
            DataTable schema;
            // The template is read back so that callers get the stored values, such as the row
            // totals in SumScore.
            return pml.getMode(pme.ModeId, out schema);
        }

        /// <summary>
        /// The text of an RTF file by the RTF rules: \uN? is the character N (a signed 16-bit value)
        /// and its one-character fallback, \\ \{ \} are those characters, \par ends a line, other
        /// control words go. The file must be RTF in plain ASCII.
        /// </summary>
        public static string Rtf(string file)
        {
            string rtf = File.ReadAllText(file);
            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.True(rtf.All(c => c < 128));
            return System.Text.RegularExpressions.Regex.Replace(rtf, @"\\u(-?\d+)\?|\\([\\{}])|\\par\r\n|\\[a-z]+-?\d* ?", m =>
                m.Groups[1].Success ? ((char)short.Parse(m.Groups[1].Value)).ToString() : m.Groups[2].Success ? m.Groups[2].Value : m.Value.EndsWith("\n") ? "\n" : "");
        }

        public static TreeNode Find(TreeNodeCollection nodes, string tag)
        {
            // The search is depth-first, a node before its children; the first node whose Tag text
            // matches wins, and null means there is no match anywhere.
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && node.Tag.ToString() == tag)
                    return node;
                TreeNode found = Find(node.Nodes, tag);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class PaperTests
    {
        readonly PaperModeLogic pml = new PaperModeLogic();

        public PaperTests()
        {
            // Only the reading of StandIn.Site matters; the value is thrown away.
            StandIn.Site.ToString();
            // Resets SysEnv's role, user id and product id to empty strings before each test.
            SysEnv.UserRole = SysEnv.UserId = SysEnv.ProdID = string.Empty;
        }

        static void Select(FmPaperModeSet page, TreeNode node)
        {
            // SelectedNode is set and the AfterSelect handler is also called directly, so the page
            // loads the node whether or not the tree raised the event.
            Ui.Get<TreeView>(page, "tvModeList").SelectedNode = node;
            Ui.Call(page, "treeView1_AfterSelect", null, new TreeViewEventArgs(node));
        }

        [Fact]
        public void TemplatesAreListedFilteredAndMadeFromABank()
        {
            string folder = "f" + Func.ShortGuid();
            // A type 1 row under root holds the bank, so the tree nests the bank node beneath a
            // folder node.
            RequestHandler.ExecCommand("insert into Store_List(StoreId,StoreName,GroupId,Type,Flag) values('" + folder + "','模板目录','root',1,0)");
            string bank = Papers.NewBank(folder);
            // The new template's default name is built from this name, giving 算术试卷(1).
            new QuestionStoreBll().Rename(bank, "算术");
            using (FmMain main = new FmMain())
            {
                // Navigating FmMain to 试卷模板 puts an FmPaperModeSet into its page panel.
                ToolStripItem item = Ui.Get<ToolStrip>(main, "tsNavigate").Items.Cast<ToolStripItem>().First(i => i.Text == "试卷模板");
                Ui.Call(main, "ShowPage", item);
                Assert.Contains(Ui.Get<Panel>(main, "pnlPage").Controls.Cast<Control>(), c => c is FmPaperModeSet);
            }
            using (FmPaperModeSet page = new FmPaperModeSet())
            {
                TreeNode bankNode = Papers.Find(Ui.Get<TreeView>(page, "tvModeList").Nodes, bank);
                Assert.Equal("StoreNode", bankNode.Name);
                Assert.Equal("FoldeNode", bankNode.Parent.Name);
                Select(page, bankNode);
                // tBtnNew makes a template under the selected bank, which becomes the bank node's
                // first child.
                Ui.Click(page, "tBtnNew_Click");
                TreeNode modeNode = bankNode.Nodes[0];
                Assert.Equal("算术试卷(1)", modeNode.Text);
                Select(page, modeNode);
                // A template in a folder is offered export, copy and the rest.
                Ui.Call(page, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.True(Ui.Get<ToolStripMenuItem>(page, "mniExport").Enabled);

                // One row for each type, knowledge point and difficulty of the bank, with its count.
                DataGridView grid = Ui.Get<DataGridView>(page, "dgvParam");
                Assert.Equal(3, grid.Rows.Count);
                // The counts are the bank's groups: 4 single choices of k1 at 易, 2 of k2, and 3
                // true/false.
                Assert.Equal(new[] { 4, 2, 3 }, grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["ColTotalAmount"].Value));
                Assert.Equal("加法", grid.Rows[0].Cells["ColKnowPointName"].Value);
                Assert.Equal("易", grid.Rows[0].Cells["ColEasyText"].Value);
                Assert.Equal("算术", Ui.Get<TextBox>(page, "txtStore").Text);

                DataView list = Ui.Get<DataView>(page, "dv");
                // The search box filters the dv view by template name as the text changes.
                Ui.Get<TextBox>(page, "txtKey").Text = "算术试卷";
                Assert.Single(list);
                // A key holding a single quote matches nothing and raises no error.
                Ui.Get<TextBox>(page, "txtKey").Text = "没有'这个";
                Assert.Empty(list);
            }
        }

        [Fact]
        public void CountsAndScoresAreSetAddedDeletedAndSaved()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity other = Papers.NewTemplate(bank);
            PaperModeEntity pme = Papers.NewTemplate(bank);
            using (FmPaperModeSet page = new FmPaperModeSet())
            {
                Select(page, Papers.Find(Ui.Get<TreeView>(page, "tvModeList").Nodes, pme.ModeId));
                DataGridView grid = Ui.Get<DataGridView>(page, "dgvParam");
                // ColScores is per question: the row total of 10 over its count of 2.
                Assert.Equal(5m, grid.Rows[0].Cells["ColScores"].Value);

                // A count above what the bank holds is cut back; the row total follows.
                grid.Rows[1].Cells["ColNumber"].Value = 9;
                grid.Rows[1].Cells["ColScores"].Value = 2.5m;
                // The end-edit handler is called directly. At 2.5 a question the row total is 2 ×
                // 2.5 = 5, and the template total is 10 + 5 + 6 = 21.
                Ui.Call(page, "dgvParam_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColNumber"].Index, 1));
                Assert.Equal(2, grid.Rows[1].Cells["ColNumber"].Value);
                Assert.Equal(5m, grid.Rows[1].Cells["ColTotalScores"].Value);
                Assert.Equal(21m, Ui.Get<NumericUpDown>(page, "numTotalScore").Value);

                Ui.Click(page, "tBtnSave_Click");
                DataTable rows = pml.GetModeParas(pme.ModeId);
                // Score is stored as the row total, 5, not the 2.5 for each question.
                Assert.Equal("2", rows.Select("KnowRange = 'k2'")[0]["Amount"].ToString());
                Assert.Equal(5m, Func.ConvertToDecimal(rows.Select("KnowRange = 'k2'")[0]["Score"].ToString()));
                Assert.Equal("21", RequestHandler.ExecuteScalar("select TotalScore from Mode_List where ModeId='" + pme.ModeId + "'"));
                // Save refuses a name another template has.
                Assert.True(pml.ModeNameIsExist(pme.ModeId, other.ModeName));
                // ModeNameIsExist skips the template given by id, so a template's own name does
                // not count as taken.
                Assert.False(pml.ModeNameIsExist(pme.ModeId, pme.ModeName));

                // A count set back to 0 is saved as 0; after a rename 表格视图 finds the new name.
                grid.Rows[0].Cells["ColNumber"].Value = 0;
                Ui.Call(page, "dgvParam_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColNumber"].Index, 0));
                Ui.Get<TextBox>(page, "txtModeName").Text = "改名" + pme.ModeId;
                Ui.Click(page, "tBtnSave_Click");
                Assert.Equal("0", pml.GetModeParas(pme.ModeId).Select("KnowRange = 'k1'")[0]["Amount"].ToString());
                Ui.Get<TextBox>(page, "txtKey").Text = "改名" + pme.ModeId;
                Assert.Single(Ui.Get<DataView>(page, "dv"));

                // 增减参数 offers the difficulty levels only, beside (不限).
                Assert.Equal(new[] { "_all_", "0", "1", "2" }, Ui.Get<ComboBoxExt>(page, "cmbEasy").Items.Cast<MyListItem>().Select(i => i.ValueField));

                // A row for a type with any knowledge point and difficulty.
                ComboBox types = Ui.Get<ComboBox>(page, "cmbQuestionType");
                // Picking a type leaves the knowledge point at _all_.
                types.SelectedValue = "3";
                Assert.Equal("_all_", Ui.Get<ComboBoxExt>(page, "cmbKnowPoint").SelectedValue);
                // A row added here reaches the store at once: there are four parameter rows
                // without a save.
                Ui.Click(page, "btnParamAdd_Click");
                Assert.Equal(4, grid.Rows.Count);
                PaperModeParaEntity added = Ui.Get<PaperModeEntity>(page, "pme").ParaCollection.Single(p => p.KnowRange == "_all_");
                // EnableCount is how many questions the bank holds for the row, here the three
                // true/false ones.
                Assert.Equal(3, added.EnableCount);
                Assert.Equal("(不限)", added.KnowText);
                Assert.Equal(4, pml.GetModeParas(pme.ModeId).Rows.Count);

                // DelParam takes the ids as strings and removes the stored row.
                pml.DelParam(new System.Collections.Generic.List<string> { added.Id.ToString() });
                Assert.Equal(3, pml.GetModeParas(pme.ModeId).Rows.Count);
            }

            // A template read by getMode and saved as it is keeps its row totals.
            DataTable schema;
            pml.UpdateModePara(pml.getMode(other.ModeId, out schema));
            Assert.Equal(new[] { 10m, 0m, 6m }, pml.getMode(other.ModeId, out schema).ParaCollection.Select(p => p.SumScore));
        }

        [Fact]
        public void TemplatesAreCopiedExportedImportedAndDeleted()
        {
            PaperModeEntity pme = Papers.NewTemplate(Papers.NewBank("root"));
            DataTable schema;

            // A copy keeps the counts and the row totals.
            PaperModeEntity copy = pml.getMode(pme.ModeId, out schema);
            // A new id and name turn the template read back into a new one for AddMode.
            copy.ModeId = pml.GenNewModeId();
            copy.ModeName = "副本" + copy.ModeId;
            pml.AddMode(copy);
            Assert.Equal(new[] { 10m, 0m, 6m }, pml.getMode(copy.ModeId, out schema).ParaCollection.Select(p => p.SumScore));

            // Export writes the template as XML; import refuses an existing one and restores a deleted one.
            string file = Path.Combine(StandIn.ClientDir, pme.ModeId + ".pme");
            using (FileStream fs = new FileStream(file, FileMode.Create))
                new XmlSerializer(typeof(PaperModeEntity)).Serialize(fs, pme);
            // The element is checked under its name exactly as spelled, SourseStoreId.
            Assert.Contains("<SourseStoreId>", File.ReadAllText(file));
            PaperModeEntity read;
            // The file is read with DTDs prohibited and no resolver, and the id read back still
            // names a template in the store.
            using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                read = (PaperModeEntity)new XmlSerializer(typeof(PaperModeEntity)).Deserialize(reader);
            Assert.True(pml.ModeIsExist(read.ModeId));
            // Deleting the template also deletes its parameter rows.
            pml.DelModes(new System.Collections.Generic.List<string> { pme.ModeId });
            Assert.False(pml.ModeIsExist(pme.ModeId));
            Assert.Empty(pml.GetModeParas(pme.ModeId).Rows);
            // 导入 on the page while the copy is open: the editor then shows the imported template.
            using (FmPaperModeSet page = new FmPaperModeSet())
            {
                page.Show();
                Select(page, Papers.Find(Ui.Get<TreeView>(page, "tvModeList").Nodes, copy.ModeId));
                // The deleted template is imported while the copy is open.
                Ui.Modal(() => Ui.Click(page, "tBtnImport_Click"), f => Ui.ChooseFile(f, file));
                Assert.Equal(pme.ModeName, Ui.Get<TextBox>(page, "txtModeName").Text);
                Assert.Equal(pme.ModeId, Ui.Get<PaperModeEntity>(page, "pme").ModeId);
            }
            PaperModeEntity back = pml.getMode(pme.ModeId, out schema);
            Assert.Equal(pme.StoreId, back.StoreId);
            // The restored template has the bank and the counts of the exported one, row totals
            // included.
            Assert.Equal(new[] { 2, 0, 3 }, back.ParaCollection.Select(p => p.QuestionCount));
            Assert.Equal(new[] { 10m, 0m, 6m }, back.ParaCollection.Select(p => p.SumScore));
        }

        /// <summary>
        /// A left click on the node, as the tree's MouseDown handler sees it.
        /// </summary>
        static void ClickNode(Form page, TreeNode node)
        {
            // The point lies 2 pixels inside the node's left edge at half its height, so the
            // MouseDown handler's hit test lands on that node.
            System.Drawing.Rectangle r = node.Bounds;
            Ui.Call(page, "tvModeList_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0));
        }

        static string Export(PaperModeEntity pme)
        {
            string file = Path.Combine(StandIn.ClientDir, "导出" + pme.ModeId + ".pme");
            using (FileStream fs = new FileStream(file, FileMode.Create))
                new XmlSerializer(typeof(PaperModeEntity)).Serialize(fs, pme);
            return file;
        }

        [Fact]
        public void TemplatePageOffersEditsForSavingAndRefusesABadFile()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity first = Papers.NewTemplate(bank);
            PaperModeEntity second = Papers.NewTemplate(bank);
            FmPaperModeSet page = new FmPaperModeSet();
            try
            {
                page.Show();
                TreeView tree = Ui.Get<TreeView>(page, "tvModeList");
                TreeNode firstNode = Papers.Find(tree.Nodes, first.ModeId);
                ClickNode(page, firstNode);
                // The MouseDown handler alone selects the node and loads its template into pme.
                Assert.Equal(first.ModeId, Ui.Get<PaperModeEntity>(page, "pme").ModeId);

                // A count changed, then a click on another template: the change is offered for saving.
                DataGridView grid = Ui.Get<DataGridView>(page, "dgvParam");
                // Row 1 is the k2 row at count 0; setting it to 1 and ending the edit marks the
                // template changed.
                grid.Rows[1].Cells["ColNumber"].Value = 1;
                Ui.Call(page, "dgvParam_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColNumber"].Index, 1));
                Assert.Equal(new[] { "是否保存当前更改?" }, Ui.Modal(() => ClickNode(page, Papers.Find(tree.Nodes, second.ModeId))));
                // The first template's k2 row now reads 1 in the store, and its node keeps its
                // plain name.
                Assert.Equal("1", pml.GetModeParas(first.ModeId).Select("KnowRange = 'k2'")[0]["Amount"].ToString());
                Assert.Equal(first.ModeName, firstNode.Text);
                Assert.Equal(second.ModeId, Ui.Get<PaperModeEntity>(page, "pme").ModeId);

                // So is a change before a key that moves to another template.
                grid.Rows[1].Cells["ColNumber"].Value = 1;
                Ui.Call(page, "dgvParam_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["ColNumber"].Index, 1));
                // Up moves from the second template to the first, by their order in the tree.
                Assert.Equal(new[] { "是否保存当前更改?" }, Ui.Modal(() => Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Up))));
                Assert.Equal("1", pml.GetModeParas(second.ModeId).Select("KnowRange = 'k2'")[0]["Amount"].ToString());
                Assert.Equal(first.ModeId, Ui.Get<PaperModeEntity>(page, "pme").ModeId);
                ImportsAreRefusedAndTheTemplateStays(page, first);

                // A right click on empty space: no node, so the menu offers no template operation.
                Ui.Call(page, "tvModeList_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 2, tree.ClientSize.Height - 2, 0));
                Ui.Call(page, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.False(Ui.Get<ToolStripMenuItem>(page, "mniExport").Enabled);
                Assert.False(Ui.Get<ToolStripMenuItem>(page, "mniDel").Enabled);
            }
            finally
            {
                Ui.Modal(page.Dispose, null, DialogResult.No);
            }
        }

        /// <summary>
        /// On a template screen (FmPaperModeSet or FmPaperMode): a file that is no template is
        /// refused with a message and let go; so is the export of a template that exists. The
        /// template on screen stays.
        /// </summary>
        static void ImportsAreRefusedAndTheTemplateStays(Form form, PaperModeEntity existingTemplate)
        {
            // The template on screen is kept by reference, so the final Same check shows that no
            // import replaced it.
            PaperModeEntity shown = Ui.Get<PaperModeEntity>(form, "pme");
            string bad = Path.Combine(StandIn.ClientDir, "坏" + existingTemplate.ModeId + ".pme");
            // Text that is not XML makes the import fail.
            File.WriteAllText(bad, "不是模板");
            Assert.Single(Ui.Modal(() => Ui.Click(form, "tBtnImport_Click"), f => Ui.ChooseFile(f, bad)));
            // Opening the file with FileShare.None succeeds only if the import left no handle open
            // on it.
            using (new FileStream(bad, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            // This export is of a template whose id is still in the store, so importing it is
            // refused.
            string existing = Export(existingTemplate);
            Assert.Equal(new[] { "抱歉，模板已存在，无法导入。" }, Ui.Modal(() => Ui.Click(form, "tBtnImport_Click"), f => Ui.ChooseFile(f, existing)));
            Assert.Same(shown, Ui.Get<PaperModeEntity>(form, "pme"));
        }

        [Fact]
        public void OldTemplateScreenKeepsRowRangesAndMarksTheTemplateEdited()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity other = Papers.NewTemplate(bank);
            FmPaperMode form = new FmPaperMode();
            try
            {
                form.Show();
                TreeView tree = Ui.Get<TreeView>(form, "tvModeList");
                // A click on the bank node and then tBtnNew makes a new template there and selects
                // its node.
                ClickNode(form, Papers.Find(tree.Nodes, bank));
                Ui.Click(form, "tBtnNew_Click");
                string modeId = Ui.Get<PaperModeEntity>(form, "pme").ModeId;
                Assert.Same(Papers.Find(tree.Nodes, modeId), tree.SelectedNode);

                // Both knowledge points for the template, 加法 alone for a row of 2 single choices at 5.
                Ui.Get<Lorririx.NetExam.ucKownPoint>(form, "ucKownPoint12").SetKownpointShow("加法,减法");
                CheckedListBox rowPoints = Ui.Get<CheckedListBox>(form, "clbKnowPoint");
                rowPoints.SetItemChecked(rowPoints.Items.IndexOf("加法"), true);
                // The Leave handler is called so that the checked point is taken before the row is
                // added.
                Ui.Click(form, "clbKnowPoint_Leave");
                NumericUpDown count = Ui.Get<NumericUpDown>(form, "numQuestionNum");
                count.Value = 2;
                Ui.Get<NumericUpDown>(form, "numMiScore").Value = 5;
                Ui.Click(form, "btnParamAdd_Click");
                ListView rows = Ui.Get<ListView>(form, "lvParam");
                // Sub-item 4 holds the row's knowledge range.
                Assert.Equal("加法", rows.Items[0].SubItems[4].Text);

                // The row chosen again and changed keeps its own range.
                rows.Items[0].Selected = true;
                Ui.Click(form, "lvParam_SelectedIndexChanged");
                count.Value = 3;
                Ui.Click(form, "btnParaUpdate_Click");
                // Updating the count to 3 keeps the per-question 5, so the row total is 15, and
                // keeps the range 加法.
                Assert.Equal(new[] { "3", "15", "加法" }, new[] { 1, 2, 4 }.Select(i => rows.Items[0].SubItems[i].Text));

                // A click on another template offers the edits for saving.
                Assert.Equal(new[] { "是否保存当前更改?" }, Ui.Modal(() => ClickNode(form, Papers.Find(tree.Nodes, other.ModeId))));
                // The save made as the tree moves away stores a single row, with the total 15 as
                // Score.
                DataRow saved = pml.GetModeParas(modeId).Rows.Cast<DataRow>().Single();
                Assert.Equal("加法", saved["KnowRange"].ToString());
                Assert.Equal("3", saved["Amount"].ToString());
                Assert.Equal(15m, Func.ConvertToDecimal(saved["Score"].ToString()));
                // The tree now selects the other template, whose Tag is its id.
                Assert.Equal(other.ModeId, tree.SelectedNode.Tag);

                // So are edits before a key that moves to the next template; Yes saves the one left.
                rows.Items[0].Selected = true;
                Ui.Click(form, "lvParam_SelectedIndexChanged");
                count.Value = 1;
                Ui.Click(form, "btnParaUpdate_Click");
                // Down moves on to the new template, which follows the other one in the tree. The
                // other's edited row 0 is saved as 1, while rows 1 and 2 keep 0 and 3.
                Assert.Equal(new[] { "是否保存当前更改?" }, Ui.Modal(() => Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Down))));
                Assert.Equal(new[] { "1", "0", "3" }, pml.GetModeParas(other.ModeId).Rows.Cast<DataRow>().Select(r => r["Amount"].ToString()));
                Assert.Equal(modeId, Ui.Get<PaperModeEntity>(form, "pme").ModeId);
                // This moves the tree back to the other template before the 表格视图 part.
                ClickNode(form, Papers.Find(tree.Nodes, other.ModeId));

                // 表格视图 opens the new template while the other stays selected in the tree: a row
                // added marks the new template's node.
                TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                DataGridView list = Ui.Get<DataGridView>(form, "dgvModeList");
                // open finds the template's row in dv by ModeId, makes its second cell current,
                // calls the SelectionChanged handler and checks that the editor shows it.
                System.Action<string> open = id =>
                {
                    tabs.SelectedTab = Ui.Get<TabPage>(form, "tabPage2");
                    list.CurrentCell = list.Rows[Ui.Get<DataView>(form, "dv").Cast<DataRowView>().ToList().FindIndex(r => r["ModeId"].ToString() == id)].Cells[1];
                    Ui.Click(form, "dgvModeList_SelectionChanged");
                    Assert.Equal(id, Ui.Get<PaperModeEntity>(form, "pme").ModeId);
                };
                open(modeId);
                count.Value = 1;
                // The row goes to the template opened from the list, so the (未保存) mark lands on
                // its node and not on the node the tree still selects.
                Ui.Click(form, "btnParamAdd_Click");
                Assert.Equal(other.ModeName, Papers.Find(tree.Nodes, other.ModeId).Text);
                Assert.EndsWith("(未保存)", Papers.Find(tree.Nodes, modeId).Text);

                // After a click on empty tree space no node is selected; a template opened from
                // 表格视图 still takes changes and deletions of its rows.
                tabs.SelectedTab = Ui.Get<TabPage>(form, "tabPage1");
                Assert.Equal(new[] { "是否保存当前更改?" }, Ui.Modal(() =>
                    Ui.Call(form, "tvModeList_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 2, tree.ClientSize.Height - 2, 0)), null, DialogResult.No));
                Assert.Null(tree.SelectedNode);
                // With no node selected the editing area is disabled and the context menu offers
                // no delete.
                Assert.False(Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1").Enabled);
                Ui.Call(form, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.False(Ui.Get<ToolStripMenuItem>(form, "mniDel").Enabled);
                open(other.ModeId);
                rows.Items[0].Selected = true;
                Ui.Click(form, "lvParam_SelectedIndexChanged");
                // An update and then a delete on the row mark the other template unsaved.
                Ui.Click(form, "btnParaUpdate_Click");
                Ui.Click(form, "btnParamDel_Click");
                Assert.EndsWith("(未保存)", Papers.Find(tree.Nodes, other.ModeId).Text);
                string copy = Path.Combine(StandIn.ClientDir, "另存" + other.ModeId + ".pme");
                // tBtnOutport writes the open template to the chosen file, which names its id.
                Ui.Modal(() => Ui.Click(form, "tBtnOutport_Click"), f => Ui.ChooseFile(f, copy));
                Assert.Contains(other.ModeId, File.ReadAllText(copy));

                // The template read by GetModeDetail exists in the store, so an import of its
                // export must be refused.
                ImportsAreRefusedAndTheTemplateStays(form, pml.GetModeDetail(modeId));
            }
            finally
            {
                Ui.Modal(form.Dispose, null, DialogResult.No);
            }
        }

        [Fact]
        public void PapersAreGeneratedFromTheTemplate()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity pme = Papers.NewTemplate(bank);
            using (DlgGenPaper dlg = new DlgGenPaper(pme))
            {
                // Asks for two papers, with cmbSort at its second entry.
                Ui.Get<NumericUpDown>(dlg, "numCount").Value = 2;
                Ui.Get<ComboBox>(dlg, "cmbSort").SelectedIndex = 1;
                Ui.Click(dlg, "btnOK_Click");
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            PaperLogic logic = new PaperLogic(bank);
            DataTable papers = logic.ReadPaperList(pme.ModeId);
            Assert.Equal(2, papers.Rows.Count);
            // Two papers exist, so the next paper number is 3.
            Assert.Equal(3, logic.GetMaxPaperNum(pme));
            // A paper's name is the template name followed by 第N套.
            Assert.Contains(pme.ModeName + "第2套", papers.Rows.Cast<DataRow>().Select(r => r["paperName"]));

            // Each paper: the template's questions of each type, knowledge point and difficulty,
            // none twice, numbered through the paper, each worth the row total over its count.
            DataSet ds = logic.ReadPaper(papers.Rows[0]["PaperId"].ToString(), bank, pme.ModeId);
            DataTable questions = ds.Tables["question"];
            // Row 0 yields 2 questions of type 1, k1, level 0 and row 2 yields the 3 true/false
            // ones; row 1, at count 0, yields none.
            Assert.Equal(2, questions.Select("QuesType = '1' and KnowRange = 'k1' and EasyLevel = '0'").Length);
            Assert.Equal(3, questions.Select("QuesType = '3'").Length);
            Assert.Equal(5, questions.Rows.Cast<DataRow>().Select(r => r["QuesId"]).Distinct().Count());
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, questions.Select("", "OrderId").Select(r => Func.ConvertToInt32(r["OrderId"].ToString())));
            // Each question's score is its row total over its count: 10 / 2 = 5 and 6 / 3 = 2.
            Assert.Equal(5m, Func.ConvertToDecimal(questions.Select("QuesType = '1'")[0]["Score"].ToString()));
            Assert.Equal(2m, Func.ConvertToDecimal(questions.Select("QuesType = '3'")[0]["Score"].ToString()));
            // Each paper also gets a Paper.xml on the server under ExamPage, the bank id and the
            // paper id.
            Assert.True(File.Exists(StandIn.OnServer(@"ExamPage\" + bank + @"\" + papers.Rows[0]["PaperId"] + @"\Paper.xml")));

            // The viewer's 保存 before a paper is chosen names no paper: refused, every paper's folder stays.
            using (FmPaperViewer viewer = new FmPaperViewer(pme))
                Ui.Click(viewer, "tBtnSave_Click");
            Assert.True(File.Exists(StandIn.OnServer(@"ExamPage\" + bank + @"\" + papers.Rows[0]["PaperId"] + @"\Paper.xml")));
            // A request for a paper id that does not exist answers with an ERR: message naming
            // that id.
            Assert.Equal("ERR:试卷不存在：x", RequestHandler.SendMsg("PAPER", "PRODUCTPAPER", new[] { bank, "x" }));

            // Overlapping rows ask for more single choices than the bank holds: no paper, and the dialog says so.
            PaperModeEntity overlap = Papers.NewTemplate(bank);
            // The added row asks for 5 single choices of any point and level, but row 0 already
            // takes 2 of the bank's 6, which leaves 4.
            pml.AddParam(new PaperModeParaEntity { ModeId = overlap.ModeId, QuestionType = "1", KnowRange = "_all_", EasyLevel = "_all_", QuestionCount = 5, Score = 10 });
            using (DlgGenPaper dlg = new DlgGenPaper(overlap))
            {
                Ui.Click(dlg, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                // The dialog does not close with OK and reports that 0 papers were made.
                Assert.Equal("只生成了 0 套试卷，请检查模板的试题设置。", Ui.Get<Label>(dlg, "lblMessage").Text);
            }
            Assert.Equal("ERR:题库中的试题不足：单选题需要 5 题，只抽得 4 题。", RequestHandler.SendMsg("PAPER", "CREATEPAPER", new[] { overlap.ModeId, "1", "0" }));
            Assert.Empty(logic.ReadPaperList(overlap.ModeId).Rows);

            // A template without questions makes no paper.
            PaperModeEntity empty = Papers.NewTemplate(bank);
            // Setting every Amount to 0 leaves the template with no questions.
            RequestHandler.ExecCommand("update Mode_Param set Amount = 0 where ModeId = '" + empty.ModeId + "'");
            using (DlgGenPaper dlg = new DlgGenPaper(empty))
            {
                Ui.Click(dlg, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("只生成了 0 套试卷，请检查模板的试题设置。", Ui.Get<Label>(dlg, "lblMessage").Text);
            }
            Assert.Equal("ERR:试卷模板没有任何试题。", RequestHandler.SendMsg("PAPER", "CREATEPAPER", new[] { empty.ModeId, "1", "0" }));
            // REFRESHMODE still answers OK for the template without questions.
            Assert.Equal("OK", RequestHandler.SendMsg("PAPER", "REFRESHMODE", new[] { empty.ModeId }));
        }

        static FmPaperViewer ViewerWithPaper(PaperModeEntity pme)
        {
            // A paper is made before the viewer opens, so the tree has one to select through the
            // AfterSelect handler.
            new PaperLogic(pme.StoreId).CreatePaper(pme.ModeId, 1, "0");
            FmPaperViewer viewer = new FmPaperViewer(pme);
            viewer.Show();
            TreeNode paper = Ui.Get<TreeView>(viewer, "tvPaperList").Nodes[0].Nodes[0];
            Ui.Call(viewer, "tvPaperList_AfterSelect", null, new TreeViewEventArgs(paper));
            return viewer;
        }

        [Fact]
        public void PaperIsViewedSwappedMarkedAndSaved()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity pme = Papers.NewTemplate(bank);
            using (FmPaperViewer viewer = ViewerWithPaper(pme))
            {
                UcPaperViewer view = Ui.Get<UcPaperViewer>(viewer, "ucPaperViewer1");
                // The labels with a Tag are the questions: 5 = 2 single choices + 3 true/false.
                Label[] labels = view.Controls[0].Controls.OfType<Label>().Where(l => l.Tag != null).ToArray();
                Assert.Equal(5, labels.Length);
                Assert.StartsWith("1、 题", labels[0].Text);
                Assert.Contains("(5)", labels[0].Text);
                Assert.Contains("A 甲", labels[0].Text);
                // The fifth label is a true/false question, shown with (对 / 错).
                Assert.Contains("(对 / 错)", labels[4].Text);
                Assert.Contains(view.Controls[0].Controls.OfType<Label>(), l => l.Text == "二、判断题（共 3 题 6 分）");

                // Picking a question offers the bank's other questions of its type.
                Ui.Call(view, "SelectQuestion", labels[0]);
                // The exchange panel lists the bank's single choices that are not in the paper: 6
                // − 2 = 4.
                Ui.Click(viewer, "btnShowExchangePanel_Click");
                DataGridView others = Ui.Get<DataGridView>(viewer, "dgvQuestion");
                Assert.Equal(4, others.Rows.Count);
                string newId = others.Rows[3].Cells["ColID"].Value.ToString();
                string newText = others.Rows[3].Cells["ColDiscript"].Value.ToString();
                others.CurrentCell = others.Rows[3].Cells["ColDiscript"];
                others.Rows[3].Selected = true;
                // Row 3 is made current and selected before the exchange, and the new stem takes
                // first place while keeping the score 5.
                Ui.Click(viewer, "btnExchange_Click");
                Assert.StartsWith("1、 " + newText + "(5)", labels[0].Text);
                // The swap marks the paper changed, which enables save.
                Assert.True(Ui.Get<ToolStripButton>(viewer, "tBtnSave").Enabled);

                // 导出 of the paper on screen writes it as it now is.
                string doc = Path.Combine(StandIn.ClientDir, "换题" + Ui.Get<string>(viewer, "PaperId") + ".doc");
                // The export writes the swapped paper as RTF, which is then read through
                // Papers.Rtf.
                Assert.Equal(new[] { "导出成功。" }, Ui.Modal(() => Ui.Click(viewer, "btnOutportWord_Click"), f => Ui.ChooseFile(f, doc)));
                Assert.Contains("1、 " + newText + "(", Papers.Rtf(doc));

                // The mark goes into the paper, not into a text; the paper's file follows on save.
                PaperLogic logic = new PaperLogic(bank);
                // A mark that is not a number is refused with 0; a number is stored and reported
                // with 1.
                Assert.Equal(0, logic.setQuestionMark(labels[0].Name, "x"));
                Assert.Equal(1, logic.setQuestionMark(labels[0].Name, "7.5"));
                Assert.Equal(7.5m, Func.ConvertToDecimal(logic.getQuestionMark(labels[0].Name)));
                // Saving writes the new question id and the mark into Paper.xml at OrderNo 1, and
                // save is disabled again.
                Ui.Click(viewer, "tBtnSave_Click");
                string paperId = Ui.Get<string>(viewer, "PaperId");
                XmlDocument xml = new XmlDocument();
                xml.Load(StandIn.OnServer(@"ExamPage\" + bank + @"\" + paperId + @"\Paper.xml"));
                XmlElement first = (XmlElement)xml.SelectSingleNode("//Subject[@OrderNo='1']");
                Assert.Equal(newId, first.GetAttribute("QuesId"));
                Assert.Equal(7.5m, Func.ConvertToDecimal(first.GetAttribute("Score")));
                Assert.False(Ui.Get<ToolStripButton>(viewer, "tBtnSave").Enabled);

                // Another paper: its swap list starts empty and then offers only questions not in it.
                logic.CreatePaper(pme.ModeId, 2, "0");
                // LoadPaperList refreshes the tree so that the new paper shows, and the paper
                // other than the first one is picked.
                Ui.Call(viewer, "LoadPaperList");
                TreeNode second = Ui.Get<TreeView>(viewer, "tvPaperList").Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Tag.ToString() != paperId);
                Ui.Call(viewer, "tvPaperList_AfterSelect", null, new TreeViewEventArgs(second));
                // Switching papers clears the swap list until a question is chosen.
                Assert.Equal(0, others.Rows.Count);
                Ui.Call(view, "SelectQuestion", view.Controls[0].Controls.OfType<Label>().First(l => l.Tag != null));
                DataTable inPaper = logic.ReadPaper(second.Tag.ToString(), bank, pme.ModeId).Tables["question"];
                // Again 4: the single choices that are not in the second paper.
                Assert.Equal(4, others.Rows.Count);
                Assert.DoesNotContain(others.Rows.Cast<DataGridViewRow>(), r => inPaper.Select("QuesId = " + r.Cells["ColID"].Value).Length > 0);
            }
        }

        [Fact]
        public void PapersAreDeletedAndExportedToRtf()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity pme = Papers.NewTemplate(bank);
            using (FmPaperViewer viewer = ViewerWithPaper(pme))
            {
                string paperId = Ui.Get<string>(viewer, "PaperId");
                string file = Path.Combine(StandIn.ClientDir, "试卷" + paperId + ".doc");
                // The viewer's dsQuestion data set is exported straight to RTF.
                PaperLogic.ExportPaperToWord(file, Ui.Get<DataSet>(viewer, "dsQuestion"));
                string text = Papers.Rtf(file);
                Assert.Contains("姓名：____________", text);
                // The section heading gives its count and total: 2 questions, 10 marks.
                Assert.Contains("一、单选题 （共 2 题  10 分）", text);
                Assert.Contains("参考答案：", text);

                // Checking the root checks every paper and offers delete.
                TreeNode root = Ui.Get<TreeView>(viewer, "tvPaperList").Nodes[0];
                root.Checked = true;
                // The AfterCheck handler is called by hand after the root is checked; it checks
                // the papers below and enables delete.
                Ui.Call(viewer, "tvPaperList_AfterCheck", null, new TreeViewEventArgs(root));
                Assert.True(Ui.Get<ToolStripButton>(viewer, "btnDel").Enabled);
                Assert.True(root.Nodes[0].Checked);

                PaperLogic logic = new PaperLogic(bank);
                // Deleting removes the list entry, the paper's Paper_Questions rows and its folder
                // on the server.
                Assert.True(logic.DeletePaper(bank, paperId) > 0);
                Assert.Empty(logic.ReadPaperList(pme.ModeId).Rows);
                // ExecuteScalar answers an empty string when no row is found.
                Assert.Equal("", RequestHandler.ExecuteScalar("select 1 from Paper_Questions where PaperId='" + paperId + "'"));
                Assert.False(Directory.Exists(StandIn.OnServer(@"ExamPage\" + bank + @"\" + paperId)));
            }
        }

        [Fact]
        public void PaperXmlRendersAsHtmlAndRtf()
        {
            string bank = Papers.NewBank("root");
            PaperModeEntity pme = Papers.NewTemplate(bank);
            PaperLogic logic = new PaperLogic(bank);
            logic.CreatePaper(pme.ModeId, 1, "0");
            string paperId = logic.ReadPaperList(pme.ModeId).Rows[0]["PaperId"].ToString();
            XmlDocument xml = new XmlDocument();
            xml.Load(StandIn.OnServer(@"ExamPage\" + bank + @"\" + paperId + @"\Paper.xml"));

            // getHtmlPaper makes an answer sheet with section headings, radio inputs for the
            // choices and each question's mark.
            string sheet = PaperLogic.getHtmlPaper(xml);
            Assert.Contains("一、单选题", sheet);
            Assert.Contains("二、判断题", sheet);
            Assert.Contains("type='radio'", sheet);
            Assert.Contains("(5分)", sheet);

            // A graded paper: the first question answered wrong loses its marks.
            XmlElement first = (XmlElement)xml.SelectSingleNode("//Subject");
            first.SetAttribute("Answer", "B");
            // Result 0 marks the answer as wrong.
            first.SetAttribute("Result", "0");
            // An operation question of two steps, the examinee's answer one line a step.
            XmlElement oprate = (XmlElement)xml.DocumentElement.AppendChild(xml.ImportNode(first, true));
            oprate.SetAttribute("QuesType", "5");
            oprate.SetAttribute("OrderNo", "6");
            oprate.SetAttribute("Answer", "已打开\n已保存");
            oprate.SelectSingleNode("Descript").InnerText = "打开文件[br]保存文件";
            string review = PaperLogic.getHtmlPaperView(xml);
            // The wrong single choice loses its full 5 marks, and both the right answer and the
            // given one are shown.
            Assert.Contains("扣：5 分", review);
            Assert.Contains("正确答案：A", review);
            Assert.Contains("您的答案：B", review);

            string html = PaperLogic.getHtmlPaperByDs(logic.ReadPaper(paperId, bank, pme.ModeId));
            // getHtmlPaperByDs works from the data set, declares GB2312 and gives each section's
            // count and total.
            Assert.Contains("charset=gb2312", html);
            Assert.Contains("（共 3 题， 6 分 ）", html);

            foreach (bool compact in new[] { true, false })
            {
                string file = Path.Combine(StandIn.ClientDir, paperId + compact + ".doc");
                // compact switches the option layout: only the non-compact export puts options on
                // indented lines such as A、甲.
                PaperLogic.ExportPaperToWordByXml(xml, file, "期中考试", "张三", "11", "2024-01-01", 12f, compact, "宋体");
                string text = Papers.Rtf(file);
                Assert.Contains("姓名：张三", text);
                Assert.Contains("考生答案：B", text);
                Assert.Equal(!compact, text.Contains("     A、甲"));
                // The mark follows the whole stem; every step is listed with its answer.
                Assert.Contains("、 " + first.SelectSingleNode("Descript").InnerText + "  (0分)", text);
                Assert.Contains("\n打开文件   【已打开】\n保存文件   【已保存】", text);
            }
        }
    }
}
