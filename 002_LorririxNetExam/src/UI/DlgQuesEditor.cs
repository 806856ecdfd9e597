/*
 * Runs the question editor dialog. It loads a question entity into answer panels chosen by type,
 * lets the user edit the stem, answers, attachment, knowledge point and difficulty, and writes the
 * panels back into the entity on save. The type code ("1" to "7") decides which panel sits in the
 * second row of the answer table and how Key and optionA are read and written. The entity in
 * question and the id in QuestionId are shared by binding, saving and resetting: an empty
 * QuestionId makes the next save an add, otherwise an update. Fill-in answers are paged six at a
 * time through a 60-slot buffer, and moving between questions is left to the host through events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Lorririx.API.Common;
using Lorririx.API.Controls;
using Lorririx.NetExam.BLL;
using System.IO;

namespace Lorririx.NetExam.UI
{
    public partial class DlgQuesEditor : Form
    {
        #region properties
        /// <summary>
        /// Data access object; only the two constructors that take a store id create it.
        /// </summary>
        QuestionBll store;
        QuestionEntity question;
        /// <summary>
        /// Store whose questions, knowledge points and uploaded material this dialog works on.
        /// </summary>
        string StoreId = "";
        /// <summary>
        /// Id of the stored question being edited; empty means the next save adds a new question.
        /// </summary>
        string QuestionId = "";
        /// <summary>
        /// Buffer of fill-in answers with 60 slots; the six text boxes show only the page that
        /// starts at idx.
        /// </summary>
        string[] arrBlank = new string[60];
        /// <summary>
        /// First buffer slot of the visible blank page; it moves in steps of 6, so it takes 0, 6,
        /// ..., 54.
        /// </summary>
        int idx = 0;
        #endregion

        #region events
        /// <summary>
        /// Raised after each successful add or update with the saved entity.
        /// </summary>
        public delegate void QuestionRefreshHandler(QuestionEntity entity);
        public event QuestionRefreshHandler doRefresh;

        public delegate void MoveNextHandler();
        public delegate void MovePrevHandler();
        
        /// <summary>
        /// The dialog does not change question itself on these events; the subscriber decides what
        /// to load, for example through BindQuestion.
        /// </summary>
        public event MoveNextHandler doMoveNext;
        public event MovePrevHandler doMovePrev;
        #endregion

        #region construct
        public DlgQuesEditor()
        {
            InitializeComponent();
            question = new QuestionEntity();
        }

        /// <summary>
        /// Set after a successful add; FormClosing turns it into DialogResult.OK so the caller can
        /// tell that questions were stored.
        /// </summary>
        bool IsAdded = false;
        /// <summary>
        /// Opens the dialog for adding questions to a store, with a fresh entity, the type list and
        /// knowledge points bound, and step events wired. A non-empty strQuesType preselects that
        /// type, which swaps in its answer panel through cmbQuesType_SelectedIndexChanged.
        /// </summary>
        public DlgQuesEditor(string _StoreId, string strQuesType)
        {
            InitializeComponent();

            StoreId = _StoreId;
            store = new QuestionBll();

            question = new QuestionEntity();

            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";

            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();

            BindKownPoint();

            ucOprate1.StepAdded += new ucOprate.StepAddedHandler(ucOprate1_StepAdded);
            ucOprate1.OprateTypeSelected += new ucOprate.OprateTypeSelectedHandler(ucOprate1_OprateTypeSelected);

            ucEditor1.OnTextChanged += new ucEditor.OnTextChangedHandle(ucEditor1_TextChanged);
            ucEditor1.OnStepRemoved += new ucEditor.OnStepRemoveHandler(ucEditor1_OnStepRemoved);

            // Navigation buttons are hidden in add mode; PgUp and PgDn in DlgQuesEditor_KeyUp
            // still raise the move events.
            btnPrev.Visible = btnNext.Visible = false;

            if (strQuesType != string.Empty)
                cmbQuesType.ComboBox.SelectedValue = strQuesType;

            
        }

        /// <summary>
        /// Drops step _idx from the entity and rebuilds every step control from the remaining
        /// collection, so the editor's numbering follows the entity after a removal.
        /// </summary>
        void ucEditor1_OnStepRemoved(int _idx)
        {
            question.RemoveOprateStep(_idx);
            ucEditor1.BindStepControl(question.OprateStepCollection);
        }

        /// <summary>
        /// Opens the dialog on an existing entity. The type combo is disabled, so the user cannot
        /// change the type; only BindQuestion sets it from each entity.
        /// </summary>
        public DlgQuesEditor(string _StoreId,  QuestionEntity entity)
        {
            InitializeComponent();

            StoreId = _StoreId;
            store = new QuestionBll();
            question = entity;

            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";

            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();

            ucOprate1.StepAdded += new ucOprate.StepAddedHandler(ucOprate1_StepAdded);
            ucOprate1.OprateTypeSelected += new ucOprate.OprateTypeSelectedHandler(ucOprate1_OprateTypeSelected);

            ucEditor1.OnStepRemoved += new ucEditor.OnStepRemoveHandler(ucEditor1_OnStepRemoved);
            ucEditor1.OnTextChanged += new ucEditor.OnTextChangedHandle(ucEditor1_TextChanged);

            BindKownPoint();

            cmbQuesType.Enabled = false;

            // Runs last because it selects values in the type and knowledge point combos, which
            // need their data sources already set.
            BindQuestion(entity);

         
        }

        /// <summary>
        /// Choosing another operation type clears the editor; any exception from Clear is ignored.
        /// </summary>
        void ucOprate1_OprateTypeSelected()
        {
            try
            {
                ucEditor1.Clear();
            }
            catch { }
        }
        #endregion

        #region 显示题目
        /// <summary>
        /// Shows an entity. ResetUI first empties the panels, then the common fields are filled and
        /// the switch fills the panel for entity.questionType; setting the type combo swaps in that
        /// panel. Key is read by type: one letter for "1", a set of letters for "2", "对" or "1" for
        /// true in "3", '|'-separated blanks for "4", and free text for "6". Exceptions are
        /// swallowed, so a failure leaves the form filled only up to that point.
        /// </summary>
        public void BindQuestion(QuestionEntity entity)
        {
            try
            {
                // Saves and step changes work on the entity shown, not on the one bound before.
                question = entity;
                ResetUI();

                QuestionId = entity.questionID;
                // An empty type keeps whatever type is currently selected.
                if(entity.questionType != "")
                cmbQuesType.ComboBox.SelectedValue = entity.questionType;

                txtMaterialFile.Text = entity.imageFile;
                txtAnalytic.Text = entity.Analytic;

                cmbKownPoint.ComboBox.SelectedValue = entity.knowPoint;

                SetEasyLevelToUI(entity.easyLevel);


                // Upper-cased so the letter tests match keys stored in either case, e.g. "ac"
                // checks A and C.
                string strKey = entity.Key.ToUpper();
                string[] answers;
                System.Data.DataTable dt;
                switch (entity.questionType)
                {
                    case "1":
                        txtSingleOption1.Text = entity.optionA;
                        txtSingleOption2.Text = entity.optionB;
                        txtSingleOption3.Text = entity.optionC;
                        txtSingleOption4.Text = entity.optionD;
                        txtSingleOption5.Text = entity.optionE;
                        txtSingleOption6.Text = entity.optionF;
                        rdbSingleA.Checked = strKey == "A" ;
                        rdbSingleB.Checked = strKey == "B";
                        rdbSingleC.Checked = strKey == "C";
                        rdbSingleD.Checked = strKey == "D";
                        rdbSingleE.Checked = strKey == "E";
                        rdbSingleF.Checked = strKey == "F";
                        break;
                    case "2":
                        txtMultiOption1.Text = entity.optionA;
                        txtMultiOption2.Text = entity.optionB;
                        txtMultiOption3.Text = entity.optionC;
                        txtMultiOption4.Text = entity.optionD;
                        txtMultiOption5.Text = entity.optionE;
                        txtMultiOption6.Text = entity.optionF;
                        // Each box is checked when its letter appears anywhere in the key, so
                        // order does not matter: "CA" checks A and C.
                        rdbMultiAnswerA.Checked = strKey.IndexOf('A') > -1;
                        rdbMultiAnswerB.Checked = strKey.IndexOf('B') > -1;
                        rdbMultiAnswerC.Checked = strKey.IndexOf('C') > -1;
                        rdbMultiAnswerD.Checked = strKey.IndexOf('D') > -1;
                        rdbMultiAnswerE.Checked = strKey.IndexOf('E') > -1;
                        rdbMultiAnswerF.Checked = strKey.IndexOf('F') > -1;
                        break;
                    case "3":                        

                        if (strKey == "对" || strKey =="1")
                        {
                            rdbJudgeAnswerYes.Checked = true;
                        }
                        else
                        {
                            rdbJudgeAnswerNo.Checked = true;
                        }
                        break;
                    case "4":
                        // Each '|'-separated part fills one buffer slot: "x#y|z" gives blank 1
                        // "x#y" and blank 2 "z". ResetUI has set idx to 0, so slots 0 to 5 go
                        // straight into the boxes.
                        answers = entity.Key.Split('|');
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
                        // optionA "1" ticks the answer-order checkbox; any other value clears it.
                        chkAnswerOrderOption.Checked = entity.optionA == "1";
                        break;
                    case "5":
                        // Operation steps are read separately by store and question id and
                        // appended to OprateStepCollection, which ResetUI has just emptied.
                        dt = store.getOprateStepByQuestId(entity.StoreId, entity.questionID);
                        entity.AddOprateStep(dt);
                        // The question's own operation type is shown; once steps exist, it is
                        // locked.
                        ucOprate1.SetOprateType(entity.optionA);
                        ucOprate1.SetOprateTypeEnable(entity.OprateStepCollection.Count == 0);
                        break;
                    case "6":
                        txtApply.Text = entity.Key;
                        chkAnswerOrderOption.Checked = entity.optionA == "1";
                        break;
                    case "7":
                        // optionA holds the time limit in seconds; the panel label says 0 means no
                        // limit.
                        numInputTime.Value = Func.ConvertToDecimal(entity.optionA);
                        break;
                    default:
                        break;
                }
                // The stem is bound last, after ResetUI has cleared the editor.
                ucEditor1.BindDescript(entity);
            }
            catch
            {
            }

        }
        #endregion

        /// <summary>
        /// Fills the knowledge point combo from the store's DM/MC table and puts a "(无)" row with
        /// an empty code on top, so choosing it makes getKownPoint return "". AcceptChanges marks
        /// the inserted row as unchanged instead of added.
        /// </summary>
        private void BindKownPoint()
        {
            DataTable dt = store.ReadStoreKownPoint(StoreId);
            DataRow dr = dt.NewRow();
            dr["DM"] = "";
            dr["MC"] = "(无)";
            dt.Rows.InsertAt(dr, 0);
            dt.AcceptChanges();

            cmbKownPoint.ComboBox.DisplayMember = "MC";
            cmbKownPoint.ComboBox.ValueMember = "DM";
            cmbKownPoint.ComboBox.DataSource = dt;
        }

        #region cmbQuesType_SelectedIndexChanged
        /// <summary>
        /// Swaps the answer panel. The control in row 1 of tblPnlAnswerEditor is removed, and the
        /// panel for the selected type is added there and docked to fill. The notice label and
        /// order checkbox are hidden first and shown again only for types "4" and "6". The editor
        /// is reset on every change.
        /// </summary>
        private void cmbQuesType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblFillNotice.Visible = chkAnswerOrderOption.Visible = false;
            // The row holds the panel placed by the previous call (pnlSingleAnswer at start), so
            // only one answer panel occupies it at a time.
            tblPnlAnswerEditor.Controls.Remove(tblPnlAnswerEditor.GetControlFromPosition(0, 1));

            lblImageFile.Visible = true;
           
            lblAnswerTitle.Text = "选项及答案";
            ucEditor1.Reset();

            string strQuesType = cmbQuesType.ComboBox.SelectedValue.ToString();

            if (strQuesType == "1")
            {
                tblPnlAnswerEditor.Controls.Add(pnlSingleAnswer, 0, 1);
                pnlSingleAnswer.Dock = DockStyle.Fill;
            }
            else if (strQuesType == "2")
            {
                tblPnlAnswerEditor.Controls.Add(pnlMultiAnswer, 0, 1);
                pnlMultiAnswer.Dock = DockStyle.Fill;
            }
            else if (strQuesType == "3")
            {
                tblPnlAnswerEditor.Controls.Add(pnlJudgeAnswer, 0, 1);
                pnlJudgeAnswer.Dock = DockStyle.Fill;
            }
            else if (strQuesType == "4")
            {
                tblPnlAnswerEditor.Controls.Add(pnlBlankAnswer, 0, 1);

                lblFillNotice.Text = "(每空中有多个可选答案时请以“#”分隔)";
                lblFillNotice.Visible = chkAnswerOrderOption.Visible = true;

                pnlBlankAnswer.Dock = DockStyle.Fill;
            }
            else if (strQuesType == "5")
            {
                tblPnlAnswerEditor.Controls.Add(pnlOprate, 0, 1);

                pnlOprate.Dock = DockStyle.Fill;

                // Operation questions load the operation configuration and show the step list in
                // the editor.
                ucOprate1.LoadConfigXml();

                ucEditor1.SetStepControlShow(true);
              

            }

            else if (strQuesType == "6")
            {
                tblPnlAnswerEditor.Controls.Add(pnlApply, 0, 1);

                lblFillNotice.Text = "关键字之间请以‘|’号分隔。";
                lblFillNotice.Visible = chkAnswerOrderOption.Visible = true;

                pnlApply.Dock = DockStyle.Fill;


            }
            else if (strQuesType == "7")
            {
                tblPnlAnswerEditor.Controls.Add(pnlInput, 0, 1);
                pnlInput.Dock = DockStyle.Fill;
            }
        }
        #endregion

        #region 重置UI
        /// <summary>
        /// Clears the question id (the next save adds a question), every answer panel, the step
        /// collection and the blank buffer, whatever the current type. The question type,
        /// knowledge point and difficulty are kept.
        /// </summary>
        private void ResetUI()
        {
            QuestionId = "";
            ucEditor1.Clear();
            txtMaterialFile.Clear();

            txtApply.Clear();
            ResetContainer(pnlBlankAnswer);
            ResetContainer(pnlMultiAnswer);
            ResetContainer(pnlSingleAnswer);            

            ucOprate1.InitialOprateUI();

            // Clears the steps of the current entity object itself; after a successful add, the
            // entity then passed to doRefresh has already lost its steps here.
            question.OprateStepCollection.Clear();

            for (int i = 0; i < arrBlank.Length; i++)
                arrBlank[i] = "";
            // The blanks go back to the first page, so the boxes and labels show slots 1 to 6.
            idx = 0;
            showBlankText();
        }

        /// <summary>
        /// Empties every TextBox and unchecks every CheckBox placed directly in pnl. RadioButtons
        /// are not CheckBoxes, so single-choice selections are kept.
        /// </summary>
        private void ResetContainer(Panel pnl)
        {
            foreach (Control item in pnl.Controls)
            {
                if (item is TextBox)
                    item.Text = "";
                else if (item is CheckBox)
                    ((CheckBox)item).Checked = false;
            }
        }
        #endregion
        #region 保存|btnSave_Click
        /// <summary>
        /// Saves only when the stem has non-blank text. Common fields are copied first, then the
        /// switch writes the type's answers into Key and optionA. The attachment is uploaded after
        /// the database write. Only a successful upload after an add clears the form; a failed
        /// upload keeps QuestionId, so saving again updates the same question and retries the
        /// upload. Any exception is shown in a message box.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (ucEditor1.Text.Trim() != string.Empty)
                {
                    bool isOk = false;
     
                    question.questionType = cmbQuesType.ComboBox.SelectedValue.ToString();
                    question.questionDescript = ucEditor1.Content;
                    question.questionContent = ucEditor1.Rtf;
                    question.imageFile = txtMaterialFile.Text;
                    question.easyLevel = GetEasyLevel();
                    question.knowPoint = getKownPoint();

                    question.Analytic = txtAnalytic.Text;

                    switch (question.questionType)
                    {
                        case "1":
                            question.optionA = txtSingleOption1.Text;
                            question.optionB = txtSingleOption2.Text;
                            question.optionC = txtSingleOption3.Text;
                            question.optionD = txtSingleOption4.Text;
                            question.optionE = txtSingleOption5.Text;
                            question.optionF = txtSingleOption6.Text;
                            // The first checked radio in the order A to F wins; if none is
                            // checked, Key keeps its earlier value.
                            if (rdbSingleA.Checked)
                                question.Key = "A";
                            else if (rdbSingleB.Checked)
                                question.Key = "B";
                            else if (rdbSingleC.Checked)
                                question.Key = "C";
                            else if (rdbSingleD.Checked)
                                question.Key = "D";
                            else if (rdbSingleE.Checked)
                                question.Key = "E";
                            else if (rdbSingleF.Checked)
                                question.Key = "F";

                            break;
                        case "2":
                            question.optionA = txtMultiOption1.Text;
                            question.optionB = txtMultiOption2.Text;
                            question.optionC = txtMultiOption3.Text;
                            question.optionD = txtMultiOption4.Text;
                            question.optionE = txtMultiOption5.Text;
                            question.optionF = txtMultiOption6.Text;
                            // Letters are appended in A to F order, so checking F and B gives
                            // "BF"; nothing checked gives "".
                            question.Key = rdbMultiAnswerA.Checked ? "A" : "";
                            if (rdbMultiAnswerB.Checked)
                                question.Key += "B";
                            if (rdbMultiAnswerC.Checked)
                                question.Key += "C";
                            if (rdbMultiAnswerD.Checked)
                                question.Key += "D";
                            if (rdbMultiAnswerE.Checked)
                                question.Key += "E";
                            if (rdbMultiAnswerF.Checked)
                                question.Key += "F";
                            break;
                        case "3":
                            if (rdbJudgeAnswerYes.Checked)
                                question.Key = "对";
                            else
                                question.Key = "错";
                            break;
                        case "4":
                            string key = "";
                            // Copies the visible page into arrBlank first; otherwise edits on the
                            // current page would be missed.
                            pushBlankValueToBuffer();
                            // Joining stops at the first empty slot: slots "a", "b", "", "c" give
                            // "a|b|", trimmed to "a|b".
                            foreach (string item in arrBlank)
                            {
                                if (item == string.Empty)
                                    break;
                                key += item + "|";
                            }
                            question.Key = Func.ToDBC(key.TrimEnd('|'));
                            // "1" when the answer-order checkbox is ticked; BindQuestion reads it
                            // back the same way.
                            question.optionA = chkAnswerOrderOption.Checked ? "1" : "0";
                            break;
                        case "6":
                            question.optionA = chkAnswerOrderOption.Checked ? "1" : "0";
                            question.Key = Func.ToDBC(txtApply.Text);
                            break;
                        case "5":
                            // Steps are not written here; only the operation type goes into
                            // optionA.
                            question.optionA = ucOprate1.OprateType;
                            break;

                        case "7":
                            question.optionA = numInputTime.Value.ToString();
                            break;

                        default:
                            break;
                    }
                    // No QuestionId means the question has not been stored yet. After an add, the
                    // returned id is kept so later saves update it, until ResetUI clears the form
                    // for the next question.
                    if (string.IsNullOrEmpty(QuestionId))
                    {
                         string id = store.AddQuestion(StoreId, question);
                        if (!string.IsNullOrEmpty(id))
                        {
                            QuestionId = id;

                            bool bUpload = uploadMaterial(question.imageFile);

                            if (!bUpload)                            
                                ucMsg1.Show("附件上传失败，请重新保存。",2);                            
                            else
                            {
                                ucMsg1.Show("保存成功。");
                                ResetUI();
                            }

                            doRefresh(question);

                            IsAdded = true;

                            // Once the form is cleared, the next question starts from a fresh
                            // entity and carries none of this one's fields.
                            if (QuestionId == "")
                                question = new QuestionEntity();
                        }
                    }
                    else
                    {
                        // If UpdateQuestion returns false, there is no upload, no message and no
                        // doRefresh.
                        question.questionID = QuestionId;        //题干ID
                        isOk = store.UpdateQuestion(StoreId, question);
                      
                        if (isOk)
                        {
                            bool bUpload = uploadMaterial(question.imageFile);
                            if (!bUpload)
                                ucMsg1.Show("附件上传失败，请重新保存。",2);
                            else
                            {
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
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Uploads only when fileName is a rooted path, which is what btnBrowse puts in the box; a
        /// name that is not rooted needs no upload and counts as success. The file is sent to
        /// \Material\Store_{StoreId}\ under its own file name, and only a reply of exactly "OK"
        /// counts as success. Any exception closes the message and returns false.
        /// </summary>
        private bool uploadMaterial(string fileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName) && Path.IsPathRooted(fileName))
                {
                    ucMsg1.ShowMsg("正在上传附件...",99);
                   string res= RequestHandler.SendFile(fileName, string.Format("\\Material\\Store_{0}\\{1}", StoreId, Path.GetFileName(fileName)));
                    ucMsg1.CloseMsg();

                    return res == "OK";
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                ucMsg1.CloseMsg();
                return false;
            }
        }

        #region 获取知识点
        /// <summary>
        /// Empty when nothing is selected; the "(无)" row also gives "".
        /// </summary>
        private string getKownPoint()
        {
            return cmbKownPoint.ComboBox.SelectedValue!=null?cmbKownPoint.ComboBox.SelectedValue.ToString():"";
        }
        #endregion

        /// <summary>
        /// The combo index is the level: "0" 易, "1" 中, "2" 难, and "-1" when nothing is selected.
        /// SetEasyLevelToUI maps the code back to the index.
        /// </summary>
        private string GetEasyLevel()
        {
            return cmbEasyLevel.SelectedIndex.ToString();
        }
        private void SetEasyLevelToUI(string levelCode)
        {
          cmbEasyLevel.SelectedIndex= Func.ConvertToInt32(levelCode);
        }
        #region 向前翻页
        /// <summary>
        /// Saves the visible page and moves back six slots; on the first page (idx 0) nothing
        /// happens.
        /// </summary>
        private void btnBlankUp_Click(object sender, EventArgs e)
        {
            if (idx > 0)
            {
                pushBlankValueToBuffer();
                idx = idx - 6;

                showBlankText();
            }
        }
        #endregion

        #region 向后翻页
        /// <summary>
        /// Saves the visible page and moves forward six slots. The idx &lt; 53 guard stops at idx
        /// 54, the last page, whose slots 54 to 59 end at the buffer's last index.
        /// </summary>
        private void btnBlankDown_Click(object sender, EventArgs e)
        {
            if (idx < 53)
            {

                pushBlankValueToBuffer();
                idx = idx + 6;
                showBlankText();
            }
        }
        #endregion

        /// <summary>
        /// Copies the six boxes into slots idx to idx+5; it has to run before idx changes, or the
        /// page's edits are lost.
        /// </summary>
        private void pushBlankValueToBuffer()
        {
            arrBlank[idx] = txtBlankAnswer1.Text;
            arrBlank[idx + 1] = txtBlankAnswer2.Text;
            arrBlank[idx + 2] = txtBlankAnswer3.Text;
            arrBlank[idx + 3] = txtBlankAnswer4.Text;
            arrBlank[idx + 4] = txtBlankAnswer5.Text;
            arrBlank[idx + 5] = txtBlankAnswer6.Text;
        }

        /// <summary>
        /// Labels and boxes follow idx: with idx 6 the labels read 第7空 to 第12空 and the boxes show
        /// slots 6 to 11.
        /// </summary>
        private void showBlankText()
        {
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
        #region 题干文本变化处理
        private void rtxtQuestionText_TextChanged(object sender, EventArgs e)
        {
            btnSave.Enabled = ucEditor1.Text.Trim() != "";
        }

        /// <summary>
        /// DialogResult is set only when an add succeeded; otherwise it keeps the value the close
        /// left it with.
        /// </summary>
        private void DlgQuesEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsAdded)
                this.DialogResult = DialogResult.OK;
            
        }
        #endregion

        #region 文件浏览
        /// <summary>
        /// Lets the user pick a local file. Its full path goes into the box, which later makes
        /// uploadMaterial send it, and the open button is enabled.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdMaterial = new OpenFileDialog();
            ofdMaterial.Filter = "所有文件|*.*|word文档(*.doc)|*.doc;*.rtf|excel文档(*.xls)|*.xls|音频文件(*.wma,*.wav,*.mp3)|*.wma;*.wav;*.mp3|视频文件（*.wmv,*.avi,*.mp3,*.mp4）|*.wmv;*.avi;*.mp3;*.mp4";
            if (ofdMaterial.ShowDialog() == DialogResult.OK)
            {
                txtMaterialFile.Text = ofdMaterial.FileName;
                btnOpen.Enabled = true;
            }
        }
        #endregion

        #region 文件打开
        /// <summary>
        /// Opens the attachment with the program associated with it, and only when the path names
        /// an existing file.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtMaterialFile.Text))
            {
                try
                {
                    System.Diagnostics.Process.Start(txtMaterialFile.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "打开失败");
                }
            }
        }
        #endregion

        #region 知识点设置
        /// <summary>
        /// Opens the knowledge point editor for this store and reloads the combo when it returns
        /// OK; if it fails to open, a warning is shown.
        /// </summary>
        private void btnSetKownPoint_Click(object sender, EventArgs e)
        {
            try
            {
                DlgKownPointSet frm = new DlgKownPointSet(StoreId);
              if( frm .ShowDialog()== DialogResult.OK)
                {
                    BindKownPoint();
                }
            }
            catch 
            {
                MessageCenter.Exclamation("抱歉，知识点编辑器打开失败。");
            }  

        }
        #endregion

        private void btnPrev_Click(object sender, EventArgs e)
        {
            doMovePrev();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            doMoveNext();
        }

        /// <summary>
        /// The step is shown only when the entity accepts it; its control is numbered with the new
        /// count, so the third step accepted gets 3.
        /// </summary>
        private void ucOprate1_StepAdded()
        {
            if (question.AddOprateStep(ucOprate1.StepEntity))
                ucEditor1.AddStepControl(question.OprateStepCollection.Count, ucOprate1.StepEntity);
        }

        /// <summary>
        /// Updates the character count and recomputes the time limit on every stem change, through
        /// the same handler as the auto checkbox.
        /// </summary>
        private void ucEditor1_TextChanged(object sender, EventArgs e)
        {
            lblChrCount.Text = "共 " + ucEditor1.Text.Length.ToString() + " 字";

            chkAutoGen_CheckedChanged(1, new EventArgs());
        }

        /// <summary>
        /// When auto is ticked, sets the time limit from stem length and difficulty: index 0 or
        /// none gives length × 1.5, index 1 gives length, index 2 gives length / 1.5. For 100
        /// characters that is 150, 100 and 66. A result above the control's maximum of 10000 makes
        /// the Value setter throw; the error is ignored and the old value stays.
        /// </summary>
        private void chkAutoGen_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAutoGen.Checked)
                {
                    int charCount = ucEditor1.Text.Length;

                    if (cmbEasyLevel.ComboBox.SelectedIndex <=0)
                    {
                        numInputTime.Value = (int)(charCount * 1.5);
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 1)
                    {
                        numInputTime.Value = charCount;
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 2)
                    {
                        numInputTime.Value = (int)(charCount / 1.5);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Form-wide shortcuts, received because KeyPreview is on: Ctrl+S saves (Control alone,
        /// with no other modifier), and PgUp and PgDn raise the move events.
        /// </summary>
        private void DlgQuesEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode== Keys.S)
            {
                btnSave_Click(sender, new EventArgs());
            }
            else if (e.KeyCode == Keys.PageUp)
            {
                this.doMovePrev();
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                this.doMoveNext();
            }
        }

        /// <summary>
        /// Unlike a successful add, the entity object is not replaced here, so the next save fills
        /// and adds the same object that was bound before.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetUI();
        }
    }
}
