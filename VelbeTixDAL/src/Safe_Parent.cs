using System.Web.UI;
using System.Data.Common;
using VelbeTix.DBUtility;
using VelbeTix.Common;
using System.Web;
using VelbeTix.Model;

namespace VelbeTix.DAL
{
    /// <summary>
    /// 介绍：家长用户安全控制操作
    /// 摘要：1.ChkUserLogin 登陆验证
    ///       2.GetUserCookie 获取COOKIE数据 
    ///       3.UpdateUserCookie 更新COOKIE数据
    ///       4.MsgBox,Location 对话框与页面跳转
    /// </summary>
    public class Safe_Parent
    {
        private static Page Page()
        {
            return _.Page();
        }
        //安全验证退出
        public static void Exit()
        {
            _.Exit();
        }
        #region 常用验证方式
        /// <summary>
        /// 验证后返回当前登陆用户实体
        /// </summary>
        /// <returns>登陆对象</returns>
        public static SafeInfo ChkUserLogin()
        {
            return _.ChkUserLogin();
        }
        /// <summary>
        /// 按编号、密码验证
        /// </summary>
        /// <returns>是否成功登陆</returns>
        public static bool ChkUserLogin(string UserNo, string UserPwd)
        {
            return _.ChkUserLogin(UserNo, UserPwd);
        }
        /// <summary>
        /// 防止引用传参拷贝传值
        /// </summary>
        /// <param name="src"></param>
        public static void Copy(SafeInfo src)
        {
            _.Copy(src);
        }
        /// <summary>
        /// 对话框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="url"></param>
        public static void MsgBox(string content, string url)
        {
            _.MsgBox(content, url);
        }
        /// <summary>
        /// 直接页面跳转
        /// </summary>
        /// <param name="url"></param>
        public static void Location(string url)
        {
            _.Location(url);
        }
        #endregion
        #region 提交请求时从COOKIE载入值
        public static void BeginRequest()
        {
            _.BeginRequest();
        }
        #endregion

        #region 获取COOKID和更新COOKICE值的方法
        /// <summary>
        /// 获取COOKIE的值
        /// </summary>
        public static string GetUserCookie()
        {
            return _.GetUserCookie();
        }
        /// <summary>
        /// 更新COOKICE,通常在ID变化时更新
        /// </summary>
        /// <param name="cookie_name"></param>
        /// <param name="cookie_value"></param>
        public static void UpdateUserCookie(string cookie_name, string cookie_value)
        {
            _.UpdateUserCookie(cookie_name, cookie_value);
        }
        /// <summary>
        /// 更新COOKICE
        /// </summary>
        /// <param name="cookie_name"></param>
        /// <param name="src"></param>
        public static void UpdateUserCookie(string cookie_name, SafeInfo src)
        {
            _.UpdateUserCookie(cookie_name, src);
        }
        #endregion
        public static Safe_Interface _ = new Safe_Interface //家长
        ("Parent@VelbeTix"
        , "Web_Student_Parent_Demo"
        , "ParentId"
        , "ParentItemNo"
        , "ParentUserPwd"
        , ""
        , false
            );
    }
}
