// A plain stand-in for the browser-based HTML editor, which Mono cannot host (it has no working
// browser control). The stem is edited as plain text; BodyHtml maps it to HTML and back simply:
// & < > become entities and line breaks become <br/>; HTML that is set is shown as its text
// (HtmlToText) and given back unchanged as long as the text is not edited.
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.Controls.HtmlEditor
{
    /// <summary>
    /// HTML字号（1至7号）
    /// </summary>
    public enum FontSize
    {
        NA, One, Two, Three, Four, Five, Six, Seven
    }

    /// <summary>
    /// 题干编辑器：纯文本编辑，以简单的对应关系读写HTML
    /// </summary>
    public class Editor : UserControl
    {
        private static readonly float[] points = { 10, 8, 10, 12, 14, 18, 24, 36 };
        private readonly TextBox txtBody;
        private string loadedHtml = string.Empty;
        private string loadedText = string.Empty;
        private FontSize fontSize = FontSize.Two;
        private Color bodyBackgroundColor = Color.White;

        public Editor()
        {
            txtBody = new TextBox();
            txtBody.Multiline = true;
            txtBody.AcceptsReturn = true;
            txtBody.ScrollBars = ScrollBars.Vertical;
            txtBody.BorderStyle = BorderStyle.None;
            txtBody.Dock = DockStyle.Fill;
            txtBody.Name = "txtBody";
            Controls.Add(txtBody);
            Padding = new Padding(4);
        }

        /// <summary>
        /// 正文的HTML
        /// </summary>
        public string BodyHtml
        {
            get { return txtBody.Text == loadedText ? loadedHtml : TextToHtml(txtBody.Text); }
            set
            {
                loadedHtml = value ?? string.Empty;
                txtBody.Text = new HtmlToText().Convert(loadedHtml);
                loadedText = txtBody.Text;
            }
        }

        /// <summary>
        /// 正文的纯文本
        /// </summary>
        public string BodyText
        {
            get { return txtBody.Text; }
            set { BodyHtml = TextToHtml(value ?? string.Empty); }
        }

        /// <summary>
        /// 整个HTML文档
        /// </summary>
        public string Html
        {
            get { return "<html><body>" + BodyHtml + "</body></html>"; }
            set
            {
                Match body = Regex.Match(value ?? string.Empty, @"<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                BodyHtml = body.Success ? body.Groups[1].Value : value;
            }
        }

        /// <summary>
        /// 整个HTML文档（同Html）
        /// </summary>
        public string DocumentText
        {
            get { return Html; }
            set { Html = value; }
        }

        /// <summary>
        /// 正文背景色
        /// </summary>
        public Color BodyBackgroundColor
        {
            get { return bodyBackgroundColor; }
            set { bodyBackgroundColor = value; txtBody.BackColor = value; }
        }

        /// <summary>
        /// 编辑区背景色
        /// </summary>
        public Color EditorBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color EditorForeColor
        {
            get { return txtBody.ForeColor; }
            set { txtBody.ForeColor = value; }
        }

        /// <summary>
        /// 字号
        /// </summary>
        public FontSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                txtBody.Font = new Font(txtBody.Font.FontFamily, points[(int)value]);
            }
        }

        /// <summary>
        /// 清空正文
        /// </summary>
        public void Clear()
        {
            BodyHtml = string.Empty;
        }

        /// <summary>
        /// 纯文本转HTML：& &lt; &gt; 转义，换行为&lt;br/&gt;
        /// </summary>
        private static string TextToHtml(string text)
        {
            StringBuilder sb = new StringBuilder(text.Replace("\r\n", "\n"));
            sb.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\n", "<br/>");
            return sb.ToString();
        }
    }
}
