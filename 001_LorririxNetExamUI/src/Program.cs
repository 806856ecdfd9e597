using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    static class Program
    {
        /// <summary>
        /// 程序入口（启动流程由 issue #4 补全）
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form());
        }
    }
}
