/*
 * Builds the second question-definition panel in code. Three radio buttons choose what the slide
 * must receive, and each has its own inputs. The fields are public so the owner reads the choice
 * and the entered values directly. One CheckedChanged handler keeps the inputs in step with the
 * selection by handing groups of controls to Func.OpenControls and Func.CloseControls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
	#region 备忘
	/*★★★★★★★★★★★★★★★★PPT出题Step2Panel★★★★★★★★★★★★★★★★★★★
	★★★1、试题步骤管理★★★2、试题定义Panel显示★★★3、取得试题参数★★★★★
	*/
	#endregion 备忘
	public class PPTStep2 : System.Windows.Forms.Panel
	{
		#region Variables
		public RadioButton rbInsertTextGroup;						//组件
		public RadioButton rbInsertText;								//组件
		public RadioButton rbInsertImage;							//组件
		public Label lbInsertTextGroup1;							//组件
		public Label lbInsertTextGroup2;							//组件
		public TextBox txtInsertTextGroup1;							//组件
		public ComboBox cbInsertTextGroup1;							//组件
		public Label lbInsertText;									//组件
		public TextBox txtInsertText;								//组件
		/// <summary>
		/// Holds the same id as Text, so the owner can read it either way.
		/// </summary>
		public string ID;												//试题编号
		#endregion Variables

		#region 构造函数
		/// <summary>
		/// Second-step panel with three exclusive choices: plain text in a box, art text, or a
		/// clip-art picture. The id is kept in Text and in the ID field.
		/// </summary>
		public PPTStep2(string id)
		{
			this.Text = id;
			this.ID = id;
			rbInsertTextGroup = new RadioButton();
			rbInsertText = new RadioButton();
			rbInsertImage = new RadioButton();
			// Only the two text options are wired; choosing the picture option still reaches the
			// handler, because the radio button it unchecks raises CheckedChanged, and the handler
			// then falls through to its last branch.
			rbInsertText.CheckedChanged += new EventHandler(rbInsertTextGroup_CheckedChanged);
			lbInsertTextGroup1 = new Label();
			lbInsertTextGroup2 = new Label();
			txtInsertTextGroup1 = new TextBox();
			cbInsertTextGroup1 = new ComboBox();
			lbInsertText = new Label();
			txtInsertText = new TextBox();

			this.rbInsertTextGroup.CheckedChanged += new System.EventHandler(this.rbInsertTextGroup_CheckedChanged);

			this.rbInsertTextGroup.Location = new System.Drawing.Point(16, 32);
			this.rbInsertTextGroup.Size = new System.Drawing.Size(177, 21);
			this.rbInsertTextGroup.TabIndex = 0;
			this.rbInsertTextGroup.Text = "在幻灯片中插入文字内容为:";
			// Every input the handler touches is created above and the handler is already
			// attached, so this line both selects the first option and applies its enable state
			// before the panel is shown.
			rbInsertTextGroup.Checked=true;
			// 
			// txtInsertTextGroup1
			// 
			this.txtInsertTextGroup1.Location = new System.Drawing.Point(192, 32);
			this.txtInsertTextGroup1.Size = new System.Drawing.Size(104, 21);
			this.txtInsertTextGroup1.TabIndex = 1;
			// 
			// lbInsertTextGroup1
			// 
			this.lbInsertTextGroup1.Location = new System.Drawing.Point(296, 34);
			this.lbInsertTextGroup1.Size = new System.Drawing.Size(46, 21);
			this.lbInsertTextGroup1.TabIndex = 2;
			this.lbInsertTextGroup1.Text = "样式为";
			// 
			// cbInsertTextGroup1
			// 
			this.cbInsertTextGroup1.Location = new System.Drawing.Point(344, 32);
			this.cbInsertTextGroup1.Size = new System.Drawing.Size(56, 20);
			this.cbInsertTextGroup1.TabIndex = 3;
			this.cbInsertTextGroup1.Items.Add("水平");
			this.cbInsertTextGroup1.Items.Add("垂直");
			this.cbInsertTextGroup1.DropDownStyle = ComboBoxStyle.DropDownList;
			// Must follow the Items.Add calls, since index 0 is out of range on an empty list;
			// DropDownList then limits the choice to the two listed entries.
			this.cbInsertTextGroup1.SelectedIndex = 0;
			// 
			// lbInsertTextGroup2
			// 
			this.lbInsertTextGroup2.Location = new System.Drawing.Point(400, 34);
			this.lbInsertTextGroup2.Size = new System.Drawing.Size(56, 21);
			this.lbInsertTextGroup2.TabIndex = 4;
			this.lbInsertTextGroup2.Text = "的文本框";
			// 
			// rbInsertText
			// 
			this.rbInsertText.Location = new System.Drawing.Point(16, 80);
			this.rbInsertText.Size = new System.Drawing.Size(175, 21);
			this.rbInsertText.TabIndex = 5;
			this.rbInsertText.Text = "在幻灯片中插入文字内容为:";
			// 
			// txtInsertText
			// 
			this.txtInsertText.Location = new System.Drawing.Point(190, 80);
			this.txtInsertText.Size = new System.Drawing.Size(104, 21);
			this.txtInsertText.TabIndex = 6;
			// 
			// lbInsertText
			// 
			this.lbInsertText.Location = new System.Drawing.Point(295, 84);
			this.lbInsertText.Size = new System.Drawing.Size(150, 24);
			this.lbInsertText.TabIndex = 7;
			this.lbInsertText.Text = "样式为任何一种的艺术字";
			// 
			// rbInsertImage
			// 
			this.rbInsertImage.Location = new System.Drawing.Point(16, 128);
			this.rbInsertImage.Size = new System.Drawing.Size(344, 24);
			this.rbInsertImage.TabIndex = 8;
			this.rbInsertImage.Text = "在幻灯片中插入一张剪贴画（图片类型为任意一种）";
			
			// The three radio buttons share this panel as parent, which is what makes them
			// exclusive of one another.
			this.Controls.Add(this.rbInsertTextGroup);
			this.Controls.Add(this.rbInsertText);
			this.Controls.Add(this.rbInsertImage);
			this.Controls.Add(this.txtInsertTextGroup1);
			this.Controls.Add(this.lbInsertTextGroup1);
			this.Controls.Add(this.cbInsertTextGroup1);
			this.Controls.Add(this.lbInsertTextGroup2);
			this.Controls.Add(this.txtInsertText);
			this.Controls.Add(this.lbInsertText);


			this.Visible = true;
			this.BringToFront();
			this.Location = new Point(5,15);
			this.Size = new Size(449,200);
		}
		#endregion 构造函数

		#region Events
		private void rbInsertTextGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbInsertTextGroup.Checked)
			{
				// Plain-text option: its text box, two captions and style list go to OpenControls,
				// and the art-text pair goes to CloseControls.
				Func.OpenControls(new System.Windows.Forms.Control[]{txtInsertTextGroup1,lbInsertTextGroup1,lbInsertTextGroup2,cbInsertTextGroup1});
				Func.CloseControls(new System.Windows.Forms.Control[]{lbInsertText,txtInsertText});
			}
			else if(rbInsertText.Checked)
			{
				Func.CloseControls(new System.Windows.Forms.Control[]{txtInsertTextGroup1,lbInsertTextGroup1,lbInsertTextGroup2,cbInsertTextGroup1});
				Func.OpenControls(new System.Windows.Forms.Control[]{lbInsertText,txtInsertText});
			}
			else
			{
				// Picture option: it has no inputs of its own, so both text groups go to
				// CloseControls.
				Func.CloseControls(new System.Windows.Forms.Control[]{txtInsertTextGroup1,lbInsertTextGroup1,lbInsertTextGroup2,cbInsertTextGroup1,lbInsertText,txtInsertText});
			}
		}
		#endregion Events
	}
}
