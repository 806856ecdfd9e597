/*
 * Turns an HTML string into plain text: script and style blocks are dropped, line-ending tags
 * become CRLF, all other tags are stripped, and entities are decoded last.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace Lorririx.API.Common
{
    /// <summary>
    /// HTML转纯文本
    /// </summary>
    public class HtmlToText
    {
        /// <summary>
        /// 去掉脚本、样式和标签，段落与换行标签变为换行，实体解码
        /// </summary>
        public string Convert(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            string text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Source line breaks are removed before tags are turned into CRLF, so only tags make
            // line breaks; for example "<p>a</p>\n<p>b</p>" gives "a\r\nb" after Trim.
            text = Regex.Replace(text, @"[\r\n]+", "");
            text = Regex.Replace(text, @"<(br|/p|/div|/tr|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            // Decoding runs after tag stripping, so "&lt;b&gt;" stays in the output as the text
            // "<b>" instead of being removed as a tag.
            return WebUtility.HtmlDecode(text).Trim();
        }
    }
}
