/*
 * Reads and writes the server addresses kept in the executable's appSettings. Getters go through
 * getValue and setters through setValue. The port is stored as text and parsed with
 * Func.ConvertToInt32.
 */
using System.Configuration;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 程序配置（App.config 的 appSettings）的读写
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// 考点服务器地址
        /// </summary>
        public static string getServerIP()
        {
            return getValue("ServerIP");
        }

        /// <summary>
        /// 考点服务器端口
        /// </summary>
        public static int getServerPort()
        {
            // A missing or non-numeric ServerPort reads as 0.
            return Func.ConvertToInt32(getValue("ServerPort"));
        }

        /// <summary>
        /// 保存考点服务器地址
        /// </summary>
        public static void setServerIP(string ip)
        {
            setValue("ServerIP", ip);
        }

        /// <summary>
        /// 保存考点服务器端口
        /// </summary>
        public static void setServerPort(int port)
        {
            setValue("ServerPort", port.ToString());
        }

        /// <summary>
        /// 考试中心地址
        /// </summary>
        public static string getCenterServerIP()
        {
            return getValue("CenterServerIP");
        }

        /// <summary>
        /// 保存考试中心地址
        /// </summary>
        public static void setCenterServerIP(string ip)
        {
            setValue("CenterServerIP", ip);
        }

        private static string getValue(string key)
        {
            // A missing key yields "" rather than null, so callers never receive null.
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        private static void setValue(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Adds the key when it is absent, so saving also works on a config file that lacks it.
            if (config.AppSettings.Settings[key] == null)
                config.AppSettings.Settings.Add(key, value);
            else
                config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
            // AppSettings caches the section. Without this refresh, getValue would keep returning
            // the old value for the rest of the run.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
