/*
 * One clickable row in a list of steps: a caption label plus a remove icon that shows while the
 * pointer is over the row. The owner fills the row through BindStep or the ID, StepId and Text
 * properties. It listens to OnClicked, which passes the step id when the caption is clicked, and
 * to OnRemoved, which passes the row number when the icon is clicked. The row only reports these
 * clicks; taking it out of the list is left to the subscriber.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.API.Controls
{
	#region 备忘
	/*★★★★★★★★★★★★★★★★★★人机交互步骤教辅控件★★★★★★★★★★★★★★★★★★
	*/
	#endregion 备忘
	public class ucStep : System.Windows.Forms.UserControl
	{
		#region 自定义委托
		/// <summary>
		/// 步骤控件Click事件委托
		/// </summary>
		/// <param name="stepId"></param>
		public delegate void OnClickHandler(string stepId);
		/// <summary>
		/// 步骤控件删除委托
		/// </summary>
		/// <param name="idx"></param>
		public delegate void OnRemoveHandler(int idx);
		#endregion

		#region 自定义变量及事件
		private int _idx;																	//控件编号
		private string _stepid;																//步骤编号
		public event OnClickHandler OnClicked = null;										//控件Click事件标签
		public event OnRemoveHandler OnRemoved = null;										//控件删除事件标签
		#endregion

		#region 系统变量
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Label btnRemove;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components = null;							//系统变量
		#endregion

		#region 构造函数
		public ucStep()
		{
			InitializeComponent();
		}
		#endregion

		#region 自定义属性
		/// <summary>
		/// 控件编号
		/// </summary>
		[Browsable(true)]
		[Category("自定义")]
		[Description("控件编号")]
		public int ID
		{
			get{return _idx;}
			set{_idx = value;}
		}
		/// <summary>
		/// 步骤编号
		/// </summary>
		[Browsable(true)]
		[Category("自定义")]
		[Description("步骤编号")]
		public string StepId
		{
			get{return _stepid;}
			set{_stepid = value;}
		}
		/// <summary>
		/// 操作步骤
		/// </summary>
		[Browsable(true)]
		[Category("自定义")]
		[Description("操作步骤")]
		public string Text
		{
			// Text reads and writes the caption label, so the row's visible text lives there
			// rather than in the control's own Text.
			set{lblStep.Text = value;}
			get{return lblStep.Text;}
		}
		#endregion

		#region Public Function
		/// <summary>
		/// 绑定步骤数据
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="stepId"></param>
		/// <param name="text"></param>
		public void BindStep(int idx, string stepId, string text)
		{
			_idx = idx;
			_stepid = stepId;
			lblStep.Text = text;
		}
		#endregion

		#region 事件函数
		private void lblStep_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When nothing is subscribed this call throws, and the empty catch absorbs that
				// just as it absorbs any exception from a handler.
				OnClicked(_stepid);
			}
			catch{}
		}
		/// <summary>
		/// 鼠标进入时的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ucStep_MouseEnter(object sender, System.EventArgs e)
		{
			btnRemove.Visible = true;
			// Row and label are tinted together so the label does not show as a separate block;
			// MouseLeave sets both back to WhiteSmoke.
			lblStep.BackColor = Color.LightBlue;
			this.BackColor = Color.LightBlue;
		}

		private void ucStep_MouseLeave(object sender, System.EventArgs e)
		{
			// MouseLeave also fires when the pointer moves onto the child label or the remove
			// icon. The bounds check keeps the highlight and the icon while the pointer is still
			// inside the row. The label and the icon hand their own MouseLeave here too, for the
			// pointer that leaves the row straight from them.
			if(!this.RectangleToScreen(this.ClientRectangle).Contains(Control.MousePosition))
			{
				btnRemove.Visible = false;
				lblStep.BackColor = Color.WhiteSmoke;
				this.BackColor = Color.WhiteSmoke;
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				OnRemoved(_idx);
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
				// components holds toolTip1, which was created on it in InitializeComponent; the
				// two child labels are disposed by base.Dispose along with the Controls
				// collection.
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep));
			this.lblStep = new System.Windows.Forms.Label();
			this.btnRemove = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblStep.ForeColor = System.Drawing.Color.Black;
			this.lblStep.Location = new System.Drawing.Point(23, 7);
			this.lblStep.Name = "lblStep";
			this.lblStep.Size = new System.Drawing.Size(56, 16);
			this.lblStep.TabIndex = 0;
			this.lblStep.Text = "label1";
			this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblStep.Click += new System.EventHandler(this.lblStep_Click);
			this.lblStep.MouseLeave += new System.EventHandler(this.ucStep_MouseLeave);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
			this.btnRemove.Location = new System.Drawing.Point(559, 7);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(16, 16);
			this.btnRemove.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btnRemove, "删除该步骤");
			this.btnRemove.Visible = false;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnRemove.MouseLeave += new System.EventHandler(this.ucStep_MouseLeave);
			// 
			// ucStep
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.lblStep);
			this.Name = "ucStep";
			this.Size = new System.Drawing.Size(585, 30);
			this.MouseEnter += new System.EventHandler(this.ucStep_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.ucStep_MouseLeave);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
