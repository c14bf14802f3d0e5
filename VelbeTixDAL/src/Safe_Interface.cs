/*
 * Keeps one login per realm. A correct user number and password store the user's ID string in
 * Session[realm], and ChkUserLogin() reloads that user's row by ID on every call. The table and
 * column names come from the constructor and go into the SQL text, while user values are passed as
 * parameters. The realm also names the cookie, and MsgBox and Location end the response with a
 * script that redirects the top window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using VelbeTix.DBUtility;
using VelbeTix.Model;

namespace VelbeTix.DAL
{
    /// <summary>
    /// 登录状态: 每个领域(realm)一个, 存于 Session[realm] (用户ID), 每次检查时从用户表重新读取
    /// </summary>
    public class Safe_Interface
    {
        /// <summary>
        /// These are identifiers placed straight into SQL text. typeCol may be "" when the table
        /// has no user-type column.
        /// </summary>
        private readonly string realm, table, idCol, noCol, pwdCol, typeCol;
        private readonly bool md5;

        /// <param name="md5">密码是否以 Utils.GetMd5 保存</param>
        public Safe_Interface(string realm, string table, string idCol, string noCol, string pwdCol, string typeCol, bool md5)
        {
            this.realm = realm;
            this.table = table;
            this.idCol = idCol;
            this.noCol = noCol;
            this.pwdCol = pwdCol;
            this.typeCol = typeCol;
            this.md5 = md5;
        }

        /// <summary>
        /// This is read on every use, so these members need a thread that is serving a request;
        /// outside one, HttpContext.Current is null.
        /// </summary>
        private static HttpContext Context { get { return HttpContext.Current; } }

        public Page Page()
        {
            return Context.Handler as Page;
        }

        /// <summary>
        /// 按用户编号及密码取得用户, 不正确时为 null
        /// </summary>
        private DataRow GetUser(string UserNo, string UserPwd)
        {
            SubFields f = new SubFields();
            f.Add("UserNo", UserNo, 50, SubFieldType.VarChar);
            // When md5 is set, the input is hashed before the comparison, so the column must hold
            // the stored hash.
            f.Add("UserPwd", md5 ? Utils.Utils.GetMd5(UserPwd) : UserPwd, 50, SubFieldType.VarChar);
            return db.GetInstance().DataRow("select * from " + table + " where " + noCol + "=@UserNo and " + pwdCol + "=@UserPwd", f);
        }

        private SafeInfo ToSafeInfo(DataRow dr)
        {
            SafeInfo si = new SafeInfo();
            si.UserId = dr[idCol].ToString();
            si.UserNo = dr[noCol].ToString();
            si.UserPwd = dr[pwdCol].ToString();
            si.UserType = typeCol == "" ? "" : dr[typeCol].ToString();
            return si;
        }

        /// <summary>
        /// 当前登录用户(每次新对象), 未登录时为 null
        /// </summary>
        public SafeInfo ChkUserLogin()
        {
            // A missing session or key means nobody is logged in. The stored ID is a string such
            // as "42", which Convert.ToInt32 turns back into 42.
            object id = Context.Session == null ? null : Context.Session[realm];
            if (id == null) return null;
            SubFields f = new SubFields();
            f.Add("UserId", Convert.ToInt32(id), 0, SubFieldType.Int);
            // The row is read again on every call, so a deleted user counts as logged out at the
            // next check.
            DataRow dr = db.GetInstance().DataRow("select * from " + table + " where " + idCol + "=@UserId", f);
            return dr == null ? null : ToSafeInfo(dr);
        }

        /// <summary>
        /// 检查用户及密码, 正确时登录
        /// </summary>
        public bool ChkUserLogin(string UserNo, string UserPwd)
        {
            DataRow dr = GetUser(UserNo, UserPwd);
            if (dr == null) return false;
            // Only this overload changes the session; UserLogin and IsAdmin check credentials
            // without logging in.
            Context.Session[realm] = dr[idCol].ToString();
            return true;
        }

        /// <summary>
        /// 检查用户及密码, 不改变登录状态
        /// </summary>
        public bool UserLogin(string UserNo, string UserPwd)
        {
            return GetUser(UserNo, UserPwd) != null;
        }

        /// <summary>
        /// 用户及密码正确且为管理员
        /// </summary>
        public bool IsAdmin(string UserNo, string UserPwd)
        {
            DataRow dr = GetUser(UserNo, UserPwd);
            // Without a type column nobody is admin, and the match on "Admin" is case-sensitive.
            return dr != null && typeCol != "" && dr[typeCol].ToString() == "Admin";
        }

        public void Exit()
        {
            Context.Session.Remove(realm);
        }

        /// <summary>
        /// 防止引用传参, 拷贝传值
        /// </summary>
        public void Copy(SafeInfo src)
        {
            SafeInfo si = ChkUserLogin();
            if (si == null) return;
            src.UserId = si.UserId;
            src.UserNo = si.UserNo;
            src.UserPwd = si.UserPwd;
            src.UserType = si.UserType;
        }

        /// <summary>
        /// 提示后转到 url (整个窗口), 结束请求
        /// </summary>
        public void MsgBox(string content, string url)
        {
            // Passing true makes JavaScriptStringEncode add the surrounding quotes, so content
            // becomes a quoted JavaScript literal.
            Top("alert(" + HttpUtility.JavaScriptStringEncode(content, true) + ");", url);
        }

        /// <summary>
        /// 转到 url (整个窗口), 结束请求
        /// </summary>
        public void Location(string url)
        {
            Top("", url);
        }

        private static void Top(string script, string url)
        {
            Context.Response.Clear();
            Context.Response.Write("<script type=\"text/javascript\">" + script + "top.location.href=" + HttpUtility.JavaScriptStringEncode(url, true) + ";</script>");
            // Response.End stops the request, so code after a MsgBox or Location call in the
            // caller does not run.
            Context.Response.End();
        }

        /// <summary>
        /// 登录状态在 Session 中, 请求开始时无需载入
        /// </summary>
        public void BeginRequest()
        {
        }

        public string GetUserCookie()
        {
            // After UpdateUserCookie has run, the cookie holds subkeys, so this returns the whole
            // encoded name=value list.
            HttpCookie c = Context.Request.Cookies[realm];
            return c == null ? "" : c.Value;
        }

        public void UpdateUserCookie(string cookie_name, string cookie_value)
        {
            Context.Response.Cookies[realm][cookie_name] = cookie_value;
        }

        public void UpdateUserCookie(string cookie_name, SafeInfo src)
        {
            UpdateUserCookie(cookie_name, src.UserId);
        }
    }
}
