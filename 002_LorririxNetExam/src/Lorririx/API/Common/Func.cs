/*
 * Shared helpers: codes and names for question types and difficulty levels, read from two arrays
 * by index. Other helpers give lenient string conversions that fall back to 0 or the current time,
 * SQL IN-list text, Chinese ordinals, full-width to half-width conversion, pinyin initials through
 * GB2312 byte ranges, and WinForms control toggles. Question type codes are the array position
 * plus 1 ("1" to "7"), and difficulty codes are the position itself ("0" to "2").
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 通用函数：题型与难度的代码和名称、宽松的类型转换、SQL列表格式化等
    /// </summary>
    public static class Func
    {
        /// <summary>
        /// The order defines the code as position plus 1, so 单选题 is "1" and 文字录入题 is "7";
        /// reordering the array changes every code.
        /// </summary>
        private static readonly string[] questionTypeNames = { "单选题", "多选题", "判断题", "填空题", "操作题", "简答题", "文字录入题" };
        /// <summary>
        /// The codes are the positions: 易 is "0", 中 is "1" and 难 is "2".
        /// </summary>
        private static readonly string[] easyLevelNames = { "易", "中", "难" };

        /// <summary>
        /// 题型名称转代码："单选题" → "1"；代码原样返回，未知名称返回"(未知)"，空值仍为空
        /// </summary>
        public static string GetQuestionTypeCode(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return string.Empty;
            // All spaces are removed, so "单 选 题" matches. Whitespace-only input ends as "" and
            // returns "(未知)" rather than "". Example: "8" is past the seven codes and also gives
            // "(未知)".
            string name = typeName.Trim().Replace(" ", "");
            for (int i = 0; i < questionTypeNames.Length; i++)
            {
                string code = (i + 1).ToString();
                if (name == questionTypeNames[i] || name == code)
                    return code;
            }
            return "(未知)";
        }

        /// <summary>
        /// 题型代码转名称："1" → "单选题"；未知代码返回"(未知)"
        /// </summary>
        public static string GetQuestionTypeName(string typeCode)
        {
            // Goes through ConvertToInt32, so "2.9" truncates to 2 and gives 多选题, while null or
            // text gives 0 and "(未知)".
            int code = ConvertToInt32(typeCode);
            if (code >= 1 && code <= questionTypeNames.Length)
                return questionTypeNames[code - 1];
            return "(未知)";
        }

        /// <summary>
        /// 难度列表（含"全部"与"易错题"两项）
        /// </summary>
        public static IList getEasyLevel()
        {
            return getEasyLevel(true);
        }

        /// <summary>
        /// 难度列表
        /// </summary>
        /// <param name="withAll">是否加入"全部"（首项）与"易错题"（末项）</param>
        public static IList getEasyLevel(bool withAll)
        {
            List<MyListItem> list = new List<MyListItem>();
            if (withAll)
                list.Add(new MyListItem("(全部)", ""));
            for (int i = 0; i < easyLevelNames.Length; i++)
                list.Add(new MyListItem(easyLevelNames[i], i.ToString()));
            if (withAll)
                list.Add(new MyListItem("易错题", "9"));
            return list;
        }

        /// <summary>
        /// 难度名称转代码："易" → "0"；代码原样返回，其它返回空
        /// </summary>
        public static string getEasyLevelCode(string levelName)
        {
            if (levelName == null)
                return string.Empty;
            string name = levelName.Trim();
            for (int i = 0; i < easyLevelNames.Length; i++)
            {
                // Accepts either a name or an existing code; "3" or "9" match nothing and give "".
                if (name == easyLevelNames[i] || name == i.ToString())
                    return i.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 难度代码转名称："0" → "易"；其它返回空
        /// </summary>
        public static string getEasyLevelName(string levelCode)
        {
            if (levelCode == null)
                return string.Empty;
            string code = levelCode.Trim();
            for (int i = 0; i < easyLevelNames.Length; i++)
            {
                if (code == i.ToString())
                    return easyLevelNames[i];
            }
            return string.Empty;
        }

        /// <summary>
        /// 转换为整数，无法转换时为0；带小数的数字取整数部分
        /// </summary>
        public static int ConvertToInt32(string value)
        {
            if (value == null)
                return 0;
            int result;
            // Whole numbers are handled here; "3.7" fails this parse and is handled by the decimal
            // path below.
            if (int.TryParse(value.Trim(), out result))
                return result;
            decimal d;
            // The range check keeps the cast from overflowing. Examples: "3.7" gives 3, "-2.5"
            // gives -2, and "1e10" or "abc" give 0.
            if (decimal.TryParse(value.Trim(), out d) && d >= int.MinValue && d <= int.MaxValue)
                return (int)decimal.Truncate(d);
            return 0;
        }

        /// <summary>
        /// 转换为数值，无法转换时为0
        /// </summary>
        public static decimal ConvertToDecimal(string value)
        {
            decimal result;
            if (value != null && decimal.TryParse(value.Trim(), out result))
                return result;
            return 0;
        }

        /// <summary>
        /// 转换为时间，无法转换时为当前时间
        /// </summary>
        public static DateTime ConvertToDatetime(string value)
        {
            DateTime result;
            if (value != null && DateTime.TryParse(value.Trim(), out result))
                return result;
            // Each failure returns the time of that call, so two failed conversions can give
            // different values.
            return DateTime.Now;
        }

        /// <summary>
        /// 逗号分隔的串转为SQL的IN列表："a,b" → "'a','b'"
        /// </summary>
        public static string AddFormat(string commaList)
        {
            // Null and "" both split into one empty item and give "''". Items are not trimmed, so
            // "a, b" gives "'a',' b'".
            return AddFormat((commaList ?? string.Empty).Split(','));
        }

        /// <summary>
        /// 数组转为SQL的IN列表：{a,b} → "'a','b'"
        /// </summary>
        public static string AddFormat(string[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string v in values)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                // Each value is wrapped in quotes exactly as given; an empty array gives "".
                sb.Append("'").Append(v).Append("'");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 列表转为逗号分隔的串（用于数字ID的IN列表）
        /// </summary>
        public static string Serialize(List<string> list)
        {
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 短的唯一标识（16位十六进制）
        /// </summary>
        public static string ShortGuid()
        {
            // The first 8 bytes of a new GUID are read as a long. x16 pads the result to 16 hex
            // digits, and a negative value prints as its 16-digit two's-complement form.
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString("x16");
        }

        /// <summary>
        /// 数字转中文大写序号：1 → 一，12 → 十二
        /// </summary>
        public static string numberToUpper(int number)
        {
            string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            // A number outside 0 to 99 is returned as Arabic digits.
            if (number < 0 || number > 99)
                return number.ToString();
            if (number < 10)
                return digits[number];
            int tens = number / 10, units = number % 10;
            // A tens digit of 1 is dropped before 十: 12 gives 十二, 20 gives 二十 and 35 gives 三十五.
            return (tens == 1 ? "" : digits[tens]) + "十" + (units == 0 ? "" : digits[units]);
        }

        /// <summary>
        /// 全角字符转半角
        /// </summary>
        public static string ToDBC(string input)
        {
            if (input == null)
                return null;
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Ideographic space U+3000 becomes an ASCII space. U+FF01–FF5E shift down by
                // 0xFEE0 onto ASCII 0x21–0x7E; for example 'Ａ' (U+FF21) becomes 'A'.
                if (c[i] == '\u3000')
                    c[i] = ' ';
                else if (c[i] > '\uFF00' && c[i] < '\uFF5F')
                    c[i] = (char)(c[i] - 0xFEE0);
            }
            return new string(c);
        }

        /// <summary>
        /// 汉字串的拼音首字母（大写）；非汉字原样保留
        /// </summary>
        public static string GetPYString(string text)
        {
            if (text == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(GetPYChar(c));
            return sb.ToString();
        }

        /// <summary>
        /// 一个汉字的拼音首字母：按GB2312一级汉字的拼音排序区间查找
        /// </summary>
        private static string GetPYChar(char c)
        {
            // ASCII characters are returned unchanged.
            if (c < 0x80)
                return c.ToString();
            byte[] bytes;
            try
            {
                // If the gb2312 encoding cannot be obtained on the runtime, the character is
                // returned unchanged.
                bytes = Encoding.GetEncoding("gb2312").GetBytes(c.ToString());
            }
            catch
            {
                return c.ToString();
            }
            // A character outside gb2312 is encoded as a one-byte '?', so it also comes back
            // unchanged.
            if (bytes.Length < 2)
                return c.ToString();
            // The two bytes are read as a big-endian number minus 65536, so double-byte codes are
            // negative and can be compared with the bounds below.
            int code = bytes[0] * 256 + bytes[1] - 65536;
            // Each bound starts the letter at the same position in letters. The last bound only
            // closes the final range, which is why there is one more bound than there are letters.
            int[] starts = { -20319, -20283, -19775, -19218, -18710, -18526, -18239, -17922, -17417, -16474, -16212,
                -15640, -15165, -14922, -14914, -14630, -14149, -14090, -13318, -12838, -12556, -11847, -11055, -10247 };
            string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
            // A code outside all the ranges keeps the original character.
            if (code < starts[0] || code >= starts[starts.Length - 1])
                return c.ToString();
            for (int i = 0; i < letters.Length; i++)
            {
                // Finds the first range whose upper bound exceeds code. A code from starts[0] up
                // to starts[1] gives 'A', and one from starts[5] up to starts[6] gives 'F'.
                if (code < starts[i + 1])
                    return letters[i].ToString();
            }
            return c.ToString();
        }

        /// <summary>
        /// 把表绑定到下拉框
        /// </summary>
        public static void ComboBoxBinder(ComboBox cmb, DataTable table, string displayMember, string valueMember)
        {
            // The members are set before DataSource so that the items are bound with these columns
            // as soon as the table is attached.
            cmb.DisplayMember = displayMember;
            cmb.ValueMember = valueMember;
            cmb.DataSource = table;
        }

        /// <summary>
        /// 禁用控件
        /// </summary>
        public static void CloseControls(params Control[] controls)
        {
            foreach (Control c in controls)
                c.Enabled = false;
        }

        /// <summary>
        /// 启用控件
        /// </summary>
        public static void OpenControls(params Control[] controls)
        {
            foreach (Control c in controls)
                c.Enabled = true;
        }

        /// <summary>
        /// 隐藏控件
        /// </summary>
        public static void ControlsNoVisible(params Control[] controls)
        {
            foreach (Control c in controls)
                c.Visible = false;
        }

        /// <summary>
        /// 以密钥解密。不提供解密，调用即抛出异常：它只由未接线的调试按钮调用。
        /// </summary>
        public static string md5Decrypt(string cipherText, string key)
        {
            throw new NotSupportedException("md5Decrypt is not provided.");
        }
    }
}
