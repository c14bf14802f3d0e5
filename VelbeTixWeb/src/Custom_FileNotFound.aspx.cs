/*
 * Code-behind for a page whose load handler is empty, so the page shows only what its markup
 * defines.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelbeTix.Web
{
    public partial class Custom_FileNotFound : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
