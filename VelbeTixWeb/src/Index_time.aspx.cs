/*
 * Returns the server's current time as HH:mm, for example 09:05, but writes it only when the login
 * check returns user information.
 */
using System;
using System.Web;
using System.Web.UI;

using VelbeTix.DAL;

namespace VelbeTix.Web
{
    /// <summary>
    /// 获取服务器时间
    /// </summary>
    public partial class Index_time : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Model.SafeInfo safe = Safe.ChkUserLogin();
            if (safe != null)
            {
                Response.Write(DateTime.Now.ToString("HH:mm"));
            }
        }
    }
}
