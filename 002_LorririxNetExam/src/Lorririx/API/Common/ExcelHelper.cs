/*
 * Moves DataSet tables to and from Excel workbooks through NPOI. WriteBook builds an .xls (HSSF)
 * workbook in memory and writes it to the file in one pass. ReadSheet opens either .xls or .xlsx
 * through WorkbookFactory and reads every cell as display text. Both use one header row of column
 * names followed by data rows.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Lorririx.API.Common
{
    /// <summary>
    /// Excel（.xls）文件的读写：每个表一个工作表，首行为列名
    /// </summary>
    public class ExcelHelper
    {
        private readonly string fileName;

        public ExcelHelper(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 把数据集的每个表写为一个同名工作表
        /// </summary>
        public void WriteBook(DataSet ds)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            foreach (DataTable tbl in ds.Tables)
            {
                ISheet sheet = book.CreateSheet(tbl.TableName);
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < tbl.Columns.Count; c++)
                    header.CreateCell(c).SetCellValue(tbl.Columns[c].ColumnName);
                for (int r = 0; r < tbl.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < tbl.Columns.Count; c++)
                        row.CreateCell(c).SetCellValue(tbl.Rows[r][c].ToString());
                }
            }
            // FileMode.Create replaces an existing file.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }

        /// <summary>
        /// 读取第index个工作表，首行为列名；读取失败为null
        /// </summary>
        public DataTable ReadSheet(int index)
        {
            try
            {
                IWorkbook book;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    book = WorkbookFactory.Create(fs);
                }
                ISheet sheet = book.GetSheetAt(index);
                DataTable tbl = new DataTable(sheet.SheetName);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                DataFormatter formatter = new DataFormatter();
                // The header's LastCellNum sets the column count. An empty header cell gives an
                // empty name, which DataTable replaces with a default name. A repeated name throws
                // and ends in null.
                for (int c = 0; c < header.LastCellNum; c++)
                    tbl.Columns.Add(formatter.FormatCellValue(header.GetCell(c)));
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // Row numbers with no row in the sheet are skipped, and cells past the
                    // header's width are ignored.
                    if (row == null)
                        continue;
                    DataRow dr = tbl.NewRow();
                    for (int c = 0; c < tbl.Columns.Count; c++)
                        dr[c] = formatter.FormatCellValue(row.GetCell(c));
                    tbl.Rows.Add(dr);
                }
                tbl.AcceptChanges();
                return tbl;
            }
            catch
            {
                // Any failure, such as a missing file, a bad index or an unreadable workbook,
                // yields null.
                return null;
            }
        }
    }
}
