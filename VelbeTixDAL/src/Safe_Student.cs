/*
 * Static student-login helpers, each forwarding unchanged to the one shared Safe_Interface
 * instance in the field _. Every login check, cookie update, redirect, message box and request
 * hook therefore uses the settings passed to that instance's constructor. There is no state of its
 * own beyond that field.
 */
using System.Web.UI;

namespace VelbeTix.DAL
{
	/// <summary>
	/// 学生登录管理类
	/// </summary>
	public class Safe_Student
	{
        private static Page Page()
        {
            return _.Page();
        }
        public static void Exit()
        {
            _.Exit();
        }
        /// <summary>
        /// 检测用户登入
        /// </summary>
        public static VelbeTix.Model.SafeInfo ChkUserLogin()
        {
            return _.ChkUserLogin();
        }
        /// <summary>
        /// This overload checks a supplied number and password, while the parameterless overload
        /// returns a SafeInfo; both go through the same shared instance.
        /// </summary>
        public static bool ChkUserLogin(string UserNo, string UserPwd)
        {
            return _.ChkUserLogin(UserNo, UserPwd);
        }
        public static void Copy(VelbeTix.Model.SafeInfo src)
        {
            _.Copy(src);
        }
        public static void MsgBox(string content, string url)
        {
            _.MsgBox(content, url);
        }
        public static void Location(string url)
        {
            _.Location(url);
        }
        public static void BeginRequest()
        {
            _.BeginRequest();
        }   
        public static string GetUserCookie()
        {
            return _.GetUserCookie();
        }
        #region Cookie
        public static void UpdateUserCookie(string cookie_name, string cookie_value)
        {
            _.UpdateUserCookie(cookie_name, cookie_value);
        }

        public static void UpdateUserCookie(string cookie_name, VelbeTix.Model.SafeInfo src)
        {
            _.UpdateUserCookie(cookie_name, src);
        }
        #endregion

        /// <summary>
        /// A static field initializer runs before any static member of the class is first used, so
        /// every forwarding method above sees this instance. The field is public and not readonly,
        /// so assigning a new Safe_Interface redirects every call made after that.
        /// </summary>
        public static Safe_Interface _ = new Safe_Interface("Student@VelbeTix", "Web_Student_Demo", "StudentId", "StudentItemNo", "StudentUserPwd", "", false);
	}
}
