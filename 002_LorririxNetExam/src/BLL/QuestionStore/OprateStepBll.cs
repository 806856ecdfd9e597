/*
 * Reads one XML configuration file and uses it to build operation-step screens and lists. The
 * constructor loads the file into xdoc, and every instance method that does not take its own
 * XmlDocument reads from that copy. GetPanel finds a Ken node and one of its Panel nodes, then
 * creates each configured Windows Forms control by reflection. Gettype turns the attributes of
 * matching child nodes into DataTable rows. GetOprateStepDescribe passes controls one at a time to
 * an IOprateStepControl and returns the text it has built up.
 */
using System;
using System.Data;
using System.Xml;
using Lorririx.API.Common;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Lorririx.NetExam.BLL.QuestionStore;

namespace Lorririx.NetExam.BLL.QuestionStore
{
    /// <summary>
    /// 操作题目设置的业务逻辑实现。
    /// </summary>
    public class OprateStepBll
    {
        /// <summary>
        /// 创建xml操作对象。
        /// </summary>
        private XmlDocument xdoc;

        /// <summary>
        /// prefixStr, a class name and postfix together form an assembly-qualified type name that
        /// Type.GetType can resolve from the Windows Forms assembly. For example, "TextBox" becomes
        /// "System.Windows.Forms.TextBox, System.Windows.Forms, ...".
        /// </summary>
        private const string prefixStr = "System.Windows.Forms.";
        private const string postfix = ", System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
        public OprateStepBll(string xmlPath)
        {
            xdoc = new XmlDocument();
            // Load throws if the path cannot be read or the XML is not well formed. The file is
            // loaded only here and never reloaded.
            xdoc.Load(xmlPath);
        }

        /// <summary>
        /// 获取知识点列表
        /// </summary>
        /// <returns></returns>
        public List<MyListItem> getOprateKownPoint()
        {
            // The five entries are fixed in code with values "1" to "5". None of them is read from
            // xdoc.
            List<MyListItem> list = new List<MyListItem>();
            list.Add(new MyListItem("Windows操作", "1"));
            list.Add(new MyListItem("Word操作", "2"));
            list.Add(new MyListItem("Excel操作", "3"));
            list.Add(new MyListItem("PPT操作", "4"));
            list.Add(new MyListItem("Access操作", "5"));

            return list;
        }


        /// <summary>
        /// 创建panel操作前台元素
        /// </summary>
        /// <param name="knowPoint"></param>
        /// <param name="MC"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        public Panel GetPanel(string knowPoint, string MC, Control con)
        {
            //根据知识点的名称找到该知识点
            string firstPanelClass;
            // The node is chosen by position: the third top-level node of the document, whatever
            // it is. Every Ken child of that node needs an ID attribute, or reading .Value throws.
            XmlNodeList oprateKownPoint = xdoc.ChildNodes[2].SelectNodes("Ken");
            XmlNode panelNode = null;
            XmlNode kenNode = null;
            // The loop keeps going after a match, so if two Ken nodes share an ID the last one
            // wins; with no match kenNode stays null and the SelectNodes call below throws.
            for (int i = 0; i < oprateKownPoint.Count; i++)
            {
                if (oprateKownPoint[i].Attributes["ID"].Value == knowPoint.Trim())
                    kenNode = oprateKownPoint[i];
            }

            XmlNodeList PanelItems = kenNode.SelectNodes("Panel");
            // The Ken node needs at least one Panel child, because index 0 of an empty XmlNodeList
            // returns null.
            firstPanelClass=PanelItems[0].Attributes["Class"].Value.Trim();

            // Both the Panel ID and MC are trimmed before comparison. If several Panels match, the
            // last one wins.
            for (int i = 0; i < PanelItems.Count; i++)
            {
                if (PanelItems[i].Attributes["ID"].Value.Trim() == MC.Trim())
                    panelNode = PanelItems[i];
            }
            //如果该知识点存在
            if (panelNode != null)
            {
                #region

                // The array's runtime type is Control[], so the cast at AddRange succeeds. Each
                // child node becomes one control, in document order.
                object[] controls = new Control[panelNode.ChildNodes.Count];
                object pl = Activator.CreateInstance(Type.GetType(prefixStr + "Panel" + postfix));
                // Each child node needs a Class that names a Windows Forms control and integer
                // left, top, width and height attributes. A missing or non-numeric value makes
                // int.Parse or Type.GetType fail and throws.
                for (int i = 0; i < panelNode.ChildNodes.Count; i++)
                {
                    //根据配置文件创建控件
                    controls[i] = Activator.CreateInstance(Type.GetType(prefixStr + panelNode.ChildNodes[i].Attributes["Class"].Value.Trim() + postfix)) as Control;
                    (controls[i] as Control).Location = new System.Drawing.Point(int.Parse(panelNode.ChildNodes[i].Attributes["left"].Value.Trim()), int.Parse(panelNode.ChildNodes[i].Attributes["top"].Value.Trim()));
                    (controls[i] as Control).Size = new System.Drawing.Size(int.Parse(panelNode.ChildNodes[i].Attributes["width"].Value.Trim()), int.Parse(panelNode.ChildNodes[i].Attributes["height"].Value.Trim()));

                    //如果该子节点包含的属性个数大于6个（6个为公共属性，大于这个数就是为设置其他参数提供方便）
                    if (panelNode.ChildNodes[i].Attributes.Count >= 6)
                    {
                        //设置控件的文本属性
                        if (panelNode.ChildNodes[i].Attributes["text"] != null)
                            (controls[i] as Control).Text = panelNode.ChildNodes[i].Attributes["text"].Value.Trim();
                        // A node with five attributes (Class plus the four geometry values) skips
                        // this block. A sixth attribute, such as text or item, lets it in. An item
                        // attribute assumes the control is a ComboBox.
                        if (panelNode.ChildNodes[i].Attributes["item"] != null)
                        {
                            string itemText = panelNode.ChildNodes[i].Attributes["item"].Value.Trim();
                            // For example, "A/B/C" gives three choices. SelectedIndex 0 preselects
                            // "A", and DropDownList prevents typed values.
                            string[] comboxItem = itemText.Split('/');
                            (controls[i] as ComboBox).Items.AddRange(comboxItem);
                            (controls[i] as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
                            (controls[i] as ComboBox).SelectedIndex = 0;
                        }
                    }
                }
                // pl was created from the Panel type, so this cast does not yield null.
                Panel plPanel = pl as Panel;
                //将创建的控件加入到panel中
                plPanel.Controls.AddRange(controls as Control[]);
                // The panel is not added to con here; con only supplies its size. For example, a
                // 400x300 con gives a 385x275 panel at (10,15).
                plPanel.Location = new System.Drawing.Point(10, 15);
                plPanel.Size = new System.Drawing.Size(con.Width - 15, con.Height - 25);
                plPanel.BringToFront();
                return plPanel;
                #endregion
            }
            else return null;

           
        }

        /// <summary>
        /// 获取某个匹配某个节点的子节点。
        /// </summary>
        /// <param name="knowPoint">子节点</param>
        /// <param name="kenID">节点ID</param>
        /// <param name="xdoc">xml文档</param>
        /// <param name="path">操作的节点路径</param>
        /// <param name="Child">该节点的一个子节点的名称</param>
        /// <param name="dc">列</param>
        /// <param name="ColNameCollection">列名</param>
        /// <returns></returns>
        public DataTable Gettype(string knowPoint, string kenID, XmlDocument xdoc, string path, string Child, DataColumn[] dc, params string[] ColNameCollection)
        {
            //根据知识点的名称找到该知识点
            XmlNodeList oprateKownPoint = GetXmlNodeList(xdoc, path);
            // The attribute named by kenID is compared with the trimmed knowPoint, and the last
            // match wins. With no match the method returns null.
            XmlNode kown = null;
            for (int i = 0; i < oprateKownPoint.Count; i++)
            {
                if (oprateKownPoint[i].Attributes[kenID].Value == knowPoint.Trim())
                    kown = oprateKownPoint[i];
            }
            
            //如果所找到知识点存在
            if (kown != null)
            {

                // Child is an XPath expression evaluated relative to the matched node.
                XmlNodeList pan = kown.SelectNodes(Child);
                DataTable dt = new DataTable();
                // A DataColumn can belong to only one table, so the same dc array cannot be passed
                // to a second call. Gettype(string) builds fresh columns each time.
                dt.Columns.AddRange(dc);
                #region
                for (int i = 0; i < pan.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    for(int j=0;j<ColNameCollection.Length;j++)
                    {
                        // Every name must be a column in dc and an attribute on every child node.
                        // A missing attribute throws a NullReferenceException.
                        dr[ColNameCollection[j]] = pan[i].Attributes[ColNameCollection[j]].Value;
                    }
                    dt.Rows.Add(dr);
                }

                #endregion
                // If the matched node has no matching children, an empty table is returned rather
                // than null.
                return dt;
            }
            else return null;
        }

        /// <summary>
        /// 获取某个包含某个知识点的参数。
        /// </summary>
        /// <param name="ken">知识点ID。</param>
        /// <returns></returns>
        public DataTable Gettype(string ken)
        {
            DataColumn[] dc = new DataColumn[] { new DataColumn("ID"), new DataColumn("text") };
            // For example, Gettype("1") returns the ID and text of each Panel under the Ken whose
            // ID is "1".
            return Gettype(ken, "ID", xdoc, "/Root/Ken", "Panel", dc, "ID", "text");

        }
        /// <summary>
        /// 获取xmlnode元素
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="path"></param>
        /// <param name="StartIndex"></param>
        /// <returns></returns>
        public XmlNode GetXmlNode(XmlDocument xdoc, string path,string StartIndex)
        {
            // StartIndex must parse as an integer. An index past the end gives null rather than an
            // exception.
            return xdoc.SelectNodes(path)[int.Parse(StartIndex)];
        }


        /// <summary>
        /// 获取xmlnode元素列表
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public XmlNodeList GetXmlNodeList(XmlDocument xdoc,string path)
        {
            return xdoc.SelectNodes(path);
        }

        /// <summary>
        /// 获取一个操作步骤的过程描述
        /// </summary>
        /// <param name="pl"></param>
        /// <returns></returns>
        public string GetOprateStepDescribe(Control pl, IOprateStepControl mc)
        {
            // 将所有的面板操作步骤的描述都提取出来
            Control[] controls = new Control[pl.Controls.Count];
            // The controls are copied into an array so that the params overload receives each one
            // as a separate element.
            pl.Controls.CopyTo(controls, 0);
            return GetOprateStepDescribe(mc, controls);
        }

        /// <summary>
        ///  获取一个操作步骤的过程描述。
        /// </summary>
        /// <param name="mc"></param>
        /// <param name="cons"></param>
        /// <returns></returns>
        public string GetOprateStepDescribe(IOprateStepControl mc, params object[] cons)
        {
            // Each call overwrites describe. The implementations shown return their whole
            // accumulated Describe, so the last return already contains text from every element.
            // With no elements the result is "". Reusing the same mc keeps adding to text from
            // earlier calls.
            string describe = "";
            for (int i = 0; i < cons.Length; i++)
            {
                describe = mc.ExceClass(cons[i]);
            }
            return describe;
        }

    }
}
