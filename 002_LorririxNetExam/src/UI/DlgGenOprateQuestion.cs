/*
 * Edits an operation question held in qe, set up by the kind code in qe.knowPoint ("0" text
 * typing, "1" Windows, "2" Word, "3" Excel, "4" PowerPoint, "5" Access, "6" Internet). When the
 * form loads, InitialUI calls PanelShow to load the type table from an XML file through
 * OprateStepBll, then fills the combo boxes and writes the intro text. Choosing a combo item puts
 * an input panel into gbOprateStepPanel. btnStepAdd reads that panel through AddStep,
 * PowerpointStepAdd or AccessStepAdd and appends OprateStepEntity items to
 * qe.OprateStepCollection. The add methods share iStep, stepFailed and stageStepCounts with
 * btnDel_Click, which removes entries again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Lorririx.NetExam.BLL.QuestionStore;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UC;
using Lorririx.NetExam.UC.PowerpointPanel;
using Lorririx.NetExam.UC.AccessPanel;
using Lorririx.API.Common;
using System.Text;
using System.Diagnostics;

namespace Lorririx.NetExam.UI
{
    public partial class DlgGenOprateQuestion : System.Windows.Forms.Form
    {
        /// <summary>
        /// The question being edited. The form writes questionContent, OprateStepCollection,
        /// easyLevel and optionA into it. The Load handler reads qe.knowPoint, so qe must be
        /// non-null before the form is shown.
        /// </summary>
        Lorririx.NetExam.BLL.QuestionEntity qe;
        /// <summary>
        /// 操作步骤Bll类
        /// </summary>
        private OprateStepBll stepBll;
        /// <summary>
        /// 类别表
        /// </summary>
        private DataTable tblType;
        /// <summary>
        /// PPT各分区数基础类
        /// </summary>
        private PPTStep1 sp1;
        /// <summary>
        /// sp1 to sp4 are created only for knowPoint "4". The combo handler swaps the same
        /// instances in and out of gbOprateStepPanel, so values typed on one stage survive while
        /// the user moves between stages.
        /// </summary>
        private PPTStep2 sp2;
        /// <summary>
        /// PowerpointStepAdd reads sp2's radio buttons while handling stage two and uses them to
        /// show or hide sp3's colour options.
        /// </summary>
        private PPTStep3 sp3;
        /// <summary>
        /// sp4's checked options decide both the stage-four steps and whether btnStepAdd is
        /// disabled afterwards.
        /// </summary>
        private PPTStep4 sp4;
        /// <summary>
        /// Access各分区数基础类
        /// </summary>
        private AccessStep1 sa1;
        /// <summary>
        /// sa1 to sa4 are created only for knowPoint "5" and are reused across stage changes in the
        /// same way as the PowerPoint panels.
        /// </summary>
        private AccessStep2 sa2;
        /// <summary>
        /// The stage-two Access panel. AccessStepAdd reads only its code and the description built
        /// from it.
        /// </summary>
        private AccessStep3 sa3;
        /// <summary>
        /// AccessStepAdd reads the field list in sa3 to build the table that it then assigns to
        /// sa4.TblData.
        /// </summary>
        private AccessStep4 sa4;
        #region Ctor
        /// <summary>
        /// 窗体构造函数
        /// </summary>
        public DlgGenOprateQuestion()
        {
            // This constructor leaves qe null, yet the Load handler dereferences qe. A form built
            // this way needs qe assigned before it is shown.
            InitializeComponent();
        }

        /// <summary>
        /// 窗体构造函数
        /// </summary>
        /// <param name="_qe">试题实体</param>
        public DlgGenOprateQuestion(QuestionEntity _qe)
        {
            // The question is stored before the controls are built. Only the Load handler reads
            // it, and that runs later, when the form is shown.
            qe = _qe;
            InitializeComponent();
        }
        #endregion

        private void DlgGenOprateQuestion_Load(object sender, System.EventArgs e)
        {
            // Load runs InitialUI once. btnDel_Click and btnQuestionAdd_Click call InitialUI again
            // to reset the editor.
            InitialUI();
        }

        /// <summary>
        /// Resets the editor for the current kind. Every call overwrites qe.questionContent with
        /// the intro text, reloads tblType, and rebinds the step combo. Setting SelectedIndex to 0
        /// while rebinding raises SelectedIndexChanged, and that handler loads the first input
        /// panel. If knowPoint matches no case, only the panel setup and the preview text are
        /// applied.
        /// </summary>
        private void InitialUI()
        {
            // This must run before the switch, because the Windows, Excel and Internet cases bind
            // the combo from the tblType it loads.
            PanelShow(qe.knowPoint);
            this.KeyPreview = true;
            #region 初始化界面
            //从类别子表中获取类别
            switch (qe.knowPoint)
            {
                // Windows: the combo lists the text column of every row in the type table. Each
                // item later becomes an ID through GetCode.
                case "1":	//Window操作
                    qe.questionContent = "这是一道Windows操作题,操作步骤如下：";
                    pnlSelectFile.Visible = false;
                    BindComboBox(tblType, cbOprateStepType,"text");
                    break;
                // Word: step entry stays closed until btnSelectFile picks a material file and
                // reopens it.
                case "2":	//Word操作
                    qe.questionContent = "这是一道Word操作题，请您先选择Word素材文档。";
                    Func.CloseControls(plOprateStep,btnDel,btnQuestionAdd,btnStepAdd);    //关闭步骤录入
                    // These six labels are not looked up in the table. Their index chooses an ID
                    // range in cbOprateStepType_SelectedIndexChanged. Index 0, for example, fills
                    // the second combo with IDs "21" to "210".
                    BindComboBox(cbOprateStepType, "字体格式", "段落格式", "页眉页脚、页码", "文档编辑", "字体效果", "页面设置");
                    break;
                // Excel: like Word, step entry waits for a material file, but the step types come
                // straight from the type table.
                case "3":	//Excel操作
                    qe.questionContent = "这是一道Excel操作题，请您先选择Excel素材文档。";
                    Func.CloseControls(plOprateStep, btnDel, btnQuestionAdd, btnStepAdd);    //关闭步骤录入
                    BindComboBox(tblType, cbOprateStepType, "text");
                    cbOprateStepType.Width = 150;
                    break;
                // PowerPoint: no material file. The four stages are entered in a fixed order.
                case "4":	//PowerPoint操作
                    qe.questionContent = "这是一道Powerpoint操作题,操作步骤如下：";
                    pnlSelectFile.Visible = false;
                    cbOprateStepType.Width = 250;
                    btnStepAdd.Enabled = true;
                    // PowerpointStepAdd compares the current panel's Text against these same
                    // strings, "40" to "43", to tell the stages apart.
                    sp1 = new PPTStep1("40");
                    sp2 = new PPTStep2("41");
                    sp3 = new PPTStep3("42");
                    sp4 = new PPTStep4("43");
                    BindComboBox(cbOprateStepType, "第一步，创建演示文稿", "第二步，插入对象(文本框或艺术字)", "第三步，设置对象(动画或边框颜色)", "第四步，设置幻灯片属性");
                    // The user cannot pick a stage. PowerpointStepAdd moves the combo forward and
                    // btnDel_Click moves it back.
                    cbOprateStepType.Enabled = false;
                    break;
                case "5":   //Access操作
                    qe.questionContent = "这是一道Access操作题,操作步骤如下：";
                    pnlSelectFile.Visible = false;
                    cbOprateStepType.Width = 150;
                    btnStepAdd.Enabled = true;
                    // The Access stage panels. AccessStepAdd matches the panel Text against "50"
                    // to "53".
                    sa1 = new AccessStep1("50");
                    sa2 = new AccessStep2("51");
                    sa3 = new AccessStep3("52");
                    sa4 = new AccessStep4("53");
                    BindComboBox(cbOprateStepType, "第一步，创建数据库文件", "第二步，创建表", "第三步，创建字段", "第四步，录入数据");
                    // As with PowerPoint, only the add and undo buttons change the stage.
                    cbOprateStepType.Enabled = false;
                    cbOprateStepType.Width = 200;
                    break;
                // Internet: like Windows, the step types are bound from the type table and no file
                // is needed.
                case "6":   //Internet操作
                    qe.questionContent = "这是一道Internet操作题,操作步骤如下：";
                    pnlSelectFile.Visible = false;
                    BindComboBox(tblType, cbOprateStepType, "text");
                    cbOprateStepType.Width = 300;
                    break;
                // Typing: step buttons are disabled and both combos hidden. Choosing a .txt file
                // reopens only the finish button.
                case "0":   //键盘输入
                    qe.questionContent = "这是一道文字录入题,范文内容如下：\n";
                    Func.CloseControls(btnStepAdd, btnDel, btnQuestionAdd);    //关闭步骤录入
                    Func.ControlsNoVisible(cbOprateStepType,cbOprateStepType2);
                    break;
            }
            #endregion
            // The preview shows the intro text that the chosen case just set.
            rtxtBrowse.Text = qe.questionContent;
        }

        #region 窗体帮助函数
        /// <summary>
        /// Adds the named column of every row as trimmed text. If the table has no rows, nothing is
        /// added and setting SelectedIndex to 0 throws.
        /// </summary>
        private void BindComboBox(DataTable dt, ComboBox cb, string bindColName)
        {
            cb.Items.Clear();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    cb.Items.Add(dr[bindColName].ToString().Trim());
                }
                cb.SelectedIndex = 0;
            }
            else
            {
                // With no type table for this kind, the form shows an error and disposes itself.
                MessageBox.Show("暂时未有控件支持", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Dispose();
            }
        }

        /// <summary>
        /// Binds fixed labels in the given order. Setting SelectedIndex to 0 raises
        /// SelectedIndexChanged, which loads the panel for the first label.
        /// </summary>
        private void BindComboBox(ComboBox cb,params string[] items)
        {
            cb.Items.Clear();
            for (int i = 0; i < items.Length; i++)
            {
                cb.Items.Add(items[i]);
            }
            cb.SelectedIndex = 0;          
        }

        /// <summary>
        /// Makes the step panel visible and hides the second combo, which only Word's handler shows
        /// again. It also rebuilds stepBll and tblType for the given kind, so each call rereads the
        /// XML file.
        /// </summary>
        private void PanelShow(string knowPoint)
        {
            plOprateStep.Show();
            plOprateStep.Visible = true;
            plOprateStep.BringToFront();
            cbOprateStepType2.Visible = false;
            // The XML file is looked up directly under SysEnv.AppPath.
            stepBll = new OprateStepBll(SysEnv.AppPath + @"\OpratQuestionDynPanle.xml");   //Bll类
            tblType = stepBll.Gettype(knowPoint);      //从表类型表中获取表类型tblType > 
        }

        /// <summary>
        /// 打开导入题目文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, System.EventArgs e)
        {
            // Only Word ("2"), Excel ("3") and typing ("0") open a file dialog. For any other kind
            // this click does nothing.
            OpenFileDialog opdlg = new OpenFileDialog();
            if (qe.knowPoint == "2")    //Word操作
            {
                opdlg.Filter = "Word 标准文档|*.doc";
                if (opdlg.ShowDialog() == DialogResult.OK)
                {
                    txtMaterialFile.Text = opdlg.FileName.Trim();
                    // Picking a file reopens the step controls that InitialUI closed for Word.
                    Func.OpenControls(plOprateStep, btnDel,btnQuestionAdd,btnStepAdd);
                    // Takes the part after the last backslash. For "C:\exam\a.doc", LastIndexOf
                    // gives 7, so Substring(8, 13 - 7 - 1 = 5) returns "a.doc". A path with no
                    // backslash is kept whole.
                    string fileName = txtMaterialFile.Text.Substring(txtMaterialFile.Text.LastIndexOf(@"\") + 1, txtMaterialFile.Text.Length - txtMaterialFile.Text.LastIndexOf(@"\") - 1);
                    qe.questionContent = "这是一道Word操作题，操作步骤如下：";
                    OprateStepEntity openFileStep = new OprateStepEntity();
                    // The ID is the kind followed by "0", so Word gives "20" and Excel gives "30".
                    // btnQuestionAdd_Click marks exactly these two IDs as not scored.
                    openFileStep.OprateStepID = qe.knowPoint + "0";
                    openFileStep.StepDescript = "打开题目文件夹下的 [" + fileName + "] 文件";
                    // Para1 keeps only the file name, not the folder it was chosen from.
                    openFileStep.Para1 = fileName;
                    // A later pick replaces the open-file step of the earlier one, so the question
                    // opens one file.
                    int old = qe.OprateStepCollection.FindIndex(delegate(OprateStepEntity step) { return step.OprateStepID == openFileStep.OprateStepID; });
                    if (old >= 0) qe.OprateStepCollection[old] = openFileStep; else qe.OprateStepCollection.Add(openFileStep);
                }
            }
            else if (qe.knowPoint == "3")  //Excel表格
            {
                // Excel mirrors the Word branch, with a .xls filter and the "30" step ID.
                opdlg.Filter = "Exce 标准文档|*.xls";
                if (opdlg.ShowDialog() == DialogResult.OK)
                {
                    txtMaterialFile.Text = opdlg.FileName.Trim();
                    // The same file-name extraction as the Word branch.
                    string fileName = txtMaterialFile.Text.Substring(txtMaterialFile.Text.LastIndexOf(@"\") + 1, txtMaterialFile.Text.Length - txtMaterialFile.Text.LastIndexOf(@"\") - 1);
                    Func.OpenControls(plOprateStep, btnDel, btnQuestionAdd, btnStepAdd);
                    qe.questionContent = "这是一道Excel操作题，操作步骤如下：";
                    OprateStepEntity openFileStep = new OprateStepEntity();
                    openFileStep.OprateStepID = qe.knowPoint + "0";
                    openFileStep.StepDescript = "打开题目文件夹下的 [" + fileName + "] 文件";
                    openFileStep.Para1 = fileName;
                    int old = qe.OprateStepCollection.FindIndex(delegate(OprateStepEntity step) { return step.OprateStepID == openFileStep.OprateStepID; });
                    // A new pick replaces the earlier "30" entry, so the question keeps a single
                    // Excel open-file step.
                    if (old >= 0) qe.OprateStepCollection[old] = openFileStep; else qe.OprateStepCollection.Add(openFileStep);
                }
            }
            else if (qe.knowPoint == "0")    //文字录入题
            {
                // Typing questions take plain text files.
                opdlg.Filter = "文本文档|*.txt";
                if (opdlg.ShowDialog() == DialogResult.OK)
                {
                    txtMaterialFile.Text = opdlg.FileName.Trim();
                    // Only the finish button is enabled. Typing questions have no steps.
                    Func.OpenControls(btnQuestionAdd);

                    // The file is decoded as GB2312, so a file saved in another encoding may read
                    // incorrectly.
                    StreamReader sr = new StreamReader(opdlg.FileName.Trim(), Encoding.GetEncoding("gb2312"));
                    string typingText = sr.ReadToEnd();
                    // The preview shows the raw text with its line breaks. The stored content is
                    // cleaned below.
                    rtxtBrowse.Text = "这是一道文字录入题，文字内容如下：\n" + typingText;
                    // Removes line breaks, backslashes and single quotes. For example,
                    // "ab\r\ncd's" becomes "abcds". The "\r\n" pairs go first, then any lone "\r"
                    // or "\n".
                    typingText = typingText.Replace("\r\n", "");
                    typingText = typingText.Replace("\r", "");
                    typingText = typingText.Replace("\n", "");
                    typingText = typingText.Replace("\\", "");
                    typingText = typingText.Replace("'", "");
                    qe.questionContent = typingText;
                    // The typing panel replaces whatever the step panel held. btnQuestionAdd_Click
                    // reads it back as Controls[0].
                    gbOprateStepPanel.Controls.Clear();
                    //得出文本长度
                    InputEasyLevel iel = new InputEasyLevel();
                    // The length is that of the cleaned text, so removed line breaks and quotes
                    // are not counted.
                    iel.iTextLength = typingText.Length;
                    // The panel starts from the question's current difficulty.
                    // btnQuestionAdd_Click copies the edited value back.
                    iel.EasyLevel = qe.easyLevel;
                    gbOprateStepPanel.Controls.Add(iel);
                }
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            // Only Word and Excel have a material file to open. The non-short-circuit | still
            // evaluates both comparisons.
            if(qe.knowPoint =="2" | qe.knowPoint=="3")
            {
                try
                {
                    // Opens the path in the text box with its associated program. An empty or
                    // missing path throws, and the empty catch ignores it.
                    Process.Start(txtMaterialFile.Text);
                }
                catch { }
            }

        }

        /// <summary>
        /// 根据需要 加载不同的操作类型面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOprateStepType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Dispatches by kind. Each branch ends with one panel in gbOprateStepPanel, except
            // Word, where the second combo's handler loads it.
            if (qe.knowPoint == "1")
            {
                //屏幕操作
                PanelShow(gbOprateStepPanel, stepBll, qe.knowPoint, cbOprateStepType);
            }
            else if (qe.knowPoint == "2")     //Word操作
            {
                // Word picks a category here and a concrete operation in cbOprateStepType2. The
                // panel is cleared until that second choice loads one.
                cbOprateStepType2.Visible = true;
                gbOprateStepPanel.Controls.Clear();
                // The range "ID (1,10)" expands to IDs "21" through "210", as BindComboBox
                // describes.
                if (cbOprateStepType.SelectedIndex == 0)   //字体格式
                    BindComboBox(tblType, cbOprateStepType2, "ID (1,10)", "text");
                else if (cbOprateStepType.SelectedIndex == 1)	//段落格式
                {
                    // Paragraph format combines two ID ranges. The first call clears and sets
                    // index 0, which fires the second combo's handler. The false call then appends
                    // without clearing.
                    BindComboBox(tblType, cbOprateStepType2, "ID (11,14)", "text");
                    // The index is already 0 here, so setting it again raises no second change
                    // event.
                    BindComboBox(tblType, cbOprateStepType2, "ID (52,59)", "text", false);
                }
                else if (cbOprateStepType.SelectedIndex == 2)	//页眉页脚、页码
                    BindComboBox(tblType, cbOprateStepType2, "ID (15,17)", "text");
                else if (cbOprateStepType.SelectedIndex == 3)	//文档编辑
                    BindComboBox(tblType, cbOprateStepType2, "ID (18,29)", "text");
                else if (cbOprateStepType.SelectedIndex == 4)	//字体效果
                    BindComboBox(tblType, cbOprateStepType2, "ID (30,41)", "text");
                else if (cbOprateStepType.SelectedIndex == 5)	//页面设置
                    BindComboBox(tblType, cbOprateStepType2, "ID (42,51)", "text");
                else if (cbOprateStepType.SelectedIndex == 6) //艺术字体
                    BindComboBox(tblType, cbOprateStepType2, "ID (1,10)", "text");
                else if (cbOprateStepType.SelectedIndex == 7)	//常用-剪贴画
                {
                    BindComboBox(tblType, cbOprateStepType2, "ID (11,14)", "text");
                    BindComboBox(tblType, cbOprateStepType2, "ID (52,59)", "text", false);
                }
            }
            else if (qe.knowPoint == "3")   //Excel操作
            {
                // Excel rebuilds the panel for the chosen type through the PanelShow overload,
                // which clears it as well.
                gbOprateStepPanel.Controls.Clear();
                PanelShow(gbOprateStepPanel, stepBll, qe.knowPoint, cbOprateStepType);
            }
            else if (qe.knowPoint == "6")   //Internet操作
            {
                // Internet works the same way as Excel.
                gbOprateStepPanel.Controls.Clear();
                PanelShow(gbOprateStepPanel, stepBll, qe.knowPoint, cbOprateStepType);
            }
            else if (qe.knowPoint == "4")     //PowerPoint操作
            {
                // The PowerPoint stages reuse the panels created in InitialUI instead of asking
                // stepBll for new ones.
                if (cbOprateStepType.SelectedIndex == 0)   //创建演示文稿
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp1);
                }
                else if (cbOprateStepType.SelectedIndex == 1)	//插入对象
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp2);
                }
                else if (cbOprateStepType.SelectedIndex == 2)	//设置对象
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp3);
                }
                else if (cbOprateStepType.SelectedIndex == 3)	//设置幻灯片属性
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp4);
                }
            }
            else if (qe.knowPoint.Trim() == "5")    //Access操作
            {
                // Access swaps its four stored panels the same way. This is the one kind whose
                // knowPoint is trimmed in this handler.
                if (cbOprateStepType.SelectedIndex == 0)	//创建数据库
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa1);
                }
                else if (cbOprateStepType.SelectedIndex == 1)	//创建表
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa2);
                }
                else if (cbOprateStepType.SelectedIndex == 2)	//创建字段
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa3);
                }
                else if (cbOprateStepType.SelectedIndex == 3)	//录入数据
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa4);
                }
            }

        }

        /// <summary>
        /// Puts into p the panel that stepBll builds for the kind and for the ID of the combo's
        /// selected text. The ID is found by matching the text column of tblType.
        /// </summary>
        private void PanelShow(Control p, OprateStepBll stepBll, string knowPoint, ComboBox cb)
        {
            p.Controls.Clear();
            p.Controls.Add(stepBll.GetPanel(knowPoint, GetCode((cb.SelectedItem as string).Trim()), p));
        }

        /// <summary>
        /// 获得操作类型ID
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bindColName"></param>
        /// <param name="selectStr"></param>
        /// <returns></returns>
        private string GetCode(DataTable dt, string bindColName, string selectStr)
        {
            // Returns the named column of the first row the filter matches. If no row matches,
            // indexing [0] throws.
            return dt.Select(selectStr)[0][bindColName].ToString().Trim();
        }
        private string GetCode(string text)
        {
            // Builds a filter such as text='字体格式' against tblType and returns that row's ID.
            return GetCode(tblType, "ID", "text='" + text.Trim() + "'");
        }

        /// <summary>
        /// selectStr has the form "Column (from,to)". For "ID (11,14)" with knowPoint "2", the
        /// column is ID, fromId is 11 and toId is 14. The filter then runs for ID='211' through ID='214',
        /// because the knowPoint is prefixed to each number. The combo box is cleared before the
        /// new items are added.
        /// </summary>
        private void BindComboBox(DataTable dt, ComboBox cb, string selectStr, string bindColName)
        {
            if (dt != null)
            {
                string SelectCol = selectStr.Substring(0, selectStr.IndexOf("(")).Trim();
                int fromId = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(") + 1, selectStr.IndexOf(",") - selectStr.IndexOf("(") - 1));
                int toId = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",") + 1, selectStr.IndexOf(")") - selectStr.IndexOf(",") - 1));
                cb.Items.Clear();

                // The kind is joined to each number as text, so for "2" and the range 1 to 10 the
                // IDs are "21", "22" and so on up to "210". Every row with a matching ID is added,
                // duplicates included.
                for (int i = fromId; i <= toId; i++)
                {
                    foreach (DataRow dr in dt.Select(SelectCol + "='" + qe.knowPoint.Trim() + i + "'"))
                    {
                        cb.Items.Add(dr[bindColName].ToString().Trim());
                    }
                }
                // If the range matched no rows, setting index 0 throws. The empty catch then
                // leaves the combo with no selection.
                try
                {
                    cb.SelectedIndex = 0;
                }
                catch { }
            }
            else
            {
                MessageBox.Show("暂时未有控件支持", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Dispose();
            }

        }

        /// <summary>
        /// The same as the overload above, except that IsClear false keeps the existing items and
        /// appends the new range after them.
        /// </summary>
        private void BindComboBox(DataTable dt, ComboBox cb, string selectStr, string bindColName, bool IsClear)
        {
            if (dt != null)
            {
                string SelectCol = selectStr.Substring(0, selectStr.IndexOf("(")).Trim();
                int fromId = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(") + 1, selectStr.IndexOf(",") - selectStr.IndexOf("(") - 1));
                int toId = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",") + 1, selectStr.IndexOf(")") - selectStr.IndexOf(",") - 1));
                if (IsClear)
                    cb.Items.Clear();
                // Walks the range in numeric order and appends each matching text after any items
                // kept from before.
                for (int i = fromId; i <= toId; i++)
                {
                    foreach (DataRow dr in dt.Select(SelectCol + "='" + qe.knowPoint.Trim() + i + "'"))
                    {
                        cb.Items.Add(dr[bindColName].ToString().Trim());
                    }
                }
                try
                {
                    // If items were kept, the index is usually already 0, so this raises no change
                    // event.
                    cb.SelectedIndex = 0;
                }
                catch { }
            }
            else
            {
                MessageBox.Show("暂时未有控件支持", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Dispose();
            }
        }

        /// <summary>
        /// Only Word uses the second combo. Its selected text is turned into an ID and the matching
        /// panel is loaded.
        /// </summary>
        private void cbOprateStepType2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (qe.knowPoint == "2")
            {
                PanelShow(gbOprateStepPanel, stepBll, "2", cbOprateStepType2);
            }
        }
        #endregion

        #region 步骤操作

        /// <summary>
        /// Resets iStep so that the AddStep call below counts as the first entry of this add, with
        /// no earlier entries to roll back.
        /// </summary>
        private void btnStepAdd_Click(object sender, System.EventArgs e)
        {
            iStep = 0;
            // Windows, Word, Excel and Internet add one automatic step from the panel in
            // gbOprateStepPanel. An empty panel adds nothing.
            if (qe.knowPoint.Trim() == "1")     //Window操作
            {
                OprateStepEntity me = new OprateStepEntity();
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    OprateStepControlWindows mc = new OprateStepControlWindows();
                    // The step ID comes from matching the first combo's text in tblType.
                    AddStep(true, ref me, mc, GetCode(cbOprateStepType.Text.Trim()), gbOprateStepPanel.Controls[0]);
                }
            }
            else if (qe.knowPoint.Trim() == "2")    //Word操作
            {
                OprateStepEntity me = new OprateStepEntity();
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    OprateStepControl mc = new OprateStepControl();
                    // For Word the concrete operation, and so the ID, comes from the second combo.
                    AddStep(true, ref me, mc, GetCode(cbOprateStepType2.Text.Trim()), gbOprateStepPanel.Controls[0]);
                }
            }
            else if (qe.knowPoint.Trim() == "3")    //Excel操作
            {
                OprateStepEntity me = new OprateStepEntity();
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    OprateStepControl mc = new OprateStepControl();
                    AddStep(true, ref me, mc, GetCode(cbOprateStepType.Text.Trim()), gbOprateStepPanel.Controls[0]);
                }
            }
            else if (qe.knowPoint.Trim() == "6")    //Internet操作
            {
                OprateStepEntity me = new OprateStepEntity();
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    OprateStepControl mc = new OprateStepControl();
                    AddStep(true, ref me, mc, GetCode(cbOprateStepType.Text.Trim()), gbOprateStepPanel.Controls[0]);
                }
            }
            else if (qe.knowPoint.Trim() == "4")     //PotwerPoint操作
            {
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    // PowerPoint and Access pass the current panel's Text ("40" to "43" or "50" to
                    // "53") so the stage method can pick its branch.
                    PowerpointStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(), gbOprateStepPanel.Controls[0]);
                }

            }
            else if (qe.knowPoint.Trim() == "5")     //Access操作
            {
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    AccessStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(), gbOprateStepPanel.Controls[0]);
                }
            }
        }
        /// <summary>
        /// Set by AddStep and AccessStepAdd. PowerpointStepAdd and AccessStepAdd read it to decide
        /// whether to move to the next stage. A stage that makes no AddStep call leaves the
        /// previous value in place.
        /// </summary>
        bool stepFailed = false;
        /// <summary>
        /// 操作步骤添加方法
        /// </summary>
        /// <param name="IsAuto">是否自动生成操作描述</param>
        /// <param name="me">操作步骤实体</param>
        /// <param name="mc">操作接口控件类</param>
        /// <param name="MC">操作类型</param>
        public void AddStep(bool IsAuto, ref OprateStepEntity me, IOprateStepControl mc, string MC, params Control[] con)
        {
            try
            {
                if (!IsAuto)
                {
                    if (iStep == 0)
                    {
                        me = new OprateStepEntity();
                        // Passes every control in con, such as a radio button and its value box,
                        // to build one description.
                        me.StepDescript = stepBll.GetOprateStepDescribe(mc, con);
                        if (mc.par != null)
                        {
                            // Splits on the en dash and drops the last piece. For "宋体–12–" the
                            // parts are "宋体", "12" and "", so param becomes ["宋体","12"]. If there
                            // is no dash, param is empty and the check passes with no Para set.
                            string[] parts = mc.par.Split('–');
                            string[] param = new string[parts.Length - 1];
                            for (int i = 0; i < param.Length; i++)
                            {
                                param[i] = parts[i];
                            }
                            if (AddParamsToOprateStep(me, param))
                            {
                                // The ID is set only on success. A rejected entry is never added.
                                me.OprateStepID = MC.Trim();
                                qe.OprateStepCollection.Add(me);
                                // The step is recorded only when every kept parameter is
                                // non-blank. Otherwise nothing is added, and stepFailed tells the caller
                                // to ask for input.
                                stepFailed = false;
                            }
                            else
                            {
                                stepFailed = true;
                            }
                        }
                        else
                        {
                            stepFailed = false;
                            me.OprateStepID = MC.Trim();
                            qe.OprateStepCollection.Add(me);
                        }
                    }
                    else
                    {
                        // This is a later call within the same stage add. Its handling matches the
                        // first-entry branch, apart from the rollback when it fails.
                        me = new OprateStepEntity();
                        me.StepDescript = stepBll.GetOprateStepDescribe(mc, con);
                        if (mc.par != null)
                        {
                            string[] parts = mc.par.Split('–');
                            string[] param = new string[parts.Length - 1];
                            for (int i = 0; i < param.Length; i++)
                            {
                                param[i] = parts[i];
                            }

                            if (AddParamsToOprateStep(me, param))
                            {
                                me.OprateStepID = MC.Trim();
                                qe.OprateStepCollection.Add(me);
                                stepFailed = false;
                            }
                            else
                            {
                                stepFailed = true;
                                // This branch runs when this is not the first entry of the current
                                // add. It withdraws the iStep entries already recorded, the last
                                // ones of the list, so a partly entered stage is not kept.
                                for (int i = 0; i < iStep; i++)
                                {
                                    // The failing entry itself was never added, so only the iStep
                                    // earlier entries are taken off the end.
                                    qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                                }
                            }

                        }
                        else
                        {
                            stepFailed = false;
                            me.OprateStepID = MC.Trim();
                            qe.OprateStepCollection.Add(me);
                        }
                    }
                }
                else
                {
                    if (iStep == 0)
                    {
                        me = new OprateStepEntity();
                        // The automatic path describes only the first control.
                        me.StepDescript = stepBll.GetOprateStepDescribe(con[0], mc);
                        // Removes line breaks and every space from the description.
                        me.StepDescript = me.StepDescript.Replace("\n", "");
                        me.StepDescript = me.StepDescript.Replace(" ", "");
                        if (mc.par != null)
                        {
                            string[] parts = mc.par.Split('–');
                            string[] param = new string[parts.Length - 1];
                            for (int i = 0; i < param.Length; i++)
                            {
                                param[i] = parts[i];
                            }

                            if (AddParamsToOprateStep(me, param))
                            {
                                me.OprateStepID = MC.Trim();
                                qe.OprateStepCollection.Add(me);
                                stepFailed = false;
                            }
                            else
                            {
                                stepFailed = true;
                            }
                        }
                        else
                        {
                            stepFailed = false;
                            me.OprateStepID = MC.Trim();
                            qe.OprateStepCollection.Add(me);
                        }
                    }
                    else
                    {
                        me = new OprateStepEntity();
                        me.StepDescript = stepBll.GetOprateStepDescribe(con[0], mc);
                        // Here the two characters backslash and n are removed, and only the ends
                        // are trimmed, so inner spaces stay.
                        me.StepDescript = me.StepDescript.Replace("\\n", "");
                        me.StepDescript = me.StepDescript.Trim();
                        if (mc.par != null)
                        {
                            string[] parts = mc.par.Split('–');
                            string[] param = new string[parts.Length - 1];
                            for (int i = 0; i < param.Length; i++)
                            {
                                param[i] = parts[i];
                            }

                            if (AddParamsToOprateStep(me, param))
                            {
                                me.OprateStepID = MC.Trim();
                                qe.OprateStepCollection.Add(me);
                                stepFailed = false;
                            }
                            else
                            {
                                stepFailed = true;
                                for (int i = 0; i < iStep; i++)
                                {
                                    qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                                }
                            }

                        }
                        else
                        {
                            stepFailed = false;
                            me.OprateStepID = MC.Trim();
                            qe.OprateStepCollection.Add(me);
                        }
                    }
                }
                // This counts attempts, not only successful adds. The value is stored in stageStepCounts and
                // later used by btnDel as the number of entries to remove.
                iStep++;
            }
            catch (System.Exception)
            {
                // Any exception marks the add as failed. It also skips the iStep increment, so a
                // throwing call is not counted.
                stepFailed = true;
            }
        }

        /// <summary>
        /// The number of AddStep, AddAccessField or data-row attempts in the current stage add.
        /// Each stage method resets it to 0 first and copies the final value into stageStepCounts.
        /// </summary>
        int iStep = 0;

        /// <summary>
        /// PowerPoint操作步骤添加方法
        /// </summary>
        /// <param name="MCodeStep">操作类型</param>
        /// <param name="con">控件接口</param>
        public void PowerpointStepAdd(string MCodeStep, Control con)
        {
            iStep = 0;
            OprateStepEntity me = new OprateStepEntity();
            OprateStepControl mc = new OprateStepControl();
            if (MCodeStep.Trim() == "40")    //第一步，创建演示文稿
            {
                mc = new OprateStepControl();
                // Stage one is a single automatic step with ID "50".
                AddStep(true, ref me, mc, "50", con);
                stageStepCounts[0] = iStep;
            }
            else if (MCodeStep.Trim() == "41")  //第二步，插入对象（智能选择文本框、单独文本框、图片）
            {
                // The stage-two choice decides what stage three offers. Without a text-box group,
                // the text-colour and frame-colour options are hidden.
                if (!sp2.rbInsertTextGroup.Checked)  //如果没有插入文本框组合
                {
                    sp3.rbTextColor.Visible = false;
                    sp3.rbFrameColor.Visible = false;
                    sp3.cbTextColor.Visible = false;
                    sp3.cbFrameColor.Visible = false;
                }
                else
                {
                    // Only the radio buttons are shown again here. The colour combos keep whatever
                    // visibility they had.
                    sp3.rbTextColor.Visible = true;
                    sp3.rbFrameColor.Visible = true;
                }
                // The insert kind chosen on sp2 gives the ID: "51" for a text-box group, "52" for
                // text, "53" for an image.
                if (sp2.rbInsertTextGroup.Checked) me.OprateStepID = "51";//插入文本框组合
                else if (sp2.rbInsertText.Checked) me.OprateStepID = "52";//插入文本
                else if (sp2.rbInsertImage.Checked) me.OprateStepID = "53";//插入图片
                mc = new OprateStepControl();
                // The ID travels as MC. AddStep replaces me with a new entity, so the value stored
                // earlier only supplies the argument.
                AddStep(true, ref me, mc, me.OprateStepID, con);
                stageStepCounts[1] = iStep;
            }
            else if (MCodeStep.Trim() == "42")  //第三步，设置对象
            {
                // Stage three can add several manual entries, one per checked option. A later
                // blank one rolls back the earlier ones. For example: animation added (iStep 1),
                // then a blank URL removes that entry and sets stepFailed, so the stage keeps
                // nothing and stays current.
                iStep = 0;
                if (!sp2.rbInsertTextGroup.Checked) //如果没有插入文本框组合
                {
                    //只设置动画
                    if (sp3.rbCatoon.Checked)
                    {
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "54", sp3.rbCatoon, sp3.cbCatoon);
                    }
                    //设置超级链接
                    if (sp3.rbUrl.Checked)
                    {
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "57", sp3.rbUrl, sp3.txtUrl);
                    }
                }
                else
                {
                    //设置动画
                    if (sp3.rbCatoon.Checked)
                    {
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "54", sp3.rbCatoon, sp3.cbCatoon);
                    }
                    //设置边框颜色
                    if (sp3.rbFrameColor.Checked)
                    {
                        // Frame colour and text colour are exclusive. If both are checked, only
                        // the frame colour is recorded.
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "55", sp3.rbFrameColor, sp3.cbFrameColor);
                    }
                    //设置字体颜色
                    else if (sp3.rbTextColor.Checked)
                    {
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "56", sp3.rbTextColor, sp3.cbTextColor);
                    }
                    //设置超级链接
                    if (sp3.rbUrl.Checked)
                    {
                        mc = new OprateStepControl();
                        AddStep(false, ref me, mc, "57", sp3.rbUrl, sp3.txtUrl);
                    }
                }
                // Saves this stage's attempt count for btnDel_Click.
                stageStepCounts[2] = iStep;
            }
            else if (MCodeStep.Trim() == "43")  //第四步，设置幻灯片属性
            {
                //设置幻灯片的切换方式
                if (sp4.rdbSwitch.Checked)
                {
                    mc = new OprateStepControl();
                    AddStep(false, ref me, mc, "58", sp4.rdbSwitch, sp4.cbSwitch);
                }
                //设置幻灯片的背景色
                if (sp4.rdbBackColor.Checked)
                {
                    mc = new OprateStepControl();
                    AddStep(false, ref me, mc, "59", sp4.rdbBackColor, sp4.cbBackColor);
                }
                //新建幻灯片
                if (sp4.rdbAddNew.Checked)
                {
                    mc = new OprateStepControl();
                    AddStep(false, ref me, mc, "510", sp4.rdbAddNew);
                }
                // The count saved here lets btnDel_Click remove this stage's entries.
                stageStepCounts[3] = iStep;
            }
            // Before the last stage, a successful add moves the combo forward. That raises
            // SelectedIndexChanged, which shows the next stage's panel. A failure keeps the stage
            // and asks for parameters.
            if (cbOprateStepType.SelectedIndex != 3)
            {
                if (!stepFailed)
                {
                    cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex + 1;
                }
                else
                {
                    MessageBox.Show("请输入操作参数");
                }
            }
            else
            {
                // On the last stage, checking any of the three options ends step entry.
                if (sp4.rdbBackColor.Checked | sp4.rdbSwitch.Checked | sp4.rdbAddNew.Checked)  //如果最后一步，是选择 背景，切换方式，新建幻灯片的话，不能录入下一步。
                    btnStepAdd.Enabled = false;
            }


        }

        /// <summary>
        /// Access操作步骤添加方法
        /// </summary>
        /// <param name="MCodeStep">操作类型</param>
        /// <param name="con">控件接口</param>
        public void AccessStepAdd(string MCodeStep, Control con)
        {
            iStep = 0;
            OprateStepEntity me = new OprateStepEntity();
            OprateStepControl mc = new OprateStepControl();
            if (MCodeStep.Trim() == "50")   //第一步，创建数据库
            {
                // Stage one is a single automatic step with ID "40".
                AddStep(true, ref me, mc, "40", con);
                stageStepCounts[0] = iStep;
            }
            else if (MCodeStep.Trim() == "51")  //第二步，创建表
            {
                // Stage two is a single automatic step with ID "41".
                AddStep(true, ref me, mc, "41", con);
                stageStepCounts[1] = iStep;
            }
            else if (MCodeStep.Trim() == "52")  //第三步，创建字段
            {
                // stepFailed starts as true, so an empty field list counts as a failed add and does not
                // advance the stage.
                stepFailed = true;

                // Builds the schema for the data-entry grid from the field list. "数字" fields
                // become int columns. OLE, hyperlink and autonumber fields get a step but no
                // column, so no data is entered for them. All other fields become string columns.
                DataTable dataTable = new DataTable();
                DataColumn dataColumn = null;
                for (int i = 0; i < sa3.lvCol.Items.Count; i++)
                {
                    // Any listed field counts as success. Each field adds one "42" entry through
                    // AddAccessField, which also increments iStep.
                    stepFailed = false;
                    if ((sa3.lvCol.Items[i].SubItems[1].Text == "OLE 对象") | (sa3.lvCol.Items[i].SubItems[1].Text == "超级链接") | (sa3.lvCol.Items[i].SubItems[1].Text == "自动编号"))
                        AddAccessField("42", sa3.lvCol.Items[i]);
                    else if (sa3.lvCol.Items[i].SubItems[1].Text == "数字")
                    {
                        dataColumn = new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text, typeof(int));
                        dataTable.Columns.Add(dataColumn);
                        AddAccessField("42", sa3.lvCol.Items[i]);
                    }
                    else
                    {
                        dataColumn = new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text, typeof(string));
                        dataTable.Columns.Add(dataColumn);
                        AddAccessField("42", sa3.lvCol.Items[i]);
                    }
                }
                // Each run of stage three replaces the stage-four table, so data entry always
                // matches the latest field list.
                sa4.TblData = dataTable; //设置dataGridView的数据源
                stageStepCounts[2] = iStep;
            }
            else if (MCodeStep.Trim() == "53")  //第四步，录入数据
            {
                // Each grid row becomes one "43" entry. For a row with Name=Tom and Age=3, Para1
                // is "Name=Tom,Age=3,". An empty table adds nothing and leaves stepFailed as it
                // was.
                foreach (DataRow dr in sa4.TblData.Rows)
                {
                    iStep += 1;
                    me = new OprateStepEntity();
                    string sDes = "";
                    string sPara = "";
                    foreach (DataColumn dc in sa4.TblData.Columns)
                    {
                        sDes += "  字段：(" + dc.ColumnName + ") 的值为：(" + dr[dc.ColumnName].ToString() + ").\n\t\t ";
                        sPara += dc.ColumnName + "=" + dr[dc.ColumnName].ToString() + ",";
                    }
                    me.StepDescript = "请您添加一行数据," + sDes;
                    me.OprateStepID = "43";
                    me.Para1 = sPara;
                    qe.OprateStepCollection.Add(me);
                }
                stageStepCounts[3] = iStep;
            }
            // The same stage advance as PowerPoint, except that reaching the last stage always
            // disables the add button.
            if (cbOprateStepType.SelectedIndex != 3)
            {
                if (!stepFailed)
                {
                    cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex + 1;
                }
                else
                {
                    MessageBox.Show("请输入操作参数");
                }
            }
            else    //如果是最后一步，按钮不可用。
            {
                btnStepAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Access操作步骤 参数分割填充子操作步骤
        /// </summary>
        /// <param name="MC">操作类型</param>
        /// <param name="lvi">列表项接口</param>
        public void AddAccessField(string MC, ListViewItem lvi)
        {
            if (MC == "42")
            {
                iStep += 1;
                OprateStepEntity me = new OprateStepEntity();
                OprateStepControl mc = new OprateStepControl();
                string[] parts = stepBll.GetOprateStepDescribe(mc, lvi).Split(',');
                me.StepDescript = "请您添加一字段,字段名称为:(" + parts[0].Trim() + ")  数据类型为:(" + parts[1].Trim() + ")   字段大小为:(" + parts[2].Trim() + ")";
                me.OprateStepID = MC.Trim();
                // Parts go into Para1, Para2 and so on, in order. Copying stops at the first blank
                // part, but the entry is still added.
                AddParamsToOprateStep(me, parts);
                qe.OprateStepCollection.Add(me);
            }
        }
        /// <summary>
        /// 操作步骤参数检测添加方法
        /// </summary>
        /// <param name="me">操作步骤</param>
        /// <param name="par">参数</param>
        /// <returns></returns>
        public bool AddParamsToOprateStep(OprateStepEntity me, string[] par)
        {
            if (par.Length != 0)
            {
                if (par.Length >= 1)
                {
                    if ((par[0].Trim() == "")& qe.knowPoint.Trim()!="1") return false; else me.Para1 = par[0];
                }
                if (par.Length >= 2)
                {
                    if ((par[1].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para2 = par[1];
                }
                if (par.Length >= 3)
                {
                    if ((par[2].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para3 = par[2];
                }
                if (par.Length >= 4)
                {
                    if ((par[3].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para4 = par[3];
                }
                if (par.Length >= 5)
                {
                    if ((par[4].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para5 = par[4];
                }
                if (par.Length >= 6)
                {
                    if ((par[5].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para6 = par[5];
                }
                if (par.Length >= 7)
                {
                    if ((par[6].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para7 = par[6];
                }
                if (par.Length >= 8)
                {
                    if ((par[7].Trim() == "") & qe.knowPoint.Trim() != "1") return false; else me.Para8 = par[7];
                }
            }
            return true;
        }
        #endregion
        #region 按键处理
        /// <summary>
        /// Entry counts per stage for PowerPoint and Access, indexed 0 to 3 like the stage combo.
        /// The stage methods write them and btnDel_Click reads them to know how many trailing
        /// entries to remove.
        /// </summary>
        int[] stageStepCounts = new int[4];
        /// <summary>
        /// Undoes the last addition. An empty list does nothing.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (qe.OprateStepCollection.Count != 0)
            {
                // Windows, Internet, Word and Excel undo only the last single entry. PowerPoint
                // and Access undo a whole stage, using the counts in stageStepCounts.
                if (qe.knowPoint.Trim() != "4" & qe.knowPoint.Trim() != "5")
                {
                    if (qe.knowPoint.Trim() != "2" & qe.knowPoint.Trim() != "3")
                        qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                    else				//Word操作和Excel操作，删空后重新初始化界面
                    {
                        // For Word and Excel, removing the final entry, which can be the open-file
                        // step, also resets the editor. Step entry then waits for a new file.
                        qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        if (qe.OprateStepCollection.Count == 0)
                        {
                            InitialUI();
                        }
                    }
                }
                // Access first moves the combo back one stage, which loads that stage's panel, and
                // re-enables adding. The ID of the last entry then decides how many entries to
                // remove.
                if (qe.knowPoint.Trim() == "5") //如果是Access操作
                {
                    if (cbOprateStepType.SelectedIndex != 0)
                        cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex - 1;
                    btnStepAdd.Enabled = true;

                    // The last entry's ID names its stage. For example, after two fields,
                    // stageStepCounts[2] is 2, so a trailing "42" removes both field entries.
                    if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "40") //如果是创建数据库文件，则删除
                    {
                        for (int i = 0; i < stageStepCounts[0]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "41")   //如果是表
                    {
                        for (int i = 0; i < stageStepCounts[1]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "42")  //如果是字段
                    {
                        for (int i = 0; i < stageStepCounts[2]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "43")    //如果是数据
                    {
                        //删除录入数据
                        for (int i = 0; i < stageStepCounts[3]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                        //一起删除创建的字段
                        for (int i = 0; i < stageStepCounts[2]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                }
                // PowerPoint follows the same pattern, using IDs "50" to "510" to find the stage.
                if (qe.knowPoint.Trim() == "4") //如果是PowePoint操作
                {

                    if (cbOprateStepType.SelectedIndex != 0)
                        cbOprateStepType.SelectedIndex = cbOprateStepType.SelectedIndex - 1;
                    btnStepAdd.Enabled = true;

                    if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "50") //如果是创建演示文稿，则删除
                    {
                        for (int i = 0; i < stageStepCounts[0]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "51" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "52" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "53")   //如果是插入
                    {
                        for (int i = 0; i < stageStepCounts[1]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "54" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "55" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "56" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "57")  //如果是设置对象
                    {
                        for (int i = 0; i < stageStepCounts[2]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                    else if (qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "58" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "59" | qe.OprateStepCollection[qe.OprateStepCollection.Count - 1].OprateStepID == "510")    //如果是设置幻灯片属性
                    {
                        //删除录入设置幻灯片
                        for (int i = 0; i < stageStepCounts[3]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                        //一起删除创建的对象
                        for (int i = 0; i < stageStepCounts[2]; i++)
                        {
                            qe.OprateStepCollection.RemoveAt(qe.OprateStepCollection.Count - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finishes the question. It sets scoring flags, resets the editor and keeps the built
        /// content. It sets no DialogResult and does not close the form.
        /// </summary>
        private void btnQuestionAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                //--本算法采用遗弃位 0 2 3; 有分值  写--1 无分值  写--0--//
                if (qe.OprateStepCollection.Count != 0)
                {
                    for (int i = 0; i < qe.OprateStepCollection.Count; i++)
                    {
                        // The open-file steps "20" (Word) and "30" (Excel) are not scored. Every
                        // other entry is.
                        if ((qe.OprateStepCollection[i].OprateStepID == "20" | qe.OprateStepCollection[i].OprateStepID == "30"))
                            qe.OprateStepCollection[i].HasScore = "0";
                        else
                            qe.OprateStepCollection[i].HasScore = "1";
                    }

                    // The source path and file name are read here but not used further.
                    string sourceFilePath = txtMaterialFile.Text.Trim();
                    string dstFileName = System.IO.Path.GetFileName(txtMaterialFile.Text.Trim());

                    // InitialUI resets questionContent to the intro text, so the finished
                    // question's content (for Word and Excel the "steps below" text set when the
                    // file was chosen) is put back after it.
                    string content = qe.questionContent;
                    InitialUI();
                    qe.questionContent = content;
                }
                else if (qe.knowPoint.Trim() == "0")//如果是文字录入题
                {
                    // The as-cast gives null if the panel holds some other control. In that case
                    // the difficulty and time limit are left unchanged.
                    InputEasyLevel iel = gbOprateStepPanel.Controls[0] as InputEasyLevel;
                    if(iel!=null)
                    {
                        qe.easyLevel = iel.EasyLevel;
                        // optionA stores the time limit taken from the typing panel.
                        qe.optionA = iel.GetLimitedTime();
                    }
                    // The loaded text stays the question's content after the reset.
                    string content = qe.questionContent;
                    InitialUI();
                    qe.questionContent = content;
                }
                else
                {
                    // Non-typing kinds need at least one step before a question can be finished.
                    MessageBox.Show("您未添加任何操作，无法生成试题。");
                }
            }
            catch (System.Exception)
            {
                // Any exception while finishing ends in this one message about illegal characters
                // and paths.
                MessageBox.Show("无法生成试题，请检查您的录入中是否包含非法字符！\n注意：不能有绝对路径，路径中也不能出现*?/:等非法字符");
            }
        }
        #endregion
    }
}
