/*
 * Compares the configured registration key with a code computed from the configured registration
 * name, and ends the current HTTP response with a message when they differ. The computed code is
 * cached under RegisterCode and is recalculated only while that cache entry is absent.
 */
using System;
using VelbeTix.Utils;
using System.Web;

namespace VelbeTix.DAL
{
    public class RegisterStep
    {
        public static void Check()
        {
            //取得注册码
            string RegisterCode = GetValue("RegisterKey");
            //取得授权登录名
            string RegisterUser = GetValue("RegisterName");
            //计算注册码
            RegisterSoft rs = new RegisterSoft();
            rs.Key = RegisterUser;
            string strCode1 = "";
            //从Cache中取得注册码
            string strKey = "RegisterCode";
            if (CacheHelper.Get(strKey) == null)
            {
                strCode1 = rs.GetRegisterCode();
                CacheHelper.Insert(strKey, strCode1);
            }
            else
            {
                strCode1 = CacheHelper.Get(strKey).ToString();
            }
            if (RegisterCode != strCode1)
            {
                HttpContext.Current.Response.Write("注册码不正确，不可以使用该软件");
                HttpContext.Current.Response.End();
            }
        }
        /// <summary>
        /// Returns the appSettings value, or null when the key is absent; if reading throws, the
        /// exception is ignored and the empty string is returned.
        /// </summary>
        private static string GetValue(string Key)
        {
            string s = "";
            try
            {
                s = System.Configuration.ConfigurationManager.AppSettings[Key];
            }
            catch (Exception)
            {
            }
            return s;
        }
    }
}
