/*
 * A panel for the third Access step that collects field definitions. A name box, a type list and a
 * size box feed btnAdd_Click, which appends a row to lvCol, and btnDel_Click removes the selected
 * rows. lvCol's items are the result, and each one carries the field name as its Name so that
 * duplicates can be refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access出题第三步：为表添加字段，lvCol 每行为 字段名称、数据类型、字段大小
    /// </summary>
    public class AccessStep3 : Panel
    {
        public TextBox txtName;
        public ComboBox cbType;
        public TextBox txtSize;
        public ListView lvCol;

        public AccessStep3(string id)
        {
            this.Text = id;
            AddLabel("字段名称：", 8);
            txtName = new TextBox();
            txtName.Location = new Point(70, 5);
            txtName.Size = new Size(90, 21);

            AddLabel("数据类型：", 170);
            cbType = new ComboBox();
            cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            // Type names are kept as display text, and the chosen name is copied into the list row
            // as text.
            cbType.Items.AddRange(new object[] { "文本", "备注", "数字", "日期/时间", "货币", "自动编号", "是/否", "OLE 对象", "超级链接" });
            // Selecting the first entry means the type cell is never empty, so a new field
            // defaults to 文本.
            cbType.SelectedIndex = 0;
            cbType.Location = new Point(232, 5);
            cbType.Size = new Size(90, 20);

            AddLabel("字段大小：", 332);
            txtSize = new TextBox();
            // Size starts at 50 and is stored as typed, after trimming, whatever type is chosen.
            txtSize.Text = "50";
            txtSize.Location = new Point(394, 5);
            txtSize.Size = new Size(40, 21);

            Button btnAdd = new Button();
            btnAdd.Text = "添加字段";
            btnAdd.Location = new Point(440, 3);
            btnAdd.Size = new Size(70, 23);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            Button btnDel = new Button();
            btnDel.Text = "删除字段";
            btnDel.Location = new Point(515, 3);
            btnDel.Size = new Size(70, 23);
            btnDel.Click += new EventHandler(btnDel_Click);

            lvCol = new ListView();
            lvCol.View = View.Details;
            lvCol.FullRowSelect = true;
            lvCol.Columns.Add("字段名称", 120);
            lvCol.Columns.Add("数据类型", 100);
            lvCol.Columns.Add("字段大小", 80);
            lvCol.Location = new Point(8, 32);
            lvCol.Size = new Size(420, 140);

            this.Controls.AddRange(new Control[] { txtName, cbType, txtSize, btnAdd, btnDel, lvCol });
            this.Location = new Point(10, 15);
            this.Size = new Size(600, 180);
        }

        private void AddLabel(string text, int left)
        {
            Label lb = new Label();
            lb.Text = text;
            // Labels sit at y 8, a few pixels below the inputs at y 5, so their text lines up with
            // the boxes.
            lb.Location = new Point(left, 8);
            lb.Size = new Size(62, 20);
            this.Controls.Add(lb);
        }

        /// <summary>
        /// 添加一个字段；字段名为空或已存在时不添加
        /// </summary>
        public void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // The name is trimmed first, so "Age" and " Age " count as the same field and a blank
            // name is ignored.
            if (name == "" || lvCol.Items.ContainsKey(name))
                return;
            ListViewItem item = new ListViewItem(new string[] { name, cbType.Text, txtSize.Text.Trim() });
            item.Name = name;
            lvCol.Items.Add(item);
            // Clearing the name readies the box for the next field, while type and size keep their
            // values.
            txtName.Text = "";
        }

        /// <summary>
        /// 删除选中的字段
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Every selected row is removed; with nothing selected, nothing changes.
            foreach (ListViewItem item in lvCol.SelectedItems)
                lvCol.Items.Remove(item);
        }
    }
}
