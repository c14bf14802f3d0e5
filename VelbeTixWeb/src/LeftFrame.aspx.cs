/*
 * On the first request, checks the login with Safe.ChkUserLogin and then has Permissions.InitTree
 * fill TreeViewLvUpper1 with the menu tree; postbacks repeat neither step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public class LeftFrame : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected VelbeTix.Web.Controls.TreeViewLvUpper TreeViewLvUpper1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The login check comes first, so the tree is built only after it returns.
                Safe.ChkUserLogin();
                Permissions.InitTree(TreeViewLvUpper1);
            }
        }
    }
}
