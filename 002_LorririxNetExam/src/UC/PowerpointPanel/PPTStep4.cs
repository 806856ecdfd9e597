/*
 * A panel for the fourth PowerPoint step that offers three radio choices in rows 30 pixels apart,
 * two of them with a drop-down beside them. Every radio button shares one CheckedChanged handler,
 * which enables only the drop-down next to the checked choice. The drop-downs start disabled with
 * their first entry selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
    /// <summary>
    /// PPT出题第四步：幻灯片的切换方式、背景色或新建幻灯片，三者选一
    /// </summary>
    public class PPTStep4 : Panel
    {
        public RadioButton rdbSwitch;
        public ComboBox cbSwitch;
        public RadioButton rdbBackColor;
        public ComboBox cbBackColor;
        public RadioButton rdbAddNew;

        public PPTStep4(string id)
        {
            this.Text = id;
            rdbSwitch = Radio("设置幻灯片的切换方式为：", 8);
            cbSwitch = Combo(8, "水平百叶窗", "垂直百叶窗", "盒状收缩", "溶解");
            rdbBackColor = Radio("设置幻灯片的背景色为：", 38);
            cbBackColor = Combo(38, "红", "绿", "蓝", "黄");
            rdbAddNew = Radio("新建一张幻灯片", 68);
            this.Location = new Point(10, 15);
            this.Size = new Size(430, 200);
        }

        private RadioButton Radio(string text, int top)
        {
            // Radio buttons placed directly in the same panel form one group, so checking one
            // clears the others.
            RadioButton rb = new RadioButton();
            rb.Text = text;
            rb.Location = new Point(8, top);
            rb.Size = new Size(220, 20);
            // Both the radio being checked and the one being cleared raise this event, and the
            // handler recomputes both drop-downs from the current state each time.
            rb.CheckedChanged += new EventHandler(rdb_CheckedChanged);
            this.Controls.Add(rb);
            return rb;
        }

        private ComboBox Combo(int top, params string[] items)
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Items.AddRange(items);
            cb.SelectedIndex = 0;
            cb.Enabled = false;
            cb.Location = new Point(230, top);
            cb.Size = new Size(110, 20);
            this.Controls.Add(cb);
            return cb;
        }

        /// <summary>
        /// 只有选中项旁的下拉框可用，未选中的不计入步骤描述
        /// </summary>
        private void rdb_CheckedChanged(object sender, EventArgs e)
        {
            cbSwitch.Enabled = rdbSwitch.Checked;
            cbBackColor.Enabled = rdbBackColor.Checked;
        }
    }
}
