/*
 * Drives the ucOprate step editor and the DlgGenOprateQuestion dialog through each operation kind.
 * The tests check the steps these build, what saving puts in the store and on the server, and the
 * typing time limit of InputEasyLevel. Each test gets a fresh form, control, question and store
 * from the constructor. A StepAdded handler copies every step built into the question, so Add both
 * builds a step and records it. SaveAndReopen then saves through QuestionBll and reads the steps
 * back into a new entity, and Steps flattens them into id, score and the first two parameters for
 * comparison.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.API.Controls;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using Lorririx.NetExam.UC;
using Lorririx.NetExam.UC.AccessPanel;
using Lorririx.NetExam.UC.PowerpointPanel;
using Lorririx.NetExam.UI;
using Xunit;

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// ucOprate in a plain form that keeps each added step in the question, as DlgQuestionEditor
    /// does (the editor itself: QuestionEditorTests), for each operation type and panel.
    /// </summary>
    public class OprateQuestionTests : IDisposable
    {
        readonly Form form = new Form();
        readonly ucOprate uc = new ucOprate();
        readonly QuestionEntity q = new QuestionEntity();
        readonly string storeId;

        public OprateQuestionTests()
        {
            // The value is thrown away; only the reading of StandIn.Site matters, and it comes
            // before the file and store calls below.
            StandIn.Site.ToString();
            // The layout file is copied before LoadConfigXml is called, and any copy left by an
            // earlier test is overwritten.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpratQuestionDynPanle.xml"),
                Path.Combine(SysEnv.AppPath, "OpratQuestionDynPanle.xml"), true);
            storeId = new QuestionStoreBll().CreateNewStore("", "root");
            form.Controls.Add(uc);
            uc.OprateTypeSelected += delegate { };
            // This mirrors the question editor: each built step is appended to q, which
            // SaveAndReopen later stores.
            uc.StepAdded += delegate { q.AddOprateStep(uc.StepEntity); };
            uc.LoadConfigXml();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        Control Panel
        {
            // The step panel on show is the first child of the group box; it changes with the step
            // type or stage, so it is read afresh on each use.
            get { return uc.gbOprateStepPanel.Controls[0]; }
        }

        void Fill(params string[] texts)
        {
            // Boxes are filled in the order the panel lists them; passing more texts than there
            // are boxes throws IndexOutOfRangeException.
            TextBox[] boxes = Panel.Controls.OfType<TextBox>().ToArray();
            for (int i = 0; i < texts.Length; i++)
                boxes[i].Text = texts[i];
        }

        void Add(int score)
        {
            ((NumericUpDown)typeof(ucOprate).GetField("nmScore", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc)).Value = score;
            // q gains steps only through the StepAdded handler, so this click is what records a
            // step.
            uc.btnStepAdd_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the question as DlgQuestionEditor does and reads its steps back.
        /// </summary>
        QuestionEntity SaveAndReopen(out string id)
        {
            // Type 5, with optionA carrying the operation type, is set before AddQuestion, as the
            // editor sets them.
            q.questionType = "5";
            q.questionDescript = "操作题";
            q.optionA = uc.OprateType;
            q.knowPoint = "";
            id = new QuestionBll().AddQuestion(storeId, q);
            QuestionEntity back = new QuestionEntity();
            // The steps come back by store id and question id into a new entity, so what is
            // compared is what was stored, not q.
            back.AddOprateStep(new QuestionBll().getOprateStepByQuestId(storeId, id));
            return back;
        }

        string[] Steps(QuestionEntity e)
        {
            // For step 11 with score 2 this gives 11:2:资料\|新建\.
            return e.OprateStepCollection.Select(s => s.OprateStepID + ":" + s.HasScore + ":" + s.Para1 + "|" + s.Para2).ToArray();
        }

        [Fact]
        public void WindowsQuestionMakesItsFoldersAndFilesOnTheServer()
        {
            // Kind 1 is the Windows question; its first step makes the folder 新建 under 资料, as the
            // description below reads.
            uc.SetOprateType("1");
            Fill("资料", "新建");
            Add(2);
            uc.cbOprateStepType.SelectedItem = "移动文件";
            Fill("a.txt", "目标");
            Add(3);
            Assert.Equal("1", uc.OprateType);
            Assert.Equal("请在本题位置的“资料”文件夹下创建一个新的文件夹，名称为“新建”。", q.OprateStepCollection[0].StepDescript);

            string id;
            QuestionEntity back = SaveAndReopen(out id);
            // The folder parameters gain a trailing backslash while the file name a.txt does not;
            // ids 11 and 110 come from the two step types.
            Assert.Equal(new[] { "11:2:资料\\|新建\\", "110:3:a.txt|目标\\" }, Steps(back));
            // On saving, the folders and the file named by the steps are created on the server
            // under the store id and question id.
            string dir = StandIn.OnServer(storeId + "\\" + id);
            Assert.True(Directory.Exists(Path.Combine(dir, "资料")));
            Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
            Assert.True(Directory.Exists(Path.Combine(dir, "目标")));
        }

        [Fact]
        public void ExcelQuestionIsSavedAndOpenedAgain()
        {
            uc.SetOprateType("3");
            Fill("A1", "100");
            Add(1);
            uc.cbOprateStepType.SelectedItem = "求和";
            Fill("A3", "A1:A2");
            Add(2);
            string id;
            QuestionEntity back = SaveAndReopen(out id);
            Assert.Equal(new[] { "31:1:A1|100", "34:2:A3|A1:A2" }, Steps(back));
            // The description is built from the cell and range text of the step.
            Assert.Equal("在单元格“A3”中用公式计算区域“A1:A2”的和。", back.OprateStepCollection[1].StepDescript);
            // Unlike a Windows question, an Excel question gets no folder on the server.
            Assert.False(Directory.Exists(StandIn.OnServer(storeId + "\\" + id)));
        }

        [Fact]
        public void PowerPointQuestionWalksItsFourStages()
        {
            // Kind 4 walks four fixed panels, PPTStep1 to PPTStep4, and each Add moves on to the
            // next.
            uc.SetOprateType("4");
            ((PPTStep1)Panel).txtFile.Text = "演示.pptx";
            Add(1);
            ((PPTStep2)Panel).txtInsertTextGroup1.Text = "标题";
            Add(2);
            ((PPTStep3)Panel).rbCatoon.Checked = true;
            Add(3);
            PPTStep4 last = (PPTStep4)Panel;
            last.rdbBackColor.Checked = true;
            last.cbBackColor.SelectedItem = "蓝";
            Add(4);
            // After the fourth stage there is nothing more to add, so the add button is disabled.
            Assert.False(uc.Controls.Find("btnStepAdd", false)[0].Enabled);

            string id;
            // The .pptx name is stored as 演示.ppt, and stage 2 stores 水平 as its second parameter
            // without it being set here. The animation and background choices are stored as 飞入 and
            // 蓝.
            Assert.Equal(new[] { "50:1:演示.ppt|", "51:2:标题|水平", "54:3:飞入|", "59:4:蓝|" }, Steps(SaveAndReopen(out id)));
        }

        [Fact]
        public void AccessQuestionGetsAStepForEachFieldAndRow()
        {
            // Kind 5 goes through the database file, the table, the fields and then the rows.
            uc.SetOprateType("5");
            ((AccessStep1)Panel).txtFile.Text = "学生";
            Add(1);
            ((AccessStep2)Panel).txtTable.Text = "成绩";
            Add(1);
            AccessStep3 fields = (AccessStep3)Panel;
            fields.txtName.Text = "姓名";
            fields.btnAdd_Click(null, EventArgs.Empty);
            // This is the second field, of type 数字; the first kept its default type, which is
            // stored as 文本.
            fields.txtName.Text = "分数";
            fields.cbType.SelectedItem = "数字";
            fields.btnAdd_Click(null, EventArgs.Empty);
            // The same name added again yields no further field step: 分数 appears once in the
            // steps.
            fields.txtName.Text = "分数";
            fields.btnAdd_Click(null, EventArgs.Empty);
            // This one Add records a step per field, each with score 2.
            Add(2);
            DataTable data = ((AccessStep4)Panel).TblData;
            // The row grid types its columns from the fields, so 数字 becomes an int column.
            Assert.Equal(typeof(int), data.Columns["分数"].DataType);
            data.Rows.Add("张三", 90);
            data.Rows.Add("李四", 80);
            // Each data row becomes a step of its own, whose Para1 lists name=value pairs, each
            // closed by a comma.
            Add(3);
            Assert.False(uc.Controls.Find("btnStepAdd", false)[0].Enabled);

            string id;
            QuestionEntity back = SaveAndReopen(out id);
            Assert.Equal(new[] { "40:1:学生.mdb|", "41:1:成绩|", "42:2:姓名|文本", "42:2:分数|数字", "43:3:姓名=张三,分数=90,|", "43:3:姓名=李四,分数=80,|" }, Steps(back));
            Assert.Equal("50", back.OprateStepCollection[2].Para3);

            // The next question may be of another type, whose steps are added again.
            uc.SetOprateType("1");
            Assert.True(uc.Controls.Find("btnStepAdd", false)[0].Enabled);
        }

        /// <summary>
        /// DlgGenOprateQuestion, the dialog form of the same steps, for the question it is given.
        /// </summary>
        QuestionEntity InDialog(string kind, Action<DlgGenOprateQuestion> work)
        {
            // The dialog takes its operation kind from knowPoint and writes the steps and content
            // into this same entity, which is returned after the dialog is disposed.
            QuestionEntity given = new QuestionEntity();
            given.knowPoint = kind;
            using (DlgGenOprateQuestion dlg = new DlgGenOprateQuestion(given))
            {
                // The dialog is never shown, so its Load handler is called directly before any
                // step is built.
                Ui.Call(dlg, "DlgGenOprateQuestion_Load", dlg, EventArgs.Empty);
                work(dlg);
            }
            return given;
        }

        static Control DialogPanel(DlgGenOprateQuestion dlg)
        {
            // This is the dialog's counterpart of Panel: the first child of its step group box.
            return Ui.Get<GroupBox>(dlg, "gbOprateStepPanel").Controls[0];
        }

        static string LocalFile(string name, byte[] content)
        {
            // Each call makes a new randomly named folder under StandIn.ClientDir, so files with
            // the same name do not overwrite each other.
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, Func.ShortGuid())).FullName, name);
            File.WriteAllBytes(file, content);
            return file;
        }

        [Fact]
        public void DialogAccessQuestionGetsAStepForEachRow()
        {
            QuestionEntity made = InDialog("5", dlg =>
            {
                ((AccessStep1)DialogPanel(dlg)).txtFile.Text = "学生";
                Ui.Click(dlg, "btnStepAdd_Click");
                ((AccessStep2)DialogPanel(dlg)).txtTable.Text = "成绩";
                Ui.Click(dlg, "btnStepAdd_Click");
                AccessStep3 fields = (AccessStep3)DialogPanel(dlg);
                fields.txtName.Text = "姓名";
                fields.btnAdd_Click(null, EventArgs.Empty);
                Ui.Click(dlg, "btnStepAdd_Click");
                DataTable data = ((AccessStep4)DialogPanel(dlg)).TblData;
                data.Rows.Add("张三");
                data.Rows.Add("李四");
                Ui.Click(dlg, "btnStepAdd_Click");
            });
            // Only id and Para1 are compared; the dialog builds the same Access steps as ucOprate,
            // with one 43 step per row.
            Assert.Equal(new[] { "40:学生.mdb", "41:成绩", "42:姓名", "43:姓名=张三,", "43:姓名=李四," },
                made.OprateStepCollection.Select(s => s.OprateStepID + ":" + s.Para1));
        }

        [Fact]
        public void DialogWordQuestionOpensTheLastFileChosenAndKeepsItsContent()
        {
            string first = LocalFile("甲.doc", new byte[] { 1 });
            string second = LocalFile("乙.doc", new byte[] { 2 });
            QuestionEntity made = InDialog("2", dlg =>
            {
                foreach (string file in new[] { first, second })
                    Ui.Modal(() => Ui.Click(dlg, "btnSelectFile_Click"), f => Ui.ChooseFile(f, file));
                Ui.Click(dlg, "btnStepAdd_Click");
                Assert.Empty(Ui.Modal(() => Ui.Click(dlg, "btnQuestionAdd_Click")));
            });
            // One btnStepAdd click still gives two steps: 20 with score 0, which holds the chosen
            // file, and 21 with score 1.
            Assert.Equal(new[] { "20:0", "21:1" }, made.OprateStepCollection.Select(s => s.OprateStepID + ":" + s.HasScore));
            Assert.EndsWith("乙.doc", made.OprateStepCollection[0].Para1);
            Assert.Equal("这是一道Word操作题，操作步骤如下：", made.questionContent);
        }

        [Fact]
        public void DialogTypingQuestionKeepsItsText()
        {
            // The text is written in GB2312, and its CRLF must vanish from questionContent.
            string text = LocalFile("范文.txt", System.Text.Encoding.GetEncoding("gb2312").GetBytes("春眠不觉晓，\r\n处处闻啼鸟。"));
            QuestionEntity made = InDialog("0", dlg =>
            {
                Ui.Modal(() => Ui.Click(dlg, "btnSelectFile_Click"), f => Ui.ChooseFile(f, text));
                Assert.Empty(Ui.Modal(() => Ui.Click(dlg, "btnQuestionAdd_Click")));
            });
            Assert.Equal("春眠不觉晓，处处闻啼鸟。", made.questionContent);
        }

        [Fact]
        public void EveryPanelOfTheLayoutFileBuildsItsStep()
        {
            // Kinds 1 and 3 list their points in cbOprateStepType; kind 2 uses that box to pick
            // one of six groups and lists each group's points in cbOprateStepType2.
            foreach (string kind in new[] { "1", "3", "2" })
            {
                uc.SetOprateType(kind);
                ComboBox points = kind == "2" ? uc.cbOprateStepType2 : uc.cbOprateStepType;
                for (int group = 0; group < (kind == "2" ? 6 : 1); group++)
                {
                    if (kind == "2")
                        uc.cbOprateStepType.SelectedIndex = group;
                    Assert.NotEmpty(points.Items);
                    for (int i = 0; i < points.Items.Count; i++)
                    {
                        points.SelectedIndex = i;
                        // Every text box gets x plus the index, so no description can be left with
                        // an empty “” pair from a blank field.
                        foreach (TextBox box in Panel.Controls.OfType<TextBox>())
                            box.Text = "x" + i;
                        Add(1);
                        OprateStepEntity step = uc.StepEntity;
                        // The kind is the first character of every step id, e.g. 11 or 110 for
                        // kind 1.
                        Assert.True(step.OprateStepID != null && step.OprateStepID.StartsWith(kind), kind + " " + points.Text);
                        Assert.DoesNotContain("“”", step.StepDescript);
                        if (kind == "1")
                            Assert.Contains("本题位置", step.StepDescript);
                    }
                }
            }
            // Counted over all three kinds, the step ids recorded through StepAdded come to 38
            // distinct values.
            Assert.Equal(38, q.OprateStepCollection.Select(s => s.OprateStepID).Distinct().Count());
        }

        [Fact]
        public void TypingQuestionTimeLimitFollowsTheLevelsRate()
        {
            // The limit is in seconds: 150 characters in 900 seconds is 10 a minute at level 0,
            // and at 1 a minute the same text takes 150 minutes, which is 9000 seconds.
            InputEasyLevel level = new InputEasyLevel();
            level.iTextLength = 150;
            level.EasyLevel = "0";
            form.Controls.Add(level);
            form.Show();
            Assert.Equal("900", level.GetLimitedTime());
            // A rate typed as 0 goes no lower than 1 character a minute.
            NumericUpDown rate = Ui.Get<NumericUpDown>(level, "numEasy");
            rate.Text = "0";
            // Setting Text alone leaves Value as it was; the protected ValidateEditText commits
            // the typed text to Value.
            Ui.Call(rate, "ValidateEditText");
            Assert.Equal("9000", level.GetLimitedTime());
        }
    }
}
