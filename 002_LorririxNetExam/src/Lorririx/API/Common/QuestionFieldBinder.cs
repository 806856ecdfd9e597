/*
 * Maps the column headers of a question import file to column names in Store_Questions. The list
 * pairs each header with its column, and the dictionary is built from that same list, so both
 * always agree.
 */
using System.Collections.Generic;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 试题表字段与导入文件列标题的对应关系
    /// </summary>
    public static class QuestionFieldBinder
    {
        /// <summary>
        /// 试题字段列表：TextField为列标题，ValueField为Store_Questions的列名
        /// </summary>
        public static List<MyListItem> getQuestionFieldList()
        {
            // A new list is built on every call, so callers may sort or change it without
            // affecting later calls; there are fifteen pairs.
            return new List<MyListItem>
            {
                new MyListItem("题型", "QuesType"),
                new MyListItem("题目内容", "Descript"),
                new MyListItem("选项A", "Option1"),
                new MyListItem("选项B", "Option2"),
                new MyListItem("选项C", "Option3"),
                new MyListItem("选项D", "Option4"),
                new MyListItem("选项E", "Option5"),
                new MyListItem("选项F", "Option6"),
                new MyListItem("答案", "QuesKey"),
                new MyListItem("答案解析", "Analytic"),
                new MyListItem("知识点", "KnowText"),
                new MyListItem("难易度", "EasyLevel"),
                new MyListItem("素材文件", "imagePath"),
                new MyListItem("重复标识", "RepeatFlag"),
                new MyListItem("格式内容", "Content")
            };
        }

        /// <summary>
        /// 列标题 → Store_Questions列名
        /// </summary>
        public static Dictionary<string, string> getQuestionColumnDictionary()
        {
            // Uses the default string comparer, so lookups are case-sensitive and must match the
            // header exactly; for example "答案" maps to "QuesKey".
            Dictionary<string, string> cols = new Dictionary<string, string>();
            foreach (MyListItem item in getQuestionFieldList())
                cols[item.TextField] = item.ValueField;
            return cols;
        }
    }
}
