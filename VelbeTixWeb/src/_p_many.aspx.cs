/*
 * Every load, first request or postback, only runs Safe.InitManage; the page has no other
 * server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public class _p_many : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Safe.InitManage();
        }
    }
}
