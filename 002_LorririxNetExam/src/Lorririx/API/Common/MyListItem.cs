/*
 * Text/value pair used as an item in combo boxes and lists; questions fields and import mappings
 * are built from it.
 */
namespace Lorririx.API.Common
{
    /// <summary>
    /// 列表项：显示文本与值，供下拉框和列表的数据绑定
    /// </summary>
    public class MyListItem
    {
        public MyListItem()
        {
        }

        public MyListItem(string text, string value)
        {
            TextField = text;
            ValueField = value;
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string TextField { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string ValueField { get; set; }

        public override string ToString()
        {
            // WinForms list controls with no DisplayMember show ToString, so they display
            // TextField; a null TextField shows as empty.
            return TextField;
        }
    }
}
