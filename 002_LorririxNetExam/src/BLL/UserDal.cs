using System.Data;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考点用户
    /// </summary>
    public static class UserDal
    {
        /// <summary>
        /// 服务器上是否有用户（有则须登录）
        /// </summary>
        public static bool getUser()
        {
            return Func.ConvertToInt32(RequestHandler.ExecuteScalar("select count(*) from Sys_User")) > 0;
        }

        /// <summary>
        /// 用户列表：userId, UserName, RoleName, GroupId
        /// </summary>
        public static DataTable getUserList()
        {
            return RequestHandler.ExecuteQuery("select UserId as userId, UserName, RoleName, GroupId from Sys_User order by UserName", "Sys_User").Tables[0];
        }

        /// <summary>
        /// 删除用户及其所辖分组
        /// </summary>
        public static bool DelUser(string userId)
        {
            SerialParameter id = new SerialParameter("@id", userId);
            RequestHandler.ExecCommand("delete from Sys_User_Group where UserId = @id", id);
            return RequestHandler.ExecCommand("delete from Sys_User where UserId = @id", id) > 0;
        }
    }
}
