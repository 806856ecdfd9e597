/*
 * Shows exam folders and exams as one tree, shows the selected exam's settings in the property
 * grid, and sends exam and folder operations through the base page's Run helper. Reload reads a
 * single DataSet from ExamIssueLogic.ReadExamInfo. It builds folder nodes recursively from
 * exam_group by ParentId, hangs each exam under its GroupId, and puts any exam left unplaced under
 * the root. Each node's Tag holds its DataRow and its Name holds the GroupId or ExamId, so the
 * selection properties can tell exams from folders by source table, and Reload can find the
 * previous selection again by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 考试管理页：考试文件夹与考试的树、所选考试的设置，以及考试的各项操作
    /// </summary>
    public class FmExamManage : FmOperationPage
    {
        public FmExamManage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the AfterSelect handler is already attached when
            // Reload picks a node and the detail grid fills.
            Reload();
        }

        /// <summary>
        /// 所选节点的行：考试（Exam_List）或文件夹（exam_group）；选中根或未选时为null
        /// </summary>
        private DataRow SelectedRow
        {
            get { return tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow; }
        }

        /// <summary>
        /// 所选的考试行（选中文件夹或未选时为null）
        /// </summary>
        private DataRow SelectedExam
        {
            // Tells the row kind by its source table name, which works because rows keep the table
            // they came from in ReadExamInfo's DataSet.
            get { return SelectedRow != null && SelectedRow.Table.TableName == "Exam_List" ? SelectedRow : null; }
        }

        /// <summary>
        /// 所选的文件夹行（选中考试或未选时为null）
        /// </summary>
        private DataRow SelectedGroup
        {
            get { return SelectedRow != null && SelectedRow.Table.TableName == "exam_group" ? SelectedRow : null; }
        }

        /// <summary>
        /// 新考试、新文件夹放入的文件夹：所选的文件夹或所选考试所在的文件夹
        /// </summary>
        private string SelectedFolder
        {
            get
            {
                if (SelectedGroup != null)
                    return SelectedGroup["GroupId"].ToString();
                // With exam E in folder G selected, the result is G's GroupId. With the root or
                // nothing selected, it is the literal "root", the same key Reload uses for
                // top-level folders.
                return SelectedExam != null ? SelectedExam["GroupId"].ToString() : "root";
            }
        }

        /// <summary>
        /// 读取考试文件夹与考试的树；不在任何文件夹中的考试放在根下
        /// </summary>
        protected override void Reload()
        {
            // Clearing the nodes loses the selection, so the selected node's Name is kept and
            // looked up again after the rebuild.
            string selected = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Name;
            tvTree.Nodes.Clear();
            TreeNode root = tvTree.Nodes.Add("root", "考试");
            try
            {
                // Inside the try block, so a failed read still leaves the root node in place and
                // puts the reason in the status bar.
                DataSet ds = ExamIssueLogic.ReadExamInfo();
                // Copies the exam rows into a list that AddChildren consumes. Each exam placed
                // under "root" or a folder is removed, so whatever remains had no matching place.
                List<DataRow> exams = new List<DataRow>(ds.Tables["Exam_List"].Select());
                // Starts from the key "root", so folders whose ParentId is "root" become top-level
                // nodes, and exams whose GroupId is "root" go straight under the root.
                AddChildren(root, "root", ds, exams);
                // What is left here has a GroupId that matched neither "root" nor any folder
                // reachable from it. These exams are shown at the root instead of being dropped.
                foreach (DataRow row in exams)
                    AddExam(root, row);
            }
            catch (Exception ex)
            {
                lblStatus.Text = "数据加载发生异常：" + ex.Message;
            }
            root.ExpandAll();
            // Find with searchAllChildren true matches node keys at any depth and the first match
            // is used. If the old node is gone, the root is selected.
            TreeNode[] found = selected == null ? new TreeNode[0] : tvTree.Nodes.Find(selected, true);
            tvTree.SelectedNode = found.Length > 0 ? found[0] : root;
        }

        private void AddChildren(TreeNode parent, string groupId, DataSet ds, List<DataRow> exams)
        {
            // Filters exam_group with a DataTable expression. Single quotes in the id are doubled
            // so the value stays one string literal in the expression.
            foreach (DataRow row in ds.Tables["exam_group"].Select("ParentId = '" + groupId.Replace("'", "''") + "'"))
            {
                TreeNode node = parent.Nodes.Add(row["GroupId"].ToString(), row["GroupName"].ToString());
                node.Tag = row;
                node.ForeColor = Color.SaddleBrown;
                AddChildren(node, row["GroupId"].ToString(), ds, exams);
            }
            // Walks a ToArray snapshot because matching rows are removed from the list inside the
            // loop. Removal also means each exam is added at most once.
            foreach (DataRow row in exams.ToArray())
            {
                if (row["GroupId"].ToString() == groupId)
                {
                    AddExam(parent, row);
                    exams.Remove(row);
                }
            }
        }

        private void AddExam(TreeNode parent, DataRow row)
        {
            // The node key is the ExamId so Reload can find it again. The text is the exam name
            // followed by its start date in full-width parentheses.
            TreeNode node = parent.Nodes.Add(row["ExamId"].ToString(), row["ExamName"] + "（" + row["StartDate"] + "）");
            node.Tag = row;
        }

        /// <summary>
        /// 移动的目标：根与文件夹
        /// </summary>
        protected override void ListTargets()
        {
            // The root passes because its Tag is null, folders pass by table name, and exams are
            // left out. FillTargets also skips the selected node and its subtree.
            FillTargets(cmbTarget, node => node.Tag == null || ((DataRow)node.Tag).Table.TableName == "exam_group");
        }

        /// <summary>
        /// 所选考试的设置
        /// </summary>
        private void tvExam_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A fresh entity is built from the row on every selection; selecting a folder or the
            // root clears the grid.
            pgDetail.SelectedObject = SelectedExam == null ? null : ExamIssueLogic.GetExamEntity(SelectedExam);
        }

        private void btnNewExam_Click(object sender, EventArgs e)
        {
            // The dialog gets the target folder id; the tree is reloaded after it closes, whatever
            // the dialog result.
            new DlgExamIssue(SelectedFolder).ShowDialog();
            Reload();
        }

        private void btnEditExam_Click(object sender, EventArgs e)
        {
            if (SelectedExam == null)
                return;
            new DlgExamIssue(ExamIssueLogic.GetExamEntity(SelectedExam)).ShowDialog();
            Reload();
        }

        private void btnDelExam_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedExam;
            // Run shows whatever the lambda returns. DelExamInfo's result is not used, so "OK" is
            // shown after it completes, and an exception becomes the failure message instead.
            if (row != null)
                Run(() => { ExamIssueLogic.DelExamInfo(row["ExamId"].ToString()); return "OK"; });
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedExam;
            if (row == null)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "考试包(*.exm)|*.exm";
            // The suggested file name is the exam name with the .exm extension.
            dlg.FileName = row["ExamName"] + ".exm";
            if (dlg.ShowDialog() == DialogResult.OK)
                Run(() => { ExamIssueLogic.ExportExam(row["ExamId"].ToString(), dlg.FileName); return "OK"; });
        }

        /// <summary>
        /// Shared by both import buttons. The passed function gets the chosen path, and the int it
        /// returns is what Run shows.
        /// </summary>
        private void Import(Func<string, int> import)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "考试包(*.exm)|*.exm";
            if (dlg.ShowDialog() == DialogResult.OK)
                Run(() => import(dlg.FileName));
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Import(ExamIssueLogic.ImportExam);
        }

        private void btnImportData_Click(object sender, EventArgs e)
        {
            Import(ExamIssueLogic.ImportExamData);
        }

        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            string folder = SelectedFolder;
            // A blank or whitespace-only name does nothing. Otherwise the new folder gets a fresh
            // id from Func.ShortGuid and goes into SelectedFolder, which is "root" when nothing is
            // selected.
            if (cmbValue.Text.Trim() != string.Empty)
                Run(() => ExamIssueLogic.AddExamGroup(Func.ShortGuid(), cmbValue.Text.Trim(), folder));
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            DataRow exam = SelectedExam, group = SelectedGroup;
            string name = cmbValue.Text.Trim();
            if (name == string.Empty)
                return;
            // At most one of exam and group is non-null. With the root selected both are null and
            // nothing is renamed.
            if (exam != null)
                Run(() => ExamIssueLogic.RenameExam(exam["ExamId"].ToString(), name));
            else if (group != null)
                Run(() => ExamIssueLogic.RenameExamGroup(group["GroupId"].ToString(), name));
        }

        private void btnDelFolder_Click(object sender, EventArgs e)
        {
            DataRow group = SelectedGroup;
            if (group != null)
                Run(() => ExamIssueLogic.DelExamGroup(group["GroupId"].ToString()));
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            DataRow exam = SelectedExam, group = SelectedGroup;
            // ValueField is the target node's Name, so it is "root" or a GroupId. The last
            // MoveGroup argument says whether the moved id is an exam or a folder.
            MyListItem target = cmbTarget.SelectedItem as MyListItem;
            if (target == null)
                return;
            if (exam != null)
                Run(() => ExamIssueLogic.MoveGroup(exam["ExamId"].ToString(), target.ValueField, "EXAM"));
            else if (group != null)
                Run(() => ExamIssueLogic.MoveGroup(group["GroupId"].ToString(), target.ValueField, "GROUP"));
        }

        /// <summary>
        /// The order of the calls sets the button order on each toolbar. Combo always adds its
        /// label and box to tsValue.
        /// </summary>
        private void InitializeComponent()
        {
            Button(tsOperate, "新建考试", btnNewExam_Click);
            Button(tsOperate, "编辑考试", btnEditExam_Click);
            Button(tsOperate, "删除考试", btnDelExam_Click);
            tsOperate.Items.Add(new ToolStripSeparator());
            Button(tsOperate, "导出考试包", btnExport_Click);
            Button(tsOperate, "导入考试包", btnImport_Click);
            Button(tsOperate, "导入考试数据", btnImportData_Click);
            Combo("名称：", cmbValue);
            Button(tsValue, "新建文件夹", btnNewFolder_Click);
            Button(tsValue, "改名", btnRename_Click);
            Button(tsValue, "删除文件夹", btnDelFolder_Click);
            tsValue.Items.Add(new ToolStripSeparator());
            Combo("目标文件夹：", cmbTarget);
            Button(tsValue, "移动到", btnMove_Click);
            this.tvTree.AfterSelect += new TreeViewEventHandler(this.tvExam_AfterSelect);
            this.Name = "FmExamManage";
            this.Text = "考试管理";
        }
    }
}
