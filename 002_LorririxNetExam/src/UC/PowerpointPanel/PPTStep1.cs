/*
 * Builds the first question-definition panel in code: a caption, a text box named "PPT" for the
 * file name, and a trailing caption, laid out on one line. The fields are public so the owner
 * reads the entered name from txtFile; the id passed in is kept only in Text.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Lorririx.NetExam.UC.PowerpointPanel
{	
	#region 备忘
	/*★★★★★★★★★★★★★★★★PPT出题第一步Panel★★★★★★★★★★★★★★★★★★★
	★★★1、试题步骤管理★★★2、试题定义Panel显示★★★3、取得试题参数★★★★★
	*/
	#endregion 备忘
	public class PPTStep1 : System.Windows.Forms.Panel
	{		
		#region Variables
		public Label lbInfo1;									//组件
		public TextBox txtFile;									//组件
		public Label lbInfo2;									//组件
		#endregion Variables
		
		#region 构造函数
		public PPTStep1(string id)
		{
			this.Text = id;
			lbInfo1 = new Label();
			lbInfo1.Location = new Point(8,93);
			lbInfo1.Size = new Size(116,43);
			lbInfo1.Text = "新建空白演示文稿：";

			txtFile = new TextBox();
			txtFile.Location = new Point(126,89);
			txtFile.Name = "PPT";
			txtFile.Size = new Size(72,21);

			lbInfo2 = new Label();
			lbInfo2.Location = new Point(200,93);
			lbInfo2.Size = new Size(279,40);
			lbInfo2.Text = "保存在题目文件夹中并插入空白幻灯片。";
		
			this.Controls.Add(this.lbInfo1);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.lbInfo2);

			this.Visible = true;
			this.BringToFront();
			this.Location = new Point(10,15);
			this.Size = new Size(430,200);		
		}
		#endregion 构造函数
	}
}
