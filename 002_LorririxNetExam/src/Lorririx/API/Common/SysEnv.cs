namespace Lorririx.API.Common
{
    /// <summary>
    /// 本次运行的环境：服务器、登录用户、程序目录与注册信息
    /// </summary>
    public static class SysEnv
    {
        /// <summary>
        /// 考点服务器地址
        /// </summary>
        public static string ServerIP = "127.0.0.1";

        /// <summary>
        /// 考点服务器端口（1103 为考试中心）
        /// </summary>
        public static int ServerPort;

        /// <summary>
        /// 登录用户ID
        /// </summary>
        public static string UserId = string.Empty;

        /// <summary>
        /// 登录用户角色；空为匿名管理员
        /// </summary>
        public static string UserRole = string.Empty;

        /// <summary>
        /// 登录用户所辖分组；空为全部
        /// </summary>
        public static string UserGroup = string.Empty;

        /// <summary>
        /// 程序目录，末尾不带"\"
        /// </summary>
        public static string AppPath = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>
        /// 产品ID（超级用户ID）
        /// </summary>
        public static string ProdID = string.Empty;

        /// <summary>
        /// 用户单位
        /// </summary>
        public static string Customer = string.Empty;

        /// <summary>
        /// 是否已注册
        /// </summary>
        public static bool IsReg;

        /// <summary>
        /// 注册码
        /// </summary>
        public static string RegCode = string.Empty;

        /// <summary>
        /// 模块授权标记，每位一个模块，'1'为已授权；未注册时全为'0'
        /// </summary>
        public static string Authorize = "0000000000";
    }
}
