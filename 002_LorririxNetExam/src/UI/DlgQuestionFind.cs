/*
 * Gathers search conditions for the question list and raises Find with a filter expression built
 * from them. titles, columns and boxes are parallel arrays read by the same index, so a new field
 * needs an entry in both static arrays. The id box must hold an integer and matches exactly; every
 * other box becomes a contains-style like term. The terms are joined with "and". Input errors are
 * shown in lblMessage instead of escaping the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 按题号、题目内容、答案、解析、重复标识查找题目；条件为题目列表的筛选表达式
    /// </summary>
    public class DlgQuestionFind : Form
    {
        public delegate void FindHandler(string filter);
        /// <summary>
        /// 查找，参数为筛选表达式（不为空）
        /// </summary>
        public event FindHandler Find;

        private static readonly string[] titles = { "题号：", "题目内容：", "答案：", "答案解析：", "重复标识：" };
        private static readonly string[] columns = { "QuesId", "Descript", "QuesKey", "Analytic", "RepeatFlag" };
        private readonly TextBox[] boxes = new TextBox[titles.Length];
        private Label lblMessage;

        public DlgQuestionFind()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由填写的条件组成筛选表达式；未填写任何条件为空
        /// </summary>
        private string BuildFilter()
        {
            List<string> conditions = new List<string>();
            for (int i = 0; i < boxes.Length; i++)
            {
                string text = boxes[i].Text.Trim();
                if (text == string.Empty)
                    continue;
                if (columns[i] == "QuesId")
                {
                    int id;
                    // A non-integer id throws FormatException, which btnFind_Click catches and
                    // shows as the message, so Find is not raised.
                    if (!int.TryParse(text, out id))
                        throw new FormatException("题号应为数字。");
                    conditions.Add("QuesId = " + id);
                }
                else
                    conditions.Add(columns[i] + " like '%" + LikeText(text) + "%'");
            }
            return string.Join(" and ", conditions.ToArray());
        }

        /// <summary>
        /// like 中的文字：单引号双写，通配符与方括号放入方括号
        /// </summary>
        private static string LikeText(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Quotes are doubled before the loop, and '*', '%', '[' and ']' are each wrapped in
            // brackets so they match as plain characters.
            foreach (char c in text.Replace("'", "''"))
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                string filter = BuildFilter();
                // Boxes that are all empty or whitespace give an empty string, so Find is never
                // raised without a condition.
                if (filter == string.Empty)
                {
                    lblMessage.Text = "请输入查找条件。";
                    return;
                }
                if (Find != null)
                    Find(filter);
                lblMessage.Text = "已按条件筛选。";
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            Button btnFind = new Button();
            Button btnClose = new Button();
            this.lblMessage = new Label();
            this.SuspendLayout();
            for (int i = 0; i < titles.Length; i++)
            {
                Label lbl = new Label();
                lbl.Location = new Point(12, 15 + i * 30);
                lbl.Size = new Size(70, 20);
                lbl.Text = titles[i];
                lbl.TextAlign = ContentAlignment.MiddleRight;
                boxes[i] = new TextBox();
                boxes[i].Location = new Point(85, 15 + i * 30);
                boxes[i].Name = "txt" + columns[i];
                boxes[i].Size = new Size(220, 21);
                this.Controls.Add(lbl);
                this.Controls.Add(boxes[i]);
            }
            this.lblMessage.ForeColor = Color.Blue;
            this.lblMessage.Location = new Point(12, 168);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(293, 20);
            btnFind.Location = new Point(149, 192);
            btnFind.Size = new Size(75, 25);
            btnFind.Text = "查找";
            btnFind.Click += new EventHandler(this.btnFind_Click);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(230, 192);
            btnClose.Size = new Size(75, 25);
            btnClose.Text = "关闭";
            this.AcceptButton = btnFind;
            this.CancelButton = btnClose;
            this.ClientSize = new Size(317, 229);
            this.Controls.AddRange(new Control[] { this.lblMessage, btnFind, btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgQuestionFind";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查找题目";
            this.ResumeLayout(false);
        }
    }
}
