/*
 * Static wrappers over MessageBox.Show that show a message with one OK button; they differ only in
 * caption and icon.
 */
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class MessageCenter
    {
        /// <summary>
        /// 警告
        /// </summary>
        public static void Waring(string message)
        {
            MessageBox.Show(message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 提醒
        /// </summary>
        public static void Exclamation(string message)
        {
            // Same as Waring but with the Exclamation icon and a different caption.
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
