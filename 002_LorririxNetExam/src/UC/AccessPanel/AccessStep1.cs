/*
 * A fixed-layout panel for the first Access step: one text box, named "ACC", placed between two
 * labels, holds the name of the new empty database file.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access出题第一步：新建空数据库，名为"ACC"的文本框取库文件名（.mdb）
    /// </summary>
    public class AccessStep1 : Panel
    {
        public Label lbInfo1;
        public TextBox txtFile;
        public Label lbInfo2;

        public AccessStep1(string id)
        {
            // The id passed in is kept in the panel's Text.
            this.Text = id;
            lbInfo1 = new Label();
            lbInfo1.Location = new Point(8, 12);
            lbInfo1.Size = new Size(100, 20);
            lbInfo1.Text = "新建空数据库：";

            txtFile = new TextBox();
            txtFile.Location = new Point(110, 9);
            // The name lets this box be looked up by key in the panel's Controls.
            txtFile.Name = "ACC";
            txtFile.Size = new Size(100, 21);

            lbInfo2 = new Label();
            lbInfo2.Location = new Point(214, 12);
            lbInfo2.Size = new Size(200, 20);
            lbInfo2.Text = "保存在题目文件夹中。";

            this.Controls.Add(lbInfo1);
            this.Controls.Add(txtFile);
            this.Controls.Add(lbInfo2);
            this.Location = new Point(10, 15);
            this.Size = new Size(430, 200);
        }
    }
}
