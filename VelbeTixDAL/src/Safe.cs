/*
 * Two static facades each hold one shared Safe_Interface instance in the field _, built with
 * different fixed arguments, and pass their calls on to it. Safe_Member only forwards. Safe adds
 * its own steps: a redirect to the login page when no login is found, and a login handler that
 * reads the page's controls and demands a captcha after a failed attempt. It also builds site-root
 * URLs from the current request, and has an admin check that combines Permissions.isAdminGroup
 * with the user type.
 */
namespace VelbeTix.DAL
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using VelbeTix.Common;
    using VelbeTix.Model;
    using VelbeTix.DBUtility;
    using VelbeTix.DAL;
    using System.Xml.XPath;
    using Anthem = Anthem;

    public class Safe_Member
    {
        private static Page Page() { return _.Page(); }
        public static void Exit() { _.Exit(); }
        public static SafeInfo ChkUserLogin() { SafeInfo si = _.ChkUserLogin(); return si; }
        public static bool ChkUserLogin(string UserNo, string UserPwd) { return _.ChkUserLogin(UserNo, UserPwd); }
        public static void Copy(SafeInfo src) { _.Copy(src); }
        public static void MsgBox(string content, string url) { _.MsgBox(content, url); }
        public static void Location(string url) { _.Location(url); }
        public static void BeginRequest() { _.BeginRequest(); }
        public static string GetUserCookie() { return _.GetUserCookie(); }
        public static void UpdateUserCookie(string cookie_name, string cookie_value) { _.UpdateUserCookie(cookie_name, cookie_value); }
        public static void UpdateUserCookie(string cookie_name, SafeInfo src) { _.UpdateUserCookie(cookie_name, src); }

        /// <summary>
        /// As a static field it is created once and shared by every request. Its arguments are
        /// fixed strings and false, while Safe's instance takes Config values and true.
        /// </summary>
        public static Safe_Interface _ = new Safe_Interface("Member@VelbeTix", "Web_Member_Demo", "MemberId", "MemberItemNo", "MemberUserPwd", "", false);
    }


    public class Safe
    {
        private static Page Page() { return _.Page(); }
        public static void Exit()
        {
            // _.Exit() runs first, then the alert sends the user to the login page.
            _.Exit();
            Utils.Utils.Alert("您已安全离开系统！", GetLoginPage());
        }
        public static SafeInfo ChkUserLogin()
        {
            SafeInfo si = _.ChkUserLogin();
            // When no login is found the user is sent to the login page, but null is still
            // returned, so callers must handle null.
            if (si == null) { _.Location(GetLoginPage()); }
            return si;
        }
        public static bool ChkUserLogin(string UserNo, string UserPwd) { return _.ChkUserLogin(UserNo, UserPwd); }
        public static bool UserLogin(string UserNo, string UserPwd) { return _.UserLogin(UserNo, UserPwd); }
        public static bool IsAdmin(string UserNo, string UserPwd) { return _.IsAdmin(UserNo, UserPwd); }
        public static void Copy(SafeInfo src) { _.Copy(src); }
        public static void MsgBox(string content, string url) { _.MsgBox(content, url); }
        public static void Location(string url) { _.Location(url); }
        public static void BeginRequest() { _.BeginRequest(); }
        public static string GetUserCookie() { return _.GetUserCookie(); }
        public static void UpdateUserCookie(string cookie_name, string cookie_value) { _.UpdateUserCookie(cookie_name, cookie_value); }
        public static void UpdateUserCookie(string cookie_name, SafeInfo src) { _.UpdateUserCookie(cookie_name, src); }

        public static void Login()
        {
            try
            {
                // Controls are found by fixed IDs. On a page lacking any of them, the cast or
                // property access throws, and the catch below writes the message as the response.
                TextBox txtUserNo = (TextBox)Page().FindControl("txtUserNo");
                TextBox txtUserPwd = (TextBox)Page().FindControl("txtUserPwd");
                TextBox txtUserCode = (TextBox)Page().FindControl("txtUserCode");
                HiddenField auth = (HiddenField)Page().FindControl("auth");

                object Code = Page().Session["Code"];
                if (txtUserNo.Text.Trim() == "")
                {
                    Utils.Utils.AlertAnthem("很抱歉！请输入用户名！"); return;
                }
                if (txtUserPwd.Text.Trim() == "")
                {
                    Utils.Utils.AlertAnthem("很抱歉！请输入密码！"); return;
                }
                // The captcha is required if the hidden auth field has a value or the session
                // already holds auth, which the failure branch below sets.
                if (auth.Value.Trim() != "" || Page().Session["auth"] != null)
                {
                    if (txtUserCode.Text.Trim() == "")
                    {
                        Utils.Utils.AlertAnthem("很抱歉！请输入验证码！"); return;
                    }
                    if (Code == null)
                    {
                        Utils.Utils.AlertAnthem("很抱歉！验证码超时！请重新输入！"); return;
                    }
                    // The typed code is trimmed, and the comparison ignores case.
                    if (txtUserCode.Text.Trim().ToLower() != Code.ToString().ToLower())
                    {
                        Utils.Utils.AlertAnthem("很抱歉！验证码不正确！"); return;
                    }
                }
                // Both the user number and the password are trimmed before the credentials are
                // checked.
                bool isOk = ChkUserLogin(txtUserNo.Text.Trim(), txtUserPwd.Text.Trim());

                if (isOk == true)
                {
                    Utils.Utils.AlertAnthem("欢迎您 " + txtUserNo.Text + " 来到 ！", GetManagerPage()); return;
                }
                else
                {
                    // Marks the session so that every later attempt in it must pass the captcha,
                    // and registers errorTip() to run on the client.
                    Page().Session["auth"] = "1";
                    Anthem.Manager.RegisterStartupScript(Page().GetType(), "error", "errorTip()", true);
                    Utils.Utils.AlertAnthem("很抱歉！用户或密码错误！请重新输入！"); return;

                }
            }
            catch (Exception e)
            {
                // Any exception ends the response with only its message.
                Page().Response.Write(e.Message);
                Page().Response.End();
            }
        }


        public static string GetLoginPage()
        {
            return GetWebSite_p() + "/Index/Login.aspx";
        }
        public static string GetManagerPage()
        {
            return GetWebSite_p() + "/Index/Index1.aspx";
        }

        private static string GetWebSite_p()
        {
            StringComparison comp = StringComparison.OrdinalIgnoreCase;
            // Keeps the part of the current URL before the first of /Manage/, /Index/ or /Web/,
            // tried in that order and ignoring case, so a request for .../app/manage/List.aspx
            // yields .../app. If none is found, the whole URL is returned.
            string url = HttpContext.Current.Request.Url.AbsoluteUri;
            int pos = url.IndexOf("/Manage/", comp);
            if (pos == -1) pos = url.IndexOf("/Index/", comp);
            if (pos == -1) pos = url.IndexOf("/Web/", comp);
            string website = url;
            if (pos != -1) website = url.Substring(0, pos);
            return website;
        }
        public static void InitManage() { Permissions.InitManage(); }
        public static void InitOperate() { Permissions.InitOperate(); }
        public static bool isAdminGroup(int UserId) { return Permissions.isAdminGroup(UserId); }
        public static string GetManageValue() { return GetManageStatus().ToString().ToLower(); }
        public static bool GetManageStatus()
        {
            SafeInfo src = ChkUserLogin();
            // Membership in the admin group overrides the stored type, so such a user is treated
            // as Admin even when UserType says User.
            if (isAdminGroup(Convert.ToInt32(src.UserId))) src.UserType = "Admin";

            // Only Admin returns true; User and any other value return false.
            if (src.UserType == "Admin") { return true; }
            else if (src.UserType == "User") { return false; }
            else return false;
        }

        /// <summary>
        /// Built from Config values, with true as the final argument where Safe_Member passes
        /// false.
        /// </summary>
        public static Safe_Interface _ = new Safe_Interface("User@VelbeTix", Config.User_S, Config.UserId_S, Config.UserNo_S, Config.UserPwd_S, Config.UserType_S, true);
    }
}
