/*
 * Shows exam papers read through PaperLogic in a UcPaperViewer, and lets the user swap a question
 * for another of the same type, change a question's score, save, and export to .doc; when opened
 * from a paper template it also generates, lists and deletes papers. One constructor opens a
 * single given paper with the paper tree hidden, while the other fills a tree whose level-1 nodes
 * carry a paper id in Tag. Selecting a paper node sets PaperId and PaperName and calls ShowPaper,
 * and clicking a question label in the viewer sets the selected id and type that the swap grid,
 * ReadSameQuestion and btnEditMark_Click depend on. Swaps and score edits are sent to paperBll as
 * they happen, and tBtnSave then calls ProductPaper for the current paper.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

using Lorririx.NetExam.BLL;
using Lorririx.API.Controls;

namespace Lorririx.NetExam.UI
{
    public partial class FmPaperViewer : Form
    {
        /// <summary>
        /// Set only by the template constructor; LoadPaperList reads its ModeId and
        /// btnGenPaper_Click hands it to the generate dialog.
        /// </summary>
        private PaperModeEntity paperMode;
        /// <summary>
        /// Built from the store id given to either constructor; every read, swap, score change,
        /// delete and save in this form goes through it.
        /// </summary>
        private PaperLogic paperBll;

        /// <summary>
        /// PaperId and PaperName follow the paper node last selected, while StoreId and ModeId keep
        /// the values the constructor set.
        /// </summary>
        private string PaperId = "";
        private string PaperName = "";
        private string StoreId = "";
        private string ModeId = "";

        /// <summary>
        /// The paper last read by ShowPaper; btnEditMark_Click looks up the selected question in
        /// its "question" table by ID.
        /// </summary>
        private DataSet dsQuestion = null;
        /// <summary>
        /// Holds the Name of the clicked question label, used as the question id for swaps and
        /// score edits; selectedQuestionType holds that label's Tag, and an empty type means no
        /// question of the current paper is selected.
        /// </summary>
        private string selectedQuestionId = "";
        private string selectedQuestionType = "";

        /// <summary>
        /// The grid's data source; btnExchange_Click reads the grid's current row from this view by
        /// index.
        /// </summary>
        private DataView dvSameQuestion = null;
        /// <summary>
        /// The question label last clicked in the viewer; swaps and score edits rewrite its Text
        /// directly, so the change shows without reloading the paper.
        /// </summary>
        private Label lblQuestion = null;

        /// <summary>
        /// Opens one known paper: paperMode is not set, and the paper is read and shown before the
        /// form appears.
        /// </summary>
        public FmPaperViewer(string paperId, string paperName, string storeId, string modeId)
        {
            InitializeComponent();
            paperBll = new PaperLogic(storeId);
            PaperId = paperId;
            PaperName = paperName;
            StoreId = storeId;
            ModeId = modeId;

            // Without a tree nothing can be checked, so btnDel stays disabled and export always
            // takes its single-file branch.
            pnlTree.Visible = false;
            btnDel.Visible = false;

            ShowPaper();
        }

        public FmPaperViewer(PaperModeEntity pme)
        {
            InitializeComponent();

            // Export and the swap panel stay disabled until a paper node (level 1) is selected in
            // the tree.
            btnOutportWord.Enabled = btnShowExchangePanel.Enabled =  false;
            paperMode = pme;
            StoreId = pme.StoreId;
            ModeId = pme.ModeId;
            paperBll = new PaperLogic(pme.StoreId);
            LoadPaperList();
            // Nodes[0] is the "所有试卷" root that LoadPaperList adds before it reads anything, and
            // removes again when the list can't be read. If that root has no children, the
            // template has no papers yet, so the generate dialog opens straight away.
            if (tvPaperList.Nodes.Count > 0 && tvPaperList.Nodes[0].Nodes.Count == 0)
            {
                btnGenPaper_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// 载入试卷列表
        /// </summary>
        private void LoadPaperList()
        {
            // Rebuilds the tree as one root with a child per row of the paper list, each child's
            // Tag holding the trimmed PaperId and its tooltip the file path. On any failure the
            // tree is left empty and the error is shown.
            try
            {
                tvPaperList.Nodes.Clear();
                TreeNode rn = new TreeNode();
                rn.Text = "所有试卷";
                tvPaperList.Nodes.Add(rn);
                // A null table leaves only the root, which the template constructor takes as a
                // template without papers.
                DataTable dt = paperBll.ReadPaperList(paperMode.ModeId);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        TreeNode node = new TreeNode(dr["paperName"].ToString().Trim());
                        node.Tag = dr["PaperId"].ToString().Trim();
                        node.ToolTipText = "文件路径：" + dr["FilePath"].ToString();
                        rn.Nodes.Add(node);
                    }
                }
                tvPaperList.ExpandAll();
                // The viewer is emptied because the listed papers may have changed, and a paper is
                // shown again only when a node is selected.
                ucPaperViewer1.Clear();
            }
            catch (Exception ex)
            {
                tvPaperList.Nodes.Clear();
                MessageBox.Show(ex.Message, "试卷列表读取失败");
            }
        }

        private void ShowPaper2()
        {
            try
            {
                dsQuestion = paperBll.ReadPaper(PaperId, StoreId, ModeId);
                ucPaperViewer1.PaperTitle = PaperName;
                ucPaperViewer1.ShowPaperByDataSet(dsQuestion);
                ucPaperViewer1.onQuestionSelectionChanged -= new UcPaperViewer.QuestionSelectionChangedHandler(QuestionSelectChanged);
                ucPaperViewer1.onQuestionSelectionChanged += new UcPaperViewer.QuestionSelectionChangedHandler(QuestionSelectChanged);
                tBtnSave.Enabled = btnEditMark.Enabled = false;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void ShowPaper()
        {
            try
            {
                // A failure at any step is shown in a message box and the steps after it are
                // skipped.
                dsQuestion = paperBll.ReadPaper(PaperId, StoreId, ModeId);
                ucPaperViewer1.PaperTitle = PaperName;
                ucPaperViewer1.ShowPaperByDataSet(dsQuestion);
                // The handler is removed before it is added, so repeated calls keep one
                // subscription and each click raises QuestionSelectChanged once.
                ucPaperViewer1.onQuestionSelectionChanged -= new UcPaperViewer.QuestionSelectionChangedHandler(QuestionSelectChanged);
                ucPaperViewer1.onQuestionSelectionChanged += new UcPaperViewer.QuestionSelectionChangedHandler(QuestionSelectChanged);
                // No question of the newly rendered paper is selected yet, so score editing waits
                // for the next click.
                tBtnSave.Enabled = btnEditMark.Enabled = false;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        #region 置换题目

        private void ReadSameQuestion()
        {
            //加载相同的题目。
            DataSet ds = paperBll.readSameQuestions(PaperId, selectedQuestionType);
            // Fetches the questions of the selected type for the current paper, rebinds the grid
            // to a new view of the first table, then adjusts the columns to the type; each caller
            // has a type set before calling.
            dvSameQuestion = new DataView(ds.Tables[0]);
            dgvQuestion.DataSource = dvSameQuestion;
            LayoutGridViewColumn();
        }

        #endregion
        #region 工具栏菜单事件

        /// <summary>
        /// 导出Word文档（2013-09-28 修改为添加家试卷数量批量导出）
        /// </summary>
        private void btnOutportWord_Click(object sender, EventArgs e)
        {
            // btnDel is enabled by checking papers in the tree, so that state picks the batch
            // export of checked papers into a folder; otherwise the paper on display goes to a
            // single chosen file.
            if (btnDel.Enabled)
            {
                FolderBrowserDialog sfDlg = new FolderBrowserDialog();
                if (sfDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The form is disabled during the export and re-enabled in finally, on
                        // success or failure.
                        Enabled = false;
                        int count = 0;
                        foreach (TreeNode node in tvPaperList.Nodes[0].Nodes)
                        {
                            if (node.Checked)
                            {
                                DataSet ds = paperBll.ReadPaper(node.Tag.ToString(), StoreId, ModeId);
                                // Each file takes the node text as its name inside the chosen
                                // folder; an exception stops the loop, so later papers are skipped
                                // and no count is reported.
                                PaperLogic.ExportPaperToWord(sfDlg.SelectedPath + "\\" + node.Text + ".doc", ds);
                                count++;
                            }
                        }
                        MessageBox.Show("导出成功。共导出 " + count.ToString() + " 份试卷。");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导出失败");
                    }
                    finally
                    {
                        Enabled = true;
                    }
                }
            }
            else
            {
                SaveFileDialog sfDlg = new SaveFileDialog();
                sfDlg.Filter = "Word文档|*.doc";
                sfDlg.DefaultExt = "doc";
                sfDlg.FileName = PaperName;
                sfDlg.CreatePrompt = false;
                // With both prompts off, choosing an existing file name asks for no confirmation.
                sfDlg.OverwritePrompt = false;
                if (sfDlg.ShowDialog() == DialogResult.OK)
                {
                    Enabled = false;
                    try
                    {
                        // The paper is read afresh, so swaps made since it was shown are in the file.
                        PaperLogic.ExportPaperToWord(sfDlg.FileName, paperBll.ReadPaper(PaperId, StoreId, ModeId));
                        MessageBox.Show("导出成功。");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导出失败");
                    }
                    finally
                    {
                        Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 显示或隐藏置题面板
        /// </summary>
        private void btnShowExchangePanel_Click(object sender, EventArgs e)
        {
            // The grid is loaded only when the panel is opened with a question selected; hiding
            // the panel keeps the previous rows bound.
            pnlExchange.Visible = !pnlExchange.Visible;
            if (pnlExchange.Visible && selectedQuestionType != "")
            {
                ReadSameQuestion();
            }
        }

        /// <summary>
        /// 题目选择改变
        /// </summary>
        private void QuestionSelectChanged(object sender)
        {
            // The label's Name is used as the question id and its Tag as the type code.
            lblQuestion = (Label)sender;
            selectedQuestionId = lblQuestion.Name;
            // The list of similar questions is reloaded only when the question type changes (or
            // the paper did, which clears the type). Picking another question of the same type
            // keeps the current list. The edit-mark button is enabled on the first selection.
            if (lblQuestion.Tag.ToString() != selectedQuestionType)
            {
                selectedQuestionType = lblQuestion.Tag.ToString();
                btnEditMark.Enabled = true;
                if (pnlExchange.Visible)
                {
                    ReadSameQuestion();
                }
            }
        }

        /// <summary>
        /// 为不同的题型设置相应的选项列在Grid中的可见性
        /// </summary>
        private void LayoutGridViewColumn()
        {
            // The answer column shows for every type but "4"; option columns show for "1", "2" and
            // "4" and hide for "3" and "5", while any other code leaves them as the previous call
            // set them.
            ColAnswer.Visible = true;
            switch (selectedQuestionType)
            {
                case "1":
                    ColX1.Visible = ColX2.Visible = ColX3.Visible = ColX4.Visible = true;
                    break;
                case "2":
                    ColX1.Visible = ColX2.Visible = ColX3.Visible = ColX4.Visible = true;
                    break;
                case "3":
                    ColX1.Visible = ColX2.Visible = ColX3.Visible = ColX4.Visible = false;
                    break;
                case "4":
                    ColX1.Visible = ColX2.Visible = ColX3.Visible = ColX4.Visible = true;
                    ColAnswer.Visible = false;
                    break;
                case "5":
                    ColX1.Visible = ColX2.Visible = ColX3.Visible = ColX4.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// 置换测试题
        /// </summary>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            // Needs a selected row, but the grid's current row picks the replacement. A result is
            // used only if it has exactly two tables and at least one "question" row; that row is
            // rendered into the label as order number, text and bracketed score, then, by type,
            // options A to F, a true/false hint, or numbered steps, with nothing more for type
            // "4".
            if (dgvQuestion.SelectedRows.Count > 0)
            {
                DataRow drSelected = dvSameQuestion[dgvQuestion.CurrentRow.Index].Row;
                DataSet ds = paperBll.ExchangeQuestion(selectedQuestionId, drSelected["QuesId"].ToString().Trim());

                if (ds != null && ds.Tables.Count == 2 && ds.Tables["question"].Rows.Count > 0)
                {
                    tBtnSave.Enabled = true;
                    DataRow dr = ds.Tables["question"].Rows[0];
                    StringBuilder sb = new StringBuilder();

                    sb.Append(dr["OrderId"].ToString().Trim() + "、 ");
                    // btnEditMark_Click later finds the score in the label by this bracketed form.
                    sb.Append(dr["Descript"].ToString().Trim() + "(" + dr["Score"].ToString().Trim() + ")\n");

                    switch (selectedQuestionType)
                    {
                        case "1":
                            sb.Append("\n     A " + dr["Option1"].ToString());
                            sb.Append("\n     B " + dr["Option2"].ToString());
                            sb.Append("\n     C " + dr["Option3"].ToString());
                            sb.Append("\n     D " + dr["Option4"].ToString());
                            sb.Append("\n     E " + dr["Option5"].ToString());
                            sb.Append("\n     F " + dr["Option6"].ToString());
                            break;
                        case "2":
                            sb.Append("\n     A " + dr["Option1"].ToString());
                            sb.Append("\n     B " + dr["Option2"].ToString());
                            sb.Append("\n     C " + dr["Option3"].ToString());
                            sb.Append("\n     D " + dr["Option4"].ToString());
                            sb.Append("\n     E " + dr["Option5"].ToString());
                            sb.Append("\n     F " + dr["Option6"].ToString());
                            break;
                        case "3":
                            sb.Append("    (对 / 错)");
                            break;
                        case "5":
                            // Steps from "oprateQuestion" are numbered from 1 in row order, e.g.
                            // three rows give steps 1, 2 and 3.
                            int i = 1;
                            foreach (DataRow child in ds.Tables["oprateQuestion"].Rows)
                            {
                                sb.Append("\n     第 " + i.ToString() + "步: " + child["StepDescript"].ToString());
                                i++;
                            }
                            break;
                    }

                    lblQuestion.Text = sb.ToString();
                    // The same-type list is read again so the grid reflects the swap.
                    ReadSameQuestion();
                    ReadSameQuestion();
                }
            }
        }

        /// <summary>
        /// 双击一行直接跳至置换按钮方法
        /// </summary>
        private void dgvQuestion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click runs the same swap as the button, on the grid's current row.
            btnExchange_Click(sender, new EventArgs());
        }

        /// <summary>
        /// 试卷TreeView节点被选中后
        /// </summary>
        private void tvPaperList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 0 is the root and level 1 a paper; selecting the root turns export and
            // swapping off.
            if (e.Node.Level == 1)
            {
                btnOutportWord.Enabled = btnShowExchangePanel.Enabled = true;
                PaperId = e.Node.Tag.ToString();
                PaperName = e.Node.Text;
                // Another paper: the swap list of the previous one goes, and is loaded for this
                // paper when a question of it is selected.
                selectedQuestionId = selectedQuestionType = "";
                dgvQuestion.DataSource = null;
                ShowPaper();
            }
            else
            {
                btnOutportWord.Enabled = btnShowExchangePanel.Enabled = false;
            }
        }

        /// <summary>
        /// 删除选中试卷
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Deletes every checked paper under the root, then rebuilds the tree, so no node is
            // checked afterwards. btnDel is disabled first; if any delete throws, the remaining
            // deletes and the reload are skipped and a generic message is shown.
            if (MessageBox.Show("您确定要删除所选中的试卷吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    btnDel.Enabled = false;
                    foreach (TreeNode node in tvPaperList.Nodes[0].Nodes)
                    {
                        if (node.Checked)
                            paperBll.DeletePaper(StoreId, node.Tag.ToString().Trim());
                    }
                    LoadPaperList();
                }
                catch { MessageBox.Show("试卷删除失败！"); }
            }
        }

        /// <summary>
        /// 试卷TreeView节点被勾选或取消后
        /// </summary>
        private void tvPaperList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking the root checks or unchecks every paper; each child change raises this
            // event again for that child, which has no children to pass it on to.
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }
            if (e.Node.Checked)
            {
                btnDel.Enabled = btnOutportWord.Enabled = true;
            }
            else
            {
                // On an uncheck, delete stays enabled while any other paper is still checked;
                // export is not disabled here.
                btnDel.Enabled = false;
                foreach (TreeNode node in tvPaperList.Nodes[0].Nodes)
                {
                    if (node.Checked)
                    {
                        btnDel.Enabled = btnOutportWord.Enabled = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 生成试卷
        /// </summary>
        private void btnGenPaper_Click(object sender, EventArgs e)
        {
            // Opens the generate dialog for the template; on OK the list is reloaded to pick up
            // what the dialog produced.
            DlgGenPaper fm = new DlgGenPaper(paperMode);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                LoadPaperList();
            }
        }

        /// <summary>
        /// 修改分数
        /// </summary>
        private void btnEditMark_Click(object sender, EventArgs e)
        {
            // Finds the selected question in the shown paper by the label's id; if no row matches,
            // nothing happens.
            DataRow[] drs = dsQuestion.Tables["question"].Select("ID = " + selectedQuestionId);
            if (drs.Length != 0)
            {
                string currentMark = drs[0]["Score"].ToString();
                DlgEditMark fmMark = new DlgEditMark(currentMark);
                if (fmMark.ShowDialog() == DialogResult.OK)
                {
                    tBtnSave.Enabled = true;
                    // The new score is sent to paperBll, stored in the cached row, and put into
                    // the label by replacing the bracketed old score: with old score 2 and new
                    // score 5, "3、 text(2)" becomes "3、 text(5)".
                    paperBll.setQuestionMark(selectedQuestionId, fmMark.Mark.ToString());
                    drs[0]["Score"] = fmMark.Mark;
                    lblQuestion.Text = lblQuestion.Text.Replace('(' + currentMark + ')', '(' + fmMark.Mark.ToString() + ')');
                    // Accepts the edit on the cached table so it holds no pending row changes.
                    dsQuestion.Tables["question"].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        private void tBtnSave_Click(object sender, EventArgs e)
        {
            // Runs ProductPaper for the current paper; save stays disabled until the next swap or
            // score change.
            paperBll.ProductPaper(StoreId, PaperId);
            tBtnSave.Enabled = false;
        }

        #endregion
    }
}
