/*
 * A drop-down whose items are rebuilt by DataBind from its own DataSource, DisplayMember and
 * ValueMember, not through ComboBox's built-in binding, which these same-named properties hide.
 * Each item is a MyListItem with a default item always first. SelectedValue reads the chosen
 * item's value, and Reset and Clear act on the filled list. Set the three binding properties, then
 * call DataBind.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.API.Controls
{
    /// <summary>
    /// 带默认项的下拉框：DataBind 时首项为 DefaultText（值 DefaultValue），其后为数据源各项
    /// </summary>
    public class ComboBoxExt : ComboBox
    {
        public ComboBoxExt()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DefaultText = string.Empty;
            DefaultValue = string.Empty;
        }

        /// <summary>
        /// 默认项的文本，如"(不限)"
        /// </summary>
        public string DefaultText { get; set; }

        /// <summary>
        /// 默认项的值，如"_all_"
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// 数据源（列表或DataTable），DataBind 时填入
        /// </summary>
        public new object DataSource { get; set; }

        /// <summary>
        /// 显示的属性或列
        /// </summary>
        public new string DisplayMember { get; set; }

        /// <summary>
        /// 值的属性或列
        /// </summary>
        public new string ValueMember { get; set; }

        /// <summary>
        /// 所选项的值；未选时为默认值
        /// </summary>
        public new string SelectedValue
        {
            get
            {
                MyListItem item = SelectedItem as MyListItem;
                // With no items, before DataBind or after Clear, SelectedItem is null and the
                // default value is returned.
                return item == null ? DefaultValue : item.ValueField;
            }
        }

        /// <summary>
        /// 按数据源重填各项，并选中默认项
        /// </summary>
        public void DataBind()
        {
            Items.Clear();
            Items.Add(new MyListItem(DefaultText, DefaultValue));
            // A DataTable is read through its DefaultView, so each row arrives as a DataRowView
            // whose columns Field can find by name; a source that is not enumerable leaves only
            // the default item.
            IEnumerable list = DataSource is DataTable ? ((DataTable)DataSource).DefaultView : DataSource as IEnumerable;
            if (list != null)
            {
                foreach (object item in list)
                    Items.Add(new MyListItem(Field(item, DisplayMember), Field(item, ValueMember)));
            }
            // Index 0 is the default item added above, and it is there even when the source is
            // empty.
            SelectedIndex = 0;
        }

        private static string Field(object item, string member)
        {
            if (string.IsNullOrEmpty(member))
                return Convert.ToString(item);
            // The name match ignores case. A member that matches nothing yields an empty string,
            // so a ValueMember of "DM" on a table with no DM column gives every item the value "".
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(member, true);
            return p == null ? string.Empty : Convert.ToString(p.GetValue(item));
        }

        /// <summary>
        /// 选中默认项
        /// </summary>
        public void Reset()
        {
            if (Items.Count > 0)
                SelectedIndex = 0;
        }

        /// <summary>
        /// 清除全部项
        /// </summary>
        public void Clear()
        {
            Items.Clear();
        }
    }
}
