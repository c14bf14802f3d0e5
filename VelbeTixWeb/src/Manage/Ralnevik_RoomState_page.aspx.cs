/*
 * Answers a request with the checkout lines of one room. On every load, postback or not, req reads
 * RoomID and takes the table from RoomState_Checkout.bind. It writes the table as text with
 * Utils.WriteValue and ends the response, so only that text is sent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DAL;
using System.Text;

namespace VelbeTix.Web.Manage
{
    public partial class Ralnevik_RoomState_page : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            req();
        }

        private void req()
        {
            int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            DataTable dt = RoomState_Checkout.bind(RoomID);

            StringBuilder json = new StringBuilder();

            Utils.Utils.WriteValue(json, dt);

            // Clearing first discards any page output already buffered.
            Response.Clear();
            Response.Write(json.ToString());
            Response.End();
        }
    }
}
