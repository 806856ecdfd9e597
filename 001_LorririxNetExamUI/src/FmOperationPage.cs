/*
 * Base form for the tree-based management pages. It builds the shared layout; subclasses supply
 * Reload, which rebuilds the tree, and ListTargets, which refills the target combos on each
 * selection change. Subclasses add toolbar items with Button and Combo and send each operation
 * through Run. Run shows the returned value or the exception message, then always calls Reload.
 * FillTargets walks the whole tree for move or copy targets, leaving out the selected node and
 * everything under it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 操作页（题库管理、考试管理）：左边的树、右边所选项的属性、两行操作按钮，以及显示操作结果的状态栏
    /// </summary>
    public abstract class FmOperationPage : Form
    {
        protected readonly TreeView tvTree = new TreeView();
        protected readonly PropertyGrid pgDetail = new PropertyGrid();
        protected readonly ToolStrip tsOperate = new ToolStrip();
        protected readonly ToolStrip tsValue = new ToolStrip();
        /// <summary>
        /// Free-text input whose meaning depends on the button pressed, such as a name.
        /// </summary>
        protected readonly ToolStripComboBox cmbValue = new ToolStripComboBox();
        protected readonly ToolStripComboBox cmbTarget = new ToolStripComboBox();
        protected readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();

        protected FmOperationPage()
        {
            StatusStrip ssStatus = new StatusStrip();
            this.SuspendLayout();
            // An editable combo: Mono lays a ToolStripTextBox out with no width.
            this.cmbValue.Size = new Size(160, 25);
            // DropDownList lets only listed items be picked, so SelectedItem is always a
            // MyListItem or null.
            this.cmbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTarget.Size = new Size(160, 25);
            this.tvTree.Dock = DockStyle.Left;
            this.tvTree.Width = 300;
            // Keeps the selected node highlighted while focus is on a toolbar.
            this.tvTree.HideSelection = false;
            this.pgDetail.Dock = DockStyle.Fill;
            this.pgDetail.HelpVisible = false;
            this.pgDetail.ToolbarVisible = false;
            // Subscribed in the base constructor, so it runs before any AfterSelect handler a
            // subclass adds later.
            this.tvTree.AfterSelect += delegate { ListTargets(); };
            ssStatus.Items.Add(this.lblStatus);
            this.ClientSize = new Size(900, 600);
            // Added fill-first for the same reason as any WinForms dock layout: later-added
            // controls dock first, so the grid takes the space the tree, splitter and bars leave.
            this.Controls.Add(this.pgDetail);
            this.Controls.Add(new Splitter());
            this.Controls.Add(this.tvTree);
            this.Controls.Add(this.tsValue);
            this.Controls.Add(this.tsOperate);
            this.Controls.Add(ssStatus);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 重新读取树与目标列表
        /// </summary>
        protected abstract void Reload();

        /// <summary>
        /// 按所选节点重填目标列表
        /// </summary>
        protected abstract void ListTargets();

        /// <summary>
        /// 以树中合乎isTarget的节点重填目标列表，仍在列表中的所选目标保持选中；
        /// 所选节点及其下的节点不算（不能移到自身或其下）
        /// </summary>
        protected void FillTargets(ToolStripComboBox combo, Predicate<TreeNode> isTarget)
        {
            // Items are recreated on each fill, so the previous choice is matched again by
            // ValueField rather than by instance.
            MyListItem selected = combo.SelectedItem as MyListItem;
            combo.Items.Clear();
            AddTargets(combo, tvTree.Nodes, isTarget);
            // If the old target is no longer listed, nothing is selected, and the move or copy
            // buttons do nothing until one is picked.
            foreach (MyListItem item in combo.Items)
            {
                if (selected != null && item.ValueField == selected.ValueField)
                    combo.SelectedItem = item;
            }
        }

        private void AddTargets(ToolStripComboBox combo, TreeNodeCollection nodes, Predicate<TreeNode> isTarget)
        {
            foreach (TreeNode node in nodes)
            {
                // Skipping here also skips the whole subtree, because the recursion below is not
                // reached.
                if (node == tvTree.SelectedNode)
                    continue;
                if (isTarget(node))
                    combo.Items.Add(new MyListItem(node.Tag == null ? "(根目录)" : node.Text, node.Name));
                AddTargets(combo, node.Nodes, isTarget);
            }
        }

        /// <summary>
        /// 执行一项操作，显示其结果并刷新树
        /// </summary>
        protected void Run(Func<object> operation)
        {
            try
            {
                // A null result shows nothing after the label.
                lblStatus.Text = "操作结果：" + operation();
            }
            catch (Exception ex)
            {
                lblStatus.Text = "操作失败：" + ex.Message;
            }
            // Outside the try block, so the tree is rebuilt after success and after failure alike.
            Reload();
        }

        /// <summary>
        /// 在工具栏加一个按钮
        /// </summary>
        protected void Button(ToolStrip bar, string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += click;
            bar.Items.Add(button);
        }

        /// <summary>
        /// 在工具栏加一个带标签的下拉框
        /// </summary>
        protected void Combo(string label, ToolStripComboBox combo)
        {
            tsValue.Items.Add(new ToolStripLabel(label));
            tsValue.Items.Add(combo);
        }
    }
}
