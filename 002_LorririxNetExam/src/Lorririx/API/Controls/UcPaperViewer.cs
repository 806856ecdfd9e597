/*
 * Lays out a paper as a vertical, scrolling list of auto-sized labels: a title, then one heading
 * for each question type that has questions, then one clickable label for each question.
 * ShowPaperByDataSet rebuilds all of it from the mode, question and oprateQuestion tables.
 * Clicking a label highlights it and raises onQuestionSelectionChanged. FitWidth caps every
 * label's width to the panel so long text wraps, and it runs again whenever the panel is resized.
 */
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.API.Controls
{
    /// <summary>
    /// 试卷显示：按题型分节，每题一个可点选的标签（Name 为试卷试题ID，Tag 为题型）
    /// </summary>
    public class UcPaperViewer : UserControl
    {
        /// <summary>
        /// 所选题目改变，sender 为题目的标签
        /// </summary>
        public delegate void QuestionSelectionChangedHandler(object sender);

        /// <summary>
        /// 点选题目时发生
        /// </summary>
        public event QuestionSelectionChangedHandler onQuestionSelectionChanged;

        private readonly FlowLayoutPanel pnlPaper;
        private string paperTitle = string.Empty;
        /// <summary>
        /// The highlighted question label, or null when nothing is chosen or the list has just been
        /// cleared.
        /// </summary>
        private Label selected;

        public UcPaperViewer()
        {
            pnlPaper = new FlowLayoutPanel();
            pnlPaper.Dock = DockStyle.Fill;
            pnlPaper.FlowDirection = FlowDirection.TopDown;
            pnlPaper.WrapContents = false;
            pnlPaper.AutoScroll = true;
            pnlPaper.Resize += delegate { FitWidth(); };
            Controls.Add(pnlPaper);
        }

        /// <summary>
        /// 试卷文件路径
        /// </summary>
        public string PaperPath { get; set; }

        /// <summary>
        /// 试卷标题
        /// </summary>
        public string PaperTitle
        {
            get { return paperTitle; }
            set { paperTitle = value ?? string.Empty; }
        }

        /// <summary>
        /// 清空显示
        /// </summary>
        public void Clear()
        {
            selected = null;
            // Disposing a child also removes it from the panel, so index 0 moves on with each pass
            // and the loop ends when the panel is empty.
            while (pnlPaper.Controls.Count > 0)
                pnlPaper.Controls[0].Dispose();
        }

        /// <summary>
        /// 显示试卷：表 mode（各题型的题数与分数）、question（试题）与 oprateQuestion（操作步骤）
        /// </summary>
        public void ShowPaperByDataSet(DataSet ds)
        {
            pnlPaper.SuspendLayout();
            Clear();
            AddLabel(paperTitle, new Font(Font.FontFamily, 16F, FontStyle.Bold));
            // Only types with at least one question are counted, so headings stay consecutive: if
            // the second type in mode has no questions, the third type is numbered as section 2.
            int section = 0;
            foreach (DataRow mode in ds.Tables["mode"].Rows)
            {
                string type = mode["QuesType"].ToString().Trim();
                // Quotes in the type are doubled for the filter expression, and the matching rows
                // come back sorted by OrderId.
                DataRow[] questions = ds.Tables["question"].Select("QuesType = '" + type.Replace("'", "''") + "'", "OrderId");
                if (questions.Length == 0)
                    continue;
                section++;
                AddLabel(string.Format("{0}、{1}（共 {2} 题 {3} 分）", Func.numberToUpper(section), Func.GetQuestionTypeName(type), mode["Amount"], mode["Score"]),
                    new Font(Font, FontStyle.Bold));
                foreach (DataRow question in questions)
                {
                    Label label = AddLabel(QuestionText(question, ds.Tables["oprateQuestion"]), Font);
                    // Name carries the question's Id and Tag carries its type, so a listener
                    // handed this label as sender can tell which question and type were chosen.
                    label.Name = question["Id"].ToString();
                    label.Tag = type;
                    label.Cursor = Cursors.Hand;
                    // The label is declared inside the loop, so each Click handler captures and
                    // selects its own question.
                    label.Click += delegate { SelectQuestion(label); };
                }
            }
            FitWidth();
            pnlPaper.ResumeLayout();
        }

        /// <summary>
        /// 题目的文本："序号、 题干(分数)"，其后为选项或操作步骤
        /// </summary>
        private static string QuestionText(DataRow q, DataTable steps)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(q["OrderId"].ToString().Trim() + "、 " + q["Descript"].ToString().Trim() + "(" + q["Score"].ToString().Trim() + ")\n");
            string type = q["QuesType"].ToString().Trim();
            if (type == "1" || type == "2")
            {
                // Options 1 to 6 are lettered A to F by position and empty ones are skipped, so
                // when only Option1 and Option3 are filled the lines read A and C.
                for (int i = 1; i <= 6; i++)
                {
                    if (q["Option" + i].ToString().Trim() != string.Empty)
                        sb.Append("\n     " + (char)('A' + i - 1) + " " + q["Option" + i]);
                }
            }
            else if (type == "3")
                sb.Append("    (对 / 错)");
            else if (type == "5" && steps != null)
            {
                int n = 1;
                // Steps are matched on the question's numeric QuesId and numbered from 1 in the
                // order Select returns them.
                foreach (DataRow step in steps.Select("QuesId = " + Func.ConvertToInt32(q["QuesId"].ToString())))
                    sb.Append("\n     第 " + (n++) + "步: " + step["StepDescript"]);
            }
            return sb.ToString();
        }

        private Label AddLabel(string text, Font font)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = font;
            label.Text = text;
            label.Margin = new Padding(8, 6, 8, 6);
            pnlPaper.Controls.Add(label);
            return label;
        }

        private void FitWidth()
        {
            foreach (Control c in pnlPaper.Controls)
                c.MaximumSize = new Size(System.Math.Max(100, pnlPaper.ClientSize.Width - 40), 0);
        }

        private void SelectQuestion(Label label)
        {
            // The earlier label may have been disposed by a reload, so it is un-highlighted only
            // while it still exists.
            if (selected != null && !selected.IsDisposed)
                selected.BackColor = Color.Transparent;
            selected = label;
            label.BackColor = Color.LightSteelBlue;
            if (onQuestionSelectionChanged != null)
                onQuestionSelectionChanged(label);
        }
    }
}
