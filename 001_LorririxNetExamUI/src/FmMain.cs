/*
 * Hosts a navigation toolbar and a page panel. Each navigation button maps to a factory in
 * pageMakers. ShowPage creates the page on its first click, embeds it as a borderless child form
 * filling pnlPage, caches it in pages and brings it to the front. Pages already made are only
 * shown again, so they keep their state between visits. When the settings page reports a server
 * change, the status line is refreshed and every other cached page is disposed, so its next click
 * builds it anew.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 主窗口：导航栏选择的页面（无边框窗体）停靠在页面区中
    /// </summary>
    public class FmMain : Form
    {
        private ToolStrip tsNavigate;
        private Panel pnlPage;
        private ToolStripStatusLabel lblServer;
        private readonly Dictionary<ToolStripButton, Func<Form>> pageMakers = new Dictionary<ToolStripButton, Func<Form>>();
        /// <summary>
        /// Holds only the pages created so far; a button missing here makes ShowPage call its
        /// factory again.
        /// </summary>
        private readonly Dictionary<ToolStripButton, Form> pages = new Dictionary<ToolStripButton, Form>();

        public FmMain()
        {
            InitializeComponent();
            AddPage("题库管理", () => new FmStoreManage());
            AddPage("试卷模板", () => new FmPaperModeSet());
            AddPage("考试管理", () => new FmExamManage());
            AddPage("系统设置", () =>
            {
                FmSystemManage page = new FmSystemManage(false);
                // The handler captures page itself, so DropPagesBut keeps the settings page while
                // disposing the rest.
                page.ServerChanged += delegate { ShowServer(); DropPagesBut(page); };
                return page;
            });
            ShowServer();
            // Needs at least one AddPage call before it, because it opens the first navigation
            // button.
            ShowPage((ToolStripButton)tsNavigate.Items[0]);
        }

        /// <summary>
        /// 状态栏显示所用的考点服务器与用户
        /// </summary>
        private void ShowServer()
        {
            // An empty UserId is shown as the administrator.
            lblServer.Text = string.Format("考点服务器：{0}:{1}    用户：{2}", SysEnv.ServerIP, SysEnv.ServerPort, SysEnv.UserId == string.Empty ? "(管理员)" : SysEnv.UserId);
        }

        /// <summary>
        /// 换了考点服务器：关掉其他页面，下次显示时从新服务器重新创建
        /// </summary>
        private void DropPagesBut(Form keep)
        {
            // Iterates a copy of the keys because entries are removed inside the loop.
            foreach (ToolStripButton button in new List<ToolStripButton>(pages.Keys))
            {
                if (pages[button] != keep)
                {
                    pages[button].Dispose();
                    pages.Remove(button);
                }
            }
        }

        /// <summary>
        /// 在导航栏加一个页面
        /// </summary>
        private void AddPage(string text, Func<Form> maker)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += delegate { ShowPage(button); };
            tsNavigate.Items.Add(button);
            pageMakers.Add(button, maker);
        }

        /// <summary>
        /// 显示导航按钮的页面；页面在第一次显示时创建
        /// </summary>
        private void ShowPage(ToolStripButton button)
        {
            Form page;
            if (!pages.TryGetValue(button, out page))
            {
                page = pageMakers[button]();
                // A form must stop being top-level before it can be added to another control's
                // Controls.
                page.TopLevel = false;
                page.FormBorderStyle = FormBorderStyle.None;
                page.Dock = DockStyle.Fill;
                pnlPage.Controls.Add(page);
                pages.Add(button, page);
            }
            // Casts every item to ToolStripButton, so tsNavigate must hold only buttons added by
            // AddPage. Only the clicked one stays checked.
            foreach (ToolStripItem item in tsNavigate.Items)
                ((ToolStripButton)item).Checked = item == button;
            // A new form starts hidden, so Show is needed. All pages fill the same panel, so
            // BringToFront decides which one is visible.
            page.Show();
            page.BringToFront();
        }

        /// <summary>
        /// Controls are added with the fill panel first: in WinForms docking the last-added control
        /// docks first, so the status strip and toolbar take their edges and pnlPage fills what is
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            StatusStrip ssMain = new StatusStrip();
            this.tsNavigate = new ToolStrip();
            this.pnlPage = new Panel();
            this.lblServer = new ToolStripStatusLabel();
            this.SuspendLayout();
            this.tsNavigate.Name = "tsNavigate";
            this.tsNavigate.GripStyle = ToolStripGripStyle.Hidden;
            this.tsNavigate.Font = new Font(this.tsNavigate.Font.FontFamily, 11F);
            this.tsNavigate.Padding = new Padding(6, 4, 6, 4);
            this.pnlPage.Dock = DockStyle.Fill;
            this.pnlPage.Name = "pnlPage";
            ssMain.Items.Add(this.lblServer);
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.pnlPage);
            this.Controls.Add(this.tsNavigate);
            this.Controls.Add(ssMain);
            this.Name = "FmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "考务管理";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
