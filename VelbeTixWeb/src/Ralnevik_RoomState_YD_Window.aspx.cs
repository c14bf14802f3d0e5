/*
 * Lets the user pick one pending reservation for a room in a dialog. On first load bind looks the
 * room up from the RoomID request value, and rptorder lists that room's reservations in rpt_order.
 * OK hands the chosen order and room back through uiWindow_Close, and NO closes the dialog without
 * a choice.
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

namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomState_YD_Window :System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind();
            }
        }
        private void bind()
        {
            int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            Model.Ralnevik_RoomInfo roomInfo = new DAL.DALRalnevik_Room().GetOfObject(RoomID);
            Model.Ralnevik_RoomTypeInfo roomTypeInfo = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(roomInfo.RoomTypeID));
            rptorder(roomInfo.Code);
        }
        private void rptorder(string code)
        {
            // Lists only reservations in the reserved state whose SaveTime is later than now and
            // whose RoomCode matches, earliest InTime first. The code has its single quotes
            // doubled before it goes into the filter text.
            DataTable dt = new DALRalnevik_RoomOrder().GetOfList(0," '"+DateTime.Now +"'<SaveTime And State='预订中' And RoomCode='"+(code ?? "").Replace("'", "''")+"'", " InTime Asc");
            rpt_order.DataSource = dt;
            rpt_order.DataBind();
        }
        protected void btnNO_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");
        }
        protected void btnOK_Click(object sender, EventArgs e)
        {
            int isChk = 0;
            int OrderID = 0;
            // A second ticked row raises the alert and returns before anything closes. With no
            // ticked row OrderID stays 0 and the dialog stays open.
            for (int i = 0; i < rpt_order.Items.Count; i++)
            {
                CheckBox chk = rpt_order.Items[i].FindControl("chk") as CheckBox;
                if (chk.Checked)
                {
                    OrderID = Convert.ToInt32((rpt_order.Items[i].FindControl("OrderID") as HiddenField).Value);

                    //只能选择一条预订
                    if (isChk >= 1)
                    {
                        Utils.Utils.Alert("只能选择一条预订.");
                        return;

                    }
                    if (isChk == 0)
                    {

                        isChk++;
                    }
                    //选择几条预订
                    else
                    {
                        isChk++;
                    }
                }
            }
            if (OrderID != 0)
            {
                int RoomID = Convert.ToInt32( Utils.Utils.Request("RoomID"));
                // Order and room are joined by a dollar sign; for example, order 15 in room 3
                // gives "15$3".
                Utils.Utils.uiWindow_Close("btnOrder", OrderID.ToString()+"$"+RoomID.ToString());

            }
        }
     
    }
}
