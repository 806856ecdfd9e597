/*
 * Runs the user, role and group-scope statements for the exam-site server through RequestHandler,
 * passing every value as a SerialParameter. Single statements use the short ExecCommand and
 * ExecuteQuery overloads, while setPassword and setUserGroups send several statements together to
 * SysEnv.ServerIP and SysEnv.ServerPort. A user's group scope is kept in two places that
 * setUserGroups writes together: one Sys_User_Group row per group, and Sys_User.GroupId holding
 * the same IDs joined by commas, where '' means every group.
 */
using System.Collections.Generic;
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
        /// 用户列表的查询
        /// </summary>
        internal const string UserListSql = "select UserId as userId, UserName, RoleName, GroupId from Sys_User order by UserName";

        /// <summary>
        /// 服务器上是否有用户（有则须登录）
        /// </summary>
        public static bool getUser()
        {
            // A count that ConvertToInt32 cannot read becomes 0, so this then reports that there
            // are no users.
            return Func.ConvertToInt32(RequestHandler.ExecuteScalar("select count(*) from Sys_User")) > 0;
        }

        /// <summary>
        /// 用户列表：userId, UserName, RoleName, GroupId
        /// </summary>
        public static DataTable getUserList()
        {
            return RequestHandler.ExecuteQuery(UserListSql, "Sys_User").Tables[0];
        }

        /// <summary>
        /// 删除用户及其所辖分组
        /// </summary>
        public static bool DelUser(string userId)
        {
            SerialParameter id = new SerialParameter("@id", userId);
            // The group links go first, using the same parameter object. The result reflects only
            // the Sys_User delete, so an ID that has links but no user row loses its links and
            // still returns false.
            RequestHandler.ExecCommand("delete from Sys_User_Group where UserId = @id", id);
            return RequestHandler.ExecCommand("delete from Sys_User where UserId = @id", id) > 0;
        }

        /// <summary>
        /// 新增用户；用户ID或用户名已有时不新增，返回 false
        /// </summary>
        public static bool AddUser(string userId, string userName, string password, string roleId, string roleName)
        {
            // An insert…select guarded by not exists makes the duplicate check and the insert a
            // single statement. A clash on either the ID or the name inserts zero rows. GroupId
            // starts as '', the value setUserGroups writes for an empty selection.
            return RequestHandler.ExecCommand("insert into Sys_User(UserId, UserName, Password, UserRole, RoleName, GroupId) select @id, @name, @pwd, @role, @roleName, '' where not exists (select 1 from Sys_User where UserId = @id or UserName = @name)",
                new SerialParameter("@id", userId), new SerialParameter("@name", userName), new SerialParameter("@pwd", password),
                new SerialParameter("@role", roleId), new SerialParameter("@roleName", roleName)) > 0;
        }

        /// <summary>
        /// 修改用户名与角色，密码非空时一并修改；用户名与别人重复时不修改，返回 false
        /// </summary>
        public static bool UpdateUser(string userId, string userName, string password, string roleId, string roleName)
        {
            // The name check leaves out the user's own row, so keeping the current name succeeds.
            // An unknown userId updates nothing and also returns false.
            return RequestHandler.ExecCommand("update Sys_User set UserName = @name, UserRole = @role, RoleName = @roleName, Password = case when @pwd = '' then Password else @pwd end where UserId = @id and not exists (select 1 from Sys_User where UserName = @name and UserId <> @id)",
                new SerialParameter("@id", userId), new SerialParameter("@name", userName), new SerialParameter("@pwd", password),
                new SerialParameter("@role", roleId), new SerialParameter("@roleName", roleName)) > 0;
        }

        /// <summary>
        /// 修改密码，原密码须相符；用户不存在时以 userName 与 roleId 新建该用户
        /// </summary>
        public static bool setPassword(string userId, string oldPassword, string newPassword, string userName, string roleId)
        {
            // One parameter set serves both statements of the batch.
            SerialParameter[] pms = { new SerialParameter("@id", userId), new SerialParameter("@old", oldPassword), new SerialParameter("@pwd", newPassword),
                                      new SerialParameter("@name", userName), new SerialParameter("@role", roleId) };
            // The update compares ifnull(Password,''), so a user whose stored password is null
            // changes it by giving '' as the old one. The insert runs only when no row has this
            // UserId, and it takes RoleName from the Sys_Role row, so an unknown roleId inserts
            // nothing. Example: an existing user with a wrong old password matches no row in the
            // update, and not exists blocks the insert, so nothing changes. A missing user is
            // created with newPassword whatever oldPassword holds.
            return RequestHandler.ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, null, new string[] {
                "update Sys_User set Password = @pwd where UserId = @id and ifnull(Password, '') = @old",
                "insert into Sys_User(UserId, UserName, Password, UserRole, RoleName, GroupId) select @id, @name, @pwd, @role, RoleName, '' from Sys_Role where RoleId = @role and not exists (select 1 from Sys_User where UserId = @id)" }, pms) > 0;
        }

        /// <summary>
        /// 角色列表：RoleId, RoleName, Power（每位一个模块，'1'为有权限）
        /// </summary>
        public static DataTable getRoleList()
        {
            return RequestHandler.ExecuteQuery("select RoleId, RoleName, Power from Sys_Role order by RoleId", "Sys_Role").Tables[0];
        }

        /// <summary>
        /// 保存角色的权限
        /// </summary>
        public static void setRolePower(string roleId, string power)
        {
            // Returns nothing, so an unknown roleId updates no row without any sign.
            RequestHandler.ExecCommand("update Sys_Role set Power = @power where RoleId = @id", new SerialParameter("@id", roleId), new SerialParameter("@power", power));
        }

        /// <summary>
        /// 全部考生分组：GroupId, GroupName, Checked（1 为该用户所辖）
        /// </summary>
        public static DataTable getUserGroups(string userId)
        {
            // The UserId test sits in the join condition rather than in a where clause. Groups the
            // user does not hold therefore still appear, with Checked 0, instead of being dropped.
            return RequestHandler.ExecuteQuery("select g.GroupId, g.GroupName, case when u.GroupId is null then 0 else 1 end as Checked from Stdnt_Group g left join Sys_User_Group u on u.GroupId = g.GroupId and u.UserId = @id order by g.GroupName",
                "Stdnt_Group", new SerialParameter("@id", userId)).Tables[0];
        }

        /// <summary>
        /// 设置用户所辖的考生分组；没有分组为全部，用户的 GroupId 记为以逗号分隔的分组ID
        /// </summary>
        public static void setUserGroups(string userId, string[] groupIds)
        {
            // Builds one batch: clear the user's links, insert one link per group, then rewrite
            // GroupId. Example: {"3","7"} gives parameters @g0='3' and @g1='7' and GroupId '3,7'.
            // An empty array leaves only the delete and sets GroupId to ''. A null array throws at
            // string.Join before anything is sent.
            List<string> sqls = new List<string>();
            List<SerialParameter> pms = new List<SerialParameter>();
            pms.Add(new SerialParameter("@id", userId));
            pms.Add(new SerialParameter("@groups", string.Join(",", groupIds)));
            // The delete comes first so that groups dropped from the selection lose their links.
            sqls.Add("delete from Sys_User_Group where UserId = @id");
            for (int i = 0; i < groupIds.Length; i++)
            {
                sqls.Add("insert into Sys_User_Group(UserId, GroupId) values(@id, @g" + i + ")");
                pms.Add(new SerialParameter("@g" + i, groupIds[i]));
            }
            sqls.Add("update Sys_User set GroupId = @groups where UserId = @id");
            RequestHandler.ExecCommand(SysEnv.ServerIP, SysEnv.ServerPort, null, sqls.ToArray(), pms.ToArray());
        }
    }
}
