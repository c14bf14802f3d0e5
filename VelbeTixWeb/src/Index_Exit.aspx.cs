/*
 * On the first, non-postback request the page calls Safe.Exit; postbacks skip that call, and the
 * page holds no other logic of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.DAL;
namespace VelbeTix.Web
{
    public partial class Index_Exit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.Exit();
            }
        }
    }
}
