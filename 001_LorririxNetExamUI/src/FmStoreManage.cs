/*
 * Shows question-store folders and stores as one tree built from QuestionStoreBll.getStoreList,
 * queried one level at a time. A row with Type "0" is a store; any other Type is a folder whose
 * StoreId is the parent key of its children. Selecting a store fills the property grid with a
 * QuestionStoreEntity whose counts come from GetStoreCapacity. Operations read names, passwords or
 * file paths from cmbValue and targets from the two combos. Each goes through Run, so it reports
 * its result and rebuilds the tree, keeping the previous selection by node name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 题库管理页：文件夹与题库的树、所选题库的属性，以及题库的各项操作
    /// </summary>
    public class FmStoreManage : FmOperationPage
    {
        private readonly QuestionStoreBll storeBll = new QuestionStoreBll();
        private readonly QuestionBll questionBll = new QuestionBll();
        /// <summary>
        /// Copy targets live on tsOperate, unlike the base page's two combos, which sit on tsValue.
        /// </summary>
        private readonly ToolStripComboBox cmbCopyTarget = new ToolStripComboBox();

        public FmStoreManage()
        {
            InitializeComponent();
            // After InitializeComponent, so the AfterSelect handlers are attached when Reload
            // selects a node.
            Reload();
        }

        /// <summary>
        /// 所选的题库行（选中文件夹或未选时为null）
        /// </summary>
        private DataRow SelectedStore
        {
            get
            {
                DataRow row = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow;
                return row != null && row["Type"].ToString() == "0" ? row : null;
            }
        }

        /// <summary>
        /// 新题库、新文件夹放入的文件夹：所选的文件夹或所选题库所在的文件夹
        /// </summary>
        private string SelectedFolder
        {
            get
            {
                DataRow row = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow;
                if (row == null)
                    return "root";
                // A store's folder is its GroupId. A folder node is its own target, keyed by its
                // StoreId, since folders are rows of the same list. The root gives "root".
                return row["Type"].ToString() == "0" ? row["GroupId"].ToString() : row["StoreId"].ToString();
            }
        }

        /// <summary>
        /// 读取文件夹与题库的树
        /// </summary>
        protected override void Reload()
        {
            string selected = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Name;
            tvTree.Nodes.Clear();
            TreeNode root = tvTree.Nodes.Add("root", "题库");
            AddChildren(root, "root");
            root.Expand();
            TreeNode[] found = selected == null ? new TreeNode[0] : tvTree.Nodes.Find(selected, true);
            tvTree.SelectedNode = found.Length > 0 ? found[0] : root;
        }

        private void AddChildren(TreeNode parent, string groupId)
        {
            // Each call returns one folder level, with stores and folders mixed in Tables[0].
            // Recursion happens only for folder rows, using their StoreId as the next GroupId.
            foreach (DataRow row in storeBll.getStoreList(groupId).Tables[0].Rows)
            {
                TreeNode node = parent.Nodes.Add(row["StoreId"].ToString(), row["StoreName"].ToString());
                node.Tag = row;
                if (row["Type"].ToString() != "0")
                {
                    node.ForeColor = Color.SaddleBrown;
                    AddChildren(node, row["StoreId"].ToString());
                }
            }
        }

        /// <summary>
        /// 移动的目标：根与文件夹；复制的目标：其他题库
        /// </summary>
        protected override void ListTargets()
        {
            // Move targets are the root and folders.
            FillTargets(cmbTarget, node => node.Tag == null || ((DataRow)node.Tag)["Type"].ToString() != "0");
            // Copy targets are stores only; the root drops out because its Tag is null.
            FillTargets(cmbCopyTarget, node => node.Tag != null && ((DataRow)node.Tag)["Type"].ToString() == "0");
        }

        /// <summary>
        /// 所选题库的属性与题目分布
        /// </summary>
        private void tvStore_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataRow row = SelectedStore;
            if (row == null)
            {
                pgDetail.SelectedObject = null;
                return;
            }
            // Copies the row's columns into the entity; note that the column passwords feeds
            // PassWord.
            QuestionStoreEntity entity = new QuestionStoreEntity();
            entity.题库代码 = row["StoreId"].ToString();
            entity.题库名称 = row["StoreName"].ToString();
            entity.创建日期 = row["CreateDate"].ToString();
            entity.数据文件 = row["FileName"].ToString();
            entity.Flag = row["Flag"].ToString();
            entity.GroupId = row["GroupId"].ToString();
            entity.Type = row["Type"].ToString();
            entity.PassWord = row["passwords"].ToString();
            try
            {
                // If the capacity query fails, the message goes to the status bar, and the grid
                // still shows the basic fields.
                questionBll.GetStoreCapacity(ref entity);
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
            pgDetail.SelectedObject = entity;
        }

        /// <summary>
        /// 打开所选题库的题目编辑窗口
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            if (row == null)
                return;
            try
            {
                FmQuestionEditor editor = new FmQuestionEditor(row["StoreId"].ToString());
                // The store name becomes both the Tag and the title. Show is modeless, so several
                // editors can be open at once.
                editor.Tag = editor.Text = row["StoreName"].ToString();
                editor.Show();
            }
            catch (Exception ex)
            {
                lblStatus.Text = "打开失败：" + ex.Message;
            }
        }

        private void btnNewStore_Click(object sender, EventArgs e)
        {
            // The new store is created for SysEnv.UserId inside SelectedFolder.
            Run(() => storeBll.CreateNewStore(SysEnv.UserId, SelectedFolder));
        }

        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            Run(() => storeBll.CreateNewFolder(SysEnv.UserId, SelectedFolder));
        }

        private void btnSystemStore_Click(object sender, EventArgs e)
        {
            Run(() => storeBll.CreateSystemStore());
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            // Works on any tagged row, so both stores and folders can be renamed.
            DataRow row = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow;
            if (row != null && cmbValue.Text.Trim() != string.Empty)
                Run(() => storeBll.Rename(row["StoreId"].ToString(), cmbValue.Text.Trim()));
        }

        private void btnSetPwd_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            // The password is taken untrimmed and may be empty.
            if (row != null)
                Run(() => { storeBll.SetPwd(row["StoreId"].ToString(), cmbValue.Text); return "OK"; });
        }

        private void btnOpenFlag_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            if (row != null)
                Run(() => storeBll.setOpenFlag(row["StoreId"].ToString(), row["Flag"].ToString() == "1" ? 0 : 1));
        }

        private void btnMove_Click(object sender, EventArgs e)
        {
            // Moves a store or a folder. FillTargets has already excluded the node itself and
            // everything under it.
            DataRow row = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow;
            MyListItem target = cmbTarget.SelectedItem as MyListItem;
            if (row != null && target != null)
                Run(() => { storeBll.MoveToGroup(new string[] { row["StoreId"].ToString() }, target.ValueField); return "OK"; });
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            MyListItem target = cmbCopyTarget.SelectedItem as MyListItem;
            if (row != null && target != null)
                Run(() => storeBll.CopyStore(row["StoreId"].ToString(), target.ValueField));
        }

        /// <summary>
        /// 附加题库文件：本机上的文件上传后附加，否则附加服务器data下的文件；都放入所选的文件夹
        /// </summary>
        private void btnAttach_Click(object sender, EventArgs e)
        {
            // Both values are read before the empty check.
            string file = cmbValue.Text.Trim(), folder = SelectedFolder;
            // For a path ending in math.db the store name is "math".
            string name = System.IO.Path.GetFileNameWithoutExtension(file);
            if (file == string.Empty)
                return;
            // A path that exists on this machine goes to AttachLocalStore, which takes no folder,
            // so the new store id is moved into the folder in a second call. Any other text goes
            // to AttachStore with the folder directly.
            if (System.IO.File.Exists(file))
                Run(() =>
                {
                    string storeId = storeBll.AttachLocalStore(name, file, SysEnv.UserId, SysEnv.ProdID);
                    storeBll.MoveToGroup(new string[] { storeId }, folder);
                    return storeId;
                });
            else
                Run(() => storeBll.AttachStore(name, file, SysEnv.UserId, folder));
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            if (row == null)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "题库备份(*.zip)|*.zip";
            // The suggested name is the store name with .zip; the backup and restore calls receive
            // the store's FileName.
            dlg.FileName = row["StoreName"] + ".zip";
            if (dlg.ShowDialog() == DialogResult.OK)
                Run(() => storeBll.BackupStore(dlg.FileName, row["FileName"].ToString()));
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            if (row == null)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "题库备份(*.zip)|*.zip";
            if (dlg.ShowDialog() == DialogResult.OK)
                Run(() => storeBll.RestoreStore(dlg.FileName, row["FileName"].ToString()));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedStore;
            if (row != null)
                Run(() => storeBll.AbruptStore(row["StoreId"].ToString()));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Applies to stores and folders. The usage check comes first; then the query counts
            // rows whose GroupId is this row's StoreId. A folder with any child is refused, while
            // a store has no children and passes.
            DataRow row = tvTree.SelectedNode == null ? null : tvTree.SelectedNode.Tag as DataRow;
            if (row == null)
                return;
            if (storeBll.IsInUsed(row["StoreId"].ToString()))
                lblStatus.Text = "该题库已被试卷模板使用，不能删除。";
            else if (RequestHandler.ExecuteQuery("select StoreId from Store_List where GroupId = @id", "Store_List", new SerialParameter("@id", row["StoreId"].ToString())).Tables[0].Rows.Count > 0)
                lblStatus.Text = "文件夹不为空，不能删除。";
            else
                Run(() => storeBll.DelStore(row["StoreId"].ToString(), row["FileName"].ToString()));
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // Runs the same upgrade path SchoolLogic.DatabaseUpgrade uses for every store.
            DataRow row = SelectedStore;
            if (row != null)
                Run(() => { SchoolLogic.UpgradeStore(row["StoreId"].ToString()); return "OK"; });
        }

        /// <summary>
        /// cmbCopyTarget and its label are set up here by hand, because Combo only adds to tsValue.
        /// A double-click on a node acts like the Open button.
        /// </summary>
        private void InitializeComponent()
        {
            Button(tsOperate, "打开", btnOpen_Click);
            tsOperate.Items.Add(new ToolStripSeparator());
            Button(tsOperate, "新建题库", btnNewStore_Click);
            Button(tsOperate, "新建文件夹", btnNewFolder_Click);
            Button(tsOperate, "系统题库", btnSystemStore_Click);
            tsOperate.Items.Add(new ToolStripSeparator());
            Button(tsOperate, "开放练习", btnOpenFlag_Click);
            Button(tsOperate, "备份", btnBackup_Click);
            Button(tsOperate, "还原", btnRestore_Click);
            Button(tsOperate, "升级", btnUpgrade_Click);
            tsOperate.Items.Add(new ToolStripSeparator());
            Button(tsOperate, "关闭", btnClose_Click);
            Button(tsOperate, "删除", btnDelete_Click);
            tsOperate.Items.Add(new ToolStripSeparator());
            this.cmbCopyTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCopyTarget.Size = new Size(160, 25);
            tsOperate.Items.Add(new ToolStripLabel("目标题库："));
            tsOperate.Items.Add(cmbCopyTarget);
            Button(tsOperate, "复制到", btnCopy_Click);
            Combo("名称/密码/文件：", cmbValue);
            Button(tsValue, "改名", btnRename_Click);
            Button(tsValue, "设置密码", btnSetPwd_Click);
            Button(tsValue, "附加题库文件", btnAttach_Click);
            tsValue.Items.Add(new ToolStripSeparator());
            Combo("目标：", cmbTarget);
            Button(tsValue, "移动到", btnMove_Click);
            this.tvTree.AfterSelect += new TreeViewEventHandler(this.tvStore_AfterSelect);
            this.tvTree.NodeMouseDoubleClick += delegate { btnOpen_Click(this, EventArgs.Empty); };
            this.Name = "FmStoreManage";
            this.Text = "题库管理";
        }
    }
}
