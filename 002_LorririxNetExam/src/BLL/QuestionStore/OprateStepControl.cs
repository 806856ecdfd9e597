using System;
using System.Windows.Forms;
namespace Lorririx.NetExam.BLL.QuestionStore
{	
	/// <summary>
	/// 题目操作步骤设置
	/// </summary>
	public class OprateStepControl:IOprateStepControl    
    {
		/// <summary>
		/// Describe and par accumulate over every ExceClass call on this instance, so a fresh
		/// instance is needed for each step.
		/// </summary>
		private string describe="";
        /// <summary>
        /// par starts as null; the first string concatenation treats null as empty, so the first
        /// value is added without a leading separator.
        /// </summary>
        public string ppar=null;
        public string RadioText = "";
		public OprateStepControl()
		{
		}   
	
		/// <summary>
		/// 执行操作面板类。
		/// </summary>
		/// <param name="type">控件类型</param>
		public string ExceClass(object type)
		{
			//如果是Label
				if(type.GetType().Name=="Label")
				{
                    // Disabled controls are skipped completely, so they add nothing to the
                    // description or to par.
                    if (((Control) type).Enabled)
					    Describe += ((Label)type).Text.Trim();
				}
					//如果是TextBox
				else if(type.GetType().Name=="TextBox")
				{ 
                    if (((Control)type).Enabled)
                    {
                        // An enabled empty TextBox stops the whole description with an exception
                        // that the caller is expected to show.
                        if (((TextBox)type).Text.Trim() == "")
                            throw new Exception("当前参数不允许为空！");
                        if (((TextBox)type).Name == "PPT")
                        {
                            // Everything after the first dot is dropped and the extension is
                            // forced, so "talk.pptx" becomes "talk.ppt".
                            Describe = Describe + "“" + ((TextBox)type).Text.Trim().Split('.')[0] + ".ppt”  ";
                            par = par + ((TextBox)type).Text.Trim().Split('.')[0] + ".ppt–";
                        }
                        else if (((TextBox)type).Name == "ACC")
                        {
                            Describe = Describe + "“" + ((TextBox)type).Text.Trim().Split('.')[0] + ".mdb”  ";
                            par = par + ((TextBox)type).Text.Trim().Split('.')[0] + ".mdb–";
                        }
                        else
                        {
                            Describe = Describe + "“" + ((TextBox)type).Text.Trim() + "”";
                            string ss = ((TextBox)type).Text.Trim();
                            par = par + ss + "–";
                        }
                    }
				}
                    //如果是下拉菜单
				else if(type.GetType().Name=="ComboBox") 
				{
                    if (((Control)type).Enabled)
                    {
                        // This one attribute-choice list is recorded by index, without a "–"
                        // separator, unlike the other branches.
                        if (((ComboBox)type).Items[0].ToString().Trim() == "添加只读，隐藏，存档三种属性")
                        {
                            Describe = Describe + "“" + (((ComboBox)type).SelectedItem as string).Trim() + "”  ";
                            par = par + ((ComboBox)type).SelectedIndex;

                        }
                        else if (((ComboBox)type).Items.Count == 2)
                        {
                            bool flag = false;
                            // A two-item list with one item beginning with "取" counts as a toggle
                            // and is stored as 1 when the choice does not begin with "取" and as 0
                            // when it does; Substring(0,1) throws on an empty item.
                            if ((((ComboBox)type).Items[0]).ToString().Substring(0, 1) == "取") flag = true;
                            if ((((ComboBox)type).Items[1]).ToString().Substring(0, 1) == "取") flag = true;

                            if (flag)
                            {
                                if ((((ComboBox)type).Text).Substring(0, 1) != "取")
                                {
                                    Describe = Describe + "“" + (((ComboBox)type).SelectedItem as string).Trim() + "”  ";
                                    par +="1–";
                                }
                                else
                                {
                                    Describe = Describe + "“" + (((ComboBox)type).SelectedItem as string).Trim() + "”  ";
                                    par +="0–";
                                }
                            }
                            else
                            {
                                Describe = Describe + "“" + (((ComboBox)type).SelectedItem as string).Trim() + "”  ";
                                par = par + ((ComboBox)type).Text.Trim() + "–";
                            }                          
                        }
                        else
                        {
                            Describe = Describe + "“" + (((ComboBox)type).SelectedItem as string).Trim() + "”  ";
                            par = par + ((ComboBox)type).Text.Trim() + "–";
                        }
                    }
				}            
					//如果是RadioButton类型，需判断是否被选中了。
				else if(type.GetType().Name=="RadioButton")
				{
					// RadioButton, CheckBox and ListViewItem only add to the description and never
					// add to par.
					if(((RadioButton)type).Checked)
					{
						Describe+=((RadioButton)type).Text;
					}
				}

					//如果是CheckBox类型，需判断是否被选中了。
				else if(type.GetType().Name=="CheckBox")
				{
					if(((CheckBox)type).Checked)
					{
						Describe+=((CheckBox)type).Text;
					}
				}

					//如果是ListViewItem类型。
				else if(type.GetType().Name=="ListViewItem")
				{
					ListViewItem item=type as ListViewItem;
					for(int i=0;i<item.SubItems.Count;i++)
					{
						Describe+= item.SubItems[i].Text + ",";
					}

				}
            return Describe;
		}

        public string par {
            get { return ppar; }
            set { ppar = value; }
        }
        public string Describe {
            get { return describe; }
            set { describe = value; }
        }
	}


}
