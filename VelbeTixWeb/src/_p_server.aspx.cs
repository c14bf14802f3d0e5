/*
 * Hands every load of the page, whether postback or not, to p_server.req().
 */
using System;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public class _p_server : System.Web.UI.Page
    {
        p_server p = new p_server();

        protected void Page_Load(object sender, EventArgs e)
        {
            p.req();
        }
    }
}
