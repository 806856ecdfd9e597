/*
 * Builds file and folder task descriptions from a panel whose controls come in label-then-input
 * order. A Label adds an opening phrase and becomes SuperiorPanelControl. The next TextBox or
 * ComboBox is interpreted by that label's exact text, adding phrases to Describe and values with a
 * "–" separator to par. A ComboBox that chooses a file type stores its extension in fileExtension,
 * which a later file-name TextBox then uses. So a Label must come before any TextBox or ComboBox,
 * and the type choice must come before the file name. Controls of other types are ignored.
 */
using System;
using System.Windows.Forms;
namespace Lorririx.NetExam.BLL.QuestionStore
{	
	/// <summary>
	/// 题目操作步骤设置
	/// </summary>
	public class OprateStepControlWindows:IOprateStepControl    
    {
		/// <summary>
		/// This starts empty, unlike the other implementation where par starts null.
		/// </summary>
		private string ppar="";
		private string describe="";
        /// <summary>
        /// This holds the last Label seen. A TextBox or ComboBox that comes before any Label reads
        /// .Text from null and throws.
        /// </summary>
        private Control SuperiorPanelControl=null;
        /// <summary>
        /// This keeps its value after being set, so a later file name uses the most recent type
        /// choice.
        /// </summary>
        private string fileExtension ="" ;
       
        /// <summary>
        /// Label texts are compared with == and no Trim, so they must match exactly, including the
        /// full-width colon.
        /// </summary>
        string DIR1 = "在题目文件夹下创建一个新文件夹：";
        string DIR2 = "要修改的原文件夹名是：";
        string DIR3 = "要删除的文件夹名是：";
        string DIR4 = "要移动的文件夹是：";
        string DIR5 = "要修改属性的文件夹是：";
        string DIR6 = "要复制的文件夹是：";
        string DIR7 = "要新建的文件类型是：";
        string FILE1 = "要修改的原文件名是：";
         string FILE2 = "要删除的文件名是：";
         string FILE3 = "要移动的文件名是：";
         string FILE4 = "要设置属性的文件是：";
         string FILE5 = "要复制的文件是：";


		public OprateStepControlWindows()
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
                // A label that matches none of these phrases still becomes SuperiorPanelControl.
                // For example, "改成：" adds nothing itself but decides how the next TextBox is read.
                Label l = (Label)element;
                if (l.Text == DIR1)
                {
                    Describe += "请在本题位置";
                }
                else if (l.Text == DIR2)
                    Describe += "请将本题位置的文件夹";
                else if (l.Text == DIR3)
                    Describe += "请删除本题位置的文件夹";
                else if (l.Text == DIR4)
                    Describe += "请将本题位置的文件夹";
                else if (l.Text == DIR5)
                    Describe += "请将本题位置的文件夹";
                else if (l.Text == DIR6)
                    Describe += "请将本题位置的文件夹";
                else if (l.Text == DIR7)
                    Describe += "请在本题位置";
                else if (l.Text == FILE1)
                    Describe += "请将本题位置的文件";
                else if (l.Text == FILE2)
                    Describe += "请将本题位置的文件";
                else if (l.Text == FILE3)
                    Describe += "请将本题位置的文件";
                else if (l.Text == FILE4)
                    Describe += "请将本题位置的文件";
                else if (l.Text == FILE5)
                    Describe += "请将本题位置的文件";
                SuperiorPanelControl = l;
			}
				//如果是TextBox
			else if(element.GetType().Name=="TextBox")
			{   
				TextBox t=element as TextBox;
                if (SuperiorPanelControl.Text == DIR1)
                {
                    // A blank folder still adds a lone "–" to par, so later values keep their
                    // positions.
                    if (t.Text.Trim() != "")
                    {
                        Describe = Describe + "的“" + t.Text + "”文件夹下创建一个新的文件夹，名称为";
                        par = par + getDirName(t.Text) + "–";
                    }
                    else
                    {
                        Describe += "创建一个新的文件夹，名称为"; par += "–";
                    }
                }
                else if (SuperiorPanelControl.Text == "要新建的文件夹名是：")
                {
                    Describe = Describe + "“" + t.Text.Trim() + "”。";
                    par = par +getDirName( t.Text)+"–";
                }
                else if (SuperiorPanelControl.Text == DIR2)
                {
                    // For example, label DIR2, box "D:\a", label "改成：" and box "D:\b" give
                    // "请将本题位置的文件夹“D:\a”,改名为“D:\b”。" and par "D:\a\–D:\b\–".
                    Describe = Describe + "“" + t.Text + "”,改名为";
                    par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "改成：")
                {
                    Describe = Describe + "“" + t.Text + "”。";
                    par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR3)
                {
                    Describe = Describe + "“" + t.Text + "”。"; par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR4)
                {
                    Describe = Describe + "“" + t.Text + "” 移动到文件夹"; par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "移动到：")
                {
                    Describe = Describe + "“" + t.Text + "”中。"; par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR5)
                {
                    Describe = Describe + "“" + t.Text + "”的属性设置为：";
                    par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR6)
                {
                    Describe = Describe + "“" + t.Text + "”复制到文件夹"; par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "复制到：")
                {
                    Describe = Describe + "“" + t.Text + "”中。"; par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR7)
                {
                    // An empty folder adds a lone "–", the same as in the DIR1 case.
                    if (t.Text.Trim() != string.Empty)
                    {
                        Describe = Describe + "的文件夹“" + t.Text + "”中新建一个";
                        par = par + getDirName(t.Text) + "–";
                    }
                    else { Describe += "新建一个"; par += "–";}
                }
                else if (SuperiorPanelControl.Text == "要新建的文件名是：")
                {
                    // The part after the first dot is replaced by the chosen type, e.g. "a.txt"
                    // with .doc chosen gives "a.doc"; if no type was chosen, fileExtension is empty and no
                    // extension is added.
                    Describe = Describe + "“" + t.Text.Split('.')[0] +fileExtension+ "”。"; par = par + t.Text.Split('.')[0]+fileExtension+ "–";
                }
                else if (SuperiorPanelControl.Text == FILE1)
                {
                    Describe = Describe + "“" + t.Text + "”改名为";
                    // File names are stored exactly as typed. Only folder values go through
                    // getDirName.
                    par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "修改成：")
                {
                    Describe = Describe + "“" + t.Text + "”。";
                    par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == FILE2)
                {
                    Describe = Describe + "“" + t.Text + "”删除。";
                    par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == FILE3)
                {
                    Describe = Describe + "“" + t.Text + "”移动到文件夹"; par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "移动到目标文件夹：")
                {
                    // The target folder is both shown and stored with a trailing backslash.
                    Describe = Describe + "“" + getDirName(t.Text) + "”下面。";
                    par = par + getDirName(t.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == FILE4)
                {
                    Describe = Describe + "“" + t.Text + "”属性设置为： ";
                    par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == FILE5)
                {
                    Describe = Describe + "“" + t.Text + "”复制到文件夹";
                    par = par + t.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "复制为目标文件：")
                {
                    Describe = Describe + "“" + t.Text + "”下面。";
                    // Describe shows the raw text, but par stores it through getDirName.
                    par = par + getDirName(t.Text) + "–";
                }                

			}
                //如果是下拉菜单
			else if(element.GetType().Name=="ComboBox") 
			{
				ComboBox c=element as ComboBox;
                if (SuperiorPanelControl.Text == "请选择设置的属性")
                {
                    Describe = Describe + "“" + c.Text + "”";
                     // The position of the choice is stored, so the third item gives "2–" and no
                     // selection gives "-1–".
                     par = par + c.SelectedIndex.ToString().Trim() + "–";

                }
                else if (SuperiorPanelControl.Text == "请选择文件的类型:")
                {
                    // "名称为：" leads into the file-name TextBox that follows.
                    Describe = Describe + "“" + c.Text + "”名称为：";
                    string[] fileTypes = "文本文件/Doc Word文档/Xls 电子表格/Ppt 幻灯片/Jpg 图像文件/Bmp 图像文件/Gif 图像文件/Htm 网页文件/Wps WPS文档".Split('/');
                    // Each branch breaks on the first pass, so the loop runs at most once and
                    // fileTypes only limits it to nine tries; an index of -1 leaves fileExtension unchanged.
                    for (int i = 0; i < fileTypes.Length; i++)
                    {
                        // The indices follow the order of fileTypes. For example, index 1, "Doc
                        // Word文档", gives ".doc".
                        if (c.SelectedIndex == 0)
                        { fileExtension = ".txt"; break; }
                        if (c.SelectedIndex == 1)
                        { fileExtension = ".doc"; break; }
                        if (c.SelectedIndex == 2)
                        { fileExtension = ".xls"; break; }
                        if (c.SelectedIndex == 3)
                        { fileExtension = ".ppt"; break; }
                        if (c.SelectedIndex == 4)
                        { fileExtension = ".jpg"; break; }
                        if (c.SelectedIndex == 5)
                        { fileExtension = ".bmp"; break; }
                        if (c.SelectedIndex == 6)
                        { fileExtension = ".gif"; break; }
                        if (c.SelectedIndex == 7)
                        { fileExtension = ".htm"; break; }
                        if (c.SelectedIndex == 8)
                        { fileExtension = ".wps"; break; }
                    }
                }
			}                        
            // Controls of other types fall through, and the total accumulated so far is returned
            // unchanged.
            return Describe;
		}

        /// <summary>
        /// Only backslashes count as separators, so "D:/a" becomes "D:/a\".
        /// </summary>
        private string getDirName(string path)
        {
            // A backslash is added when the last path segment is not empty, e.g. "D:\work"
            // becomes "D:\work\" and "D:\a" becomes "D:\a\", while "D:\" is left as it is.
            if (path.Split('\\')[path.Split('\\').Length - 1].Length > 0)
            {
                return path + "\\";
            }
            else return path;
        }

        /// <summary>
        /// The public setters let a caller clear par and Describe before reusing an instance.
        /// </summary>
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
