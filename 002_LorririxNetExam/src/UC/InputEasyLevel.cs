/*
 * Lets the question author pick a difficulty and a typing rate, and shows the time limit that
 * follows for a text of iTextLength characters. EasyLevel's setter only stores a value, which Load
 * turns into a checked radio button; its getter reads the radio buttons back as "2", "1" or "0".
 * Checking a radio button enables only its own rate box. Both that enable change and any rate
 * change recompute the limit and rewrite the notice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC
{
	/// <summary>
	/// 文字录入出题控件
	/// </summary>
	public class InputEasyLevel : System.Windows.Forms.UserControl
	{
		//难易级别
		private string easyLevel;
		System.Windows.Forms.RadioButton rbhard;
		System.Windows.Forms.Label lbTextInfo;
		System.Windows.Forms.RadioButton rbmidder;
		System.Windows.Forms.RadioButton rbeasy;
		System.Windows.Forms.GroupBox gbTextSheep;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numEasy;
		private System.Windows.Forms.NumericUpDown numMiddle;
		private System.Windows.Forms.NumericUpDown numHard;
		public int iTextLength = 0;

		private int timelimit = 0;

		private System.ComponentModel.Container components = null;

		public InputEasyLevel()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.rbhard = new System.Windows.Forms.RadioButton();
			this.lbTextInfo = new System.Windows.Forms.Label();
			this.rbmidder = new System.Windows.Forms.RadioButton();
			this.rbeasy = new System.Windows.Forms.RadioButton();
			this.gbTextSheep = new System.Windows.Forms.GroupBox();
			this.numEasy = new System.Windows.Forms.NumericUpDown();
			this.numMiddle = new System.Windows.Forms.NumericUpDown();
			this.numHard = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gbTextSheep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEasy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHard)).BeginInit();
			this.SuspendLayout();
			// 
			// rbhard
			// 
			this.rbhard.Location = new System.Drawing.Point(28, 23);
			this.rbhard.Name = "rbhard";
			this.rbhard.Size = new System.Drawing.Size(60, 24);
			this.rbhard.TabIndex = 0;
			this.rbhard.Text = "难";
			this.rbhard.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
			// 
			// lbTextInfo
			// 
			this.lbTextInfo.Location = new System.Drawing.Point(12, 4);
			this.lbTextInfo.Name = "lbTextInfo";
			this.lbTextInfo.Size = new System.Drawing.Size(333, 46);
			this.lbTextInfo.TabIndex = 1;
			// 
			// rbmidder
			// 
			this.rbmidder.Location = new System.Drawing.Point(28, 51);
			this.rbmidder.Name = "rbmidder";
			this.rbmidder.Size = new System.Drawing.Size(60, 24);
			this.rbmidder.TabIndex = 2;
			this.rbmidder.Text = "中";
			this.rbmidder.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
			// 
			// rbeasy
			// 
			this.rbeasy.Location = new System.Drawing.Point(28, 79);
			this.rbeasy.Name = "rbeasy";
			this.rbeasy.Size = new System.Drawing.Size(60, 24);
			this.rbeasy.TabIndex = 3;
			this.rbeasy.Text = "易";
			this.rbeasy.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
			// 
			// gbTextSheep
			// 
			this.gbTextSheep.Controls.Add(this.numEasy);
			this.gbTextSheep.Controls.Add(this.numMiddle);
			this.gbTextSheep.Controls.Add(this.numHard);
			this.gbTextSheep.Controls.Add(this.rbeasy);
			this.gbTextSheep.Controls.Add(this.rbhard);
			this.gbTextSheep.Controls.Add(this.rbmidder);
			this.gbTextSheep.Controls.Add(this.label3);
			this.gbTextSheep.Controls.Add(this.label1);
			this.gbTextSheep.Controls.Add(this.label2);
			this.gbTextSheep.Location = new System.Drawing.Point(23, 15);
			this.gbTextSheep.Name = "gbTextSheep";
			this.gbTextSheep.Size = new System.Drawing.Size(289, 110);
			this.gbTextSheep.TabIndex = 4;
			this.gbTextSheep.TabStop = false;
			this.gbTextSheep.Text = "设置难度级别";
			// 
			// numEasy
			// 
			this.numEasy.Location = new System.Drawing.Point(174, 77);
			this.numEasy.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numEasy.Name = "numEasy";
			this.numEasy.Size = new System.Drawing.Size(52, 21);
			this.numEasy.TabIndex = 18;
			this.numEasy.Value = new System.Decimal(new int[] {
																  10,
																  0,
																  0,
																  0});
			this.numEasy.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
			this.numEasy.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
			// 
			// numMiddle
			// 
			this.numMiddle.Location = new System.Drawing.Point(174, 51);
			this.numMiddle.Maximum = new System.Decimal(new int[] {
																	  300,
																	  0,
																	  0,
																	  0});
			this.numMiddle.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numMiddle.Name = "numMiddle";
			this.numMiddle.Size = new System.Drawing.Size(52, 21);
			this.numMiddle.TabIndex = 17;
			this.numMiddle.Value = new System.Decimal(new int[] {
																	30,
																	0,
																	0,
																	0});
			this.numMiddle.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
			this.numMiddle.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
			// 
			// numHard
			// 
			this.numHard.Location = new System.Drawing.Point(174, 24);
			this.numHard.Maximum = new System.Decimal(new int[] {
																	600,
																	0,
																	0,
																	0});
			this.numHard.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numHard.Name = "numHard";
			this.numHard.Size = new System.Drawing.Size(52, 21);
			this.numHard.TabIndex = 16;
			this.numHard.Value = new System.Decimal(new int[] {
																  60,
																  0,
																  0,
																  0});
			this.numHard.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
			this.numHard.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(108, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(172, 16);
			this.label3.TabIndex = 15;
			this.label3.Text = "每分钟录入          个字";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(108, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(172, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "每分钟录入          个字";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(108, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(172, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "每分钟录入          个字";
			// 
			// InputEasyLevel
			// 
			this.Controls.Add(this.gbTextSheep);
			this.Controls.Add(this.lbTextInfo);
			this.Name = "InputEasyLevel";
			this.Size = new System.Drawing.Size(356, 172);
			this.Load += new System.EventHandler(this.TextPanel_Load);
			this.gbTextSheep.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numEasy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMiddle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHard)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 难易级别
		/// </summary>
		public string EasyLevel
		{
			get{
				if(rbhard.Checked)
					return "2";
				else if (rbmidder.Checked)
					return "1";
				else
					return "0";
			}
			set{
				// Takes effect only in Load, so it must be set before the control is shown; any
				// value other than "0" or "1", null included, selects hard.
				easyLevel = value;}
		}

		/// <summary>
		/// 获取录入限制时间
		/// </summary>
		/// <returns></returns>
		public string GetLimitedTime()
		{
			decimal iMinuteInputWord;
			if(rbhard.Checked)
				iMinuteInputWord = numHard.Value;
			else if(rbmidder.Checked)
				iMinuteInputWord = numMiddle.Value;
			else
				iMinuteInputWord = numEasy.Value;
			// Converts characters per minute into seconds per character. At 30 per minute and
			// iTextLength 150, that is 2 s × 150 = 300 s, and the cast drops any fraction. The
			// rate boxes go no lower than 1, so the division never meets 0.
			double dWordSecond = 60/(double)iMinuteInputWord;
			timelimit = (int)(dWordSecond * iTextLength);
			return timelimit.ToString();
		}
		private void TextPanel_Load(object sender, System.EventArgs e)
		{
			this.Location = new Point(20,20);
			if(easyLevel == "0")
			{
				rbeasy.Checked = true;
			}
			else if(easyLevel == "1")
			{
				rbmidder.Checked = true;
			}
			else
			{
				rbhard.Checked = true;
			}
		}

		private void rbhard_CheckedChanged(object sender, System.EventArgs e)
		{
			numHard.Enabled = rbhard.Checked;
			numMiddle.Enabled = rbmidder.Checked;
			numEasy.Enabled = rbeasy.Checked;
		}

		private void numEasy_EnabledChanged(object sender, System.EventArgs e)
		{
			// GetLimitedTime must run first, since ShowNotice reads the timelimit field that it
			// writes.
			GetLimitedTime();
			ShowNotice();
		}
		private void ShowNotice()
		{
			DateTime limitTime = new DateTime();															//定义时间变量
			// Adding the seconds to DateTime's zero value turns them into a time of day, so 300 s
			// shows as five minutes past midnight in the current culture's long time pattern.
			limitTime = limitTime.AddSeconds (timelimit) ;														//取得录入限定的时间
			lbTextInfo.Text = "您选择的这道文字录入题共有："+iTextLength+" 个字，录入时间限制是:"+limitTime.ToLongTimeString();//时间格式化						
		}

		private void numEasy_ValueChanged(object sender, System.EventArgs e)
		{
			GetLimitedTime();
			ShowNotice();
		}
	}
}
