/*
 * Starts the client. It records the start-up path and the configured server address in SysEnv,
 * reads license information from that server, asks for a login when needed, and then runs FmMain.
 * Any failure while reading the license is reported as a failed server connection and ends the
 * program before a window opens. A cancelled login also ends it.
 */
using System;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    static class Program
    {
        /// <summary>
        /// 程序入口：读取设置与服务器的注册信息，有用户时先登录，然后打开主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SysEnv.AppPath = Application.StartupPath;
            SysEnv.ServerIP = ConfigHelper.getServerIP();
            SysEnv.ServerPort = ConfigHelper.getServerPort();
            try
            {
                LoadLicence();
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法连接考点服务器 " + SysEnv.ServerIP + ":" + SysEnv.ServerPort + "：" + ex.Message, "考务管理");
                return;
            }
            if (UserDal.getUser())
            {
                if (new DlgLogin().ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(new FmMain());
        }

        /// <summary>
        /// 服务器的注册信息读入 SysEnv："产品ID|用户单位|是否注册|注册码|授权标记"
        /// </summary>
        internal static void LoadLicence()
        {
            // Fields are read by position; a reply with fewer than five '|'-separated parts
            // throws, and Main reports that as a connection failure.
            string[] reg = RequestHandler.SendMsg("LICENSE", "GETINFO", null).Split('|');
            SysEnv.ProdID = reg[0];
            SysEnv.Customer = reg[1];
            // Only "1" counts as registered.
            SysEnv.IsReg = reg[2] == "1";
            SysEnv.RegCode = reg[3];
            SysEnv.Authorize = reg[4];
        }
    }
}
