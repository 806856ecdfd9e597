/*
 * Third question-definition control, built by InitializeComponent. Four radio buttons pick one
 * slide change: animation, border colour, text colour or hyperlink. Each has one input, which is
 * enabled only while its button is checked, and a single CheckedChanged handler shared by all four
 * applies that rule.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
	/*★★★★★★★★★★★★★★★★PPT出题Step3Panel★★★★★★★★★★★★★★★★★★★
	★★★1、试题步骤管理★★★2、试题定义Panel显示★★★3、取得试题参数★★★★★
	*/
	public class PPTStep3 : System.Windows.Forms.UserControl
	{
		#region Variables
		public ComboBox cbCatoon;								//组件
		public RadioButton rbFrameColor;							//组件
		public RadioButton rbTextColor;							//组件
		public ComboBox cbFrameColor;							//组件
		public ComboBox cbTextColor;							//组件
		public TextBox txtUrl;									//组件
		public RadioButton rbUrl;								//组件
		public RadioButton rbCatoon;								//组件
		public string ID;
		#endregion Variables

		#region 初始化
		private void InitializeComponent()
		{
			this.cbCatoon = new System.Windows.Forms.ComboBox();
			this.rbFrameColor = new System.Windows.Forms.RadioButton();
			this.rbTextColor = new System.Windows.Forms.RadioButton();
			this.cbFrameColor = new System.Windows.Forms.ComboBox();
			this.cbTextColor = new System.Windows.Forms.ComboBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.rbUrl = new System.Windows.Forms.RadioButton();
			this.rbCatoon = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// cbCatoon
			// 
			this.cbCatoon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCatoon.Enabled = false;
			this.cbCatoon.Items.AddRange(new object[] {
														  "飞入",
														  "檫除",
														  "盒状",
														  "百叶窗"});
			this.cbCatoon.Location = new System.Drawing.Point(227, 4);
			this.cbCatoon.Name = "cbCatoon";
			this.cbCatoon.Size = new System.Drawing.Size(104, 20);
			this.cbCatoon.TabIndex = 1;
			// 
			// rbFrameColor
			// 
			this.rbFrameColor.Location = new System.Drawing.Point(8, 29);
			this.rbFrameColor.Name = "rbFrameColor";
			this.rbFrameColor.Size = new System.Drawing.Size(220, 20);
			this.rbFrameColor.TabIndex = 2;
			this.rbFrameColor.Text = "设置幻灯片中文本框的边框颜色为：";
			this.rbFrameColor.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);
			// 
			// rbTextColor
			// 
			this.rbTextColor.Location = new System.Drawing.Point(8, 54);
			this.rbTextColor.Name = "rbTextColor";
			this.rbTextColor.Size = new System.Drawing.Size(220, 20);
			this.rbTextColor.TabIndex = 3;
			this.rbTextColor.Text = "设置幻灯片中文本框的文字颜色为：";
			this.rbTextColor.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);
			// 
			// cbFrameColor
			// 
			this.cbFrameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrameColor.Enabled = false;
			this.cbFrameColor.Items.AddRange(new object[] {
															  "红",
															  "绿",
															  "蓝",
															  "黄"});
			this.cbFrameColor.Location = new System.Drawing.Point(239, 29);
			this.cbFrameColor.Name = "cbFrameColor";
			this.cbFrameColor.Size = new System.Drawing.Size(92, 20);
			this.cbFrameColor.TabIndex = 5;
			// 
			// cbTextColor
			// 
			this.cbTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTextColor.Enabled = false;
			this.cbTextColor.Items.AddRange(new object[] {
															 "红(255,0,0)",
															 "绿(0,255,0)",
															 "蓝(0,0,255)"});
			this.cbTextColor.Location = new System.Drawing.Point(239, 54);
			this.cbTextColor.Name = "cbTextColor";
			this.cbTextColor.Size = new System.Drawing.Size(92, 20);
			this.cbTextColor.TabIndex = 6;
			// 
			// txtUrl
			// 
			this.txtUrl.Location = new System.Drawing.Point(12, 101);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(336, 21);
			this.txtUrl.TabIndex = 7;
			// 
			// rbUrl
			// 
			this.rbUrl.AutoSize = true;
			this.rbUrl.Location = new System.Drawing.Point(8, 80);
			this.rbUrl.Name = "rbUrl";
			this.rbUrl.Size = new System.Drawing.Size(329, 16);
			this.rbUrl.TabIndex = 8;
			this.rbUrl.TabStop = true;
			this.rbUrl.Text = "给幻灯片中的文本框/艺术字/图片添加超级链接，url为：";
			this.rbUrl.UseVisualStyleBackColor = true;
			this.rbUrl.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);
			// 
			// rbCatoon
			// 
			this.rbCatoon.AutoSize = true;
			this.rbCatoon.Location = new System.Drawing.Point(8, 8);
			this.rbCatoon.Name = "rbCatoon";
			this.rbCatoon.Size = new System.Drawing.Size(203, 16);
			this.rbCatoon.TabIndex = 9;
			this.rbCatoon.TabStop = true;
			this.rbCatoon.Text = "设置幻灯片中元素的预设动画为：";
			this.rbCatoon.UseVisualStyleBackColor = true;
			this.rbCatoon.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);
			// 
			// PPTStep3
			// 
			this.Controls.Add(this.rbUrl);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.cbTextColor);
			this.Controls.Add(this.cbFrameColor);
			this.Controls.Add(this.rbTextColor);
			this.Controls.Add(this.rbFrameColor);
			this.Controls.Add(this.cbCatoon);
			this.Controls.Add(this.rbCatoon);
			this.Location = new System.Drawing.Point(25, 30);
			this.Name = "PPTStep3";
			this.Size = new System.Drawing.Size(450, 137);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 初始化

		#region 构造函数
		public PPTStep3(string id)
		{
			this.Text = id;
			this.ID = id;
			InitializeComponent();
			// InitializeComponent must run first, since it creates these lists and fills their
			// items; index 0 would be out of range on an empty list.
			cbTextColor.SelectedIndex = 0;
			cbFrameColor.SelectedIndex = 0;
			cbCatoon.SelectedIndex = 0;
			this.BringToFront();
		}
		#endregion 构造函数

		#region Events
		private void ckCatoon_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbCatoon.Checked)
			{
				cbCatoon.Enabled = true;
			}
			else
			{
				cbCatoon.Enabled = false;
			}
			if(rbUrl.Checked)
			{
				txtUrl.Enabled = true;
			}
			else
			{
				txtUrl.Enabled = false;
			}
			if(rbFrameColor.Checked)
			{
				cbFrameColor.Enabled = true;
			}
			else
			{
				cbFrameColor.Enabled = false;
			}
			if(rbTextColor.Checked)
			{
				cbTextColor.Enabled = true;
			}
			else
			{
				cbTextColor.Enabled = false;
			}
		}
		#endregion Events
	}

}
