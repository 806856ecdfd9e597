/*
 * A fixed-layout panel for the second Access step, with a label and a text box for the name of the
 * table to create.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access出题第二步：在数据库中新建一张表
    /// </summary>
    public class AccessStep2 : Panel
    {
        public Label lbInfo;
        public TextBox txtTable;

        public AccessStep2(string id)
        {
            // The id is kept in Text, which a Panel does not display as a caption.
            this.Text = id;
            lbInfo = new Label();
            lbInfo.Location = new Point(8, 12);
            lbInfo.Size = new Size(190, 20);
            lbInfo.Text = "在数据库中新建一张表，表名为：";

            txtTable = new TextBox();
            txtTable.Location = new Point(200, 9);
            txtTable.Size = new Size(120, 21);

            this.Controls.Add(lbInfo);
            this.Controls.Add(txtTable);
            this.Location = new Point(10, 15);
            this.Size = new Size(430, 200);
        }
    }
}
