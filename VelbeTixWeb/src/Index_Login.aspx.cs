/*
 * Sign-in page. On load it shows the captcha again after a failed sign-in in this session (Safe.Login
 * asks for it from then on). The login button hands everything to Safe.Login, which
 * takes no arguments, so this code passes none of the text box values itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.Model;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;

namespace VelbeTix.Web
{
    public partial class Index_Login : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["auth"] != null) auth.Value = "1";//登录失败过: 仍显示验证码
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            Safe.Login();
        }
    }
}
