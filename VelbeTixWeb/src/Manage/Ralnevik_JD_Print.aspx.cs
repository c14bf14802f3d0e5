/*
 * Prints a checkout slip for one room stay. It reads RoomInID from the request, loads that stay
 * and copies its guest, room, price and time fields into labels. It then binds the charge rows
 * from the DataTable kept in session under "Checkout" and shows their totals. That table must be
 * placed in session before this page is requested; without it only the stay fields are filled.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using VelbeTix.BLL;
using VelbeTix.Common;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web.Manage
{
    public class Ralnevik_JD_Print : System.Web.UI.Page
    {
        protected Label lbGuestName;
        protected Label lbRoomCode;
        protected Label lbAccountNumber;
        protected Label lbRoomPrice;
        protected Label lbPayType;
        protected Label lbInTime1;
        protected Label lbInTime2;
        protected Label lbLeaveTime;
        protected Repeater rpItem;
        protected Label lbTotalDebits;
        protected Label lbTotalCredits;
        protected Label lbDebits;
        protected Label lbCredits;
        protected Label lbBalance;
        protected Label lbUserName;
        protected Label lbCustomerSign;

        protected void Page_Load(object sender, EventArgs e)
        {
            req();
        }

        private void req()
        {
            int RoomInID = Convert.ToInt32(Utils.Utils.Request("RoomInID"));
            Ralnevik_RoomInInfo model = new DALRalnevik_RoomIn().GetOfObject(RoomInID);
            if (model != null)
            {
                lbGuestName.Text = model.GuestName;
                lbRoomCode.Text = model.RoomCode;
                lbAccountNumber.Text = model.AccountNumber;
                lbRoomPrice.Text = model.RoomPrice.ToString("0.00");
                lbPayType.Text = model.PayType;
                lbInTime1.Text = model.InTime.ToString("yyyy-MM-dd HH.mm");
                // Both check-in labels show the same InTime value.
                lbInTime2.Text = model.InTime.ToString("yyyy-MM-dd HH.mm");
                lbLeaveTime.Text = model.LeaveTime.ToString("yyyy-MM-dd HH.mm");
                lbUserName.Text = model.UserName;
                lbCustomerSign.Text = model.GuestName;

                //绑定消费项
                DataTable dt = (DataTable)Session["Checkout"];
                // Returning here leaves the repeater and all five total labels unset, although the
                // stay fields above are already filled.
                if (dt == null) return;//无结账账单(会话已过期)
                rpItem.DataSource = dt;
                rpItem.DataBind();

                // Debits are the column sum of ReceivableAmount over every session row, and
                // credits are the sum of Deposit.
                double totalDebits = Convert.ToDouble(dt.Compute("sum(ReceivableAmount)", ""));
                double totalCredits = Convert.ToDouble(dt.Compute("sum(Deposit)", ""));
                lbDebits.Text = totalDebits.ToString("0.00");
                lbCredits.Text = totalCredits.ToString("0.00");
                // Balance is credits minus debits. For example, deposits of 500.00 against charges
                // of 300.00 and 50.00 give 150.00, and a negative result means charges exceed
                // deposits.
                lbBalance.Text = (totalCredits - totalDebits).ToString("0.00");
                lbTotalDebits.Text = totalDebits.ToString("0.00");
                lbTotalCredits.Text = totalCredits.ToString("0.00");

            }
        }

    }
}
