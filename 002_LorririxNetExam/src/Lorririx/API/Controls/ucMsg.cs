/*
 * A hidden, bordered message box that ShowMsg centres over its parent, colours by message type and
 * shows. A positive duration starts a WinForms timer whose single tick calls CloseMsg; zero leaves
 * the message up until CloseMsg is called. The Show overloads use 3 seconds, and ShowMsg(text,
 * type) is the untimed form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.API.Controls
{
    /// <summary>
    /// 浮在窗体上的提示条：Show 为几秒后自动隐藏的提示，ShowMsg 为耗时操作期间的提示，由 CloseMsg 关闭
    /// </summary>
    public class ucMsg : UserControl
    {
        /// <summary>
        /// 提示类型
        /// </summary>
        public enum MessageType
        {
            Msg_Info = 0,
            Msg_Warning = 1,
            Msg_Error = 2
        }

        private readonly Label lblText;
        private readonly Timer timer;

        public ucMsg()
        {
            lblText = new Label();
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblText);
            timer = new Timer();
            timer.Tick += delegate { CloseMsg(); };
            Size = new Size(271, 42);
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
        }

        /// <summary>
        /// 提示几秒后自动隐藏
        /// </summary>
        public void Show(string text)
        {
            Show(text, MessageType.Msg_Info);
        }

        public void Show(string text, int type)
        {
            Show(text, (MessageType)type);
        }

        public void Show(string text, MessageType type)
        {
            ShowMsg(text, 3, (int)type);
        }

        /// <summary>
        /// 提示到 CloseMsg 为止
        /// </summary>
        public void ShowMsg(string text, MessageType type)
        {
            ShowMsg(text, 0, (int)type);
        }

        public void ShowMsg(string text, int seconds)
        {
            ShowMsg(text, seconds, (int)MessageType.Msg_Info);
        }

        /// <summary>
        /// 提示 seconds 秒（0 为到 CloseMsg 为止）；type 为 MessageType 的值
        /// </summary>
        public void ShowMsg(string text, int seconds, int type)
        {
            // Stopping the timer first keeps an earlier message's countdown from hiding this one
            // early.
            timer.Stop();
            lblText.Text = text;
            // Error is pale red, Warning is pale yellow, and Info or any other number gets the
            // system tooltip colour.
            BackColor = type == (int)MessageType.Msg_Error ? Color.MistyRose : type == (int)MessageType.Msg_Warning ? Color.LightYellow : SystemColors.Info;
            if (Parent != null)
                Location = new Point((Parent.ClientSize.Width - Width) / 2, (Parent.ClientSize.Height - Height) / 2);
            Visible = true;
            BringToFront();
            // Painting now lets the message appear even if the caller then blocks the UI thread
            // with long work.
            Refresh();
            if (seconds > 0)
            {
                // Interval is in milliseconds, so 3 seconds becomes 3000.
                timer.Interval = seconds * 1000;
                timer.Start();
            }
        }

        /// <summary>
        /// 关闭提示
        /// </summary>
        public void CloseMsg()
        {
            timer.Stop();
            Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
