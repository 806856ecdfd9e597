/*
 * Edits one exam question of a question store in a dialog. It loads a QuestionEntity into an
 * answer panel chosen by question type, reads that panel back into the entity, and saves through
 * QuestionBll: an add when QuestionId is empty and an update otherwise. The type code picks which
 * panel sits in row 1 of tblPnlAnswerEditor, and BindQuestion and btnSave_Click convert each
 * type's key format in opposite directions. Attachments are uploaded to the store's Material
 * folder after the database save, and blank answers live in a 60-slot buffer shown six at a time.
 * Operation questions keep their steps on the entity and can rebuild the stem from them, and three
 * events tell the caller about saves and navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using QuestionStore = Lorririx.NetExam.BLL.QuestionStore;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 题库编辑器
    /// </summary>
    public class DlgQuestionEditor : Form
    {
        #region 变量


        /// <summary>
        /// Identifies the store for every QuestionBll call and forms the server folder
        /// \Material\Store_{StoreId} used for attachments; it stays empty with the parameterless
        /// constructor.
        /// </summary>
        private string StoreId = "";

        /// <summary>
        /// Created only by the two constructors that take a store id; all loading and saving goes
        /// through it.
        /// </summary>
        private QuestionBll store;
        private QuestionEntity question;
        /// <summary>
        /// Id of the question being edited. Empty means the next save adds a question, and any
        /// other value means it updates that id. ResetUI clears it, and a failed attachment upload
        /// after an add sets it to the new id.
        /// </summary>
        private String QuestionId = "";

        /// <summary>
        /// Buffer for fill-in-the-blank answers: 60 slots shown six at a time. The six text boxes
        /// only mirror the page that starts at idx, so their text must be pushed back with
        /// pushBlankValueToBuffer before paging or saving.
        /// </summary>
        string[] arrBlank = new string[60];
        /// <summary>
        /// First buffer slot on the visible page. It is a multiple of 6 from 0 to 54, so a page
        /// covers slots idx to idx+5 and never goes past index 59.
        /// </summary>
        int idx = 0;
        /// <summary>
        /// 是否已添加过题目或修改过知识点（关闭时返回OK，调用方重新载入题目和知识点）
        /// </summary>
        private bool IsAdded = false;
        /// <summary>
        /// 组件容器 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public DlgQuestionEditor()
        {
            // Builds only the controls and an empty entity; unlike the other constructors it
            // creates no QuestionBll and binds no combo boxes or operation-step handlers.
            this.InitializeComponent();
            this.question = new QuestionEntity();

        }

        /// <summary>
        /// Question属性
        /// </summary>
        public QuestionEntity Question
        {
            get { return question; }
            set { question = value; }
        }

        /// <summary>
        /// 题目编辑器初始化
        /// </summary>
        public DlgQuestionEditor(string _StoreId,string strQuesType)
        {
            // Constructor for adding a question. It binds the type, knowledge point and difficulty
            // lists, wires the operation control, and can preselect a type code; an empty
            // strQuesType leaves the combo on the item chosen by the binding.
            this.InitializeComponent();
            StoreId = _StoreId;

            this.store = new QuestionBll();
            this.question = new QuestionEntity();
            //绑定类型
            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";
            // DataSource is set after DisplayMember and ValueMember, so SelectedValue returns the
            // ValueField type code that every switch in this form tests.
            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();

            BindKownPoint();
            BindEasyLevel();

            ucOprate1.StepAdded += new Lorririx.API.Controls.ucOprate.StepAddedHandler(ucOprate1_StepAdded);
            // In add mode, picking an operation type clears the stem and, when chkAuto is checked,
            // fills in that type's intro sentence.
            ucOprate1.OprateTypeSelected += new Lorririx.API.Controls.ucOprate.OprateTypeSelectedHandler(ucOprate1_OprateTypeSelected);
            // Assigning SelectedValue raises cmbQuesType_SelectedIndexChanged when the selection
            // changes, which swaps in the answer panel for that type.
            if (strQuesType != string.Empty) this.cmbQuesType.ComboBox.SelectedValue = strQuesType;
            // Previous and next navigation is hidden when adding; only the edit constructor leaves
            // it visible.
            btnPrev.Visible = btnNext.Visible = false;
        }

        void ucEditor1_OnStepRemoved(int _idx)
        {
            question.RemoveOprateStep(_idx);
        }

        /// <summary>
        /// 题目编辑器初始化
        /// </summary>
        public DlgQuestionEditor(string _StoreId, QuestionEntity _entity)
        {
            // Constructor for editing an existing entity. The type combo is bound and then
            // disabled so the type cannot change. BindQuestion runs last because it needs the
            // store, the lists and the combos bound first.
            this.InitializeComponent();

            StoreId = _StoreId;
            this.store = new QuestionBll();
            
            // The caller's entity is used as is, so edits and step changes are made on the object
            // the caller passed in.
            question = _entity;
            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";
            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();
            ucOprate1.StepAdded += new Lorririx.API.Controls.ucOprate.StepAddedHandler(ucOprate1_StepAdded);
            // In edit mode, picking an operation type runs an empty handler, so the loaded stem is
            // not cleared.
            ucOprate1.OprateTypeSelected += new Lorririx.API.Controls.ucOprate.OprateTypeSelectedHandler(ucOprate2_OprateTypeSelected);
            BindKownPoint();
            BindEasyLevel();
            cmbQuesType.Enabled = false;
            BindQuestion();
        }
        void ucOprate1_OprateTypeSelected()
        {
            try
            {
                editor1.Clear();
                // getOprateNotice returns an empty string for unknown type codes, which leaves the
                // editor blank.
                if (chkAuto.Checked)
                    editor1.BodyHtml = getOprateNotice(ucOprate1.OprateType);
            }
            catch
            {
            }
        }
        void ucOprate2_OprateTypeSelected()
        {
           
        }
        public void BindQuestion()
        {
            try
            {
                // ResetUI runs first so that fields from a previously shown question do not carry
                // over. It also empties the entity's step collection before type 5 reloads the
                // steps from the store.
                ResetUI();
                QuestionId = question.questionID;
                // Selecting the type can swap the answer panel and clear editor1, which is why the
                // stem is written only after the switch below.
                if (question.questionType != string.Empty) cmbQuesType.ComboBox.SelectedValue = question.questionType;
                txtMaterialFile.Text = question.imageFile;
                txtAnalytic.Text = question.Analytic;
                txtRepeatFlag.Text = question.RepeatFlag;
                cmbKownPoint.ComboBox.SelectedValue = question.knowPoint;
                SetEasyLevelToUI(question.easyLevel);
                // Key is upper-cased so that choice keys match in any case; for example, key "ac"
                // checks A and C in the multiple-choice panel.
                string strKey = question.Key.ToUpper();
                switch (question.questionType)
                {
                    case "1":
                        txtSingleOption1.Text = question.optionA;
                        txtSingleOption2.Text = question.optionB;
                        txtSingleOption3.Text = question.optionC;
                        txtSingleOption4.Text = question.optionD;
                        txtSingleOption5.Text = question.optionE;
                        txtSingleOption6.Text = question.optionF;

                        // Each radio is set from an exact match, so a key such as "AB" leaves
                        // every single-choice radio unchecked.
                        rdbSingleA.Checked = strKey == "A";
                        rdbSingleB.Checked = strKey == "B";
                        rdbSingleC.Checked = strKey == "C";
                        rdbSingleD.Checked = strKey == "D";
                        rdbSingleE.Checked = strKey == "E";
                        rdbSingleF.Checked = strKey == "F";
                        break;
                    case "2":
                        txtMultiOption1.Text = question.optionA;
                        txtMultiOption2.Text = question.optionB;
                        txtMultiOption3.Text = question.optionC;
                        txtMultiOption4.Text = question.optionD;
                        txtMultiOption5.Text = question.optionE;
                        txtMultiOption6.Text = question.optionF;
                        rdbMultiAnswerA.Checked = (strKey.IndexOf('A') > -1);
                        rdbMultiAnswerB.Checked = (strKey.IndexOf('B') > -1);
                        rdbMultiAnswerC.Checked = (strKey.IndexOf('C') > -1);
                        rdbMultiAnswerD.Checked = (strKey.IndexOf('D') > -1);
                        rdbMultiAnswerE.Checked = (strKey.IndexOf('E') > -1);
                        rdbMultiAnswerF.Checked = (strKey.IndexOf('F') > -1);
                        break;
                    case "3":
                        // A judge key of 对 or 1 checks Yes; anything else, including an empty key,
                        // checks No.
                        if (strKey == "对" || strKey=="1")
                            rdbJudgeAnswerYes.Checked = true;
                        else
                            rdbJudgeAnswerNo.Checked = true;
                        break;
                    case "4":
                        // Blank answers are stored joined by '|'; for example, "x|y|z" fills slots
                        // 0 to 2. The first page of six is then copied into the boxes, because
                        // ResetUI set idx back to 0.
                        string[] answers = question.Key.Split('|');
                        for (int i = 0; i < answers.Length; i++)
                        {
                            arrBlank[i] = answers[i];
                        }
                        txtBlankAnswer1.Text = arrBlank[0];
                        txtBlankAnswer2.Text = arrBlank[1];
                        txtBlankAnswer3.Text = arrBlank[2];
                        txtBlankAnswer4.Text = arrBlank[3];
                        txtBlankAnswer5.Text = arrBlank[4];
                        txtBlankAnswer6.Text = arrBlank[5];
                        // The order-free flag is read from optionA, where 无序 and 0 both mean
                        // answers in any order.
                        chkAnswerOrderOption.Checked = (question.optionA == "无序" || question.optionA == "0");
                        break;
                    case "5":
                        // Steps are loaded from the store by question id, not taken from the
                        // entity. The step list is then rebuilt, and the operation type kept in
                        // optionA is shown and locked.
                        DataTable dtbStep = store.getOprateStepByQuestId(StoreId, question.questionID);
                        question.AddOprateStep(dtbStep);
                        BindStepControl(question.OprateStepCollection);

                        ucOprate1.SetOprateType(question.optionA);
                        ucOprate1.SetOprateTypeEnable(false);
                        break;
                    case "6":
                        chkAnswerOrderOption.Checked = (question.optionA == "无序" || question.optionA == "0");
                        txtApply.Text = question.Key;
                        break;
                    case "7":
                        // optionA holds the time limit for typing questions, and Key holds the
                        // text to be typed.
                        numInputTime.Value = Func.ConvertToDecimal(question.optionA);
                        txtInput.Text = question.Key;
                        break;
                    default:
                        break;
                }
                editor1.Clear();
                // Content that starts with {\rtf1 is RTF, and editor1 works in HTML, so the plain
                // questionDescript is shown instead.
                if (question.questionContent.StartsWith(@"{\rtf1"))//如果内容是rtf格式，则采用转换后的html来显示
                {
                    editor1.BodyHtml = question.questionDescript;
                }
                else
                {
                    editor1.BodyHtml = question.questionContent;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 读取知识点
        /// </summary>
        private void BindKownPoint()
        {
            // A placeholder row with an empty DM code is inserted at position 0 so a question can
            // have no knowledge point. The table is read from the store on each call, so calling
            // this again after the knowledge point dialog reloads the list.
            DataTable dtbKownPoint = store.ReadStoreKownPoint(StoreId);
            DataRow rowKownPoint = dtbKownPoint.NewRow();
            rowKownPoint["DM"] = "";
            rowKownPoint["MC"] = "(无)";
            dtbKownPoint.Rows.InsertAt(rowKownPoint, 0);
            // Accepting changes marks the inserted row as unchanged, so the table holds no pending
            // additions.
            dtbKownPoint.AcceptChanges();//接受更改
            cmbKownPoint.ComboBox.DisplayMember = "MC";
            cmbKownPoint.ComboBox.ValueMember = "DM";
            cmbKownPoint.ComboBox.DataSource = dtbKownPoint;
        }
        /// <summary>
        /// 绑定难易度
        /// </summary>
        private void BindEasyLevel()
        {
            cmbEasyLevel.ComboBox.ValueMember = "valueField";
            cmbEasyLevel.ComboBox.DisplayMember = "textField";
            // Func.getEasyLevel(false) supplies the list. Its item order matters because
            // chkAutoGen_CheckedChanged reads the difficulty by SelectedIndex, not by value.
            cmbEasyLevel.ComboBox.DataSource = Func.getEasyLevel(false);
        }
        #endregion

        #region 事件

        /// <summary>
        /// 题型选择变更，则切换选项编辑器
        /// </summary>
        private void cmbQuesType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblNotice.Text = "";
            chkAnswerOrderOption.Visible = false;
            // Row 1 of tblPnlAnswerEditor holds one answer panel at a time. The current panel is
            // removed before the panel for the new type is added, so panels never stack.
            tblPnlAnswerEditor.Controls.Remove(tblPnlAnswerEditor.GetControlFromPosition(0, 1));
            lblImageFile.Visible = true;
            lblAnswerTitle.Text = "选项及答案";

            // Changing the type also throws away the stem text.
            editor1.Clear();
            pnlStep.Visible = false;
            string strtype = cmbQuesType.ComboBox.SelectedValue.ToString();
            if (strtype == "1")
            {
                tblPnlAnswerEditor.Controls.Add(pnlSingleAnswer, 0, 1);
                pnlSingleAnswer.Dock = DockStyle.Fill;
                lblNotice.Text = "(选中选项为答案)";
            }
            else if (strtype == "2")
            {
                tblPnlAnswerEditor.Controls.Add(pnlMultiAnswer, 0, 1);
                pnlMultiAnswer.Dock = DockStyle.Fill;
                lblNotice.Text = "(选中选项为答案)";
            }
            else if (strtype == "3")
            {
                tblPnlAnswerEditor.Controls.Add(pnlJudgeAnswer, 0, 1);
                pnlJudgeAnswer.Dock = DockStyle.Fill;
            }
            else if (strtype == "4")
            {
                tblPnlAnswerEditor.Controls.Add(pnlBlankAnswer, 0, 1);
                chkAnswerOrderOption.Visible = true;
                // Alternative answers for one blank are separated with #, while btnSave_Click
                // joins the blanks themselves with |.
                lblNotice.Text = "(多个可选答案请以“#”分隔)";
                pnlBlankAnswer.Dock = DockStyle.Fill;
            }
            else if (strtype == "5")
            {
                tblPnlAnswerEditor.Controls.Add(pnlOprate, 0, 1);
                pnlOprate.Dock = DockStyle.Fill;
                // The operation control reloads its configuration each time type 5 is chosen. The
                // step panel under the editor then becomes visible, and RefreshQuestion checks
                // that visibility.
                ucOprate1.LoadConfigXml();
                pnlStep.Visible = true;
            }
            else if (strtype == "6")
            {
                tblPnlAnswerEditor.Controls.Add(pnlApply, 0, 1);
                chkAnswerOrderOption.Visible = true;
                lblNotice.Text = "(按关键字匹配，关键字之间请以'|'号分隔)";
                pnlApply.Dock = DockStyle.Fill;
            }
            else if (strtype == "7")
            {
                tblPnlAnswerEditor.Controls.Add(pnlInput, 0, 1);
                pnlInput.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// 重置输入界面
        /// </summary>
        private void ResetUI()
        {
            // Clearing QuestionId makes the next save an add.
            QuestionId = "";
            editor1.Clear();
            txtMaterialFile.Clear();
            txtApply.Clear();
            txtRepeatFlag.Clear();
            // ResetContainer clears only direct TextBox and CheckBox children. RadioButton does
            // not derive from CheckBox, so single-choice radio selections stay as they were.
            ResetContainer(pnlBlankAnswer);
            ResetContainer(pnlMultiAnswer);
            ResetContainer(pnlSingleAnswer);
            ucOprate1.InitialOprateUI();
            // Steps are cleared on the entity and their controls are removed from pnlRight, so the
            // two stay in step.
            question.OprateStepCollection.Clear();
            pnlRight.Controls.Clear();
            lblAttNotice.Visible = false;
            // Every buffer slot is emptied so that a saved blank key cannot pick up answers from
            // the previous question.
            for (int i = 0; i < arrBlank.Length; i++)
                arrBlank[i] = "";
            // The blanks go back to the first page, so the boxes and labels show slots 1 to 6.
            idx = 0;
            showBlankText();
            // After a reset of an operation question with auto-generation on, the intro sentence
            // for the current operation type is put back into the stem.
            if (ucOprate1.OprateType != null && question.questionType == "5" && chkAuto.Checked)
                editor1.BodyHtml = getOprateNotice(ucOprate1.OprateType);
        }
        /// <summary>
        /// 重置输入界面
        /// </summary>
        private void ResetContainer(Panel pnl)
        {
            foreach (Control ctrl in pnl.Controls)
            {
                if (ctrl is TextBox)
                    ctrl.Text = "";
                else if (ctrl is CheckBox)
                    ((CheckBox)ctrl).Checked = false;
            }
        }

        /// <summary>
        /// 保存题目
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A stem with no text other than whitespace blocks saving. BodyText is the plain
                // text of editor1, and BodyHtml is its markup.
                if (editor1.BodyText != null && editor1.BodyText.Trim() != string.Empty)
                {
                    bool blnResult = false;
                    question.questionType = this.cmbQuesType.ComboBox.SelectedValue.ToString();

                    // The plain text goes to questionDescript and the HTML to questionContent;
                    // BindQuestion falls back to questionDescript only for RTF content.
                    question.questionDescript = editor1.BodyText;
                    question.questionContent = editor1.BodyHtml;
                    // Only the file name is stored. The full local path stays in txtMaterialFile so
                    // that UploadMaterial can still read the file.
                    question.imageFile = System.IO.Path.GetFileName(txtMaterialFile.Text);
                    question.easyLevel = GetEasyLevel();
                    question.knowPoint = getKownPoint();
                    // Display text is stored only for a real knowledge point; the (无) row gives an
                    // empty code and empty text.
                    question.knowText = question.knowPoint == "" ? "" : cmbKownPoint.Text;
                    question.Analytic = txtAnalytic.Text;
                    question.RepeatFlag = txtRepeatFlag.Text;


                    // Key is reset before the switch, so types that build it by appending, or set
                    // it only on some branches, start from empty.
                    question.Key = "";
                    switch (question.questionType)
                    {
                        case "1":
                            question.optionA = txtSingleOption1.Text;
                            question.optionB = txtSingleOption2.Text;
                            question.optionC = txtSingleOption3.Text;
                            question.optionD = txtSingleOption4.Text;
                            question.optionE = txtSingleOption5.Text;
                            question.optionF = txtSingleOption6.Text;
                            // The radios are tested from A to F and the first checked one wins; if
                            // none is checked, Key stays empty.
                            if (rdbSingleA.Checked) question.Key = "A";
                            else if (rdbSingleB.Checked) question.Key = "B";
                            else if (rdbSingleC.Checked) question.Key = "C";
                            else if (rdbSingleD.Checked) question.Key = "D";
                            else if (rdbSingleE.Checked) question.Key = "E";
                            else if (rdbSingleF.Checked) question.Key = "F";
                            break;
                        case "2":
                            question.optionA = txtMultiOption1.Text;
                            question.optionB = txtMultiOption2.Text;
                            question.optionC = txtMultiOption3.Text;
                            question.optionD = txtMultiOption4.Text;
                            question.optionE = txtMultiOption5.Text;
                            question.optionF = txtMultiOption6.Text;
                            // Checked letters are joined in A–F order; for example, A and C give
                            // "AC", and B and D give "BD". A assigns and the others append, which
                            // works because Key was emptied above.
                            if (rdbMultiAnswerA.Checked) question.Key = "A";
                            if (rdbMultiAnswerB.Checked) question.Key += "B";
                            if (rdbMultiAnswerC.Checked) question.Key += "C";
                            if (rdbMultiAnswerD.Checked) question.Key += "D";
                            if (rdbMultiAnswerE.Checked) question.Key += "E";
                            if (rdbMultiAnswerF.Checked) question.Key += "F";
                            break;
                        case "3":
                            if (rdbJudgeAnswerYes.Checked)
                                question.Key = "对";
                            else
                                question.Key = "错";
                            break;
                        case "4":
                            string strkey = "";
                            // The visible page is written back first; otherwise edits in the six
                            // boxes would be lost.
                            pushBlankValueToBuffer();
                            foreach (string strblank in arrBlank)
                            {
                                // Joining stops at the first empty slot, so answers after a gap
                                // are dropped. For example, {"x","","z"} saves as "x", and
                                // {"x","y"} gives "x|y" once the trailing | is trimmed.
                                if (strblank == string.Empty) break;
                                strkey += strblank + "|";
                            }
                            question.Key = Func.ToDBC(strkey.TrimEnd('|'));
                            // The order flag is written as 无序 or empty, and 无序 is the first of the
                            // two forms BindQuestion accepts.
                            question.optionA = chkAnswerOrderOption.Checked ? "无序" : "";
                            break;
                        case "6":
                            question.optionA = chkAnswerOrderOption.Checked ? "无序" : "";
                            question.Key = Func.ToDBC(txtApply.Text);
                            break;
                        case "5":
                            // Operation questions store only the operation type here; their steps
                            // were added to the entity as each step was created.
                            question.optionA = ucOprate1.OprateType;
                            break;
                        case "7":
                            question.Key = txtInput.Text.Trim();
                            // The time limit is stored as the decimal text of numInputTime.
                            question.optionA = numInputTime.Value.ToString();
                            break;
                        default:
                            break;
                    }

                    if (string.IsNullOrEmpty(QuestionId))//新增加
                    {
                        // AddQuestion returns the new id. On an empty id nothing further happens
                        // and no message is shown.
                        var id = store.AddQuestion(StoreId, question);
                        if (!string.IsNullOrEmpty(id))
                        {
                            // The attachment is uploaded after the question row is added, while
                            // txtMaterialFile still holds the full local path.
                            var blnUpload = UploadMaterial(txtMaterialFile.Text);
                            if (!blnUpload)
                            {
                                // Keeping the new id makes the retry an update of this question
                                // instead of a second add.
                                QuestionId = id;
                                ucMsg1.Show("附件上传失败，请重新保存。", 2);
                            }
                            else
                            {
                                ucMsg1.Show("保存成功。");
                                // ResetUI empties QuestionId, which the check below uses to tell
                                // the success path from the failed-upload path.
                                ResetUI();
                            }
                            // doRefresh is raised directly, so the caller must attach a handler
                            // before saving. The handler receives the entity before the entity is
                            // replaced below.
                            doRefresh(question);
                            IsAdded = true;
                            // 上传成功、表单已清空时，下一题从新的实体开始，不带上一题的选项等字段
                            if (QuestionId == "")
                                question = new QuestionEntity();
                        }

                    }
                    else
                    {
                        // The stored id is copied onto the entity so the update targets the
                        // question this form loaded or added.
                        question.questionID = QuestionId;
                        blnResult = store.UpdateQuestion(StoreId, question);
                        if (blnResult)
                        {
                            var blnUpload = UploadMaterial(txtMaterialFile.Text);
                            if (!blnUpload)
                            {
                                ucMsg1.Show("附件上传失败，请重新保存。", 2);
                            }
                            else
                            {
                                // After a successful upload, the box shows only the stored file
                                // name. That name is not rooted, so the next save skips the
                                // upload.
                                txtMaterialFile.Text = question.imageFile;
                                ucMsg1.Show("保存成功。");
                            }
                            doRefresh(question);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请录入题干内容。");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the store, is shown by its message, and the
                // form keeps its current input.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 保存附件到指定目录
        /// </summary>
        private bool UploadMaterial(string fileName)
        {
            try
            {
                // Only a rooted local path is uploaded. An empty value or a bare file name means
                // there is nothing new to send, and that counts as success.
                if (!string.IsNullOrEmpty(fileName) && Path.IsPathRooted(fileName))
                {
                    // The form is disabled during the transfer and is enabled again on both the
                    // normal path and the exception path.
                    this.Enabled = false;
                    ucMsg1.ShowMsg("正在上传附件...", 999);
                    // An empty or BAD reply from the server's file list is taken to mean the file
                    // is not there yet. Any other reply means it exists, and it is not sent again.
                    var reply = Lorririx.API.Common.RequestHandler.GetFileList(string.Format("\\Material\\Store_{0}", StoreId),
                        System.IO.Path.GetFileName(fileName));
                    if (string.IsNullOrEmpty(reply) || reply == "BAD")
                    {
                        // A TRANSEND reply ends the loop and is rewritten to OK. Otherwise the
                        // reply from the third attempt decides the result.
                        for (int attempt = 0; attempt < 3; attempt++)
                        {
                            reply = Lorririx.API.Common.FileTransfer.SendFile(fileName,
                                string.Format("\\Material\\Store_{0}\\{1}", StoreId, System.IO.Path.GetFileName(fileName)));
                            if (reply == "TRANSEND")
                            {
                                reply = "OK";
                                break;
                            }
                        }
                    }
                    else
                        reply = "OK";

                    this.Enabled = true;
                    ucMsg1.CloseMsg();
                    return reply == "OK";
                }
                return true;
            }
            catch
            {
                this.Enabled = true;
                ucMsg1.CloseMsg();
                return false;
            }
        }

        /// <summary>
        /// 获取知识点
        /// </summary>
        private string getKownPoint()
        {
            // A null SelectedValue, as with an empty list, is treated as no knowledge point.
            if (this.cmbKownPoint.ComboBox.SelectedValue != null)
                return this.cmbKownPoint.ComboBox.SelectedValue.ToString();
            return "";
        }
        /// <summary>
        /// 获取难易度编码
        /// </summary>
        /// <returns></returns>
        private string GetEasyLevel()
        {
            try
            {
                if (cmbEasyLevel.ComboBox.SelectedValue != null)
                    return cmbEasyLevel.ComboBox.SelectedValue.ToString();
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// A code that is not in the list, or any exception from setting it, is ignored.
        /// </summary>
        private void SetEasyLevelToUI(string levelCode)
        {
            try
            {
                cmbEasyLevel.ComboBox.SelectedValue = levelCode;
            }
            catch { }
        }

        /// <summary>
        /// 向上滚动
        /// </summary>
        private void btnBlankUp_Click(object sender, EventArgs e)
        {
            // Saves the visible page and moves back six slots, for example from idx 12 to 6; on
            // the first page nothing happens.
            if (idx > 0)
            {
                pushBlankValueToBuffer();
                idx -= 6;
                showBlankText();
            }
        }

        /// <summary>
        /// 向下滚动
        /// </summary>
        private void btnBlankDown_Click(object sender, EventArgs e)
        {
            // The bound of 53 allows pages up to idx 54, the last one whose six slots fit the
            // 60-entry buffer. From 48 the step gives 54, and at 54 the test fails.
            if (idx < 53)
            {
                pushBlankValueToBuffer();
                idx += 6;
                showBlankText();
            }
        }

        private void pushBlankValueToBuffer()
        {
            // Copies the six boxes into slots idx to idx+5, so it must run while idx still names
            // the page being shown.
            arrBlank[idx] = txtBlankAnswer1.Text;
            arrBlank[idx + 1] = txtBlankAnswer2.Text;
            arrBlank[idx + 2] = txtBlankAnswer3.Text;
            arrBlank[idx + 3] = txtBlankAnswer4.Text;
            arrBlank[idx + 4] = txtBlankAnswer5.Text;
            arrBlank[idx + 5] = txtBlankAnswer6.Text;
        }

        private void showBlankText()
        {
            // Labels show 1-based blank numbers; for example, idx 6 labels the boxes 第7空 to 第12空
            // and fills them from slots 6 to 11.
            lblBlank1.Text = "第" + (idx + 1).ToString() + "空";
            lblBlank2.Text = "第" + (idx + 2).ToString() + "空";
            lblBlank3.Text = "第" + (idx + 3).ToString() + "空";
            lblBlank4.Text = "第" + (idx + 4).ToString() + "空";
            lblBlank5.Text = "第" + (idx + 5).ToString() + "空";
            lblBlank6.Text = "第" + (idx + 6).ToString() + "空";
            txtBlankAnswer1.Text = arrBlank[idx];
            txtBlankAnswer2.Text = arrBlank[idx + 1];
            txtBlankAnswer3.Text = arrBlank[idx + 2];
            txtBlankAnswer4.Text = arrBlank[idx + 3];
            txtBlankAnswer5.Text = arrBlank[idx + 4];
            txtBlankAnswer6.Text = arrBlank[idx + 5];
        }

        private void rtxtQuestionText_TextChanged(object sender, EventArgs e)
        {
            this.btnSave.Enabled = this.editor1.BodyText.Trim() != "";
        }

        private void DlgQuestionEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The dialog result is set while closing, so any question added or knowledge point
            // changed in this session reports OK to the caller.
            if (this.IsAdded)
                this.DialogResult = DialogResult.OK;
            // editor1 is disposed here on every close, before the form's own Dispose runs.
            editor1.Dispose();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The chosen full path is kept so that saving can upload it. If the server's list
            // already reports that name, the box is cut down to the bare name, which
            // UploadMaterial treats as uploaded, and a warning is shown. Errors during this check
            // are ignored, and the full path stays in the box.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "所有文件|*.*|word文档(*.doc)|*.doc;*.rtf|excel文档(*.xls)|*.xls|音频文件(*.wma,*.wav,*.mp3)|*.wma;*.wav;*.mp3|视频文件（*.wmv,*.avi,*.mp3,*.mp4）|*.wmv;*.avi;*.mp3;*.mp4";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtMaterialFile.Text = ofd.FileName;
                this.btnOpen.Enabled = true;
                try
                {
                    //判断文件是否存在
                    var strExist = Lorririx.API.Common.RequestHandler.GetFileList(string.Format("\\Material\\Store_{0}", StoreId),
                        System.IO.Path.GetFileName(txtMaterialFile.Text));
                    if (!string.IsNullOrEmpty(strExist) && strExist != "BAD")
                    {
                        lblAttNotice.Visible = true;
                        txtMaterialFile.Text = Path.GetFileName(txtMaterialFile.Text);
                    }
                    else
                        lblAttNotice.Visible = false;
                }
                catch
                { }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A bare file name is downloaded from the store's Material folder into TEMP under the
            // application path and opened from there; a rooted path is opened in place.
            // Process.Start opens the file with its associated program, and finally closes the
            // progress message on every path.
            string path = "";
            try
            {
                ucMsg1.ShowMsg("正在打开附件...", 999);
                if (!Path.IsPathRooted(txtMaterialFile.Text))
                {
                    path = SysEnv.AppPath + "\\TEMP\\" + txtMaterialFile.Text;
                    Lorririx.API.Common.FileTransfer.DownFile(path, "\\Material\\Store_" + StoreId + "\\" + txtMaterialFile.Text);
                }
                else
                    path = txtMaterialFile.Text;
                if (File.Exists(path))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(path);
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show(e1.Message, "打开失败");
                    }
                }
            }
            catch { }
            finally { ucMsg1.CloseMsg(); }
        }

        private void btnSetKownPoint_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an OK result rebinds the list and marks the session for an OK dialog
                // result.
                DlgKownPointSet dlg = new DlgKownPointSet(this.StoreId);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    BindKownPoint();
                    IsAdded = true;
                }
            }
            catch
            {
                MessageCenter.Exclamation("抱歉，知识点编辑器打开失败。");
            }
            
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // doMovePrev and doMoveNext are invoked without a null check, so a handler must be
            // attached before these buttons or PageUp and PageDown are used.
            doMovePrev();
        }

      
        private void btnNext_Click(object sender, EventArgs e)
        {
            doMoveNext();
        }

        /// <summary>
        /// Raised after each successful add or update, with the saved entity as its argument.
        /// </summary>
        public event QuestionRefreshHandler doRefresh;
        public delegate void QuestionRefreshHandler(QuestionEntity entity);

        public event MoveNextHandler doMoveNext;
        public delegate void MoveNextHandler();

        public event MovePrevHandler doMovePrev;
        public delegate void MovePrevHandler();
        /// <summary>
        /// The step is added to the entity first. A control is added only if AddOprateStep accepts
        /// the step, and it is numbered with the new count; for example, the third step becomes
        /// (3).
        /// </summary>
        void ucOprate1_StepAdded()
        {
            if (question.AddOprateStep(ucOprate1.StepEntity))
            {
                AddStepControl(question.OprateStepCollection.Count, ucOprate1.StepEntity);
                if (chkAuto.Checked)
                    editor1.BodyHtml = RefreshQuestion();
            }
        }

        private void ucEditor1_TextChanged(object sender, EventArgs e)
        {
            lblChrCount.Text = "共 " + editor1.BodyText.Length.ToString() + " 字";
            chkAutoGen_CheckedChanged(1, new EventArgs());
        }

        /// <summary>
        /// Estimates the time limit from the stem's character count and the difficulty's list
        /// position. Index 0 or no selection gives 1.5 per character, 1 gives one, 2 gives 1/1.5,
        /// and other indices leave the value alone. For 100 characters that is 150, 100 and 66. A
        /// value above numInputTime's maximum throws in its setter, and the empty catch leaves the
        /// old value.
        /// </summary>
        private void chkAutoGen_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAutoGen.Checked)
                {
                    int iCount = editor1.BodyText.Length;
                    if (cmbEasyLevel.ComboBox.SelectedIndex <= 0)//初中难度
                    {
                        numInputTime.Value = (int)(1.5 * iCount);
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 1)//中等难度
                    {
                        numInputTime.Value = iCount;
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 2)
                    {
                        numInputTime.Value = (int)(iCount / 1.5);
                    }
                }
            }
            catch
            {

            }
        }

        private void DlgQuestionEditor_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these shortcuts work from any control. Modifiers must equal
            // Control exactly, so Ctrl+Shift+S does not save.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.S)
                btnSave_Click(sender, new EventArgs());
            else if (e.KeyCode == Keys.PageUp)
            {
                doMovePrev();
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                doMoveNext();
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetUI();
        }

        /// <summary>
        /// Rebuilds every step control from the list, numbering from 1, so labels and the indices
        /// passed to deletion match list positions.
        /// </summary>
        public void BindStepControl(System.Collections.Generic.List<QuestionStore.OprateStepEntity> lstStep)
        {
            int i = 1;
            pnlRight.Controls.Clear();
            foreach (QuestionStore.OprateStepEntity entity in lstStep)
            {
                AddStepControl(i, entity);
                i++;
            }
        }

        public string RefreshQuestion()
        {
            // Returns empty unless the step panel is visible. The stem keeps what comes before the
            // first ¶ marker, which divides the user's text from the generated step lines, and
            // then appends each step's text after a <br/>. An empty body starts from the operation
            // type's intro sentence.
            string strContent = "";
            if (pnlStep.Visible)
            {
                string body = editor1.BodyHtml;
                if (string.IsNullOrEmpty(body))
                {
                    body = getOprateNotice(ucOprate1.OprateType);
                    strContent = body + "¶";
                }
                else
                {
                    //判断是否包含已生成的题干，如果已生成则除去题干，只获取原题
                    int idx = body.IndexOf("¶");
                    // A marker at position 0 does not count as found, so the whole body is kept
                    // and another marker is appended.
                    if (idx > 0)
                    {
                        strContent = body.Substring(0, idx) + "¶";
                    }
                    else
                    {
                        strContent = body + "¶";
                    }
                }
                // Each new step control is brought to index 0 of pnlRight.Controls, so walking
                // from the last index to the first yields the steps in the order they were added.
                for (int i = pnlRight.Controls.Count - 1; i >= 0; i--)
                {
                    Lorririx.API.Controls.ucStep uc = pnlRight.Controls[i] as Lorririx.API.Controls.ucStep;
                    if (uc != null)
                    {
                        strContent += "<br/>";
                        strContent += uc.Text;
                    }
                }
            }
            return strContent;
        }

        /// <summary>
        /// Maps an operation type code to the stem's opening sentence; codes other than 1 to 5
        /// return empty.
        /// </summary>
        private string getOprateNotice(string quesType)
        {
            string strResult = "";
            switch (quesType)
            {
                case "1":
                    strResult = "这是一道window系统操作题，请按下列步骤操作：";
                    break;
                case "2":
                    strResult = "这是一道Word操作题，请按下列步骤操作：";
                    break;
                case "3":
                    strResult = "这是一道Excel操作题，请按下列步骤操作：";
                    break;
                case "4":
                    strResult = "这是一道PPT操作题，请按下列步骤操作：";
                    break;
                case "5":
                    strResult = "这是一道Access操作题，请按下列步骤操作：";
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// idx is the 1-based display number, and BindStep receives idx-1, the zero-based position
        /// that uc_OnDeleted later gets back. For example, idx 2 with description X and score 5
        /// shows (2)、X（5分）.
        /// </summary>
        public void AddStepControl(int idx, QuestionStore.OprateStepEntity step)
        {
            Lorririx.API.Controls.ucStep uc = new Lorririx.API.Controls.ucStep();
            uc.BindStep(idx - 1, step.OprateStepID, string.Format("({0})、{1}（{2}分）", idx, step.StepDescript, step.HasScore));
            uc.AutoSize = true;
            uc.Dock = DockStyle.Top;
            uc.OnClicked += new Lorririx.API.Controls.ucStep.OnClickHandler(uc_OnClicked);
            uc.OnRemoved += new Lorririx.API.Controls.ucStep.OnRemoveHandler(uc_OnDeleted);
            uc.Padding = new Padding(2);
            pnlRight.Controls.Add(uc);
            uc.BringToFront();
        }

        void uc_OnDeleted(int idx)
        {
            try
            {
                // After the step is removed by position, every control is rebuilt so later steps
                // move up and are renumbered, keeping control indices aligned with the collection.
                // With chkAuto checked, the stem is then regenerated.
                question.RemoveOprateStep(idx);
                BindStepControl(question.OprateStepCollection);
                if (chkAuto.Checked)
                    editor1.BodyHtml = RefreshQuestion();
            }
            catch
            { }
        }

        void uc_OnClicked(string stepId)
        {
            
        }

        private void txtMaterialFile_TextChanged(object sender, EventArgs e)
        {
            // Open is enabled whenever the box holds non-blank text, whether that is a local path
            // or a stored file name.
            btnOpen.Enabled = txtMaterialFile.Text.Trim() != string.Empty;
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            lblChrCount.Text = string.Format("共 {0} 字", this.txtInput.TextLength);
        }

        private void btnAutoGen_Click(object sender, EventArgs e)
        {
            // Regenerates the stem from the steps even when chkAuto is unchecked.
            editor1.BodyHtml = RefreshQuestion();
        }

        #endregion


        #region 资源清理

        /// <summary>
        /// 清理所用资源 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created tool tip and context menu, which are disposed
            // with the form.
            if (disposing && (this.components != null))//有组件并且处理
            {
                this.components.Dispose();// 处理组件
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlOption;
        private TableLayoutPanel pnlQuestionEditor;
        private Panel pnlSingleEditor;
        /// <summary>
        /// Row 0 holds the answer title bar, and row 1 holds the single answer panel chosen by
        /// question type.
        /// </summary>
        private TableLayoutPanel tblPnlAnswerEditor;
        private Panel panel6;
        private CheckBox chkAnswerOrderOption;
        private Label lblAnswerTitle;
        private Panel pnlSingleAnswer;
        private RadioButton rdbSingleF;
        private RadioButton rdbSingleE;
        private TextBox txtSingleOption5;
        private TextBox txtSingleOption6;
        private RadioButton rdbSingleD;
        private TextBox txtSingleOption1;
        private RadioButton rdbSingleC;
        private TextBox txtSingleOption3;
        private RadioButton rdbSingleB;
        private TextBox txtSingleOption4;
        private RadioButton rdbSingleA;
        private TextBox txtSingleOption2;
        private TextBox txtMaterialFile;
        private Label lblImageFile;
        private ToolStrip toolStrip1;
        private ToolStripButton btnSave;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cmbQuesType;
        private ToolStripButton btnNext;
        private ToolStripButton btnPrev;
        private Panel pnlMultiAnswer;
        private TextBox txtMultiOption6;
        private CheckBox rdbMultiAnswerF;
        private TextBox txtMultiOption5;
        private CheckBox rdbMultiAnswerE;
        private TextBox txtMultiOption1;
        private TextBox txtMultiOption4;
        private TextBox txtMultiOption3;
        private TextBox txtMultiOption2;
        private CheckBox rdbMultiAnswerD;
        private CheckBox rdbMultiAnswerC;
        private CheckBox rdbMultiAnswerB;
        private CheckBox rdbMultiAnswerA;
        private Panel pnlJudgeAnswer;
        private RadioButton rdbJudgeAnswerNo;
        private RadioButton rdbJudgeAnswerYes;
        private Panel pnlBlankAnswer;
        private TextBox txtBlankAnswer6;
        private TextBox txtBlankAnswer5;
        private Label lblBlank6;
        private Label lblBlank5;
        private TextBox txtBlankAnswer1;
        private TextBox txtBlankAnswer4;
        private TextBox txtBlankAnswer3;
        private TextBox txtBlankAnswer2;
        private Label lblBlank1;
        private Label lblBlank4;
        private Label lblBlank2;
        private Label lblBlank3;
        private Button btnBlankDown;
        private Button btnBlankUp;
        private Panel pnlApply;
        private TextBox txtApply;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem mniRichBoxCopy;
        private ToolStripMenuItem mniRichBoxCut;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mniRichBoxPaste;
        private Label lblNotice;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox cmbKownPoint;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox cmbEasyLevel;
        private ToolStripButton btnSetKownPoint;
        private Panel pnlOprate;
        private System.Windows.Forms.Panel pnlMaterial;
        private Button btnBrowse;
        private Button btnOpen;
        private ToolTip toolTip1;
        private Panel pnlInput;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Holds the typing time limit; the designer caps it at 10000.
        /// </summary>
        private NumericUpDown numInputTime;
        private Lorririx.API.Controls.ucOprate ucOprate1;
        private CheckBox chkAutoGen;
        private Label lblChrCount;
        private Label label3;
        private TextBox txtAnalytic;
        private Lorririx.API.Controls.ucMsg ucMsg1;
        private ToolStripButton btnReset;
        private Panel pnlContent;
        /// <summary>
        /// HTML editor for the stem: BodyHtml is saved as questionContent and BodyText as
        /// questionDescript.
        /// </summary>
        private Lorririx.Controls.HtmlEditor.Editor editor1;
        private Panel pnlStep;
        /// <summary>
        /// Holds one ucStep control per operation step; RefreshQuestion depends on the child order
        /// that AddStepControl produces.
        /// </summary>
        private Panel pnlRight;
        private Panel pnlTop;
        private Label label4;
        private TextBox txtInput;
        private Label label5;
        /// <summary>
        /// Starts checked; while it is checked, adding or removing a step or choosing an operation
        /// type in add mode rewrites the stem.
        /// </summary>
        private CheckBox chkAuto;
        private Panel pnlLeft;
        private Splitter splitter1;
        private Button btnAutoGen;
        private Splitter splitter2;
        private Label lblAttNotice;
        private TextBox txtRepeatFlag;
        private Label label6;
        private Label label7;
        private Label label8;
        private PictureBox pictureBox1;  
      
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgQuestionEditor));
            this.pnlOption = new System.Windows.Forms.Panel();
            this.pnlQuestionEditor = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSingleEditor = new System.Windows.Forms.Panel();
            this.tblPnlAnswerEditor = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSingleAnswer = new System.Windows.Forms.Panel();
            this.rdbSingleF = new System.Windows.Forms.RadioButton();
            this.rdbSingleE = new System.Windows.Forms.RadioButton();
            this.txtSingleOption5 = new System.Windows.Forms.TextBox();
            this.txtSingleOption6 = new System.Windows.Forms.TextBox();
            this.rdbSingleD = new System.Windows.Forms.RadioButton();
            this.txtSingleOption1 = new System.Windows.Forms.TextBox();
            this.rdbSingleC = new System.Windows.Forms.RadioButton();
            this.txtSingleOption3 = new System.Windows.Forms.TextBox();
            this.rdbSingleB = new System.Windows.Forms.RadioButton();
            this.txtSingleOption4 = new System.Windows.Forms.TextBox();
            this.rdbSingleA = new System.Windows.Forms.RadioButton();
            this.txtSingleOption2 = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblNotice = new System.Windows.Forms.Label();
            this.chkAnswerOrderOption = new System.Windows.Forms.CheckBox();
            this.lblAnswerTitle = new System.Windows.Forms.Label();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblChrCount = new System.Windows.Forms.Label();
            this.chkAutoGen = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numInputTime = new System.Windows.Forms.NumericUpDown();
            this.pnlMaterial = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRepeatFlag = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblAttNotice = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAnalytic = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtMaterialFile = new System.Windows.Forms.TextBox();
            this.lblImageFile = new System.Windows.Forms.Label();
            this.pnlMultiAnswer = new System.Windows.Forms.Panel();
            this.txtMultiOption6 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerF = new System.Windows.Forms.CheckBox();
            this.txtMultiOption5 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerE = new System.Windows.Forms.CheckBox();
            this.txtMultiOption1 = new System.Windows.Forms.TextBox();
            this.txtMultiOption4 = new System.Windows.Forms.TextBox();
            this.txtMultiOption3 = new System.Windows.Forms.TextBox();
            this.txtMultiOption2 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerD = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerC = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerB = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerA = new System.Windows.Forms.CheckBox();
            this.pnlBlankAnswer = new System.Windows.Forms.Panel();
            this.btnBlankDown = new System.Windows.Forms.Button();
            this.btnBlankUp = new System.Windows.Forms.Button();
            this.txtBlankAnswer6 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer5 = new System.Windows.Forms.TextBox();
            this.lblBlank6 = new System.Windows.Forms.Label();
            this.lblBlank5 = new System.Windows.Forms.Label();
            this.txtBlankAnswer1 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer4 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer3 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer2 = new System.Windows.Forms.TextBox();
            this.lblBlank1 = new System.Windows.Forms.Label();
            this.lblBlank4 = new System.Windows.Forms.Label();
            this.lblBlank2 = new System.Windows.Forms.Label();
            this.lblBlank3 = new System.Windows.Forms.Label();
            this.pnlApply = new System.Windows.Forms.Panel();
            this.txtApply = new System.Windows.Forms.TextBox();
            this.pnlOprate = new System.Windows.Forms.Panel();
            this.pnlJudgeAnswer = new System.Windows.Forms.Panel();
            this.rdbJudgeAnswerNo = new System.Windows.Forms.RadioButton();
            this.rdbJudgeAnswerYes = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbQuesType = new System.Windows.Forms.ToolStripComboBox();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbKownPoint = new System.Windows.Forms.ToolStripComboBox();
            this.btnSetKownPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cmbEasyLevel = new System.Windows.Forms.ToolStripComboBox();
            this.btnReset = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniRichBoxCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRichBoxCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniRichBoxPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAutoGen = new System.Windows.Forms.Button();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.editor1 = new Lorririx.Controls.HtmlEditor.Editor();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlStep = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.ucMsg1 = new Lorririx.API.Controls.ucMsg();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucOprate1 = new Lorririx.API.Controls.ucOprate();
            this.pnlOption.SuspendLayout();
            this.pnlQuestionEditor.SuspendLayout();
            this.pnlSingleEditor.SuspendLayout();
            this.tblPnlAnswerEditor.SuspendLayout();
            this.pnlSingleAnswer.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTime)).BeginInit();
            this.pnlMaterial.SuspendLayout();
            this.pnlMultiAnswer.SuspendLayout();
            this.pnlBlankAnswer.SuspendLayout();
            this.pnlApply.SuspendLayout();
            this.pnlOprate.SuspendLayout();
            this.pnlJudgeAnswer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlStep.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOption
            // 
            this.pnlOption.Controls.Add(this.pnlQuestionEditor);
            this.pnlOption.Controls.Add(this.pnlMultiAnswer);
            this.pnlOption.Controls.Add(this.pnlBlankAnswer);
            this.pnlOption.Controls.Add(this.pnlApply);
            this.pnlOption.Controls.Add(this.pnlOprate);
            this.pnlOption.Controls.Add(this.pnlJudgeAnswer);
            this.pnlOption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOption.Location = new System.Drawing.Point(0, 305);
            this.pnlOption.Name = "pnlOption";
            this.pnlOption.Size = new System.Drawing.Size(882, 297);
            this.pnlOption.TabIndex = 33;
            // 
            // pnlQuestionEditor
            // 
            this.pnlQuestionEditor.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.pnlQuestionEditor.ColumnCount = 1;
            this.pnlQuestionEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlQuestionEditor.Controls.Add(this.pnlSingleEditor, 0, 0);
            this.pnlQuestionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestionEditor.Location = new System.Drawing.Point(0, 0);
            this.pnlQuestionEditor.Name = "pnlQuestionEditor";
            this.pnlQuestionEditor.RowCount = 1;
            this.pnlQuestionEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlQuestionEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 295F));
            this.pnlQuestionEditor.Size = new System.Drawing.Size(882, 297);
            this.pnlQuestionEditor.TabIndex = 30;
            // 
            // pnlSingleEditor
            // 
            this.pnlSingleEditor.Controls.Add(this.tblPnlAnswerEditor);
            this.pnlSingleEditor.Controls.Add(this.pnlMaterial);
            this.pnlSingleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSingleEditor.Location = new System.Drawing.Point(5, 5);
            this.pnlSingleEditor.Name = "pnlSingleEditor";
            this.pnlSingleEditor.Size = new System.Drawing.Size(872, 287);
            this.pnlSingleEditor.TabIndex = 0;
            // 
            // tblPnlAnswerEditor
            // 
            this.tblPnlAnswerEditor.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblPnlAnswerEditor.ColumnCount = 1;
            this.tblPnlAnswerEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlAnswerEditor.Controls.Add(this.pnlSingleAnswer, 0, 1);
            this.tblPnlAnswerEditor.Controls.Add(this.panel6, 0, 0);
            this.tblPnlAnswerEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlAnswerEditor.Location = new System.Drawing.Point(0, 0);
            this.tblPnlAnswerEditor.Name = "tblPnlAnswerEditor";
            this.tblPnlAnswerEditor.RowCount = 2;
            this.tblPnlAnswerEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlAnswerEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlAnswerEditor.Size = new System.Drawing.Size(589, 287);
            this.tblPnlAnswerEditor.TabIndex = 40;
            // 
            // pnlSingleAnswer
            // 
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleF);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleE);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption5);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption6);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleD);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption1);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleC);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption3);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleB);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption4);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleA);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption2);
            this.pnlSingleAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSingleAnswer.Location = new System.Drawing.Point(4, 25);
            this.pnlSingleAnswer.Name = "pnlSingleAnswer";
            this.pnlSingleAnswer.Size = new System.Drawing.Size(581, 258);
            this.pnlSingleAnswer.TabIndex = 0;
            // 
            // rdbSingleF
            // 
            this.rdbSingleF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleF.Location = new System.Drawing.Point(13, 221);
            this.rdbSingleF.Name = "rdbSingleF";
            this.rdbSingleF.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleF.TabIndex = 8;
            this.rdbSingleF.Text = "F";
            // 
            // rdbSingleE
            // 
            this.rdbSingleE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleE.Location = new System.Drawing.Point(13, 179);
            this.rdbSingleE.Name = "rdbSingleE";
            this.rdbSingleE.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleE.TabIndex = 7;
            this.rdbSingleE.Text = "E";
            // 
            // txtSingleOption5
            // 
            this.txtSingleOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption5.Location = new System.Drawing.Point(47, 173);
            this.txtSingleOption5.MaxLength = 200;
            this.txtSingleOption5.Multiline = true;
            this.txtSingleOption5.Name = "txtSingleOption5";
            this.txtSingleOption5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption5.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption5.TabIndex = 5;
            // 
            // txtSingleOption6
            // 
            this.txtSingleOption6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption6.Location = new System.Drawing.Point(47, 214);
            this.txtSingleOption6.MaxLength = 200;
            this.txtSingleOption6.Multiline = true;
            this.txtSingleOption6.Name = "txtSingleOption6";
            this.txtSingleOption6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption6.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption6.TabIndex = 6;
            // 
            // rdbSingleD
            // 
            this.rdbSingleD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleD.Location = new System.Drawing.Point(13, 140);
            this.rdbSingleD.Name = "rdbSingleD";
            this.rdbSingleD.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleD.TabIndex = 4;
            this.rdbSingleD.Text = "D";
            // 
            // txtSingleOption1
            // 
            this.txtSingleOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption1.Location = new System.Drawing.Point(47, 9);
            this.txtSingleOption1.MaxLength = 200;
            this.txtSingleOption1.Multiline = true;
            this.txtSingleOption1.Name = "txtSingleOption1";
            this.txtSingleOption1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption1.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption1.TabIndex = 0;
            // 
            // rdbSingleC
            // 
            this.rdbSingleC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleC.Location = new System.Drawing.Point(13, 98);
            this.rdbSingleC.Name = "rdbSingleC";
            this.rdbSingleC.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleC.TabIndex = 3;
            this.rdbSingleC.Text = "C";
            // 
            // txtSingleOption3
            // 
            this.txtSingleOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption3.Location = new System.Drawing.Point(47, 91);
            this.txtSingleOption3.MaxLength = 200;
            this.txtSingleOption3.Multiline = true;
            this.txtSingleOption3.Name = "txtSingleOption3";
            this.txtSingleOption3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption3.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption3.TabIndex = 2;
            // 
            // rdbSingleB
            // 
            this.rdbSingleB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleB.Location = new System.Drawing.Point(13, 58);
            this.rdbSingleB.Name = "rdbSingleB";
            this.rdbSingleB.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleB.TabIndex = 2;
            this.rdbSingleB.Text = "B";
            // 
            // txtSingleOption4
            // 
            this.txtSingleOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption4.Location = new System.Drawing.Point(47, 132);
            this.txtSingleOption4.MaxLength = 200;
            this.txtSingleOption4.Multiline = true;
            this.txtSingleOption4.Name = "txtSingleOption4";
            this.txtSingleOption4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption4.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption4.TabIndex = 3;
            // 
            // rdbSingleA
            // 
            this.rdbSingleA.Checked = true;
            this.rdbSingleA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleA.Location = new System.Drawing.Point(13, 18);
            this.rdbSingleA.Name = "rdbSingleA";
            this.rdbSingleA.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleA.TabIndex = 1;
            this.rdbSingleA.TabStop = true;
            this.rdbSingleA.Text = "A";
            // 
            // txtSingleOption2
            // 
            this.txtSingleOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption2.Location = new System.Drawing.Point(47, 50);
            this.txtSingleOption2.MaxLength = 200;
            this.txtSingleOption2.Multiline = true;
            this.txtSingleOption2.Name = "txtSingleOption2";
            this.txtSingleOption2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSingleOption2.Size = new System.Drawing.Size(528, 40);
            this.txtSingleOption2.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblNotice);
            this.panel6.Controls.Add(this.chkAnswerOrderOption);
            this.panel6.Controls.Add(this.lblAnswerTitle);
            this.panel6.Controls.Add(this.pnlInput);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(4, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(581, 14);
            this.panel6.TabIndex = 2;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(76, 1);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(167, 12);
            this.lblNotice.TabIndex = 2;
            this.lblNotice.Text = "(多个可选答案请以“#”分隔)";
            // 
            // chkAnswerOrderOption
            // 
            this.chkAnswerOrderOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAnswerOrderOption.AutoSize = true;
            this.chkAnswerOrderOption.Location = new System.Drawing.Point(467, -1);
            this.chkAnswerOrderOption.Name = "chkAnswerOrderOption";
            this.chkAnswerOrderOption.Size = new System.Drawing.Size(108, 16);
            this.chkAnswerOrderOption.TabIndex = 1;
            this.chkAnswerOrderOption.Text = "答案无顺序要求";
            this.chkAnswerOrderOption.UseVisualStyleBackColor = true;
            this.chkAnswerOrderOption.Visible = false;
            // 
            // lblAnswerTitle
            // 
            this.lblAnswerTitle.AutoSize = true;
            this.lblAnswerTitle.Location = new System.Drawing.Point(8, 1);
            this.lblAnswerTitle.Name = "lblAnswerTitle";
            this.lblAnswerTitle.Size = new System.Drawing.Size(53, 12);
            this.lblAnswerTitle.TabIndex = 0;
            this.lblAnswerTitle.Text = "标准答案";
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.txtInput);
            this.pnlInput.Controls.Add(this.label5);
            this.pnlInput.Controls.Add(this.lblChrCount);
            this.pnlInput.Controls.Add(this.chkAutoGen);
            this.pnlInput.Controls.Add(this.label2);
            this.pnlInput.Controls.Add(this.label1);
            this.pnlInput.Controls.Add(this.numInputTime);
            this.pnlInput.Location = new System.Drawing.Point(19, 8);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(601, 261);
            this.pnlInput.TabIndex = 36;
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(18, 26);
            this.txtInput.Multiline = true;
            this.txtInput.Name = "txtInput";
            this.txtInput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInput.Size = new System.Drawing.Size(563, 210);
            this.txtInput.TabIndex = 5;
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "打字内容：";
            // 
            // lblChrCount
            // 
            this.lblChrCount.AutoSize = true;
            this.lblChrCount.Location = new System.Drawing.Point(522, 11);
            this.lblChrCount.Name = "lblChrCount";
            this.lblChrCount.Size = new System.Drawing.Size(59, 12);
            this.lblChrCount.TabIndex = 4;
            this.lblChrCount.Text = "共 0 个字";
            // 
            // chkAutoGen
            // 
            this.chkAutoGen.AutoSize = true;
            this.chkAutoGen.Location = new System.Drawing.Point(449, 240);
            this.chkAutoGen.Name = "chkAutoGen";
            this.chkAutoGen.Size = new System.Drawing.Size(132, 16);
            this.chkAutoGen.TabIndex = 3;
            this.chkAutoGen.Text = "根据难易度自动计算";
            this.chkAutoGen.UseVisualStyleBackColor = true;
            this.chkAutoGen.CheckedChanged += new System.EventHandler(this.chkAutoGen_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 242);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "秒内完成。（为0时无限制）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "时间要求： 在";
            // 
            // numInputTime
            // 
            this.numInputTime.Location = new System.Drawing.Point(105, 238);
            this.numInputTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numInputTime.Name = "numInputTime";
            this.numInputTime.Size = new System.Drawing.Size(53, 21);
            this.numInputTime.TabIndex = 0;
            // 
            // pnlMaterial
            // 
            this.pnlMaterial.Controls.Add(this.txtRepeatFlag);
            this.pnlMaterial.Controls.Add(this.label8);
            this.pnlMaterial.Controls.Add(this.label7);
            this.pnlMaterial.Controls.Add(this.lblAttNotice);
            this.pnlMaterial.Controls.Add(this.label3);
            this.pnlMaterial.Controls.Add(this.txtAnalytic);
            this.pnlMaterial.Controls.Add(this.btnOpen);
            this.pnlMaterial.Controls.Add(this.btnBrowse);
            this.pnlMaterial.Controls.Add(this.txtMaterialFile);
            this.pnlMaterial.Controls.Add(this.lblImageFile);
            this.pnlMaterial.Controls.Add(this.pictureBox1);
            this.pnlMaterial.Controls.Add(this.label6);
            this.pnlMaterial.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMaterial.Location = new System.Drawing.Point(589, 0);
            this.pnlMaterial.Name = "pnlMaterial";
            this.pnlMaterial.Size = new System.Drawing.Size(283, 287);
            this.pnlMaterial.TabIndex = 41;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label8.Location = new System.Drawing.Point(41, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "（音视频、图片）";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label7.Location = new System.Drawing.Point(3, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(281, 12);
            this.label7.TabIndex = 45;
            this.label7.Text = "（重复题目间打上相同标识，出题时即可避免出重）";
            // 
            // txtRepeatFlag
            // 
            this.txtRepeatFlag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRepeatFlag.BackColor = System.Drawing.Color.White;
            this.txtRepeatFlag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRepeatFlag.Location = new System.Drawing.Point(80, 78);
            this.txtRepeatFlag.MaxLength = 200;
            this.txtRepeatFlag.Multiline = true;
            this.txtRepeatFlag.Name = "txtRepeatFlag";
            this.txtRepeatFlag.Size = new System.Drawing.Size(193, 19);
            this.txtRepeatFlag.TabIndex = 44;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 43;
            this.label6.Text = "重复标识：";
            // 
            // lblAttNotice
            // 
            this.lblAttNotice.AutoSize = true;
            this.lblAttNotice.ForeColor = System.Drawing.Color.Tomato;
            this.lblAttNotice.Location = new System.Drawing.Point(10, 56);
            this.lblAttNotice.Name = "lblAttNotice";
            this.lblAttNotice.Size = new System.Drawing.Size(269, 12);
            this.lblAttNotice.TabIndex = 42;
            this.lblAttNotice.Text = "服务器上已存在同名附件，如需重新上传请改名。";
            this.lblAttNotice.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 41;
            this.label3.Text = "答案解析：";
            // 
            // txtAnalytic
            // 
            this.txtAnalytic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAnalytic.BackColor = System.Drawing.Color.White;
            this.txtAnalytic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAnalytic.Location = new System.Drawing.Point(11, 147);
            this.txtAnalytic.MaxLength = 200;
            this.txtAnalytic.Multiline = true;
            this.txtAnalytic.Name = "txtAnalytic";
            this.txtAnalytic.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAnalytic.Size = new System.Drawing.Size(267, 132);
            this.txtAnalytic.TabIndex = 40;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Enabled = false;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.Location = new System.Drawing.Point(248, 6);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(25, 25);
            this.btnOpen.TabIndex = 39;
            this.toolTip1.SetToolTip(this.btnOpen, "打开当前素材文件");
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(217, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(25, 25);
            this.btnBrowse.TabIndex = 38;
            this.toolTip1.SetToolTip(this.btnBrowse, "添加素材文件");
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtMaterialFile
            // 
            this.txtMaterialFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMaterialFile.BackColor = System.Drawing.Color.White;
            this.txtMaterialFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaterialFile.Location = new System.Drawing.Point(8, 34);
            this.txtMaterialFile.MaxLength = 200;
            this.txtMaterialFile.Multiline = true;
            this.txtMaterialFile.Name = "txtMaterialFile";
            this.txtMaterialFile.Size = new System.Drawing.Size(265, 19);
            this.txtMaterialFile.TabIndex = 1;
            this.txtMaterialFile.TextChanged += new System.EventHandler(this.txtMaterialFile_TextChanged);
            // 
            // lblImageFile
            // 
            this.lblImageFile.AutoSize = true;
            this.lblImageFile.Location = new System.Drawing.Point(9, 12);
            this.lblImageFile.Name = "lblImageFile";
            this.lblImageFile.Size = new System.Drawing.Size(41, 12);
            this.lblImageFile.TabIndex = 37;
            this.lblImageFile.Text = "附件：";
            // 
            // pnlMultiAnswer
            // 
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption6);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerF);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption5);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerE);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption1);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption4);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption3);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption2);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerD);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerC);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerB);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerA);
            this.pnlMultiAnswer.Location = new System.Drawing.Point(12, 23);
            this.pnlMultiAnswer.Name = "pnlMultiAnswer";
            this.pnlMultiAnswer.Size = new System.Drawing.Size(511, 257);
            this.pnlMultiAnswer.TabIndex = 31;
            // 
            // txtMultiOption6
            // 
            this.txtMultiOption6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption6.Location = new System.Drawing.Point(44, 215);
            this.txtMultiOption6.Multiline = true;
            this.txtMultiOption6.Name = "txtMultiOption6";
            this.txtMultiOption6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption6.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption6.TabIndex = 25;
            // 
            // rdbMultiAnswerF
            // 
            this.rdbMultiAnswerF.AutoSize = true;
            this.rdbMultiAnswerF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerF.Location = new System.Drawing.Point(16, 225);
            this.rdbMultiAnswerF.Name = "rdbMultiAnswerF";
            this.rdbMultiAnswerF.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerF.TabIndex = 26;
            this.rdbMultiAnswerF.Text = "F";
            // 
            // txtMultiOption5
            // 
            this.txtMultiOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption5.Location = new System.Drawing.Point(44, 173);
            this.txtMultiOption5.Multiline = true;
            this.txtMultiOption5.Name = "txtMultiOption5";
            this.txtMultiOption5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption5.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption5.TabIndex = 23;
            // 
            // rdbMultiAnswerE
            // 
            this.rdbMultiAnswerE.AutoSize = true;
            this.rdbMultiAnswerE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerE.Location = new System.Drawing.Point(16, 183);
            this.rdbMultiAnswerE.Name = "rdbMultiAnswerE";
            this.rdbMultiAnswerE.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerE.TabIndex = 24;
            this.rdbMultiAnswerE.Text = "E";
            // 
            // txtMultiOption1
            // 
            this.txtMultiOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption1.Location = new System.Drawing.Point(44, 5);
            this.txtMultiOption1.Multiline = true;
            this.txtMultiOption1.Name = "txtMultiOption1";
            this.txtMultiOption1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption1.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption1.TabIndex = 3;
            // 
            // txtMultiOption4
            // 
            this.txtMultiOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption4.Location = new System.Drawing.Point(44, 131);
            this.txtMultiOption4.Multiline = true;
            this.txtMultiOption4.Name = "txtMultiOption4";
            this.txtMultiOption4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption4.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption4.TabIndex = 6;
            // 
            // txtMultiOption3
            // 
            this.txtMultiOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption3.Location = new System.Drawing.Point(44, 89);
            this.txtMultiOption3.Multiline = true;
            this.txtMultiOption3.Name = "txtMultiOption3";
            this.txtMultiOption3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption3.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption3.TabIndex = 5;
            // 
            // txtMultiOption2
            // 
            this.txtMultiOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption2.Location = new System.Drawing.Point(44, 47);
            this.txtMultiOption2.Multiline = true;
            this.txtMultiOption2.Name = "txtMultiOption2";
            this.txtMultiOption2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMultiOption2.Size = new System.Drawing.Size(452, 40);
            this.txtMultiOption2.TabIndex = 4;
            // 
            // rdbMultiAnswerD
            // 
            this.rdbMultiAnswerD.AutoSize = true;
            this.rdbMultiAnswerD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerD.Location = new System.Drawing.Point(16, 141);
            this.rdbMultiAnswerD.Name = "rdbMultiAnswerD";
            this.rdbMultiAnswerD.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerD.TabIndex = 22;
            this.rdbMultiAnswerD.Text = "D";
            // 
            // rdbMultiAnswerC
            // 
            this.rdbMultiAnswerC.AutoSize = true;
            this.rdbMultiAnswerC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerC.Location = new System.Drawing.Point(16, 99);
            this.rdbMultiAnswerC.Name = "rdbMultiAnswerC";
            this.rdbMultiAnswerC.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerC.TabIndex = 21;
            this.rdbMultiAnswerC.Text = "C";
            // 
            // rdbMultiAnswerB
            // 
            this.rdbMultiAnswerB.AutoSize = true;
            this.rdbMultiAnswerB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerB.Location = new System.Drawing.Point(16, 57);
            this.rdbMultiAnswerB.Name = "rdbMultiAnswerB";
            this.rdbMultiAnswerB.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerB.TabIndex = 20;
            this.rdbMultiAnswerB.Text = "B";
            // 
            // rdbMultiAnswerA
            // 
            this.rdbMultiAnswerA.AutoSize = true;
            this.rdbMultiAnswerA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerA.Location = new System.Drawing.Point(16, 15);
            this.rdbMultiAnswerA.Name = "rdbMultiAnswerA";
            this.rdbMultiAnswerA.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerA.TabIndex = 19;
            this.rdbMultiAnswerA.Text = "A";
            // 
            // pnlBlankAnswer
            // 
            this.pnlBlankAnswer.Controls.Add(this.btnBlankDown);
            this.pnlBlankAnswer.Controls.Add(this.btnBlankUp);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer6);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer5);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank6);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank5);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer1);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer4);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer3);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer2);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank1);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank4);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank2);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank3);
            this.pnlBlankAnswer.Location = new System.Drawing.Point(32, 23);
            this.pnlBlankAnswer.Name = "pnlBlankAnswer";
            this.pnlBlankAnswer.Size = new System.Drawing.Size(494, 258);
            this.pnlBlankAnswer.TabIndex = 33;
            // 
            // btnBlankDown
            // 
            this.btnBlankDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlankDown.Image = ((System.Drawing.Image)(resources.GetObject("btnBlankDown.Image")));
            this.btnBlankDown.Location = new System.Drawing.Point(464, 230);
            this.btnBlankDown.Name = "btnBlankDown";
            this.btnBlankDown.Size = new System.Drawing.Size(24, 23);
            this.btnBlankDown.TabIndex = 20;
            this.btnBlankDown.UseVisualStyleBackColor = true;
            this.btnBlankDown.Click += new System.EventHandler(this.btnBlankDown_Click);
            // 
            // btnBlankUp
            // 
            this.btnBlankUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlankUp.Image = ((System.Drawing.Image)(resources.GetObject("btnBlankUp.Image")));
            this.btnBlankUp.Location = new System.Drawing.Point(464, 207);
            this.btnBlankUp.Name = "btnBlankUp";
            this.btnBlankUp.Size = new System.Drawing.Size(24, 23);
            this.btnBlankUp.TabIndex = 19;
            this.btnBlankUp.UseVisualStyleBackColor = true;
            this.btnBlankUp.Click += new System.EventHandler(this.btnBlankUp_Click);
            // 
            // txtBlankAnswer6
            // 
            this.txtBlankAnswer6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer6.Location = new System.Drawing.Point(59, 214);
            this.txtBlankAnswer6.Multiline = true;
            this.txtBlankAnswer6.Name = "txtBlankAnswer6";
            this.txtBlankAnswer6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer6.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer6.TabIndex = 16;
            // 
            // txtBlankAnswer5
            // 
            this.txtBlankAnswer5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer5.Location = new System.Drawing.Point(59, 173);
            this.txtBlankAnswer5.Multiline = true;
            this.txtBlankAnswer5.Name = "txtBlankAnswer5";
            this.txtBlankAnswer5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer5.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer5.TabIndex = 15;
            // 
            // lblBlank6
            // 
            this.lblBlank6.AutoSize = true;
            this.lblBlank6.Location = new System.Drawing.Point(12, 227);
            this.lblBlank6.Name = "lblBlank6";
            this.lblBlank6.Size = new System.Drawing.Size(47, 12);
            this.lblBlank6.TabIndex = 18;
            this.lblBlank6.Text = "第6空：";
            // 
            // lblBlank5
            // 
            this.lblBlank5.AutoSize = true;
            this.lblBlank5.Location = new System.Drawing.Point(12, 186);
            this.lblBlank5.Name = "lblBlank5";
            this.lblBlank5.Size = new System.Drawing.Size(47, 12);
            this.lblBlank5.TabIndex = 17;
            this.lblBlank5.Text = "第5空：";
            // 
            // txtBlankAnswer1
            // 
            this.txtBlankAnswer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer1.Location = new System.Drawing.Point(59, 9);
            this.txtBlankAnswer1.Multiline = true;
            this.txtBlankAnswer1.Name = "txtBlankAnswer1";
            this.txtBlankAnswer1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer1.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer1.TabIndex = 3;
            // 
            // txtBlankAnswer4
            // 
            this.txtBlankAnswer4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer4.Location = new System.Drawing.Point(59, 132);
            this.txtBlankAnswer4.Multiline = true;
            this.txtBlankAnswer4.Name = "txtBlankAnswer4";
            this.txtBlankAnswer4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer4.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer4.TabIndex = 6;
            // 
            // txtBlankAnswer3
            // 
            this.txtBlankAnswer3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer3.Location = new System.Drawing.Point(59, 91);
            this.txtBlankAnswer3.Multiline = true;
            this.txtBlankAnswer3.Name = "txtBlankAnswer3";
            this.txtBlankAnswer3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer3.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer3.TabIndex = 5;
            // 
            // txtBlankAnswer2
            // 
            this.txtBlankAnswer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer2.Location = new System.Drawing.Point(59, 50);
            this.txtBlankAnswer2.Multiline = true;
            this.txtBlankAnswer2.Name = "txtBlankAnswer2";
            this.txtBlankAnswer2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBlankAnswer2.Size = new System.Drawing.Size(397, 40);
            this.txtBlankAnswer2.TabIndex = 4;
            // 
            // lblBlank1
            // 
            this.lblBlank1.AutoSize = true;
            this.lblBlank1.Location = new System.Drawing.Point(12, 22);
            this.lblBlank1.Name = "lblBlank1";
            this.lblBlank1.Size = new System.Drawing.Size(47, 12);
            this.lblBlank1.TabIndex = 11;
            this.lblBlank1.Text = "第1空：";
            // 
            // lblBlank4
            // 
            this.lblBlank4.AutoSize = true;
            this.lblBlank4.Location = new System.Drawing.Point(12, 145);
            this.lblBlank4.Name = "lblBlank4";
            this.lblBlank4.Size = new System.Drawing.Size(47, 12);
            this.lblBlank4.TabIndex = 14;
            this.lblBlank4.Text = "第4空：";
            // 
            // lblBlank2
            // 
            this.lblBlank2.AutoSize = true;
            this.lblBlank2.Location = new System.Drawing.Point(12, 63);
            this.lblBlank2.Name = "lblBlank2";
            this.lblBlank2.Size = new System.Drawing.Size(47, 12);
            this.lblBlank2.TabIndex = 12;
            this.lblBlank2.Text = "第2空：";
            // 
            // lblBlank3
            // 
            this.lblBlank3.AutoSize = true;
            this.lblBlank3.Location = new System.Drawing.Point(12, 104);
            this.lblBlank3.Name = "lblBlank3";
            this.lblBlank3.Size = new System.Drawing.Size(47, 12);
            this.lblBlank3.TabIndex = 13;
            this.lblBlank3.Text = "第3空：";
            // 
            // pnlApply
            // 
            this.pnlApply.Controls.Add(this.txtApply);
            this.pnlApply.Location = new System.Drawing.Point(12, 52);
            this.pnlApply.Name = "pnlApply";
            this.pnlApply.Size = new System.Drawing.Size(407, 193);
            this.pnlApply.TabIndex = 34;
            // 
            // txtApply
            // 
            this.txtApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtApply.Location = new System.Drawing.Point(0, 0);
            this.txtApply.Multiline = true;
            this.txtApply.Name = "txtApply";
            this.txtApply.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtApply.Size = new System.Drawing.Size(407, 193);
            this.txtApply.TabIndex = 0;
            // 
            // pnlOprate
            // 
            this.pnlOprate.Controls.Add(this.ucOprate1);
            this.pnlOprate.Location = new System.Drawing.Point(378, 25);
            this.pnlOprate.Name = "pnlOprate";
            this.pnlOprate.Size = new System.Drawing.Size(313, 164);
            this.pnlOprate.TabIndex = 35;
            // 
            // pnlJudgeAnswer
            // 
            this.pnlJudgeAnswer.Controls.Add(this.rdbJudgeAnswerNo);
            this.pnlJudgeAnswer.Controls.Add(this.rdbJudgeAnswerYes);
            this.pnlJudgeAnswer.Location = new System.Drawing.Point(591, 52);
            this.pnlJudgeAnswer.Name = "pnlJudgeAnswer";
            this.pnlJudgeAnswer.Size = new System.Drawing.Size(180, 123);
            this.pnlJudgeAnswer.TabIndex = 32;
            // 
            // rdbJudgeAnswerNo
            // 
            this.rdbJudgeAnswerNo.AutoSize = true;
            this.rdbJudgeAnswerNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbJudgeAnswerNo.Location = new System.Drawing.Point(177, 52);
            this.rdbJudgeAnswerNo.Name = "rdbJudgeAnswerNo";
            this.rdbJudgeAnswerNo.Size = new System.Drawing.Size(34, 16);
            this.rdbJudgeAnswerNo.TabIndex = 27;
            this.rdbJudgeAnswerNo.Text = "错";
            // 
            // rdbJudgeAnswerYes
            // 
            this.rdbJudgeAnswerYes.AutoSize = true;
            this.rdbJudgeAnswerYes.Checked = true;
            this.rdbJudgeAnswerYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbJudgeAnswerYes.Location = new System.Drawing.Point(124, 51);
            this.rdbJudgeAnswerYes.Name = "rdbJudgeAnswerYes";
            this.rdbJudgeAnswerYes.Size = new System.Drawing.Size(34, 16);
            this.rdbJudgeAnswerYes.TabIndex = 26;
            this.rdbJudgeAnswerYes.TabStop = true;
            this.rdbJudgeAnswerYes.Text = "对";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cmbQuesType,
            this.btnNext,
            this.btnPrev,
            this.btnSave,
            this.toolStripLabel2,
            this.cmbKownPoint,
            this.btnSetKownPoint,
            this.toolStripLabel3,
            this.cmbEasyLevel,
            this.btnReset});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(882, 25);
            this.toolStrip1.TabIndex = 34;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel1.Text = "题型：";
            // 
            // cmbQuesType
            // 
            this.cmbQuesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuesType.Name = "cmbQuesType";
            this.cmbQuesType.Size = new System.Drawing.Size(121, 25);
            this.cmbQuesType.SelectedIndexChanged += new System.EventHandler(this.cmbQuesType_SelectedIndexChanged);
            // 
            // btnNext
            // 
            this.btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(64, 22);
            this.btnNext.Text = "下一题";
            this.btnNext.ToolTipText = "下题(PgDn)";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(64, 22);
            this.btnPrev.Text = "上一题";
            this.btnPrev.ToolTipText = "上题(PgUp)";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.AutoSize = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 22);
            this.btnSave.Text = "  保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel2.Text = "知识点：";
            // 
            // cmbKownPoint
            // 
            this.cmbKownPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKownPoint.Name = "cmbKownPoint";
            this.cmbKownPoint.Size = new System.Drawing.Size(121, 25);
            // 
            // btnSetKownPoint
            // 
            this.btnSetKownPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetKownPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetKownPoint.Image")));
            this.btnSetKownPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetKownPoint.Name = "btnSetKownPoint";
            this.btnSetKownPoint.Size = new System.Drawing.Size(23, 22);
            this.btnSetKownPoint.Text = "修改知识点";
            this.btnSetKownPoint.Click += new System.EventHandler(this.btnSetKownPoint_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel3.Text = "难易度：";
            // 
            // cmbEasyLevel
            // 
            this.cmbEasyLevel.AutoSize = false;
            this.cmbEasyLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasyLevel.Name = "cmbEasyLevel";
            this.cmbEasyLevel.Size = new System.Drawing.Size(50, 25);
            // 
            // btnReset
            // 
            this.btnReset.AutoSize = false;
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 22);
            this.btnReset.Text = "  重置(&C)";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRichBoxCopy,
            this.mniRichBoxCut,
            this.toolStripMenuItem3,
            this.mniRichBoxPaste});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(101, 76);
            // 
            // mniRichBoxCopy
            // 
            this.mniRichBoxCopy.Name = "mniRichBoxCopy";
            this.mniRichBoxCopy.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxCopy.Text = "复制";
            // 
            // mniRichBoxCut
            // 
            this.mniRichBoxCut.Name = "mniRichBoxCut";
            this.mniRichBoxCut.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxCut.Text = "剪切";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(97, 6);
            // 
            // mniRichBoxPaste
            // 
            this.mniRichBoxPaste.Name = "mniRichBoxPaste";
            this.mniRichBoxPaste.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxPaste.Text = "粘贴";
            // 
            // btnAutoGen
            // 
            this.btnAutoGen.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoGen.Image")));
            this.btnAutoGen.Location = new System.Drawing.Point(317, 4);
            this.btnAutoGen.Name = "btnAutoGen";
            this.btnAutoGen.Size = new System.Drawing.Size(20, 20);
            this.btnAutoGen.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnAutoGen, "将步骤描述提取到题干中");
            this.btnAutoGen.UseVisualStyleBackColor = true;
            this.btnAutoGen.Click += new System.EventHandler(this.btnAutoGen_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.editor1);
            this.pnlContent.Controls.Add(this.splitter1);
            this.pnlContent.Controls.Add(this.pnlStep);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 25);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(882, 276);
            this.pnlContent.TabIndex = 37;
            // 
            // editor1
            // 
            this.editor1.BodyBackgroundColor = System.Drawing.Color.White;
            this.editor1.BodyHtml = null;
            this.editor1.BodyText = null;
            this.editor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor1.DocumentText = resources.GetString("editor1.DocumentText");
            this.editor1.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.editor1.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.editor1.FontSize = Lorririx.Controls.HtmlEditor.FontSize.Two;
            this.editor1.Html = null;
            this.editor1.Location = new System.Drawing.Point(0, 0);
            this.editor1.Name = "editor1";
            this.editor1.Size = new System.Drawing.Size(882, 169);
            this.editor1.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 169);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(882, 4);
            this.splitter1.TabIndex = 43;
            this.splitter1.TabStop = false;
            // 
            // pnlStep
            // 
            this.pnlStep.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlStep.Controls.Add(this.pnlRight);
            this.pnlStep.Controls.Add(this.pnlLeft);
            this.pnlStep.Controls.Add(this.pnlTop);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStep.Location = new System.Drawing.Point(0, 173);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new System.Drawing.Size(882, 103);
            this.pnlStep.TabIndex = 42;
            this.pnlStep.Visible = false;
            // 
            // pnlRight
            // 
            this.pnlRight.AutoScroll = true;
            this.pnlRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(70, 29);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(812, 74);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 29);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 74);
            this.pnlLeft.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTop.Controls.Add(this.btnAutoGen);
            this.pnlTop.Controls.Add(this.chkAuto);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(882, 29);
            this.pnlTop.TabIndex = 0;
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuto.Location = new System.Drawing.Point(89, 7);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(204, 16);
            this.chkAuto.TabIndex = 1;
            this.chkAuto.Text = "根据操作步骤自动生成上面的题干";
            this.chkAuto.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "操作步骤：";
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 301);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(882, 4);
            this.splitter2.TabIndex = 44;
            this.splitter2.TabStop = false;
            // 
            // ucMsg1
            // 
            this.ucMsg1.BackColor = System.Drawing.SystemColors.Info;
            this.ucMsg1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucMsg1.Location = new System.Drawing.Point(331, 225);
            this.ucMsg1.Name = "ucMsg1";
            this.ucMsg1.Size = new System.Drawing.Size(271, 42);
            this.ucMsg1.TabIndex = 35;
            this.ucMsg1.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(64, 79);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "标识可以是任意字符或数字，只在不同题型之间起作用。");
            // 
            // ucOprate1
            // 
            this.ucOprate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOprate1.Location = new System.Drawing.Point(0, 0);
            this.ucOprate1.Name = "ucOprate1";
            this.ucOprate1.Size = new System.Drawing.Size(313, 164);
            this.ucOprate1.TabIndex = 0;
            // 
            // DlgQuestionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 602);
            this.Controls.Add(this.ucMsg1);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.pnlOption);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DlgQuestionEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "题目编辑器";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgQuestionEditor_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DlgQuestionEditor_KeyUp);
            this.pnlOption.ResumeLayout(false);
            this.pnlQuestionEditor.ResumeLayout(false);
            this.pnlSingleEditor.ResumeLayout(false);
            this.tblPnlAnswerEditor.ResumeLayout(false);
            this.pnlSingleAnswer.ResumeLayout(false);
            this.pnlSingleAnswer.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTime)).EndInit();
            this.pnlMaterial.ResumeLayout(false);
            this.pnlMaterial.PerformLayout();
            this.pnlMultiAnswer.ResumeLayout(false);
            this.pnlMultiAnswer.PerformLayout();
            this.pnlBlankAnswer.ResumeLayout(false);
            this.pnlBlankAnswer.PerformLayout();
            this.pnlApply.ResumeLayout(false);
            this.pnlApply.PerformLayout();
            this.pnlOprate.ResumeLayout(false);
            this.pnlJudgeAnswer.ResumeLayout(false);
            this.pnlJudgeAnswer.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlStep.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }  

        #endregion

        
    }
}
