/*
 * Turns import sources into DataTables. Excel sheets go through ExcelHelper, .docx question
 * documents through a line parser, and XML through DataSet.ReadXml. Access, Foxpro, Sql Server and
 * MySql tables go through Query, which reads every value as text. Word text is split into lines;
 * ParseQuestions walks them with four regexes, keeping the current type, knowledge point, row and
 * field, and FillContent then derives HTML Content from each Descript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using MySqlConnector;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 导入数据源的读取：Excel、Word、Access、Foxpro、Sql Server、MySql、XML；返回的表已AcceptChanges
    /// </summary>
    public class DataImport
    {
        /// <summary>
        /// Matches a section heading: a Chinese numeral, a separator, then the type name up to
        /// whitespace, a bracket or a colon, then an optional 【】 or [] knowledge point. Example:
        /// "二、判断题（共10题）【函数】" gives type "判断题" and knowledge "函数", because the full-width
        /// parenthesis ends group 1 and the following text is skipped up to 【.
        /// </summary>
        static readonly Regex rxSection = new Regex(@"^[一二三四五六七八九十]+\s*[、．.]\s*([^\s【\[(（:：]+)[^【\[]*(?:[【\[]([^】\]]*)[】\]])?");
        /// <summary>
        /// Matches a question line: a number and a separator, with group 1 holding the stem.
        /// Example: "12．下列说法" gives "下列说法".
        /// </summary>
        static readonly Regex rxQuestion = new Regex(@"^\d+\s*[．.、]\s*(.*)$");
        /// <summary>
        /// Matches an option letter A–F followed by a separator, either at the line start or after
        /// whitespace. The leading whitespace becomes part of the match, and ParseQuestions relies
        /// on this when it cuts one option's text off at the next option.
        /// </summary>
        static readonly Regex rxOption = new Regex(@"(?:^|\s)([A-F])\s*[、．.]");
        /// <summary>
        /// A 答案 line fills QuesKey and a 解析 line fills Analytic; both the full-width and the ASCII
        /// colon are accepted.
        /// </summary>
        static readonly Regex rxItem = new Regex(@"^(答案|解析)\s*[:：]\s*(.*)$");

        /// <summary>
        /// Excel工作表名列表
        /// </summary>
        public IList GetExcelTables(string xlsPath)
        {
            List<string> sheets = new List<string>();
            IWorkbook book = OpenWorkbook(xlsPath);
            for (int i = 0; i < book.NumberOfSheets; i++)
                sheets.Add(book.GetSheetName(i));
            return sheets;
        }

        /// <summary>
        /// 读取Excel工作表，首行为列名；读取失败为null
        /// </summary>
        public DataTable ImportFromExcel(string xlsPath, string sheetName)
        {
            // The workbook is opened once here to turn the name into an index, and opened again
            // inside ReadSheet. A missing file throws here, outside ReadSheet's catch, while
            // failures inside ReadSheet return null.
            return new ExcelHelper(xlsPath).ReadSheet(OpenWorkbook(xlsPath).GetSheetIndex(sheetName));
        }

        /// <summary>
        /// Word文档导入：按题目格式经NPOI读取.docx，不含图片
        /// </summary>
        public DataTable ImportFromWord(string docPath)
        {
            return ImportFromNPOI(docPath);
        }

        /// <summary>
        /// 经NPOI读取.docx中按题目格式编排的试题（向导中的格式示例），列名即试题字段名
        /// </summary>
        public DataTable ImportFromNPOI(string docPath)
        {
            // Only the extension is checked. ImportFromExcelOrWord also sends .doc files here, and
            // they are refused by this exception.
            if (Path.GetExtension(docPath).ToLower() != ".docx")
                throw new NotSupportedException("只能读取.docx文档，请在Word中另存为.docx后再导入。");
            List<string> lines = new List<string>();
            using (FileStream fs = new FileStream(docPath, FileMode.Open, FileAccess.Read))
            {
                XWPFDocument doc = new XWPFDocument(fs);
                foreach (XWPFParagraph p in doc.Paragraphs)
                    lines.AddRange(p.Text.Split('\n', '\v'));
            }
            return ParseQuestions(lines);
        }

        /// <summary>
        /// 按题目格式解析文本行：“一、题型【知识点】”、“1．题干”、“A、选项”、“答案：”、“解析：”
        /// </summary>
        public static DataTable ParseQuestions(IEnumerable<string> lines)
        {
            DataTable tbl = new DataTable("Questions");
            foreach (string col in new[] { "QuesType", "Descript", "Content", "Option1", "Option2", "Option3", "Option4", "Option5", "Option6", "QuesKey", "Analytic", "KnowText" })
                tbl.Columns.Add(col);
            // type and know carry over from the last heading to every question that follows. field
            // names the column the last line filled, so that plain lines can continue it.
            string type = "", know = "", field = null;
            DataRow row = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                Match m;
                if (line == "")
                    continue;
                if ((m = rxSection.Match(line)).Success)
                {
                    type = m.Groups[1].Value;
                    know = m.Groups[2].Value.Trim();
                    // After a heading no row is open, so text before the next numbered question is
                    // skipped.
                    row = null;
                }
                else if ((m = rxQuestion.Match(line)).Success)
                {
                    row = tbl.Rows.Add();
                    row["QuesType"] = type;
                    row["KnowText"] = know;
                    // A question line always opens a row and sets field, so field is never null
                    // while row is set.
                    row[field = "Descript"] = m.Groups[1].Value.Trim();
                }
                else if (row == null)
                {
                    // Lines that come before the first question of a section, headings aside, are
                    // dropped.
                    continue;
                }
                else if ((m = rxItem.Match(line)).Success)
                {
                    row[field = m.Groups[1].Value == "答案" ? "QuesKey" : "Analytic"] = m.Groups[2].Value.Trim();
                }
                else if ((m = rxOption.Match(line)).Success && m.Index == 0)
                {
                    // Each option runs from its match to the start of the next match, or to the
                    // line end. Example: "A、红 B、绿" gives Option1 "红", which ends at the space
                    // before B, and Option2 "绿". The column number is the letter minus 'A' plus 1,
                    // so E fills Option5.
                    for (; m.Success; m = m.NextMatch())
                    {
                        Match next = m.NextMatch();
                        int end = next.Success ? next.Index : line.Length;
                        row[field = "Option" + (m.Groups[1].Value[0] - 'A' + 1)] = line.Substring(m.Index + m.Length, end - m.Index - m.Length).Trim();
                    }
                }
                else
                {
                    // An unmatched line continues the last filled field after a CRLF, such as a
                    // second stem line or a multi-line analysis.
                    row[field] = row[field] + "\r\n" + line;
                }
            }
            // Runs before AcceptChanges. ParseQuestions never sets Content, so every row's Content
            // comes from its Descript.
            FillContent(tbl);
            tbl.AcceptChanges();
            return tbl;
        }

        /// <summary>
        /// 格式内容（Content）为空的题目由题干生成：&amp;、&lt;、&gt;与换行写成HTML，编辑器显示的正是Content
        /// </summary>
        public static void FillContent(DataTable tbl)
        {
            // Adds Content when it is missing, so tables from Excel or databases can be passed as
            // well; the table must have a Descript column.
            if (!tbl.Columns.Contains("Content"))
                tbl.Columns.Add("Content");
            foreach (DataRow r in tbl.Rows)
            {
                // Deleted rows are skipped because reading their fields throws. & is replaced
                // first so the &lt; and &gt; written after it are not escaped again; for example
                // "a<b\r\nc" becomes "a&lt;b<br/>c". Rows that already have Content keep it.
                if (r.RowState != DataRowState.Deleted && r["Content"].ToString() == "")
                    r["Content"] = r["Descript"].ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br/>");
            }
        }

        /// <summary>
        /// 拖入的文件：Excel取第一个工作表（列标题为中文名），Word按题目格式解析
        /// </summary>
        public DataTable ImportFromExcelOrWord(string filePath)
        {
            string ext = Path.GetExtension(filePath).ToLower();
            if (ext == ".xls" || ext == ".xlsx")
                return new ExcelHelper(filePath).ReadSheet(0);
            if (ext == ".doc" || ext == ".docx")
                return ImportFromNPOI(filePath);
            throw new NotSupportedException("只能导入Excel或Word文件。");
        }

        /// <summary>
        /// XML文件中的表名列表
        /// </summary>
        public IList GetXMLTables(string xmlPath)
        {
            List<string> names = new List<string>();
            foreach (DataTable tbl in ReadXml(xmlPath).Tables)
                names.Add(tbl.TableName);
            return names;
        }

        /// <summary>
        /// 读取XML文件中的一个表
        /// </summary>
        public DataTable ImportFromXml(string xmlPath, string tableName)
        {
            // Reads the file again on every call, and Copy detaches the table from the temporary
            // DataSet. An unknown name leaves Tables[tableName] null, and Copy then throws.
            DataTable tbl = ReadXml(xmlPath).Tables[tableName].Copy();
            tbl.AcceptChanges();
            return tbl;
        }

        /// <summary>
        /// Access数据库的用户表列表
        /// </summary>
        public IList GetAccessTables(string mdbPath)
        {
            List<string> names = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(AccessConnection(mdbPath)))
            {
                conn.Open();
                // The restrictions are catalog, schema, table name and table type. Only the type
                // TABLE is given, so views and system tables are left out.
                foreach (DataRow r in conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows)
                    names.Add(r["TABLE_NAME"].ToString());
            }
            return names;
        }

        /// <summary>
        /// 读取Access表
        /// </summary>
        public DataTable ImportFromAccess(string mdbPath, string tableName)
        {
            return Query(new OleDbConnection(AccessConnection(mdbPath)), "select * from [" + tableName + "]");
        }

        /// <summary>
        /// 读取Foxpro表：.dbf文件即表（向导的表名框为下拉列表，传来的表名可能为空，故只用文件路径）
        /// </summary>
        public DataTable ImportFromFoxpro(string dbfPath, string tableName)
        {
            // Example: "D:\data\stu.dbf" gives the folder D:\data as the data source and stu as
            // the table.
            string connString = "Provider=VFPOLEDB.1;Data Source=" + Path.GetDirectoryName(dbfPath) + ";";
            return Query(new OleDbConnection(connString), "select * from [" + Path.GetFileNameWithoutExtension(dbfPath) + "]");
        }

        /// <summary>
        /// Sql Server的数据库列表（name列）；无法连接为null
        /// </summary>
        public DataTable GetSqlDataBases(string connString)
        {
            // Any exception, whether from connecting or from the query, yields null.
            try
            {
                return Query(new SqlConnection(connString), "select name from master..sysdatabases order by name");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sql Server数据库的用户表列表（name列）；无法连接为null
        /// </summary>
        public DataTable GetSqlTables(string connString)
        {
            try
            {
                return Query(new SqlConnection(connString), "select name from sysobjects where xtype='U' order by name");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 读取Sql Server表
        /// </summary>
        public DataTable ImportFromSqlServer(string connString, string tableName)
        {
            return Query(new SqlConnection(connString), "select * from [" + tableName + "]");
        }

        /// <summary>
        /// 读取MySql表；连接串为向导的ODBC格式（SERVER、DATABASE、UID、PASSWORD，可有PORT），经MySqlConnector连接
        /// </summary>
        public DataTable ImportFromMySql(string odbcConn, string tableName)
        {
            // DbConnectionStringBuilder parses the ODBC string with case-insensitive keys, so
            // "server=" is found under SERVER.
            DbConnectionStringBuilder odbc = new DbConnectionStringBuilder { ConnectionString = odbcConn };
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            // Only these five keys are copied, with their values trimmed. Other keys such as
            // DRIVER are left behind, and absent keys keep MySqlConnector's defaults.
            foreach (string key in new[] { "SERVER", "PORT", "DATABASE", "UID", "PASSWORD" })
            {
                object value;
                if (odbc.TryGetValue(key, out value))
                    builder[key] = value.ToString().Trim();
            }
            return Query(new MySqlConnection(builder.ConnectionString), "select * from `" + tableName + "`");
        }

        /// <summary>
        /// 执行查询，各列以文本读出
        /// </summary>
        static DataTable Query(DbConnection conn, string sql)
        {
            // Query owns the connection and disposes of it, so each caller passes a new, unopened
            // one.
            using (conn)
            {
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // Columns are created untyped, as strings, from the reader's names; a repeated
                    // column name throws here.
                    DataTable tbl = new DataTable("Table");
                    for (int i = 0; i < reader.FieldCount; i++)
                        tbl.Columns.Add(reader.GetName(i));
                    while (reader.Read())
                    {
                        DataRow row = tbl.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[i] = reader.IsDBNull(i) ? "" : Convert.ToString(reader.GetValue(i));
                        tbl.Rows.Add(row);
                    }
                    tbl.AcceptChanges();
                    return tbl;
                }
            }
        }

        static string AccessConnection(string mdbPath)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath + ";";
        }

        static DataSet ReadXml(string xmlPath)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            return ds;
        }

        /// <summary>
        /// The workbook is built inside the using block and then used after the file stream has
        /// closed.
        /// </summary>
        static IWorkbook OpenWorkbook(string xlsPath)
        {
            using (FileStream fs = new FileStream(xlsPath, FileMode.Open, FileAccess.Read))
            {
                return WorkbookFactory.Create(fs);
            }
        }
    }
}
