/*
 * A panel where rows are typed into a grid bound through a BindingSource. TblData swaps in the
 * table to fill and reads it back after committing edits.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access出题第四步：按第三步的字段录入数据行
    /// </summary>
    public class AccessStep4 : Panel
    {
        public DataGridView dgvData;
        private BindingSource bsData;

        public AccessStep4(string id)
        {
            this.Text = id;
            Label lbInfo = new Label();
            lbInfo.Text = "请录入表中的数据：";
            lbInfo.Location = new Point(8, 8);
            lbInfo.Size = new Size(200, 20);

            bsData = new BindingSource();
            dgvData = new DataGridView();
            // The grid starts bound to an empty DataTable so it has a source before TblData is
            // set.
            bsData.DataSource = new DataTable();
            dgvData.DataSource = bsData;
            dgvData.Location = new Point(8, 30);
            dgvData.Size = new Size(420, 150);

            this.Controls.Add(lbInfo);
            this.Controls.Add(dgvData);
            this.Location = new Point(10, 15);
            this.Size = new Size(430, 200);
        }

        /// <summary>
        /// 录入数据的表：设置时绑定到表格，读取时先提交正在编辑的行
        /// </summary>
        public DataTable TblData
        {
            get
            {
                // Both EndEdit calls push the cell still being edited and any pending new row into
                // the table; without them, the last value typed would be missing.
                dgvData.EndEdit();
                bsData.EndEdit();
                // Returns null when TblData was set to null.
                return bsData.DataSource as DataTable;
            }
            set { bsData.DataSource = value; }
        }
    }
}
