/*
 * Builds a bank named 语文 with points SC 唐诗 and SW 宋词 and three seeded questions: two single choice
 * and one multiple choice, at levels 0, 1 and 2. Each fact then opens the window, the older
 * DlgQuesEditor or DlgQuestionEditor, and compares what they show with the bank. Listed reads the
 * grid's ColDiscript cells, Select sets the current cell before marking rows, and Bank returns the
 * Store_Questions rows ordered by QuesId. In Bank, indexes 0 to 2 are always the seed and later
 * indexes are what a fact added. Excel files are written with ExcelHelper into fresh folders under
 * StandIn.ClientDir and read back by the import wizard or the BLL.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.API.Controls;
using Lorririx.Controls.HtmlEditor;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using Lorririx.NetExam.UI;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// The bank's question window (FmQuestionEditor) and its dialogs, driven through their own
    /// buttons and menu handlers; modal dialogs and message boxes are answered by Ui.Modal.
    /// </summary>
    public class QuestionEditorTests : IDisposable
    {
        /// <summary>
        /// A new instance per fact gives a new bank. editor is set by Open or found among the open
        /// forms, and Dispose releases it.
        /// </summary>
        readonly QuestionBll bll = new QuestionBll();
        readonly QuestionStoreBll stores = new QuestionStoreBll();
        readonly string storeId;
        FmQuestionEditor editor;

        public QuestionEditorTests()
        {
            // The value is discarded; only the read of Site takes place, before the bank is
            // created.
            StandIn.Site.ToString();
            storeId = stores.CreateNewStore("", "root");
            // The name 语文 is what the store page later puts into the window's Tag.
            stores.Rename(storeId, "语文");
            bll.AddKownPoint(storeId, "SC", "唐诗");
            bll.AddKownPoint(storeId, "SW", "宋词");
            // Seeded in this order, so Bank(storeId)[0], [1] and [2] are these three. Their levels
            // let the difficulty filter and batch edits tell them apart.
            Add("1", "李白是哪个朝代的", "SC", "0");
            Add("1", "苏轼是哪个朝代的", "SW", "1");
            Add("2", "哪些是唐朝诗人", "SC", "2");
        }

        public void Dispose()
        {
            if (editor != null)
                editor.Dispose();
        }

        string Add(string type, string text, string kp, string level)
        {
            QuestionEntity q = new QuestionEntity();
            q.questionType = type;
            // Descript and Content get the same plain text, with no markup that would make them
            // differ.
            q.questionDescript = q.questionContent = text;
            q.optionA = "唐";
            q.optionB = "宋";
            q.Key = "A";
            q.knowPoint = kp;
            q.easyLevel = level;
            return bll.AddQuestion(storeId, q);
        }

        void Open()
        {
            // Tag is set by hand to the bank's name, the value the store page sets when it opens
            // the window itself.
            editor = new FmQuestionEditor(storeId);
            editor.Tag = "语文";
            editor.Show();
        }

        T Get<T>(string name)
        {
            return Ui.Get<T>(editor, name);
        }

        DataGridView Grid
        {
            get { return Get<DataGridView>("dgvQuestion"); }
        }

        string[] Listed()
        {
            // Gives the texts in grid order; the grid holds only the rows let through by the
            // current tab, point, difficulty and search.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColDiscript"].Value.ToString()).ToArray();
        }

        void Select(params int[] rows)
        {
            // CurrentCell is set before the rows are marked, because moving the current cell
            // changes the selection. The first index given becomes the current row.
            Grid.CurrentCell = Grid[1, rows[0]];
            foreach (int i in rows)
                Grid.Rows[i].Selected = true;
        }

        static DataRow[] Bank(string id)
        {
            // An empty filter with a QuesId sort returns every row in id order, which the
            // index-based checks in the facts rely on.
            return new QuestionBll().ReadQuestionList(id).Tables["Store_Questions"].Select("", "QuesId");
        }

        static string[] Texts(string id)
        {
            return Bank(id).Select(r => r["Descript"].ToString()).ToArray();
        }

        [Fact]
        public void BankPageOpensTheBankAndItsListFollowsTypeKnowledgePointAndDifficulty()
        {
            // ErrTimes 2 marks only this question, so the difficulty entry 易错题 lists it alone.
            new QuesStoreHandler(storeId).ExecCommand("update Store_Questions set ErrTimes = 2 where Descript = '苏轼是哪个朝代的'");
            using (FmStoreManage page = new FmStoreManage())
            {
                TreeView stores = Ui.Get<TreeView>(page, "tvTree");
                // Find searches the whole tree for the node keyed by the bank id. The window
                // opened by btnOpen_Click stays open after the page is disposed.
                stores.SelectedNode = stores.Nodes.Find(storeId, true)[0];
                Ui.Click(page, "btnOpen_Click");
            }
            editor = Application.OpenForms.OfType<FmQuestionEditor>().Single();
            Assert.Equal("语文", editor.Tag);
            TabControl tabs = Get<TabControl>("tabQuestion");
            // Spaces in the tab captions are ignored. The first tab is single choice, so only the
            // two type-1 questions are listed.
            Assert.Equal(new[] { "单选题", "多选题", "判断题", "填空题", "简答题" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Replace(" ", "")));
            Assert.Equal(new[] { "李白是哪个朝代的", "苏轼是哪个朝代的" }, Listed());

            TreeView points = Get<TreeView>("tvKnow");
            Assert.Equal(new[] { "唐诗", "宋词" }, points.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Selecting 宋词 narrows the list; selecting the root node afterwards lifts the point
            // filter again.
            points.SelectedNode = points.Nodes[0].Nodes[1];
            Assert.Equal(new[] { "苏轼是哪个朝代的" }, Listed());
            points.SelectedNode = points.Nodes[0];
            ToolStripComboBox level = Get<ToolStripComboBox>("cmbEasy");
            // Difficulty index 1 keeps only the level-0 question, the 李白 one.
            level.SelectedIndex = 1;
            Assert.Equal(new[] { "李白是哪个朝代的" }, Listed());
            level.SelectedIndex = 4;
            Assert.Equal("易错题", level.Text);
            Assert.Equal(new[] { "苏轼是哪个朝代的" }, Listed());
            level.SelectedIndex = 0;
            // With difficulty back on all, the multiple-choice tab lists its single question.
            tabs.SelectedIndex = 1;
            Assert.Equal(new[] { "哪些是唐朝诗人" }, Listed());
            // A search key ending in a single quote must simply match nothing instead of breaking
            // the filter.
            Get<ToolStripComboBox>("cmbSearchKey").Text = "唐'";
            Assert.Empty(Listed());
        }

        /// <summary>
        /// 添加 on the tab of the type: the editor opens on that type; fill sets the answer, then
        /// the common fields are filled, the question saved and the editor closed.
        /// </summary>
        void AddThroughEditor(int tab, Action<DlgQuestionEditor> fill)
        {
            Get<TabControl>("tabQuestion").SelectedIndex = tab;
            // Ui.Modal runs the click and hands each dialog to the callback, and the dialog is
            // closed inside it so the click can return.
            Ui.Modal(() => Ui.Click(editor, "tBtnAdd_Click"), f =>
            {
                DlgQuestionEditor dlg = (DlgQuestionEditor)f;
                // The stem has a line break and angle brackets, which Content must store as <br/>
                // and escaped entities.
                Ui.Get<Editor>(dlg, "editor1").BodyText = "第" + tab + "题\r\n<题干>";
                fill(dlg);
                // A new question starts at 易 before any level is picked.
                Assert.Equal("易", Ui.Get<ToolStripComboBox>(dlg, "cmbEasyLevel").Text);
                Ui.Get<ToolStripComboBox>(dlg, "cmbKownPoint").ComboBox.SelectedValue = "SW";
                Ui.Get<ToolStripComboBox>(dlg, "cmbEasyLevel").ComboBox.SelectedValue = "2";
                Ui.Get<TextBox>(dlg, "txtAnalytic").Text = "解析" + tab;
                Ui.Click(dlg, "btnSave_Click");
                // A successful save clears the stem for the next question while the dialog stays
                // open.
                Assert.Equal("", Ui.Get<Editor>(dlg, "editor1").BodyText);
                dlg.Close();
            });
        }

        [Fact]
        public void EachPlainTypeIsAddedWithItsAnswerDifficultyKnowledgePointAndAnalysis()
        {
            Open();
            AddThroughEditor(0, d => { Ui.Get<TextBox>(d, "txtSingleOption1").Text = "甲"; Ui.Get<RadioButton>(d, "rdbSingleC").Checked = true; });
            Assert.Equal(3, Listed().Length);
            AddThroughEditor(1, d => { Ui.Get<CheckBox>(d, "rdbMultiAnswerA").Checked = Ui.Get<CheckBox>(d, "rdbMultiAnswerD").Checked = true; });
            AddThroughEditor(2, d => Ui.Get<RadioButton>(d, "rdbJudgeAnswerNo").Checked = true);
            AddThroughEditor(3, d =>
            {
                Ui.Get<TextBox>(d, "txtBlankAnswer1").Text = "北京";
                // The full-width ＳＨ is stored as half-width SH, and ticking the order box stores
                // 无序 in Option1.
                Ui.Get<TextBox>(d, "txtBlankAnswer2").Text = "上海#ＳＨ";
                Ui.Get<CheckBox>(d, "chkAnswerOrderOption").Checked = true;
            });
            // The full-width bar ｜ becomes a plain | in the stored key.
            AddThroughEditor(4, d => Ui.Get<TextBox>(d, "txtApply").Text = "关键｜字");

            // Skips the three seeded rows; the five added rows follow in tab order.
            DataRow[] added = Bank(storeId).Skip(3).ToArray();
            // The fifth tab saves type 6, so tab index and type code stop lining up after the
            // fill-in tab.
            Assert.Equal(new[] { "1", "2", "3", "4", "6" }, added.Select(r => r["QuesType"]));
            Assert.Equal(new[] { "C", "AD", "错", "北京|上海#SH", "关键|字" }, added.Select(r => r["QuesKey"]));
            Assert.Equal(new[] { "甲", "", "", "无序", "" }, added.Select(r => r["Option1"]));
            Assert.Equal("第0题\r\n<题干>", added[0]["Descript"]);
            Assert.Equal("第0题<br/>&lt;题干&gt;", added[0]["Content"]);
            // Every added question gets level 2, point SW with its name 宋词 copied into KnowText,
            // and an analysis starting with 解析.
            foreach (DataRow r in added)
                Assert.Equal("2|SW|宋词|解析", r["EasyLevel"] + "|" + r["KnowRange"] + "|" + r["KnowText"] + "|" + r["Analytic"].ToString().Substring(0, 2));
            // The window stays on the last tab, so only the type-6 question is listed, with its
            // key in ColAnswer.
            Assert.Equal(new[] { "关键|字" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColAnswer"].Value));
        }

        [Fact]
        public void AddStartsEachQuestionFreshAndShowsPointsMadeWithItsKnowledgePointButton()
        {
            Open();
            Get<TabControl>("tabQuestion").SelectedIndex = 1;
            // One dialog saves several questions in turn, and each save must reset the answer
            // fields before the next type is chosen.
            Ui.Modal(() => Ui.Click(editor, "tBtnAdd_Click"), f =>
            {
                Editor stem = Ui.Get<Editor>(f, "editor1");
                stem.BodyText = "哪些是偶数";
                Ui.Get<TextBox>(f, "txtMultiOption1").Text = "2";
                Ui.Get<TextBox>(f, "txtMultiOption2").Text = "3";
                Ui.Get<TextBox>(f, "txtMultiOption3").Text = "4";
                Ui.Get<CheckBox>(f, "rdbMultiAnswerA").Checked = true;
                Ui.Click(f, "btnSave_Click");
                // After a multiple-choice save, the judgement question must carry no leftover
                // options, as the expected row 3:,,,对 shows.
                Ui.Get<ToolStripComboBox>(f, "cmbQuesType").ComboBox.SelectedValue = "3";
                stem.BodyText = "2是偶数";
                Ui.Click(f, "btnSave_Click");
                // A fill-in question saved on the second page of blanks; the next one starts on
                // the first page again.
                Ui.Get<ToolStripComboBox>(f, "cmbQuesType").ComboBox.SelectedValue = "4";
                stem.BodyText = "最小的偶数是__";
                Ui.Get<TextBox>(f, "txtBlankAnswer1").Text = "0";
                // btnBlankDown_Click pages the blank boxes down before the save.
                Ui.Click(f, "btnBlankDown_Click");
                Ui.Click(f, "btnSave_Click");
                Assert.Equal("第1空", Ui.Get<Label>(f, "lblBlank1").Text);
                stem.BodyText = "最小的质数是__";
                Ui.Get<TextBox>(f, "txtBlankAnswer1").Text = "2";
                Ui.Click(f, "btnSave_Click");
                f.Close();
            });
            // The fill-in keys hold only their blank answers, 0 and 2, with no options.
            Assert.Equal(new[] { "2:2,3,4,A", "3:,,,对", "4:,,,0", "4:,,,2" }, Bank(storeId).Skip(3).Select(r => r["QuesType"] + ":" + r["Option1"] + "," + r["Option2"] + "," + r["Option3"] + "," + r["QuesKey"]));

            // 修改知识点 alone, with no question saved, still reloads the window's points.
            Ui.Modal(() => Ui.Click(editor, "tBtnAdd_Click"), f =>
            {
                // The click opens the question dialog first and then the point dialog from
                // btnSetKownPoint_Click, so the callback receives both and tells them apart by
                // type.
                if (f is DlgKownPointSet)
                {
                    Ui.Get<TextBox>(f, "txtCode").Text = "YQ";
                    Ui.Get<TextBox>(f, "txtName").Text = "元曲";
                    Ui.Click(f, "btnAdd_Click");
                }
                else
                    Ui.Click(f, "btnSetKownPoint_Click");
                f.Close();
            });
            // 元曲 must appear in both the tree and the table behind the grid's colKown column.
            Assert.Equal(new[] { "唐诗", "宋词", "元曲" }, Get<TreeView>("tvKnow").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains("元曲", ((DataTable)Get<DataGridViewComboBoxColumn>("colKown").DataSource).Rows.Cast<DataRow>().Select(r => r["MC"]));
        }

        [Fact]
        public void OlderEditorAddsEachNewQuestionFreshAfterTheLast()
        {
            // The older dialog is built with type code 1, and an empty doRefresh handler is
            // attached before it is shown.
            using (DlgQuesEditor dlg = new DlgQuesEditor(storeId, "1"))
            {
                dlg.doRefresh += delegate { };
                dlg.Show();
                ucEditor stem = Ui.Get<ucEditor>(dlg, "ucEditor1");
                stem.Text = "李白是唐朝的吗";
                Ui.Get<TextBox>(dlg, "txtSingleOption1").Text = "是";
                Ui.Get<RadioButton>(dlg, "rdbSingleA").Checked = true;
                Ui.Click(dlg, "btnSave_Click");
                Ui.Get<ToolStripComboBox>(dlg, "cmbQuesType").ComboBox.SelectedValue = "3";
                stem.Text = "杜甫是唐朝的";
                Ui.Get<RadioButton>(dlg, "rdbJudgeAnswerYes").Checked = true;
                Ui.Click(dlg, "btnSave_Click");
                Ui.Get<ToolStripComboBox>(dlg, "cmbQuesType").ComboBox.SelectedValue = "4";
                stem.Text = "李白字__";
                Ui.Get<TextBox>(dlg, "txtBlankAnswer1").Text = "太白";
                Ui.Click(dlg, "btnBlankDown_Click");
                Ui.Click(dlg, "btnSave_Click");
                stem.Text = "杜甫字__";
                Ui.Get<TextBox>(dlg, "txtBlankAnswer1").Text = "子美";
                Ui.Click(dlg, "btnSave_Click");
            }
            // Both fill-in rows store 1 in Option1, even though the first one was saved after
            // paging the blanks down.
            Assert.Equal(new[] { "1:李白是唐朝的吗,是,A", "3:杜甫是唐朝的,,对", "4:李白字__,1,太白", "4:杜甫字__,1,子美" },
                Bank(storeId).Skip(3).Select(r => r["QuesType"] + ":" + r["Descript"] + "," + r["Option1"] + "," + r["QuesKey"]));
        }

        [Fact]
        public void OlderEditorSavesTheOperationQuestionItWasMovedTo()
        {
            // Copies the XML from the test output into SysEnv.AppPath, overwriting any copy there,
            // before a type-5 dialog is built.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpratQuestionDynPanle.xml"), Path.Combine(SysEnv.AppPath, "OpratQuestionDynPanle.xml"), true);
            QuestionEntity[] qs = new QuestionEntity[2];
            for (int i = 0; i < 2; i++)
            {
                qs[i] = new QuestionEntity();
                qs[i].StoreId = storeId;
                qs[i].questionType = "5";
                qs[i].questionDescript = qs[i].questionContent = "Word操作" + i;
                qs[i].optionA = "2";
                // Each question gets step 218 with Para1 甲 and Para2 乙, scored 4; the two
                // questions differ only by the index in their texts.
                OprateStepEntity step = new OprateStepEntity("", "", "218", "替换" + i, "甲", "乙", "", "", "", "", "", "");
                step.HasScore = "4";
                qs[i].AddOprateStep(step);
                qs[i].questionID = bll.AddQuestion(storeId, qs[i]);
            }
            // The dialog opens on qs[0], and BindQuestion then moves it to qs[1], which the save
            // must write.
            using (DlgQuesEditor dlg = new DlgQuesEditor(storeId, qs[0]))
            {
                dlg.doRefresh += delegate { };
                dlg.Show();
                dlg.BindQuestion(qs[1]);
                Assert.Equal("Word操作1", Ui.Get<ucEditor>(dlg, "ucEditor1").Text);
                Ui.Click(dlg, "btnSave_Click");
            }
            // Index 4 is qs[1], after the three seeded rows and qs[0] at index 3.
            Assert.Equal("5|2", Bank(storeId)[4]["QuesType"] + "|" + Bank(storeId)[4]["Option1"]);
            // qs[1] keeps exactly its own step, not the step of the question the dialog was opened
            // on.
            Assert.Equal(new[] { "替换1:218:4" }, bll.getOprateStepByQuestId(storeId, qs[1].questionID).Rows.Cast<DataRow>().Select(r => r["StepDescript"] + ":" + r["OprateCode"] + ":" + r["HasScore"]));
        }

        [Fact]
        public void EditorOpensTheRowMovesToTheNextAndSavesItInPlace()
        {
            Open();
            Select(0);
            Ui.Modal(() => Ui.Click(editor, "tBtnEdit_Click"), f =>
            {
                // When editing, the type can't be changed.
                Assert.False(Ui.Get<ToolStripComboBox>(f, "cmbQuesType").Enabled);
                Assert.Equal("李白是哪个朝代的", Ui.Get<Editor>(f, "editor1").BodyText);
                Assert.True(Ui.Get<RadioButton>(f, "rdbSingleA").Checked);
                // btnNext_Click loads the next grid row, with its point SW and level 1 shown as 中.
                Ui.Click(f, "btnNext_Click");
                Assert.Equal("苏轼是哪个朝代的", Ui.Get<Editor>(f, "editor1").BodyText);
                Assert.Equal("SW", Ui.Get<ToolStripComboBox>(f, "cmbKownPoint").ComboBox.SelectedValue);
                Assert.Equal("中", Ui.Get<ToolStripComboBox>(f, "cmbEasyLevel").Text);
                Ui.Get<Editor>(f, "editor1").BodyText = "苏轼是宋朝的吗";
                Ui.Get<TextBox>(f, "txtSingleOption2").Text = "北宋";
                Ui.Get<RadioButton>(f, "rdbSingleB").Checked = true;
                // An empty point value clears both KnowRange and KnowText when saved.
                Ui.Get<ToolStripComboBox>(f, "cmbKownPoint").ComboBox.SelectedValue = "";
                Ui.Click(f, "btnSave_Click");
                f.Close();
            });
            // Bank index 1 is the row reached through Next, updated under its own id.
            DataRow saved = Bank(storeId)[1];
            Assert.Equal("苏轼是宋朝的吗|北宋|B||", saved["Descript"] + "|" + saved["Option2"] + "|" + saved["QuesKey"] + "|" + saved["KnowRange"] + "|" + saved["KnowText"]);
            Assert.Equal(new[] { "李白是哪个朝代的", "苏轼是宋朝的吗" }, Listed());
            // The grid row is refreshed to show the new key B.
            Assert.Equal("B", Grid.Rows[1].Cells["ColAnswer"].Value);
        }

        [Fact]
        public void DeleteAsksFirstAndRemovesTheSelectedQuestions()
        {
            Open();
            // With nothing selected, only the prompt appears and nothing is deleted.
            Assert.Equal(new[] { "请选择题目。" }, Ui.Modal(() => { Grid.ClearSelection(); Ui.Click(editor, "btnDel_Click"); }));
            Select(0, 1);
            // Answering No to the confirmation keeps all three questions.
            Assert.Equal(new[] { "您确定要删除选中的题目吗？" }, Ui.Modal(() => Ui.Click(editor, "btnDel_Click"), null, DialogResult.No));
            Assert.Equal(3, Bank(storeId).Length);
            Select(0, 1);
            // The default answer confirms the delete, so both single-choice rows go and the tab
            // lists none.
            Ui.Modal(() => Ui.Click(editor, "btnDel_Click"));
            Assert.Equal(new[] { "哪些是唐朝诗人" }, Texts(storeId));
            Assert.Empty(Listed());
        }

        [Fact]
        public void CopyAndCutSendTheSelectedQuestionsToTheChosenBank()
        {
            // 数学 is the only valid target. The new folder must not be offered as a bank, and
            // neither may the source bank.
            string target = stores.CreateNewStore("", "root");
            stores.Rename(target, "数学");
            stores.CreateNewFolder("", "root");
            Open();
            Select(0, 1);
            Ui.Modal(() => Ui.Click(editor, "btnCopy_Click"), f =>
            {
                ListBox banks = Ui.Get<ListBox>(f, "lstStore");
                Assert.DoesNotContain(storeId, banks.Items.Cast<MyListItem>().Select(i => i.ValueField));
                Assert.DoesNotContain("新建文件夹", banks.Items.Cast<MyListItem>().Select(i => i.TextField));
                Ui.Click(f, "btnOK_Click");
                // OK without a target only sets the message and leaves the dialog open.
                Assert.Equal("请选择目标题库。", Ui.Get<Label>(f, "lblMessage").Text);
                banks.SelectedItem = banks.Items.Cast<MyListItem>().Single(i => i.ValueField == target);
                Ui.Click(f, "btnOK_Click");
                // The message counts the copied questions and names the target bank.
                Assert.Equal("已复制 2 道题到【数学】。", Ui.Get<Label>(f, "lblMessage").Text);
                f.Close();
            });
            Assert.Equal(3, Bank(storeId).Length);
            // The texts are sorted ordinally, so the check does not depend on the order the copies
            // get in the target.
            Assert.Equal(new[] { "李白是哪个朝代的", "苏轼是哪个朝代的" }, Texts(target).OrderBy(t => t, StringComparer.Ordinal));

            Select(1);
            // Cut reports through a message box and moves the question: the source loses it and
            // the target now holds three.
            Assert.Equal(new[] { "剪切完成!" }, Ui.Modal(() => Ui.Click(editor, "btnCut_Click"), f =>
            {
                ListBox banks = Ui.Get<ListBox>(f, "lstStore");
                banks.SelectedItem = banks.Items.Cast<MyListItem>().Single(i => i.ValueField == target);
                Ui.Click(f, "btnOK_Click");
                f.Close();
            }));
            Assert.Equal(new[] { "李白是哪个朝代的", "哪些是唐朝诗人" }, Texts(storeId));
            Assert.Equal(3, Texts(target).Length);
            Assert.Equal(new[] { "李白是哪个朝代的" }, Listed());
        }

        [Fact]
        public void FindFiltersTheListByTheFilledConditions()
        {
            Open();
            Ui.Modal(() => Ui.Click(editor, "btnFind_Click"), f =>
            {
                Label message = Ui.Get<Label>(f, "lblMessage");
                // Find with every box empty asks for a condition, and a non-numeric id is refused.
                Ui.Click(f, "btnFind_Click");
                Assert.Equal("请输入查找条件。", message.Text);
                TextBox id = (TextBox)f.Controls["txtQuesId"];
                id.Text = "x";
                Ui.Click(f, "btnFind_Click");
                Assert.Equal("题号应为数字。", message.Text);
                id.Text = "";
                f.Controls["txtDescript"].Text = "苏轼";
                // Key a matches the stored A, and the text 苏轼 narrows the list to one question.
                f.Controls["txtQuesKey"].Text = "a";
                Ui.Click(f, "btnFind_Click");
                Assert.Equal(new[] { "苏轼是哪个朝代的" }, Listed());
                // Brackets, asterisk, quote and percent are taken literally. No question contains
                // them, so the list empties without an error.
                f.Controls["txtDescript"].Text = "[唐*'%";
                Ui.Click(f, "btnFind_Click");
                Assert.Equal("已按条件筛选。", message.Text);
                Assert.Empty(Listed());
                f.Close();
            });
        }

        [Fact]
        public void BatchApplySetsDifficultyAndKnowledgePointOfTheSelectedQuestions()
        {
            Open();
            Grid.ClearSelection();
            Ui.Modal(() => Ui.Click(editor, "mniSetEasy_Click"), f =>
            {
                // With no rows selected, OK only shows the message.
                Ui.Click(f, "btnOK_Click");
                Assert.Equal("请先选择题目。", Ui.Get<Label>(f, "lblMessage").Text);
                f.Close();
            });
            Select(0, 1);
            Ui.Modal(() => Ui.Click(editor, "mniSetEasy_Click"), f =>
            {
                Assert.Equal(new[] { "易", "中", "难" }, Ui.Get<ComboBox>(f, "cmbValue").Items.Cast<MyListItem>().Select(i => i.TextField));
                // Index 2 of the level list is stored as level 2.
                Ui.Get<ComboBox>(f, "cmbValue").SelectedIndex = 2;
                Ui.Click(f, "btnOK_Click");
            });
            Ui.Modal(() => Ui.Click(editor, "mniSetKown_Click"), f =>
            {
                Ui.Get<ComboBox>(f, "cmbValue").SelectedValue = "SW";
                Ui.Click(f, "btnOK_Click");
            });
            // Only the two selected rows change; the third keeps its seeded level 2 and SC.
            Assert.Equal(new[] { "2SW", "2SW", "2SC" }, Bank(storeId).Select(r => r["EasyLevel"] + "" + r["KnowRange"]));
            // The grid cells show the new values straight away.
            Assert.Equal(new object[] { "2", "2" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colLevel"].Value));
            Assert.Equal(new object[] { "SW", "SW" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colKown"].Value));
        }

        [Fact]
        public void KnowledgePointsAreAddedRenamedRecodedAndDeleted()
        {
            Open();
            TreeView tree = Get<TreeView>("tvKnow");
            // Ui.Modal returns the texts of the message boxes; the only one here confirms the
            // delete of 宋词.
            Assert.Equal(new[] { "您确定要删除 宋词 知识点吗？" }, Ui.Modal(() => Ui.Click(editor, "btnSetKown_Click"), f =>
            {
                DataGridView list = Ui.Get<DataGridView>(f, "dgvKown");
                TextBox code = Ui.Get<TextBox>(f, "txtCode"), name = Ui.Get<TextBox>(f, "txtName");
                Label message = Ui.Get<Label>(f, "lblMessage");
                // An empty code with a name already in use is refused. With the new name 元曲 a code
                // is made, giving three rows.
                code.Text = "";
                name.Text = "唐诗";
                Ui.Click(f, "btnAdd_Click");
                Assert.Equal("知识点重复！", message.Text);
                name.Text = "元曲";
                Ui.Click(f, "btnAdd_Click");
                Assert.Equal(3, list.Rows.Count);
                // Moving the current cell fills the boxes from that row.
                list.CurrentCell = list[0, 0];
                Assert.Equal("唐诗", name.Text);
                // Code and name change together, and the questions under SC move to TS.
                code.Text = "TS";
                name.Text = "唐代诗歌";
                Ui.Click(f, "btnUpdate_Click");
                Assert.Equal("已修改。", message.Text);
                // Row 1 is 宋词; deleting it clears KnowRange on the question that was under SW.
                list.CurrentCell = list[0, 1];
                Ui.Click(f, "btnDelete_Click");
                Assert.Equal("已删除。", message.Text);
                f.Close();
            }));
            Assert.Equal(new[] { "唐代诗歌", "元曲" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "TS", "", "TS" }, Bank(storeId).Select(r => r["KnowRange"]));

            // btnAddKnow_Click adds points without any message, naming them 未命名1 and then 未命名2.
            Assert.Empty(Ui.Modal(() => { Ui.Click(editor, "btnAddKnow_Click"); Ui.Click(editor, "btnAddKnow_Click"); }));
            Assert.Equal(new[] { "唐代诗歌", "元曲", "未命名1", "未命名2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            // The delete is confirmed by default and clears TS from both questions that had it.
            Ui.Modal(() => Ui.Click(editor, "btnDelKnow_Click"));
            Assert.Equal(new[] { "元曲", "未命名1", "未命名2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "", "", "" }, Bank(storeId).Select(r => r["KnowRange"]));
        }

        /// <summary>
        /// 导入 in the open window: the wizard reads the file as a standard Excel sheet and
        /// imports it ("导入成功。" answered), then closes.
        /// </summary>
        static void ImportThroughWizard(FmQuestionEditor window, string xls)
        {
            Assert.Equal(new[] { "导入成功。" }, Ui.Modal(() => Ui.Click(window, "tBtnImport_Click"), f =>
            {
                Ui.Get<TextBox>(f, "txtFilePath").Text = xls;
                // The sheet list is set directly from GetExcelTables; three Next clicks then walk
                // the wizard through to the import.
                Ui.Get<ComboBox>(f, "txtTableName").DataSource = new DataImport().GetExcelTables(xls);
                for (int i = 0; i < 3; i++)
                    Ui.Click(f, "btnNext_Click");
            }));
        }

        /// <summary>
        /// Writes Sheet1 with only a type column and a text column, every row a judgement question,
        /// into a new folder so the given file name can be used as is.
        /// </summary>
        string Sheet(string name, params string[] descripts)
        {
            DataTable sheet = new DataTable("Sheet1");
            sheet.Columns.Add("题型");
            sheet.Columns.Add("题目内容");
            foreach (string d in descripts)
                sheet.Rows.Add("判断题", d);
            DataSet book = new DataSet();
            book.Tables.Add(sheet);
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, Func.ShortGuid())).FullName, name);
            new ExcelHelper(path).WriteBook(book);
            return path;
        }

        [Fact]
        public void ExportIsRefusedUnregisteredAndAnExportedFileImportsIntoAnotherBank()
        {
            Open();
            // Export from the window is refused while unregistered, but the BLL export below still
            // writes the file.
            Assert.Equal(new[] { "抱歉,该功能需要注册才能使用。" }, Ui.Modal(() => Ui.Click(editor, "tBtnExport_Click")));

            string xls = Path.Combine(Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, Func.ShortGuid())).FullName, "语文题目.xls");
            bll.ExportQuestions(storeId, xls);
            DataTable sheet = new ExcelHelper(xls).ReadSheet(0);
            // The header row, in this order, is what the import reads back.
            Assert.Equal("题型,题目内容,选项A,选项B,选项C,选项D,选项E,选项F,知识点,难易度,答案,答案解析", string.Join(",", sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            // Type and point are written as names and the level as its number.
            Assert.Equal("单选题|唐诗|0", sheet.Rows[0]["题型"] + "|" + sheet.Rows[0]["知识点"] + "|" + sheet.Rows[0]["难易度"]);

            string target = stores.CreateNewStore("", "root");
            using (FmQuestionEditor other = new FmQuestionEditor(target))
            {
                other.Show();
                ImportThroughWizard(other, xls);
                Assert.Equal(2, Ui.Get<DataGridView>(other, "dgvQuestion").Rows.Count);
                // The points the import made show at once.
                Assert.Equal(new[] { "唐诗", "宋词" }, Ui.Get<TreeView>(other, "tvKnow").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            DataTable points = bll.ReadStoreKownPoint(target);
            Assert.Equal(Texts(storeId), Texts(target));
            // Each question keeps its type, point name, key, level and options 唐 and 宋. Codes may
            // differ from the source bank, so points are compared by name.
            Assert.Equal(new[] { "1唐诗A0唐宋", "1宋词A1唐宋", "2唐诗A2唐宋" }, Bank(target).Select(r =>
                r["QuesType"] + "" + points.Select("DM = '" + r["KnowRange"] + "'")[0]["MC"] + r["QuesKey"] + r["EasyLevel"] + r["Option1"] + r["Option2"]));
        }

        [Fact]
        public void ImportAndDropUnderAFilterGiveTheQuestionsItsKnowledgePointAndDifficulty()
        {
            Open();
            // Judgement tab, point 宋词 and difficulty entry 3 are set as filters; imported and
            // dropped questions take the point and level 2 from them.
            Get<TabControl>("tabQuestion").SelectedIndex = 2;
            TreeView tree = Get<TreeView>("tvKnow");
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            Get<ToolStripComboBox>("cmbEasy").SelectedIndex = 3;
            ImportThroughWizard(editor, Sheet("导入.xls", "导入的题"));
            Assert.Equal(new[] { "导入的题" }, Listed());

            // Word and Excel files are accepted for dropping, and the .txt file is refused.
            foreach (string name in new[] { "a.docx", "b.xlsx", "c.xls", "d.txt" })
            {
                DragEventArgs enter = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { name }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Ui.Call(editor, "dgvQuestion_DragEnter", Grid, enter);
                Assert.Equal(name == "d.txt" ? DragDropEffects.None : DragDropEffects.Copy, enter.Effect);
            }
            DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Sheet("拖入.xls", "拖入的题") }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
            // The drop imports without showing any message box.
            Assert.Empty(Ui.Modal(() => Ui.Call(editor, "dgvQuestion_DragDrop", Grid, drop)));
            Assert.Equal(new[] { "导入的题", "拖入的题" }, Listed());
            Assert.Equal(new[] { "3SW2", "3SW2" }, Bank(storeId).Skip(3).Select(r => r["QuesType"] + "" + r["KnowRange"] + r["EasyLevel"]));
        }

        [Fact]
        public void MaterialIsUploadedOnSaveKeptOnceAndFetchedBackToOpen()
        {
            // Both saves upload a file named 素材.txt. The server copy keeps the first content, so a
            // name already there is not overwritten.
            string dir = Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, Func.ShortGuid())).FullName;
            string local = Path.Combine(dir, "素材.txt");
            foreach (string content in new[] { "第一份", "第二份" })
            {
                File.WriteAllText(local, content);
                using (DlgQuestionEditor dlg = new DlgQuestionEditor(storeId, "3"))
                {
                    dlg.doRefresh += delegate { };
                    dlg.Show();
                    Ui.Get<Editor>(dlg, "editor1").BodyText = "听录音判断";
                    Ui.Get<TextBox>(dlg, "txtMaterialFile").Text = local;
                    Ui.Click(dlg, "btnSave_Click");
                    // After the save a message control is shown and the material box is cleared.
                    Assert.True(Ui.Get<ucMsg>(dlg, "ucMsg1").Visible);
                    Assert.Equal("", Ui.Get<TextBox>(dlg, "txtMaterialFile").Text);
                }
            }
            Assert.Equal("第一份", File.ReadAllText(StandIn.OnServer("Material\\Store_" + storeId + "\\素材.txt")));
            // Index 4 is the second saved question, which still refers to 素材.txt by name.
            DataRow row = Bank(storeId)[4];
            Assert.Equal("素材.txt", row["imagePath"]);

            QuestionEntity q = new QuestionEntity();
            q.questionID = row["QuesId"].ToString();
            q.questionType = "3";
            q.imageFile = "素材.txt";
            using (DlgQuestionEditor dlg = new DlgQuestionEditor(storeId, q))
            {
                dlg.Show();
                // With a material file set, the open button is enabled, and clicking it fetches
                // the file into TEMP under the client folder.
                Assert.True(Ui.Get<Button>(dlg, "btnOpen").Enabled);
                Ui.Modal(() => Ui.Click(dlg, "btnOpen_Click"));
            }
            Assert.Equal("第一份", File.ReadAllText(Path.Combine(StandIn.ClientDir, "TEMP", "素材.txt")));
        }

        [Fact]
        public void OperationQuestionIsMadeInTheEditorOpenedDirectlyBehindTheLicence()
        {
            // The third licence character is 0, yet the dialog built directly still makes an
            // operation question.
            Assert.Equal('0', SysEnv.Authorize[2]);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpratQuestionDynPanle.xml"), Path.Combine(SysEnv.AppPath, "OpratQuestionDynPanle.xml"), true);
            string notice = "这是一道Word操作题，请按下列步骤操作：";
            using (DlgQuestionEditor dlg = new DlgQuestionEditor(storeId, "5"))
            {
                dlg.doRefresh += delegate { };
                dlg.Show();
                ucOprate uc = Ui.Get<ucOprate>(dlg, "ucOprate1");
                Editor stem = Ui.Get<Editor>(dlg, "editor1");
                Panel steps = Ui.Get<Panel>(dlg, "pnlRight");
                // Operation type 2 writes the notice into the stem.
                uc.SetOprateType("2");
                Assert.Equal(notice, stem.BodyText);
                ((ComboBox)uc.gbOprateStepPanel.Controls[0].Controls[1]).SelectedItem = "黑体";
                // A font choice in the first panel, then add, makes the first listed step.
                uc.btnStepAdd_Click(null, EventArgs.Empty);
                // Step category 3, kind 查找替换, with both boxes filled and score 4.
                uc.cbOprateStepType.SelectedIndex = 3;
                uc.cbOprateStepType2.SelectedItem = "查找替换";
                TextBox[] boxes = uc.gbOprateStepPanel.Controls[0].Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "甲";
                boxes[1].Text = "乙";
                Ui.Get<NumericUpDown>(uc, "nmScore").Value = 4;
                uc.btnStepAdd_Click(null, EventArgs.Empty);
                // An empty box builds no step, so nothing reaches the question.
                uc.cbOprateStepType2.SelectedItem = "插入文字";
                uc.btnStepAdd_Click(null, EventArgs.Empty);
                // Two steps are shown, and the stem HTML numbers them after a ¶ mark and a <br/>.
                Assert.Equal(2, steps.Controls.Count);
                Assert.StartsWith(notice + "¶<br/>(1)、", stem.BodyHtml);

                // Removing the font step leaves only the replace step, now numbered (1) in the
                // stem.
                Ui.Call(steps.Controls[1], "btnRemove_Click", null, EventArgs.Empty);
                Assert.Equal(notice + "¶<br/>(1)、将文档中所有的“甲”替换为“乙”（4分）", stem.BodyHtml);
                Ui.Click(dlg, "btnSave_Click");
            }
            // Bank index 3 is the only added question: type 5 with Option1 2.
            DataRow row = Bank(storeId)[3];
            Assert.Equal("5|2", row["QuesType"] + "|" + row["Option1"]);
            QuestionEntity q = new QuestionEntity();
            q.questionID = row["QuesId"].ToString();
            q.questionType = "5";
            q.optionA = "2";
            // Only id, type, option and Content are set. Opening the dialog rebuilds the steps
            // from the bank into q.
            q.questionContent = row["Content"].ToString();
            using (DlgQuestionEditor dlg = new DlgQuestionEditor(storeId, q))
            {
                dlg.Show();
                Assert.Equal(new[] { "218:4:甲|乙" }, q.OprateStepCollection.Select(step => step.OprateStepID + ":" + step.HasScore + ":" + step.Para1 + "|" + step.Para2));
                Assert.Equal("(1)、将文档中所有的“甲”替换为“乙”（4分）", ((ucStep)Ui.Get<Panel>(dlg, "pnlRight").Controls[0]).Text);
                // For a saved question the operation list is locked.
                Assert.False(Ui.Get<ucOprate>(dlg, "ucOprate1").cmbOprateList.Enabled);
                // BodyText shows a line break after the ¶ mark where the HTML has <br/>.
                Assert.Equal(notice + "¶\r\n(1)、将文档中所有的“甲”替换为“乙”（4分）", Ui.Get<Editor>(dlg, "editor1").BodyText);
            }
        }
    }
}
