/*
 * Edits the steps of one operation question in a Windows Forms user control. The user picks an
 * operation type from a list loaded through OprateStepBll, then an operation point, and the
 * control fills a group box with the matching editor: a panel built by OprateStepBll from the
 * type's table, or one of the fixed PowerPoint and Access stage panels. On each add click it
 * builds an OprateStepEntity from the shown editor and the score box, raises StepAdded and exposes
 * the step through StepEntity. PowerPoint and Access run as four ordered stages, and each success
 * moves the point list to the next stage; the Access field and data stages raise StepAdded once
 * per field or row. The fields knowPoint, tblType, stepEntity, iStep and stepFailed carry state
 * between the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Lorririx.NetExam.BLL.QuestionStore;
using System.Data;
using Lorririx.API.Common;
using Lorririx.NetExam.UC.PowerpointPanel;
using Lorririx.NetExam.UC.AccessPanel;
namespace Lorririx.API.Controls
{
    /// <summary>
    /// 操作题添加步骤数据控件，在操作题中使用，
    /// </summary>
    public class ucOprate : UserControl
    {
        /// <summary>
        /// Built in LoadConfigXml from the XML file in the application folder and null until then,
        /// so every handler that uses it needs LoadConfigXml to have run.
        /// </summary>
        private OprateStepBll stepBll;
        /// <summary>
        /// The step being built. A new instance replaces it on each type change and add click, and
        /// the Access field and row stages replace it again for each field or row they raise.
        /// </summary>
        private OprateStepEntity stepEntity;
        /// <summary>
        /// Rows for the current type from stepBll.Gettype; GetCode looks up its ID column by the
        /// text column, and the range binding filters it by ID.
        /// </summary>
        private DataTable tblType;
        /// <summary>
        /// Code of the selected operation type as a string, such as "1" to "6"; only
        /// InitialOprateUI sets it, from the type list's selected value.
        /// </summary>
        private string knowPoint;
        /// <summary>
        /// Counts steps built in the current click or stage. AddStep increments it only when its
        /// body finishes without an exception, and AddAccessField and the data stage increment it
        /// per field or row.
        /// </summary>
        private int iStep;
        /// <summary>
        /// Fixed PowerPoint stage panels, rebuilt each time type "4" is chosen; sp2's insert choice
        /// shapes sp3 and the code of stage two.
        /// </summary>
        private PPTStep1 sp1;
        private PPTStep2 sp2;
        private PPTStep3 sp3;
        private PPTStep4 sp4;
        /// <summary>
        /// Fixed Access stage panels, rebuilt each time type "5" is chosen; stage three hands its
        /// field table to sa4 through TblData.
        /// </summary>
        private AccessStep1 sa1;
        private AccessStep2 sa2;
        private AccessStep3 sa3;
        private AccessStep4 sa4;
        /// <summary>
        /// Result of the last AddStep or field stage. When true, the point list stays on the
        /// current stage and the missing-parameter prompt is shown. It is not reset per click, so a
        /// stage that builds no step keeps the previous value.
        /// </summary>
        private bool stepFailed = false;
        /// <summary>
        /// Number of steps counted in iStep for each of the four PowerPoint or Access stages,
        /// indexed 0 to 3 in stage order.
        /// </summary>
        private int[] stageStepCounts = new int[4];

        /// <summary>
        /// Handlers take no arguments, so they must read the new step from StepEntity during the
        /// call, before the next step replaces it. Raising the event with no handler attached
        /// throws a NullReferenceException.
        /// </summary>
        public delegate void StepAddedHandler();
        /// <summary>
        /// 操作题中每添加一个步骤就会该事件代理
        /// </summary>
        public event StepAddedHandler StepAdded;
        /// <summary>
        /// Raised by the type list's selection handler after InitialOprateUI without a null check,
        /// so a handler must be attached before LoadConfigXml binds the list.
        /// </summary>
        public delegate void OprateTypeSelectedHandler();
        /// <summary>
        /// 操作题类型变化事件代理
        /// </summary>
        public event OprateTypeSelectedHandler OprateTypeSelected;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ucOprate()
        {
            // stepEntity starts non-null so StepEntity has a value before any type is chosen.
            InitializeComponent();
            stepEntity = new OprateStepEntity();
        }
        /// <summary>
        /// 从试题动态库中加载动态XML文件，用以产生用户控件动态
        /// </summary>
        public void LoadConfigXml()
        {
            // Must run before the user or SetOprateType touches the type list, since every later
            // handler uses stepBll. Assigning the DataSource of a non-empty list selects its first
            // item, which runs cmbOprateList_SelectedIndexChanged and so InitialOprateUI and
            // OprateTypeSelected right away.
            stepBll = new OprateStepBll(SysEnv.AppPath + @"\OpratQuestionDynPanle.xml");

            List <Lorririx.API.Common.MyListItem> list = stepBll.getOprateKownPoint();
            // DisplayMember and ValueMember are set before DataSource so that the selection raised
            // by the binding already reports ValueField through SelectedValue, which
            // InitialOprateUI reads as knowPoint.
            cmbOprateList.DisplayMember = "TextField";
            cmbOprateList.ValueMember = "ValueField";
            cmbOprateList.DataSource = list;
        }
        /// <summary>
        /// 获取操作类型，如word，excel，powerpoint
        /// </summary>
        public string OprateType
        {
            // Returns knowPoint, the code last read from the type list; it is null before any type
            // is selected.
            get
            {
                return knowPoint;
            }
        }
        /// <summary>
        /// 设置操作类型
        /// </summary>
        /// <param name="oprateCode"></param>
        public void SetOprateType(string oprateCode)
        {
            // Selects the list item whose ValueField equals oprateCode; when that changes the
            // index, the selection handler rebuilds the step editors for the new type.
            cmbOprateList.SelectedValue = oprateCode;
        }
        /// <summary>
        /// 获取步骤集，步骤集中包含所有的步骤数据
        /// </summary>
        public OprateStepEntity StepEntity
        {
            // The same object that the last add click or stage filled; read it inside a StepAdded
            // handler, because the next click replaces it.
            get
            {
                return this.stepEntity;
            }
        }
        /// <summary>
        /// 设置操作类型是否可用
        /// </summary>
        /// <param name="enabled"></param>
        public void SetOprateTypeEnable(bool enabled)
        {
            // The add click disables the list and InitialOprateUI enables it again; this method
            // lets the host set it directly.
            cmbOprateList.Enabled = enabled;
        }
        /// <summary>
        /// 当操作类型变化时，进入新的步骤设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOprateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order matters: InitialOprateUI sets knowPoint and tblType before the host hears of
            // the change.
            InitialOprateUI();
            OprateTypeSelected();
        }
        /// <summary>
        /// 初始化操作题界面元素
        /// </summary>
        public void InitialOprateUI()
        {
            // Resets the control for the selected type: it hides the secondary list, re-enables
            // the type list and add button, starts a new step, reads knowPoint and its table and
            // fills the point list. Filling the point list selects its first item, which raises
            // cbOprateStepType_SelectedIndexChanged and shows the first editor.
            cbOprateStepType2.Visible = false;
            cmbOprateList.Enabled = true ;
            // A finished PowerPoint or Access flow leaves adding disabled; every type starts with
            // it enabled again.
            btnStepAdd.Enabled = true;
            stepEntity = new OprateStepEntity();
            // With nothing selected, knowPoint and the point list keep their previous values.
            if (cmbOprateList.SelectedValue != null)
            {
                knowPoint = cmbOprateList.SelectedValue.ToString();
                tblType = stepBll.Gettype(knowPoint);
                switch (knowPoint)
                {
                    case "1":
                        // Types "1", "3" and "6" list the text column of tblType; BindComboBox
                        // needs at least one row, because it selects index 0.
                        BindComboBox(tblType, cbOprateStepType, "text");
                        break;
                    case "2":
                        // Type "2" has six fixed groups; the point handler maps each group index
                        // to ID ranges of tblType for the secondary list.
                        BindComboBox(cbOprateStepType, "字体格式", "段落格式", "页眉页脚、页码", "文档编辑", "字体效果", "页面设置");
                        break;
                    case "3":
                        BindComboBox(tblType, cbOprateStepType, "text");
                        cbOprateStepType.Width = 150;
                        break;
                    case"4":
                        cbOprateStepType.Width = 250;
                        btnStepAdd.Enabled = true;
                        // The panels are built before BindComboBox, because its selection of index
                        // 0 runs the handler that adds sp1 to the group box.
                        sp1 = new PPTStep1("40");
                        sp2 = new PPTStep2("41");
                        sp3 = new PPTStep3("42");
                        sp4 = new PPTStep4("43");
                         BindComboBox(cbOprateStepType, "创建PPT文档", "插入对象", "设置效果", "设置幻灯片属性");
                        break;
                    case "5":
                        cbOprateStepType.Width = 150;
                        btnStepAdd.Enabled = true;
                        // Built before the binding below for the same reason: selecting index 0
                        // adds sa1 to the group box.
                        sa1 = new AccessStep1("50");
                        sa2 = new AccessStep2("51");
                        sa3 = new AccessStep3("52");
                        sa4 = new AccessStep4("53");

                        BindComboBox(cbOprateStepType, "创建数据库", "创建表", "创建字段", "录入数据");
                        cbOprateStepType.Width = 200;
                        break;
                    case"6":
                        BindComboBox(tblType,cbOprateStepType,"text");
                        cbOprateStepType.Width = 300;
                        break;
                    default:
                        break;
                }
                // When a binding above already chose index 0, this raises no second change event.
                // For an unknown type the previous items stay and are selected again.
                if (cbOprateStepType.Items.Count > 0) cbOprateStepType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 绑定Combobox控件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cb"></param>
        /// <param name="bindColName"></param>
        private void BindComboBox(DataTable dt, ComboBox cb, string bindColName)
        {
            // Fills cb with the trimmed column values of every row and selects the first, which
            // raises cb's change handler. A table with no rows throws on that selection. A null
            // table shows an error and disposes this whole control.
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
                MessageBox.Show("控件错误。", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Dispose();
            }
        }
        /// <summary>
        /// 绑定Combobox控件
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="items"></param>
        private void BindComboBox(ComboBox cb, params string[] items)
        {
            // Fills cb with the given strings in order, so index i of cb matches items[i], which
            // the point handlers rely on. At least one item is needed for the selection of index
            // 0.
            cb.Items.Clear();
            for (int i = 0; i < items.Length; i++)
            {
                cb.Items.Add(items[i]);
            }
            cb.SelectedIndex = 0;
        }
        /// <summary>
        /// 当选择类型中当某一项选择时，进入该项步骤的详细设置，并显示设置界面。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOprateStepType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the editor for the chosen point. Types "1", "3" and "6" ask stepBll for a
            // panel by the code of the selected text. Type "2" refills the secondary list, whose
            // own handler then shows the panel. Types "4" and "5" place the stored stage panel for
            // indexes 0 to 3.
            if (knowPoint == "1")
            {
                PanelShow(gbOprateStepPanel, stepBll, knowPoint, cbOprateStepType );
            }
            else if (knowPoint == "2")
            {
                // Only type "2" uses the secondary list; InitialOprateUI hides it again on every
                // type change.
                cbOprateStepType2.Visible = true ;
                gbOprateStepPanel.Controls.Clear();
                // Each group index reads one or two ID ranges. For example, index 1 with knowPoint
                // "2" lists the rows with ID "211" to "214", then appends "252" to "259" without
                // clearing.
                if (cbOprateStepType.SelectedIndex == 0)
                    BindComboBox(tblType, cbOprateStepType2, "ID (1,10)", "text");
                else if (cbOprateStepType.SelectedIndex == 1)
                {
                    BindComboBox(tblType, cbOprateStepType2, "ID (11,14)", "text");
                    BindComboBox(tblType, cbOprateStepType2, "ID (52,59)", "text", false);
                }
                else if (cbOprateStepType.SelectedIndex == 2)
                    BindComboBox(tblType, cbOprateStepType2, "ID (15,17)", "text");
                else if (cbOprateStepType.SelectedIndex == 3)
                    BindComboBox(tblType, cbOprateStepType2, "ID (18,29)", "text");
                else if (cbOprateStepType.SelectedIndex == 4)
                    BindComboBox(tblType, cbOprateStepType2, "ID (30,41)", "text");
                else if (cbOprateStepType.SelectedIndex == 5)
                    BindComboBox(tblType, cbOprateStepType2, "ID (42,51)", "text");
                else if (cbOprateStepType.SelectedIndex == 6)
                    BindComboBox(tblType, cbOprateStepType2, "ID (1,10)", "text");
                else if (cbOprateStepType.SelectedIndex == 7)
                {
                   BindComboBox(tblType, cbOprateStepType2, "ID (11,14)", "text");
                   BindComboBox(tblType, cbOprateStepType2, "ID (52,59)", "text", false);
                }
            }
            else if (knowPoint == "3")
            {
                gbOprateStepPanel.Controls.Clear();
                PanelShow(gbOprateStepPanel, stepBll, knowPoint, cbOprateStepType );
            }
            else if (knowPoint == "6")
            {
                gbOprateStepPanel.Controls.Clear();
                PanelShow(gbOprateStepPanel, stepBll, knowPoint, cbOprateStepType);
            }
            else if (knowPoint == "4")
            {
                // Controls.Clear removes a stage panel from the box without disposing it, so the
                // same sp1 to sp4 instance, with its entries, comes back when the user returns to
                // that stage.
                if (cbOprateStepType.SelectedIndex == 0)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp1);
                }
                else if (cbOprateStepType.SelectedIndex == 1)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp2);
                }
                else if (cbOprateStepType.SelectedIndex == 2)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp3);
                }
                else if (cbOprateStepType.SelectedIndex == 3)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sp4);
                }
            }
            else if (knowPoint == "5")
            {
                if (cbOprateStepType.SelectedIndex == 0)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa1);
                }
                else if (cbOprateStepType.SelectedIndex == 1)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa2);
                }
                else if (cbOprateStepType.SelectedIndex == 2)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa3);
                }
                else if (cbOprateStepType.SelectedIndex == 3)
                {
                    gbOprateStepPanel.Controls.Clear();
                    gbOprateStepPanel.Controls.Add(sa4);
                }
            }
        }
        /// <summary>
        /// 显示步骤设置面板
        /// </summary>
        /// <param name="p"></param>
        /// <param name="stepBll"></param>
        /// <param name="knowPoint"></param>
        /// <param name="cb"></param>
        private void PanelShow(Control p, OprateStepBll stepBll, string knowPoint,ComboBox cb )
        {
            // Replaces the group box content with the panel from stepBll.GetPanel for the type and
            // the code of the selected text. Any exception, such as no selected item or no
            // matching row, is swallowed and leaves the box empty; the add click then builds no
            // step for that type.
            try
            {
                p.Controls.Clear();
                p.Controls.Add(stepBll.GetPanel(knowPoint, GetCode((cb.SelectedItem as string).Trim()), p));
            }
            catch { }
        }
        /// <summary>
        /// 根据选择框等类型和设置的实体类型获取动态编码
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bindColName"></param>
        /// <param name="selectStr"></param>
        /// <returns></returns>
        private string GetCode(DataTable dt, string bindColName, string selectStr)
        {
            // Returns the trimmed bindColName value of the first row that matches the
            // DataTable.Select filter; no match throws IndexOutOfRangeException.
            return dt.Select(selectStr)[0][bindColName].ToString().Trim();
        }
        /// <summary>
        /// 获取选择框中文本
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetCode(string text)
        {
            // Maps a displayed text to its ID in tblType, doubling single quotes so the text is a
            // valid filter literal; for example, the text a'b becomes the filter text='a''b'.
            return GetCode(tblType, "ID", "text='" + text.Trim().Replace("'", "''") + "'");
        }
        /// <summary>
        /// 绑定Combobox控件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cb"></param>
        /// <param name="selectStr"></param>
        /// <param name="bindColName"></param>
        private void BindComboBox(DataTable dt, ComboBox cb,string selectStr, string bindColName)
        {
            // For every i from low to high, lists the rows whose column equals knowPoint followed
            // by i as text, so knowPoint "2" with "ID (1,10)" filters from ID='21' to ID='210'.
            // The list is cleared first, and an empty result leaves nothing selected because the
            // failed selection is ignored.
            if (dt != null)
            {
                // selectStr has the form "Column (low,high)"; e.g. "ID (11,14)" yields selectCol
                // "ID", lowInt 11 and highInt 14.
                string selectCol = selectStr.Substring(0, selectStr.IndexOf("(")).Trim();
                int lowInt = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(") + 1,
                    selectStr.IndexOf(",") - selectStr.IndexOf("(") - 1));
                int highInt = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",") + 1,
                    selectStr.IndexOf(")") - selectStr.IndexOf(",") - 1));
                cb.Items.Clear();
                for (int i = lowInt; i <= highInt; i++)
                {
                    // The ID is built by string concatenation, not addition: "2" followed by 11
                    // gives "211".
                    foreach (DataRow dr in dt.Select(selectCol + "='" + knowPoint + i + "'"))
                    {
                        cb.Items.Add(dr[bindColName].ToString().Trim());
                    }
                }
                try
                {
                    cb.SelectedIndex = 0;
                }
                catch { }
            }
            else
            {
                // A null table shows an error and disposes this control.
                MessageBox.Show("暂时未有控件支持", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Dispose();
            }
        }
        /// <summary>
        /// 绑定Combobox控件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cb"></param>
        /// <param name="selectStr"></param>
        /// <param name="bindColName"></param>
        /// <param name="IsClear"></param>
        private void BindComboBox(DataTable dt, ComboBox cb, string selectStr, string bindColName,bool IsClear)
        {
            // Same range binding as the four-argument overload, but it keeps existing items when
            // IsClear is false, so a second range can be appended to the first.
            if (dt != null)
            {
                string selectCol = selectStr.Substring(0, selectStr.IndexOf("(")).Trim();
                int lowInt = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf("(") + 1,
                    selectStr.IndexOf(",") - selectStr.IndexOf("(") - 1));
                int highInt = Func.ConvertToInt32(selectStr.Substring(selectStr.IndexOf(",") + 1,
                    selectStr.IndexOf(")") - selectStr.IndexOf(",") - 1));
                // With IsClear false the first binding has already selected index 0, so selecting
                // it again below normally raises no second change event.
                if (IsClear) cb.Items.Clear();
                for (int i = lowInt; i <= highInt; i++)
                {
                    foreach (DataRow dr in dt.Select(selectCol + "='" + knowPoint + i + "'"))
                    {
                        cb.Items.Add(dr[bindColName].ToString().Trim());
                    }
                }
                try
                {
                    cb.SelectedIndex = 0;
                }
                catch { }
            }
            else
            {
                MessageBox.Show("暂时未有控件支持", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Dispose();
            }
        }
        /// <summary>
        /// 当选择类型中当某一项选择时，进入该项步骤的详细设置，并显示设置界面（knowPoint=2的情况）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOprateStepType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For type "2" the step code comes from the secondary list's text, so the panel
            // follows that list rather than the group list.
            if (knowPoint == "2")
            {
                PanelShow(gbOprateStepPanel, stepBll, "2", cbOprateStepType2);
            }
        }
        /// <summary>
        /// 根据不同的操作题类型对步骤的不同添加进行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnStepAdd_Click(object sender, EventArgs e)
        {
            // Builds the step for the current type into a fresh stepEntity and raises StepAdded if
            // the step has both a description and a step code. The type list stays locked from the
            // first click until InitialOprateUI runs again. Types "1", "2", "3" and "6" need the
            // panel that PanelShow placed in the box; types "4" and "5" pass the stage panel's
            // Text as the stage code.
            iStep = 0;
            cmbOprateList.Enabled = false ;
            stepEntity = new OprateStepEntity();
            if (knowPoint == "1")
            {
                if (this.gbOprateStepPanel.Controls.Count != 0)
                {
                    // Only type "1" uses OprateStepControlWindows as the describer control; the
                    // other table-driven types use OprateStepControl.
                    IOprateStepControl iosc = new OprateStepControlWindows();
                    AddStep(true, iosc, GetCode(cbOprateStepType.Text.Trim()),
                        new Control[] { gbOprateStepPanel.Controls[0] });
                }
            }
            else if (knowPoint == "2")
            {
                if (this.gbOprateStepPanel.Controls.Count != 0)
                {
                    IOprateStepControl iosc = new OprateStepControl();
                    AddStep(true, iosc, GetCode(cbOprateStepType2.Text.Trim()),
                        new Control[] { gbOprateStepPanel.Controls[0] });
                }
            }
            else if (knowPoint == "3")
            {
                if (this.gbOprateStepPanel.Controls.Count != 0)
                {
                    IOprateStepControl iosc = new OprateStepControl();
                    AddStep(true, iosc, GetCode(cbOprateStepType.Text.Trim()),
                        new Control[] { gbOprateStepPanel.Controls[0] });
                }
            }
            else if (knowPoint == "6")
            {
                if (this.gbOprateStepPanel.Controls.Count != 0)
                {
                    IOprateStepControl iosc = new OprateStepControl();
                    AddStep(true, iosc, GetCode(cbOprateStepType.Text.Trim()),
                        new Control[] { gbOprateStepPanel.Controls[0] });
                }
            }
            else if (knowPoint == "4")
            {
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    // The stage is chosen by the panel's Text, which must match the codes "40" to
                    // "43" given to the PPTStep panels.
                    PowerpointStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(), gbOprateStepPanel.Controls[0]);
                }
            }
            else if (knowPoint == "5")
            {
                if (gbOprateStepPanel.Controls.Count != 0)
                {
                    // The stage is chosen by the panel's Text, which must match the codes "50" to
                    // "53" given to the AccessStep panels.
                    AccessStepAdd(gbOprateStepPanel.Controls[0].Text.Trim(), gbOprateStepPanel.Controls[0]);
                }
            }
            // Raised only when a step was built, so the host never stores a step without a
            // description or code. It throws if no handler is attached.
            if (stepEntity.StepDescript != null && stepEntity.OprateStepID != null)
                StepAdded();
        }
        /// <summary>
        /// 根据条件（捆绑数据ID和一个基础控件的实体参数和控件的数据）生成步骤数据，并将该步骤添加到步骤集stepEntity中
        /// 该方法是最基本的步骤添加方法。同时stepFailed用于表达生成步骤过程的正确性。
        /// </summary>
        /// <param name="IsAuto"></param>
        /// <param name="ctrl">基础控件，如入选择框等</param>
        /// <param name="MC">捆绑的步骤数据ID</param>
        /// <param name="con">控制有基础控件组成：如选框及标签</param>
        public void AddStep(bool IsAuto, IOprateStepControl ctrl, string MC, params Control[] con)
        {
            // Fills stepEntity's description, score, parameters and step code from one editor.
            // IsAuto selects the describer overload: true passes the panel first and ctrl second,
            // false passes ctrl and the given controls. The iStep branches differ only in how an
            // IsAuto description is cleaned. Any exception sets stepFailed and skips the iStep
            // increment.
            try
            {
                if (!IsAuto)
                {
                    if (iStep == 0)
                    {
                        // Each call writes to the same stepEntity, so when a stage makes several
                        // calls, the later one overwrites the description, score and code of the
                        // earlier.
                        stepEntity.StepDescript = stepBll.GetOprateStepDescribe(ctrl, con);
                        stepEntity.HasScore = nmScore.Value.ToString();
                        if (ctrl.par != null)
                        {
                            string[] parts;
                            // ctrl.par holds parameters split by an en dash, and the last piece is
                            // dropped: "a–b–" gives the parts a, b and an empty string, so paras
                            // is a and b. A par with no dash gives no parameters, which
                            // AddParamsToOprateStep accepts.
                            parts = ctrl.par.Split('–');
                            string[] paras = new string[parts.Length - 1];
                            for (int i = 0; i < paras.Length; i++)
                            {
                                paras[i] = parts[i];
                            }
                            if (AddParamsToOprateStep(stepEntity,paras))
                            {
                                // The step ID is only set once the parameters are accepted. On
                                // failure stepFailed stays true and the caller shows the prompt for
                                // missing parameters.
                                stepEntity.OprateStepID = MC.Trim();
                                stepFailed = false;
                            }
                            else
                            {
                                stepFailed = true;
                            }
                        }
                        else
                        {
                            // With no par the step is accepted without parameters.
                            stepFailed = false;
                            stepEntity.OprateStepID = MC.Trim();
                        }
                    }
                    else
                    {
                        stepEntity.StepDescript = stepBll.GetOprateStepDescribe(ctrl, con);
                        stepEntity.HasScore = nmScore.Value.ToString();
                        if (ctrl.par != null)
                        {
                            string[] parts;
                            parts = ctrl.par.Split('–');
                            string[] paras = new string[parts.Length - 1];
                            for (int i = 0; i < paras.Length; i++)
                            {
                                paras[i] = parts[i];
                            }
                            if (AddParamsToOprateStep(stepEntity,paras))
                            {
                                stepEntity.OprateStepID = MC.Trim();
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
                            stepEntity.OprateStepID = MC.Trim();
                        }
                    }
                }
                else
                {
                    if (iStep == 0)
                    {
                        // Removes line breaks and every space from the description of the first
                        // auto step, which also joins words that were separated by spaces.
                        stepEntity.StepDescript = stepBll.GetOprateStepDescribe(con[0], ctrl);
                        stepEntity.StepDescript = stepEntity.StepDescript.Replace("\n", "");
                        stepEntity.StepDescript = stepEntity.StepDescript.Replace(" ", "");
                        stepEntity.HasScore = nmScore.Value.ToString();
                        if (ctrl.par != null)
                        {
                            string[] parts;
                            parts = ctrl.par.Split('–');
                            string[] paras = new string[parts.Length - 1];
                            for (int i = 0; i < paras.Length; i++)
                            {
                                paras[i] = parts[i];
                            }
                            if (AddParamsToOprateStep(stepEntity,paras))
                            {
                                stepEntity.OprateStepID = MC.Trim();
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
                            stepEntity.OprateStepID = MC.Trim();
                        }
                    }
                    else
                    {
                        stepEntity.StepDescript = stepBll.GetOprateStepDescribe(con[0], ctrl);
                        // Later auto steps lose only the two-character sequence backslash n and
                        // the outer whitespace, so line breaks inside the text stay.
                        stepEntity.StepDescript = stepEntity.StepDescript.Replace("\\n", "").Trim();
                        stepEntity.HasScore = nmScore.Value.ToString();
                        if (ctrl.par != null)
                        {
                            string[] parts;
                            parts = ctrl.par.Split('–');
                            string[] paras = new string[parts.Length - 1];
                            for (int i = 0; i < paras.Length; i++)
                            {
                                paras[i] = parts[i];
                            }
                            if (AddParamsToOprateStep(stepEntity,paras))
                            {
                                stepEntity.OprateStepID = MC.Trim();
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
                            stepEntity.OprateStepID = MC.Trim();
                        }
                    }
                }
                // Reached only when the body above finished, so iStep also counts steps whose
                // parameters were refused.
                iStep++;
            }
            catch (Exception)
            {
                
                // Any exception from the describer, the parameter split or MC.Trim marks the step
                // as failed instead of reaching the click handler.
                stepFailed = true;
            }
        }
        /// <summary>
        /// 产生powerpoint的步骤，对步骤编号MCode，内容控件Con进行相应的添加操作。
        /// </summary>
        /// <param name="MCodeStep"></param>
        /// <param name="con"></param>
        public void PowerpointStepAdd(string MCodeStep, Control con)
        {
            // Runs one PowerPoint stage chosen by MCodeStep, stores that stage's step count, then
            // moves the point list to the next stage when no step failed. Moving on raises the
            // point handler, which shows the next stage panel. On the last stage it disables
            // adding once any slide property is checked, and only InitialOprateUI enables it
            // again.
            iStep = 0;
            IOprateStepControl iosc = new OprateStepControl();
            if (MCodeStep.Trim() == "40")
            {
                // Stage one is one auto step with code "50", described from the whole panel.
                AddStep(true, iosc, "50", new Control[] { con });
                stageStepCounts[0] = iStep;
            }
            else if (MCodeStep.Trim() == "41")
            {
                // The insert choice of stage two hides or shows sp3's text and frame color options
                // before stage three is shown; the else branch restores only the two radio
                // buttons.
                if (!sp2.rbInsertTextGroup.Checked)
                {
                    sp3.rbTextColor.Visible = false;
                    sp3.rbFrameColor.Visible = false;
                    sp3.cbTextColor.Visible = false;
                    sp3.cbFrameColor.Visible = false;
                }
                else
                {
                    sp3.rbTextColor.Visible = true;
                    sp3.rbFrameColor.Visible = true;
                }
                // The step code follows the checked insert option: text group "51", text "52",
                // image "53". With none checked, no code is set here.
                if (sp2.rbInsertTextGroup.Checked)
                    stepEntity.OprateStepID = "51";
                else if (sp2.rbInsertText.Checked)
                    stepEntity.OprateStepID = "52";
                else if (sp2.rbInsertImage.Checked)
                    stepEntity.OprateStepID = "53";
                
                AddStep(true, iosc, stepEntity.OprateStepID, new Control[] { con });
                stageStepCounts[1] = iStep;
            }
            else if (MCodeStep.Trim() == "42")
            {
                // Stage three may build up to three steps: an animation, then either frame color
                // or text color but not both, then a link. Colors are offered only after a
                // text-group insert.
                iStep = 0;
                if (!sp2.rbInsertTextGroup.Checked)
                {
                    if (sp3.rbCatoon.Checked)
                    {
                        AddStep(false, iosc, "54", new Control[] { sp3.rbCatoon, sp3.cbCatoon });
                    }
                    if (sp3.rbUrl.Checked)
                    {
                        AddStep(false, iosc, "57", new Control[] { sp3.rbUrl, sp3.txtUrl });
                    }
                }
                else
                {
                    if (sp3.rbCatoon.Checked)
                    {
                        AddStep(false, iosc, "54", new Control[] { sp3.rbCatoon, sp3.cbCatoon });
                    }
                    if (sp3.rbFrameColor.Checked)
                    {
                        AddStep(false, iosc, "55", new Control[] { sp3.rbFrameColor, sp3.cbFrameColor });
                    }
                    else if (sp3.rbTextColor.Checked)
                    {
                        AddStep(false, iosc, "56", new Control[] { sp3.rbTextColor, sp3.cbTextColor });
                    }
                    if (sp3.rbUrl.Checked)
                    {
                        AddStep(false, iosc, "57", new Control[] { sp3.rbUrl, sp3.txtUrl });
                    }
                }
                // The count records how many of these calls finished; the click still raises
                // StepAdded once, for whatever stepEntity holds last.
                stageStepCounts[2] = iStep;
            }
            else if (MCodeStep.Trim() == "43")
            {
                // Stage four adds a step for each checked option: transition "58", background
                // color "59", new slide "510".
                if (sp4.rdbSwitch.Checked)
                {
                    AddStep(false, iosc, "58", new Control[] { sp4.rdbSwitch, sp4.cbSwitch });
                }
                if (sp4.rdbBackColor.Checked)
                {
                    AddStep(false, iosc, "59", new Control[] { sp4.rdbBackColor, sp4.cbBackColor });
                }
                if (sp4.rdbAddNew.Checked)
                {
                    AddStep(false, iosc, "510", new Control[] { sp4.rdbAddNew });
                }
                stageStepCounts[3] = iStep;
            }
            // Index 3 is the last stage. Before it, a failed step keeps the stage and prompts for
            // parameters, while success moves on.
            if (cbOprateStepType.SelectedIndex != 3)
            {
                if (!stepFailed)
                {
                    cbOprateStepType.SelectedIndex += 1;
                }
                else
                {
                    MessageBox.Show("请输入操作参数");
                }
            }
            else 
            {
                // The non-short-circuit | evaluates all three checks. Adding stays enabled when
                // none is checked, so the user can still build a last-stage step.
                if (sp4.rdbBackColor.Checked | sp4.rdbSwitch.Checked|sp4.rdbAddNew.Checked )
                    btnStepAdd.Enabled = false;
            }
        }
        /// <summary>
        /// 生成access的步骤，根据不同的步骤内容编号将对相应的数据添加到步骤内容。
        /// </summary>
        /// <param name="MCodeStep"></param>
        /// <param name="con"></param>
        public void AccessStepAdd(string MCodeStep,Control con)
        {
            // Runs one Access stage chosen by MCodeStep. The advance and prompt rules after the
            // stages match PowerpointStepAdd, except that the last stage always disables adding.
            iStep = 0;
            IOprateStepControl iosc = new OprateStepControl();
            if (MCodeStep.Trim() == "50")
            {
                // Stages one and two are single auto steps, with codes "40" and "41".
                AddStep(true, iosc, "40", new Control[] { con });
                stageStepCounts[0] = iStep;
            }
            else if (MCodeStep.Trim() == "51")
            {
                AddStep(true, iosc, "41", new Control[] { con });
                stageStepCounts[1] = iStep;
            }
            else if (MCodeStep.Trim() == "52")
            {
                // stepFailed starts as true and is cleared only when at least one field row exists. An
                // empty field list therefore triggers the missing-parameter prompt.
                stepFailed = true;
                DataTable dt = new DataTable();
                DataColumn dc = null;
                // Each listed field becomes one step with code "42" through AddAccessField. Fields
                // of types other than OLE object, hyperlink and autonumber also become columns of
                // the data-entry table: number fields as int columns, the rest as string columns.
                for (int i = 0; i < sa3.lvCol.Items.Count; i++)
                {
                    stepFailed = false;
                    if (sa3.lvCol.Items[i].SubItems[1].Text == "OLE 对象" ||
                        sa3.lvCol.Items[i].SubItems[1].Text == "超级链接"
                        || sa3.lvCol.Items[i].SubItems[1].Text == "自动编号")
                    {
                        AddAccessField("42", sa3.lvCol.Items[i] );
                    }
                    else if (sa3.lvCol.Items[i].SubItems[1].Text == "数字")
                    {
                        // Field names must be unique here, since a DataTable rejects a second
                        // column with the same name.
                        dc = new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text, typeof(int));
                        dt.Columns.Add(dc);
                        AddAccessField("42", sa3.lvCol.Items[i]);
                    }
                    else
                    {
                        dc = new DataColumn(sa3.lvCol.Items[i].SubItems[0].Text, typeof(String));
                        dt.Columns.Add(dc);
                        AddAccessField("42", sa3.lvCol.Items[i]);
                    }
                }
                // sa4 receives the table so the data stage can collect rows for these columns;
                // each run of this stage replaces it.
                sa4.TblData = dt;
                stageStepCounts[2] = iStep;
            }
            else if (MCodeStep.Trim() == "53")
            {
                // Each table row becomes one step with code "43" and is raised at once. For
                // columns A and B and a row with 1 and x, Para1 is "A=1,B=x," and the description
                // lists both pairs. With no rows, nothing is raised here.
                foreach (DataRow dr in sa4.TblData.Rows)
                {
                    iStep++;
                    stepEntity = new OprateStepEntity();
                    string fieldsDescript = "";
                    string fieldValues = "";
                    foreach (DataColumn  dc in sa4.TblData.Columns)
                    {
                        // Each row yields a description that lists every field and value, plus a
                        // Para1 string in the form "Name=value,". Each row is its own step.
                        fieldsDescript = fieldsDescript + "  字段：(" + dc.ColumnName + ") 的值为：(" + dr[dc.ColumnName].ToString() + ").\n\t\t ";
                        fieldValues = fieldValues + dc.ColumnName + "=" + dr[dc.ColumnName].ToString() + ",";
                    }
                    stepEntity.StepDescript = "请您添加一行数据," + fieldsDescript;
                    stepEntity.OprateStepID  = "43";
                    stepEntity.Para1 = fieldValues;
                    stepEntity.HasScore = nmScore.Value.ToString();
                    StepAdded();
                }
                // The count is the number of rows raised.
                stageStepCounts[3] = iStep;
            }
            if (cbOprateStepType.SelectedIndex != 3)
            {
                if (!stepFailed)
                {
                    cbOprateStepType.SelectedIndex += 1;
                }
                else
                {
                    MessageBox.Show("请输入操作参数");
                }
            }
            else
            {
                // The last stage disables adding whether or not any row was entered.
                btnStepAdd.Enabled = false ;
            }
        }
        /// <summary>
        /// 当选择Access中创建表字段时，将表中每一行添加到一个数据集合中供录入数据准备
        /// </summary>
        /// <param name="MC"></param>
        /// <param name="lvi"></param>
        public void AddAccessField(string MC, ListViewItem lvi)
        {
            // Builds and raises one field step when MC is "42"; any other code does nothing. The
            // result of AddParamsToOprateStep is not checked, so a blank part stops later
            // parameters from being assigned, but the step is still raised.
            if (MC == "42")
            {
                // iStep grows before the description is built.
                iStep++;
                OprateStepEntity  ose = new OprateStepEntity();
                OprateStepControl osc = new OprateStepControl();
                // The describer output is expected to be comma-separated, as name, type, size,
                // ...; fewer than three parts throws on parts[2].
                string[] parts = stepBll.GetOprateStepDescribe(osc, lvi).Split(',');
                // For the parts a, int and 4, the description names field a, type int and size 4;
                // all parts, not just the first three, go into Para1 to Para8.
                ose.StepDescript = "请您添加一字段,字段名称为:(" +
                    parts[0].Trim() + ")  数据类型为:(" + parts[1].Trim() + ")   字段大小为:(" + parts[2].Trim() + ")";
                ose.OprateStepID = MC.Trim();
                AddParamsToOprateStep(ose, parts);
                // Each field goes to the host as its own step; the host refuses the repeat of the
                // last one that the click raises again.
                ose.HasScore = nmScore.Value.ToString();
                stepEntity = ose;
                StepAdded();
            }
        }
        /// <summary>
        /// 使用给定的参数par给指定的操作合理数据步骤的参数赋值，为后面的评分做准备。
        /// </summary>
        /// <param name="ose"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public bool AddParamsToOprateStep(OprateStepEntity ose, string[] par)
        {
            // Copies up to eight values into Para1 to Para8 in order; further values are ignored,
            // and an empty array returns true. For any type except "1", a blank or whitespace
            // value returns false at once, leaving earlier parameters set and later ones unset:
            // for example, a, blank, c sets Para1 and returns false. Type "1" accepts blanks.
            if (par.Length != 0)
            {
                if (par.Length >= 1)
                {
                    if (par[0].Trim() == "" & knowPoint != "1") return false;
                    ose.Para1 = par[0];
                }
                if (par.Length >= 2)
                {
                    if (par[1].Trim() == "" & knowPoint != "1") return false;
                    ose.Para2 = par[1];
                }
                if (par.Length >= 3)
                {
                    if (par[2].Trim() == "" & knowPoint != "1") return false;
                    ose.Para3 = par[2];
                }
                if (par.Length >= 4)
                {
                    if (par[3].Trim() == "" & knowPoint != "1") return false;
                    ose.Para4 = par[3];
                }
                if (par.Length >= 5)
                {
                    if (par[4].Trim() == "" & knowPoint != "1") return false;
                    ose.Para5 = par[4];
                }
                if (par.Length >= 6)
                {
                    if (par[5].Trim() == "" & knowPoint != "1") return false;
                    ose.Para6 = par[5];
                }
                if (par.Length >= 7)
                {
                    if (par[6].Trim() == "" & knowPoint != "1") return false;
                    ose.Para7 = par[6];
                }
                if (par.Length >= 8)
                {
                    if (par[7].Trim() == "" & knowPoint != "1") return false;
                    ose.Para8 = par[7];
                }
            }
            return true;
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Holds the tooltip so Dispose(bool) releases it with the control.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Type list bound in LoadConfigXml; its ValueField becomes knowPoint.
        /// </summary>
        public ComboBox cmbOprateList;
        private Label label1;
        /// <summary>
        /// Secondary point list, shown and used only for type "2".
        /// </summary>
        public ComboBox cbOprateStepType2;
        /// <summary>
        /// Holds the current step editor; the add click reads only Controls[0].
        /// </summary>
        public GroupBox gbOprateStepPanel;
        /// <summary>
        /// Point list; for types "4" and "5" its index 0 to 3 is the stage.
        /// </summary>
        public ComboBox cbOprateStepType;
        private Label label2;
        /// <summary>
        /// Disabled after the last PowerPoint or Access stage until InitialOprateUI runs again.
        /// </summary>
        private Button btnStepAdd;
        private Button btnDel;
        private ToolTip toolTip1;
        private Label label3;
        /// <summary>
        /// Score copied as text into HasScore of every step; it starts at 1.
        /// </summary>
        private NumericUpDown nmScore;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which holds the tooltip, before the base class
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, their layout and the event wiring for the type list, both
        /// point lists and the add button; layout is suspended while they are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucOprate));
            this.cmbOprateList = new ComboBox();
            this.label1 = new Label();
            this.cbOprateStepType2 = new ComboBox();
            this.gbOprateStepPanel = new GroupBox();
            this.cbOprateStepType = new ComboBox();
            this.label2 = new Label();
            this.btnStepAdd = new Button();
            this.btnDel = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.label3 = new Label();
            this.nmScore = new NumericUpDown();
            ((ISupportInitialize)(this.nmScore)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbOprateList
            // 
            this.cmbOprateList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOprateList.Location = new Point(55, 5);
            this.cmbOprateList.Name = "cmbOprateList";
            this.cmbOprateList.Size = new Size(230, 20);
            this.cmbOprateList.TabIndex = 26;
            this.cmbOprateList.SelectedIndexChanged += new EventHandler(this.cmbOprateList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "类  型：";
            // 
            // cbOprateStepType2
            // 
            this.cbOprateStepType2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOprateStepType2.Location = new Point(165, 34);
            this.cbOprateStepType2.Name = "cbOprateStepType2";
            this.cbOprateStepType2.Size = new Size(120, 20);
            this.cbOprateStepType2.TabIndex = 23;
            this.cbOprateStepType2.SelectedIndexChanged += new EventHandler(this.cbOprateStepType2_SelectedIndexChanged);
            // 
            // gbOprateStepPanel
            // 
            this.gbOprateStepPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbOprateStepPanel.Location = new Point(3, 63);
            this.gbOprateStepPanel.Name = "gbOprateStepPanel";
            this.gbOprateStepPanel.Size = new Size(666, 387);
            this.gbOprateStepPanel.TabIndex = 22;
            this.gbOprateStepPanel.TabStop = false;
            this.gbOprateStepPanel.Text = "操作内容";
            // 
            // cbOprateStepType
            // 
            this.cbOprateStepType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOprateStepType.Location = new Point(55, 34);
            this.cbOprateStepType.Name = "cbOprateStepType";
            this.cbOprateStepType.Size = new Size(104, 20);
            this.cbOprateStepType.TabIndex = 21;
            this.cbOprateStepType.SelectedIndexChanged += new EventHandler(this.cbOprateStepType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "操作点：";
            // 
            // btnStepAdd
            // 
            this.btnStepAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnStepAdd.Image = ((Image)(resources.GetObject("btnStepAdd.Image")));
            this.btnStepAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnStepAdd.Location = new Point(592, 32);
            this.btnStepAdd.Name = "btnStepAdd";
            this.btnStepAdd.Size = new Size(77, 25);
            this.btnStepAdd.TabIndex = 27;
            this.btnStepAdd.Text = "添加步骤";
            this.btnStepAdd.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnStepAdd, "生成当前步骤");
            this.btnStepAdd.UseVisualStyleBackColor = true;
            this.btnStepAdd.Click += new EventHandler(this.btnStepAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDel.Image = ((Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.Location = new Point(644, 8);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(25, 25);
            this.btnDel.TabIndex = 28;
            this.toolTip1.SetToolTip(this.btnDel, "撤销步骤");
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(297, 38);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "本步骤分数：";
            // 
            // nmScore
            // 
            this.nmScore.Location = new Point(375, 32);
            this.nmScore.Name = "nmScore";
            this.nmScore.Size = new Size(55, 21);
            this.nmScore.TabIndex = 30;
            this.nmScore.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ucOprate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nmScore);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnStepAdd);
            this.Controls.Add(this.cmbOprateList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOprateStepType2);
            this.Controls.Add(this.gbOprateStepPanel);
            this.Controls.Add(this.cbOprateStepType);
            this.Controls.Add(this.label2);
            this.Name = "ucOprate";
            this.Size = new Size(672, 453);
            ((ISupportInitialize)(this.nmScore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
