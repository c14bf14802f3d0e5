/*
 * Shows and completes a room checkout in a pop-up window. bind() finds the room from the RoomID
 * query value and looks up its check-in record in the in-use state. It then fills the grid from
 * RoomState_Checkout.bind, keeps that table in ViewState and shows the receivable, actual and
 * deposit totals. The checkbox handlers adjust the payment options and call bind() again, and
 * editing the pay box recomputes the change. btnInsert checks the change, turns each room-fee row
 * into an update record, saves the list, puts the table in Session and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomState_Checkout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind();
            }
        }
        /// <summary>
        /// 计算账单的结账
        /// </summary>
        private void bind()
        {
            //获取房间id
            int Rid = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            //根据id获取房间的信息
            Ralnevik_RoomInfo roomInfo = new DALRalnevik_Room().GetOfObject(Rid);
            //获取入住表的信息
            Ralnevik_RoomInInfo roomInInfo = new DALRalnevik_RoomIn().GetOfObject("RoomCode",roomInfo.Code,"State","正在消费");
            // With no in-use check-in record for the room code, the room is set back to empty and
            // the window is closed; the return keeps the code below from reading the null record.
            if (roomInInfo == null)
            {
                DALRalnevik_RoomIn.RoomEmpty(roomInfo.Code);
                Utils.Utils.Alert("找不到入住账单号,系统自动调整房间为空房");
                Utils.Utils.uiWindow_Close("btnBind");
                return;
            }
            Ralnevik_RoomTypeInfo RTinfo = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(roomInfo.RoomTypeID));
            Ralnevik_billingConfigInfo config = new DALRalnevik_billingConfig().GetOfObject(1);
            //赋值
            lblAccountNumber.Text = roomInInfo.AccountNumber;
            // An empty guest name is shown as a placeholder text instead of a blank label.
            lblName.Text = roomInInfo.GuestName == "" ? "无" : roomInInfo.GuestName;

            DataTable dt = RoomState_Checkout.bind(Rid);
            // btnInsert reads the rows from ViewState on a postback, without calling bind().
            ViewState["dt"] = dt;
            GridView1.DataSource = dt;
            GridView1.DataBind();
            //获取当前账单的实收总金额
            double ReceivableAmount = Convert.ToDouble(dt.Compute("sum(ReceivableAmount)", ""));//应收
            double ActualAmount = Convert.ToDouble(dt.Compute("sum(ActualAmount)", ""));//实收
            double Deposit = Convert.ToDouble(dt.Compute("sum(Deposit)", ""));//充值
            lblReceivableAmount.Text = (ReceivableAmount.ToString("0.0"));
            txtActualAmount.Text = ActualAmount.ToString("0.0");
            lblDeposit.Text = Deposit.ToString("0.0");
            // The change starts as deposit minus receivable: for example, a deposit of 300 and a
            // receivable of 450 show -150.0.
            lblZero.Text = (Deposit - ReceivableAmount).ToString("0.0");
            // Every rebind, including each checkbox change, resets the pay box and so clears what
            // was typed.
            txtPayAmount.Text = "0.0";
        }

        /// <summary>
        /// Checking card clears free and back, and ticks and enables refund; unchecking it only
        /// unticks refund. bind() then reloads the bill, which resets pay and change.
        /// </summary>
        protected void chkIsCard_CheckedChanged(object sender, EventArgs e)
        {
            bool ischeced=chkIsCard.Checked;
            if (ischeced)
            {
                chkIsCard.Checked = ischeced;
                chkIsFree.Checked = !ischeced;
                chkIsBack.Checked = !ischeced;
                chkIsRefund.Checked = ischeced;
                chkIsRefund.Enabled = true;
            }
            else
            {
                chkIsRefund.Checked = ischeced;
            }
            bind();
        }

        /// <summary>
        /// Checking free clears card and back, following the same rule as the card handler.
        /// </summary>
        protected void chkIsFree_CheckedChanged(object sender, EventArgs e)
        {
            bool ischeced = chkIsFree.Checked;
            if (ischeced)
            {
                chkIsCard.Checked = !ischeced;
                chkIsFree.Checked = ischeced;
                chkIsBack.Checked = !ischeced;
                chkIsRefund.Checked = ischeced;
                chkIsRefund.Enabled = true;
            }
            else {
                chkIsRefund.Checked = ischeced;
            }
            
            bind();
        }

        /// <summary>
        /// Checking back clears card and free, following the same rule as the card handler.
        /// </summary>
        protected void chkIsBack_CheckedChanged(object sender, EventArgs e)
        {
            bool ischeced = chkIsBack.Checked;
            if (ischeced)
            {
                chkIsCard.Checked = !ischeced;
                chkIsFree.Checked = !ischeced;
                chkIsBack.Checked = ischeced;
                chkIsRefund.Checked = ischeced;
                chkIsRefund.Enabled = true;
            }
            else {
                chkIsRefund.Checked = ischeced;
            }
            
            bind();
        }

        protected void chkIsRefund_CheckedChanged(object sender, EventArgs e)
        {
            bind();
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            double zero = Convert.ToDouble(lblZero.Text);
            double PayAmount=Convert.ToDouble(txtPayAmount.Text);
            // A negative change passes only when the pay amount equals its absolute value exactly;
            // for example, -150.0 needs a pay of 150.0. Otherwise the alert stops the checkout.
            if (zero < 0)
            {
                if (!(Math.Abs(zero) == PayAmount))
                {
                    Utils.Utils.Alert("找零数据有错。请检查客户付款是否足以支付消费总额。");
                    return;
                }
            }
            List<Ralnevik_RoomInInfo> rldList = new List<Ralnevik_RoomInInfo>();
            DataTable dt=(DataTable)ViewState["dt"];

            foreach (DataRow dr in dt.Rows)
            {
                // One update record is built for each row named as the room fee. Every record
                // shares the account number, the checkbox flags and the page totals.
                if (dr["Name"].ToString() == "房间费")
                {
                    Ralnevik_RoomInInfo ud = new Ralnevik_RoomInInfo();
                    ud.AccountNumber = this.lblAccountNumber.Text;

                    // When IsDay is true, with or without IsHour, InDay takes the row's Number;
                    // other rows leave InDay unset here.
                    if (bool.Parse(dr["IsHour"].ToString()) && bool.Parse(dr["IsDay"].ToString()))
                    {
                        ud.InDay = Convert.ToSingle(dr["Number"]);
                    }
                    else if (bool.Parse(dr["IsDay"].ToString()))
                    {
                        ud.InDay = Convert.ToSingle(dr["Number"]);
                    }
                    else if (bool.Parse(dr["IsDay"].ToString()))
                    {
                        ud.InDay = 0;
                    }
                    ud.LeaveTime = DateTime.Now;
                    // IsHour ends up true only for rows that are hourly and not daily.
                    if (bool.Parse(dr["IsHour"].ToString()) && bool.Parse(dr["IsDay"].ToString()))
                    {
                        ud.IsHour = false;
                    }
                    else if (bool.Parse(dr["IsDay"].ToString()))
                    {
                        ud.IsHour = false;
                    }
                    else if (bool.Parse(dr["IsHour"].ToString()))
                    {
                        ud.IsHour = true;
                    }
                    // ID is the check-in record's key, taken from RoomInID.
                    ud.ID = Convert.ToInt32(dr["RoomInID"].ToString());
                    ud.RoomCode = dr["RoomCode"].ToString();
                    ud.Number = Convert.ToSingle(dr["Number"]);
                    ud.Price = Convert.ToSingle(dr["Price"]);
                    ud.IsCard = chkIsCard.Checked;
                    ud.IsFree = chkIsFree.Checked;
                    ud.IsBack = chkIsBack.Checked;
                    ud.IsRefund = chkIsRefund.Checked;
                    ud.IsInvoice = chkIsInvoice.Checked;
                    // These amounts are parsed back from the displayed text, so they carry the
                    // one-decimal rounding from bind() or whatever the user typed.
                    ud.Deposit = Convert.ToSingle(this.lblDeposit.Text);
                    ud.ReceivableAmount = Convert.ToSingle(this.lblReceivableAmount.Text);
                    ud.ActualAmount = Convert.ToSingle(this.txtActualAmount.Text);
                    ud.PayAmount = Convert.ToSingle(txtPayAmount.Text);
                    ud.UserName = DALRalnevik_ChangeUser.GetCurrUserNo();
                    ud.State = "结帐";
                    ud.Remark = txtRemark.Text;
                    ud.AddDate = DateTime.Now;
                    rldList.Add(ud);
                }
            }
            bool flag1 = new DALRalnevik_RoomIn().Update2(rldList);
            if (!flag1)
            {
                Utils.Utils.Alert("结账失败！");
            }
            Session["Checkout"] = dt;//账单交给 Ralnevik_JD_Print 打印
            // rldList[0] is read only when the update succeeded, so a successful save needs at
            // least one room-fee row; on failure an empty string is passed instead.
            Utils.Utils.uiWindow_Close("btnBind", flag1 ? "JD=" + rldList[0].ID : "");//关闭弹出窗口
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");//关闭弹出窗口
        }

        protected void txtPayAmount_TextChanged(object sender, EventArgs e)
        {
            double RealAmount=Convert.ToDouble(txtActualAmount.Text);
            double PayAmount = Convert.ToDouble(txtPayAmount.Text);
            lblZero.Text =(PayAmount - RealAmount).ToString("0.0");
        }

        
    }
}
