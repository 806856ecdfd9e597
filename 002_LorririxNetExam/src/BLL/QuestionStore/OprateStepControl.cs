/*
 * Receives the controls of an operation panel one at a time and builds a readable description plus
 * a parameter string. ExceClass picks a branch by the exact runtime type name of the element. It
 * appends to the Describe and par properties, which persist across calls on the same instance.
 * Disabled Label, TextBox and ComboBox controls add nothing. An empty enabled TextBox stops
 * processing with an exception.
 */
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
		/// The class never resets this, so one instance accumulates text from every element it is
		/// given.
		/// </summary>
		private string describe="";
        /// <summary>
        /// This starts as null, and string concatenation treats null as empty, so the first append
        /// works. This public field and the par property share the same storage.
        /// </summary>
        public string ppar=null;
        public string RadioText = "";
		public OprateStepControl()
		{
		}   
	
		/// <summary>
		/// 执行操作面板类。
		/// </summary>
		/// <param name="element">控件</param>
		public string ExceClass(object element)
		{
			//如果是Label
				if(element.GetType().Name=="Label")
				{
                    // Comparing Name matches only these exact types, not subclasses.
                    if (((Control) element).Enabled)
					    Describe += ((Label)element).Text.Trim();
				}
					//如果是TextBox
				else if(element.GetType().Name=="TextBox")
				{ 
                    if (((Control)element).Enabled)
                    {
                        // Throwing here leaves Describe and par holding whatever earlier elements
                        // already added.
                        if (((TextBox)element).Text.Trim() == "")
                            throw new Exception("当前参数不允许为空！");
                        if (((TextBox)element).Name == "PPT")
                        {
                            // Everything after the first dot is replaced. For example,
                            // "lesson.pptx" becomes "lesson.ppt", and "a.b.ppt" becomes "a.ppt".
                            Describe = Describe + "“" + ((TextBox)element).Text.Trim().Split('.')[0] + ".ppt”  ";
                            par = par + ((TextBox)element).Text.Trim().Split('.')[0] + ".ppt–";
                        }
                        else if (((TextBox)element).Name == "ACC")
                        {
                            Describe = Describe + "“" + ((TextBox)element).Text.Trim().Split('.')[0] + ".mdb”  ";
                            // This works the same way as the PPT case, using ".mdb".
                            par = par + ((TextBox)element).Text.Trim().Split('.')[0] + ".mdb–";
                        }
                        else
                        {
                            Describe = Describe + "“" + ((TextBox)element).Text.Trim() + "”";
                            // Each value ends with the "–" separator. For example, the values "a"
                            // and then "b" give "a–b–".
                            par = par + ((TextBox)element).Text.Trim() + "–";
                        }
                    }
				}
                    //如果是下拉菜单
				else if(element.GetType().Name=="ComboBox") 
				{
                    if (((Control)element).Enabled)
                    {
                        if (((ComboBox)element).Items[0].ToString().Trim() == "添加只读，隐藏，存档三种属性")
                        {
                            Describe = Describe + "“" + (((ComboBox)element).SelectedItem as string).Trim() + "”  ";
                            // This combo adds its SelectedIndex with no "–" after it, so the next
                            // value follows directly.
                            par = par + ((ComboBox)element).SelectedIndex;

                        }
                        else if (((ComboBox)element).Items.Count == 2)
                        {
                            bool isToggle = false;
                            // If either of the two items starts with "取", the pair is treated as
                            // on/off. Substring(0, 1) needs a non-empty item text.
                            if ((((ComboBox)element).Items[0]).ToString().Substring(0, 1) == "取") isToggle = true;
                            if ((((ComboBox)element).Items[1]).ToString().Substring(0, 1) == "取") isToggle = true;

                            if (isToggle)
                            {
                                // Choosing the item that does not start with "取" gives "1–", and
                                // the other item gives "0–".
                                if ((((ComboBox)element).Text).Substring(0, 1) != "取")
                                {
                                    Describe = Describe + "“" + (((ComboBox)element).SelectedItem as string).Trim() + "”  ";
                                    par +="1–";
                                }
                                else
                                {
                                    Describe = Describe + "“" + (((ComboBox)element).SelectedItem as string).Trim() + "”  ";
                                    par +="0–";
                                }
                            }
                            else
                            {
                                Describe = Describe + "“" + (((ComboBox)element).SelectedItem as string).Trim() + "”  ";
                                // For other two-item combos, the visible text itself is stored.
                                par = par + ((ComboBox)element).Text.Trim() + "–";
                            }                          
                        }
                        else
                        {
                            Describe = Describe + "“" + (((ComboBox)element).SelectedItem as string).Trim() + "”  ";
                            par = par + ((ComboBox)element).Text.Trim() + "–";
                        }
                    }
				}            
					//如果是RadioButton类型，需判断是否被选中了。
				else if(element.GetType().Name=="RadioButton")
				{
					// Radio buttons and check boxes add to Describe only, not par. They count only
					// when checked, whether enabled or not.
					if(((RadioButton)element).Checked)
					{
						Describe+=((RadioButton)element).Text;
					}
				}

					//如果是CheckBox类型，需判断是否被选中了。
				else if(element.GetType().Name=="CheckBox")
				{
					if(((CheckBox)element).Checked)
					{
						Describe+=((CheckBox)element).Text;
					}
				}

					//如果是ListViewItem类型。
				else if(element.GetType().Name=="ListViewItem")
				{
					// A ListViewItem is not a Control, but it is still accepted here. Each
					// subitem's text is followed by a comma, so "a","b" gives "a,b,".
					ListViewItem item=element as ListViewItem;
					for(int i=0;i<item.SubItems.Count;i++)
					{
						Describe+= item.SubItems[i].Text + ",";
					}

				}
            // The whole accumulated Describe is returned, not just this element's part.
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
