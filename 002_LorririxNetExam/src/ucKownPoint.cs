using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Lorririx.NetExam
{
	/// <summary>
	/// 大纲知识点选择控件
	/// </summary>
	public class ucKownPoint : System.Windows.Forms.UserControl
	{
		public delegate void ItemCheckedHandler(object sender, ItemCheckedEventArgs e);		//委托
		public event ItemCheckedHandler ItemChecked = null;										//事件标签
		private System.Windows.Forms.ListView lv;									//系统变量
		private string displayMember = "";											//知识点显示字段
		private string valueMember = "";											//知识点值字段
		private System.ComponentModel.IContainer components = null;					//系统变量
		#region 构造函数
		public ucKownPoint()
		{
			InitializeComponent();
		}
		#endregion

		#region 自定义属性
		/// <summary>
		/// 值显示字段
		/// </summary>
		public string DisplayMember
		{
			set{displayMember = value;}
		}
		/// <summary>
		/// 知识点值字段
		/// </summary>
		public string ValueMember
		{
			set{valueMember = value;}
		}
		/// <summary>
		/// 知识点数据源
		/// </summary>
		public DataTable DataSource
		{
			// Set DisplayMember and ValueMember first, because rows are read by those column
			// names and a name not in the table makes the lookup throw. Existing items are
			// dropped, and each value is kept as a string in Tag.
			set
			{
				DataTable dt = value;
				lv.Items.Clear();
				foreach(DataRow dr in dt.Rows)
				{
					ListViewItem lvItem = new ListViewItem();
					lvItem.Text = dr[displayMember].ToString();
					lvItem.Tag = dr[valueMember].ToString();
					lv.Items.Add(lvItem);
				}
			}
		}
		#endregion

		#region 自定义方法
		/// <summary>
		/// 清除知识点
		/// </summary>
		public void Clear()
		{
			lv.Items.Clear();
		}
		/// <summary>
		/// 重置
		/// </summary>
		public void ResetCheckState()
		{
			foreach(ListViewItem lvItem in lv.Items)
			{
				lvItem.Checked = false;
			}
		}
		/// <summary>
		/// 设置知识点为选择状态
		/// </summary>
		/// <param name="KownString"></param>
		public void SetKownpointShow(string KownString)
		{
			// Matches on the displayed text, not on Tag, and checks only the first item with that
			// text. Nothing is unchecked, so call ResetCheckState first to replace a selection.
			string[] arrayKp = KownString.Split(',');
			foreach(string Kp in arrayKp)
			{
				foreach(ListViewItem lvItem in lv.Items)
				{
					if(lvItem.Text == Kp)
					{
						lvItem.Checked = true;
						break;
					}
				}
			}
		}
		/// <summary>
		/// 取得选中知识点文本，以“，”分隔符组成，首尾不带“，”
		/// </summary>
		/// <returns></returns>
		public string GetKnowpointString()
		{
			string Kp = "";
			foreach(ListViewItem lvItem in lv.Items)
			{
				if(lvItem.Checked)
					Kp += lvItem.Text + ",";
			}
			// Checked items "A" and "B" give "A,B"; with none checked the result is an empty
			// string.
			return Kp.TrimEnd(',');
		}
		#endregion

		#region 事件
		private void lv_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			try
			{
				// Checking items in code raises this too, once for each changed item. With no
				// subscriber the call throws and is swallowed.
				ItemChecked(sender,e);
			}
			catch{}
		}
		#endregion

		#region dispose
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.lv = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// lv
			// 
			this.lv.BackColor = System.Drawing.SystemColors.Control;
			this.lv.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lv.CheckBoxes = true;
			this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv.FullRowSelect = true;
			this.lv.Location = new System.Drawing.Point(0, 0);
			this.lv.Name = "lv";
			this.lv.Size = new System.Drawing.Size(411, 142);
			this.lv.TabIndex = 1;
			this.lv.UseCompatibleStateImageBehavior = false;
			this.lv.View = System.Windows.Forms.View.SmallIcon;
			this.lv.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_ItemChecked);
			// 
			// ucKownPoint
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lv);
			this.Name = "ucKownPoint";
			this.Size = new System.Drawing.Size(411, 142);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
