using System;
using System.Data;
using System.Web;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Users, their permissions, and the logged-in user.</summary>
    public class S_UsersBus
    {
        private readonly S_UsersDAL dal = new S_UsersDAL();

        public S_UsersModel GetModel(string userId)
        {
            return dal.GetModel(userId);
        }

        public DataSet GetAllList()
        {
            return dal.GetList(0, "", "SU_UserID");
        }

        /// <summary>The user's real name, or "" when there is no such user.</summary>
        public string GetRealName(string userId)
        {
            S_UsersModel model = dal.GetModel(userId);
            return model == null ? "" : model.SU_RealName;
        }

        /// <summary>The logged-in user's row.</summary>
        public S_UsersModel GetUserData
        {
            get { return dal.GetModel(HttpContext.Current.User.Identity.Name); }
        }

        /// <summary>The user whose id and password these are, or null.</summary>
        public S_UsersModel Login(string userId, string password)
        {
            S_UsersModel model = dal.GetModel(userId);
            return model != null && model.SU_Password == Md5(password) ? model : null;
        }

        private static string Md5(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }

        /// <summary>Whether the logged-in user may use the function with this code (a super user may use all).</summary>
        public bool CheckPagePermission(string code)
        {
            S_UsersModel user = GetUserData;
            if (user == null) return false;
            return user.SU_IsSuper == 1 || DbHelperMySQL.GetSingle(
                "select 1 from S_UserPermissions where SUP_UserID=@user and SUP_Permission=@code", "@user", user.SU_UserID, "@code", code) != null;
        }

        /// <summary>Whether the logged-in user may open the page at this address (its query string is not looked at).</summary>
        public bool CheckPagePermissionBy(string rawUrl)
        {
            string path = rawUrl.Split('?')[0];
            string app = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            if (app != "/" && path.StartsWith(app, StringComparison.OrdinalIgnoreCase)) path = path.Substring(app.Length);
            return CheckPagePermission(path);
        }

        /// <summary>Runs "update table set fields where strWhere" with the callers' SQL fragments.</summary>
        public int UpdateTableFields(string table, string fields, string strWhere)
        {
            return DbHelperMySQL.ExecuteSql("update " + table + " set " + fields + " where " + strWhere);
        }
    }
}
