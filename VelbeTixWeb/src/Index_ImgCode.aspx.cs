/*
 * On the first, non-postback request the page calls Utils.Utils.ValidCode and does nothing else;
 * postbacks skip the call, so the page's own code does no other work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using VelbeTix.BLL;
using VelbeTix.Utils;
namespace VelbeTix.Web
{
    public class Index_ImgCode : System.Web.UI.Page
    {
          protected HtmlForm form1;

          protected void Page_Load(object sender, EventArgs e)
          {
              if (!IsPostBack)
              {
                  Utils.Utils.ValidCode();
              }
          }
    }
}
