/*
 * Check-in dialog for one room. On the first load, bind reads an optional order and the room, its
 * type and billing rule 1. It prefills the form and keeps OrderID, the day price and the hour
 * price in ViewState. The hourly checkbox and discount handlers rework the displayed prices from
 * those ViewState values on later postbacks. btnInsert_Click checks the numeric fields, builds a
 * Ralnevik_RoomInInfo and inserts it together with the stored OrderID, then closes the dialog and
 * reports the new record to the opener.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;
namespace VelbeTix.Web.Manage
{
    public class Ralnevik_RoomState_KD : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField HFID;
        protected TextBox txtAccountNumber;
        protected RequiredFieldValidator RequiredFieldValidatorAccountNumber1;
        protected TextBox txtRoomCode;
        protected RequiredFieldValidator RequiredFieldValidatorRoomCode1;
        protected TextBox txtRoomType;
        protected RequiredFieldValidator RequiredFieldValidatorRoomType1;
        protected TextBox txtRoomPrice;
        protected RequiredFieldValidator RequiredFieldValidatorRoomPrice1;
        protected TextBox txtInDay;
        protected RequiredFieldValidator RequiredFieldValidatorInDay1;
        protected TextBox txtDeposit;
        protected RequiredFieldValidator RequiredFieldValidatorDeposit1;
        protected CheckBox chkIsHour;
        protected TextBox txtDiscountPercentage;
        protected RequiredFieldValidator RequiredFieldValidatorDiscountPercentage1;
        protected TextBox txtPrice;
        protected RequiredFieldValidator RequiredFieldValidatorPrice1;
        protected TextBox txtInNumber;
        protected RequiredFieldValidator RequiredFieldValidatorInNumber1;
        protected DropDownList txtPayType;
        protected RequiredFieldValidator RequiredFieldValidatorPayType1;
        protected CheckBox chkIsDayPrompt;
        protected CheckBox chkIsSecret;
        protected CheckBox chkIsPrint;
        protected DropDownList txtGuestType;
        protected TextBox txtGuestName;
        protected DropDownList txtGuestSex;
        protected DropDownList txtIDCardType;
        protected TextBox txtIDCardNo;
        protected TextBox txtTel;
        protected TextBox txtGuestFrom;
        protected TextBox txtGuestCompany;
        protected TextBox txtAddress;
        protected TextBox txtRemark;
        protected TextBox txtOther;
        protected Button btnInsert;
        protected Button btnClose;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// obj is used only for the insert; config loads billing rule 1 again each time bind or
        /// chkIsHour_CheckedChanged runs.
        /// </summary>
        DALRalnevik_RoomIn obj = new DALRalnevik_RoomIn();
        DALRalnevik_billingConfig config = new DALRalnevik_billingConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first load binds; every later handler depends on the ViewState entries that
            // bind writes.
            if (!IsPostBack)            
                bind();
            
        }

        private void bind() 
        {
           
            // The order is optional. Any exception from parsing OrderID or loading the order
            // leaves OrderID at 0 in ViewState and the guest fields empty.
            try
            {
                int OrderID = Convert.ToInt32(Utils.Utils.Request("OrderID"));
                Ralnevik_RoomOrderInfo orderinfo = new DALRalnevik_RoomOrder().GetOfObject(OrderID);
                txtGuestName.Text= orderinfo.Name;
                txtTel.Text = orderinfo.Tel;
                // Stored only after the order loaded, so a real id means the name and phone were
                // prefilled from it.
                ViewState["OrderID"] = OrderID;
            }
            catch (Exception)
            {
                ViewState["OrderID"] = 0;
            }

            int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            Ralnevik_RoomInfo room = new DALRalnevik_Room().GetOfObject(RoomID);
            // The room's RoomTypeID selects the type whose Price and HourPrice drive all pricing
            // on this page.
            Ralnevik_RoomTypeInfo type = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(room.RoomTypeID));
            //取计费规则
            Ralnevik_billingConfigInfo rule = config.GetOfObject(1);//默认


            txtRoomCode.Text = room.Code;
            txtRoomType.Text = type.Name;
            txtRoomPrice.Text = type.Price.ToString("0.0");

            // The readonly attribute is set through Attributes rather than the ReadOnly property,
            // so the browser blocks edits but the posted text is still loaded into Text. The
            // handlers read txtRoomPrice back on postbacks. With the border removed these boxes
            // look like plain text.
            txtAccountNumber.Attributes["readonly"] = "readonly";
            txtAccountNumber.BorderStyle = BorderStyle.None;

            txtRoomCode.Attributes["readonly"] = "readonly";
            txtRoomCode.BorderStyle = BorderStyle.None;

            txtRoomType.Attributes["readonly"] = "readonly";
            txtRoomType.BorderStyle = BorderStyle.None;

            txtRoomPrice.Attributes["readonly"] = "readonly";
            txtRoomPrice.BorderStyle = BorderStyle.None;
            

            // Account number is "ZD" followed by the current time as yyyyMMddHHmmss, so it is
            // unique only down to the second.
            txtAccountNumber.Text = "ZD"+DateTime.Now.ToString("yyyyMMddHHmmss");
            txtInDay.Text = "1";
            txtInNumber.Text = "1";
            chkIsHour.Checked = false;
            txtDiscountPercentage.Text = "1";
            txtPrice.Text = type.Price.ToString("0.0");

            // Both prices are kept so that toggling the hourly checkbox can switch the base price
            // without reloading the room type.
            ViewState["Price"] = type.Price;
            ViewState["HourPrice"] = type.HourPrice;
            
            // When rule.IsFull, FullDiscount acts as the price multiplier, e.g. 0.8 × 200 gives a
            // discount of "0.8" and a price of "160.0"; otherwise the discount is 1 and the price
            // equals the type price.
            txtDiscountPercentage.Text =
            rule.IsFull ? rule.FullDiscount.ToString("0.0") : "1";

            txtPrice.Text = (rule.IsFull ? rule.FullDiscount * type.Price : type.Price).ToString("0.0");

            // Called directly with a null sender to apply the day/hour state. Because chkIsHour
            // was just cleared, it takes the daily branch, resets the stay to 1 day and writes the
            // room price, discount and price a final time.
            chkIsHour_CheckedChanged(null, EventArgs.Empty);//触发
            

        }

        /// <summary>
        /// The checks run in order and the first failure shows an alert and saves nothing.
        /// RoomPrice is checked too, because the posted value of the read-only box is what gets
        /// stored.
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {

            string AccountNumber = txtAccountNumber.Text.Trim();
            string RoomCode = txtRoomCode.Text.Trim();
            string RoomType = txtRoomType.Text.Trim();
            string RoomPrice = txtRoomPrice.Text.Trim();
            string InDay = txtInDay.Text.Trim();
            string Deposit = txtDeposit.Text.Trim();
            bool IsHour = chkIsHour.Checked;
            string DiscountPercentage = txtDiscountPercentage.Text.Trim();
            string Price = txtPrice.Text.Trim();
            string InNumber = txtInNumber.Text.Trim();
            string PayType = txtPayType.Text.Trim();
            bool IsDayPrompt = chkIsDayPrompt.Checked;
            bool IsSecret = chkIsSecret.Checked;
            bool IsPrint  = chkIsPrint.Checked;
            string GuestType = txtGuestType.Text.Trim();
            string GuestName = txtGuestName.Text.Trim();
            string GuestSex = txtGuestSex.Text.Trim();
            string IDCardType = txtIDCardType.Text.Trim();
            string IDCardNo = txtIDCardNo.Text.Trim();
            string Tel = txtTel.Text.Trim();
            string GuestFrom = txtGuestFrom.Text.Trim();
            string GuestCompany = txtGuestCompany.Text.Trim();
            string Address = txtAddress.Text.Trim();
            string Remark = txtRemark.Text.Trim();
            string Other = txtOther.Text.Trim();
            bool IsCard = false;
            bool IsFree = false;
            bool IsBack = false;
            bool IsRefund = false;
            bool IsInvoice = false;
            string ReceivableAmount = "0";
            string ActualAmount = "0";
            string PayAmount = "0";     
            string State = "正在消费";
            // The record is attributed to the user that DALRalnevik_ChangeUser reports as current.
            string UserName = DALRalnevik_ChangeUser.GetCurrUserNo();


            if (!Utils.Utils.IsDouble(RoomPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预设单价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(InDay))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预住天数 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDouble(Deposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 押金 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(DiscountPercentage))
            {
                Utils.Utils.Alert("很抱歉!您输入的 打折比例 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(Price))
            {
                Utils.Utils.Alert("很抱歉!您输入的 实际单价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(InNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 宾客人数 非数字型1234567890格式!");
            }

            else
            {

                Ralnevik_RoomInInfo inifo = new Ralnevik_RoomInInfo();
                
                    inifo.AccountNumber = AccountNumber;
                    inifo.RoomCode = RoomCode;
                    inifo.RoomType = RoomType;
                    inifo.RoomPrice = Convert.ToSingle(RoomPrice);
                    inifo.InDay = Convert.ToInt32(InDay);
                    // Arrival and leave times both start as now; all amounts start at 0 and the
                    // state is "正在消费".
                    inifo.InTime = DateTime.Now;
                    inifo.LeaveTime = DateTime.Now;
                    inifo.Deposit = Convert.ToSingle(Deposit);
                    inifo.IsHour = IsHour;
                    inifo.DiscountPercentage = Convert.ToSingle(DiscountPercentage);
                    inifo.Number  = 0;
                    inifo.Price = Convert.ToSingle(Price);
                    inifo.InNumber = Convert.ToInt32(InNumber);
                    inifo.PayType = PayType;
                    inifo.IsDayPrompt = IsDayPrompt;
                    inifo.IsSecret = IsSecret;
                    inifo.IsPrint = IsPrint;
                    inifo.GuestType = GuestType;
                    inifo.GuestName = GuestName;
                    inifo.GuestSex = GuestSex;
                    inifo.IDCardType = IDCardType;
                    inifo.IDCardNo = IDCardNo;
                    inifo.Tel = Tel;
                    inifo.GuestFrom = GuestFrom;
                    inifo.GuestCompany = GuestCompany;
                    inifo.Address = Address;
                    inifo.Remark = Remark;
                    inifo.Other = Other;
                    inifo.IsCard = IsCard;
                    inifo.IsFree = IsFree;
                    inifo.IsBack = IsBack;
                    inifo.IsRefund = IsRefund;
                    inifo.IsInvoice = IsInvoice;
                    inifo.ReceivableAmount = 0;
                    inifo.ActualAmount = 0;
                    inifo.PayAmount = 0;
                    inifo.State = State;
                    inifo.UserName = UserName;
                    inifo.AddDate = DateTime.Now;

                    //判断是否登记入住在这儿完成
                    int OrderID = int.Parse(ViewState["OrderID"].ToString());
                    bool  flag = obj.Insert(inifo,OrderID);
                    if (flag)
                    {
                        // On success, the dialog is closed through uiWindow_Close with "btnBind"
                        // and "KD=" plus the value of inifo.ID after Insert.
                        Utils.Utils.uiWindow_Close("btnBind","KD="+inifo.ID);
                    }
                    else
                    {
                        Utils.Utils.Alert("登记入住失败!");
                    }

            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the dialog without saving and names the same btnBind target as a successful
            // insert.
            Utils.Utils.uiWindow_Close("btnBind");
        }

        /// <summary>
        /// Rule 1 is reloaded on each toggle. Any discount or price the user typed is overwritten
        /// by the rule's discount applied to the newly chosen base price.
        /// </summary>
        protected void chkIsHour_CheckedChanged(object sender, EventArgs e)
        {
            //取计费规则
            Ralnevik_billingConfigInfo rule = config.GetOfObject(1);//默认

            //单价
            float Price = 0;
            // Hourly stays fix the day count at 0 and block the daily reminder. Both branches also
            // clear chkIsDayPrompt, so it must be ticked again after every toggle.
            if (chkIsHour.Checked)
            {
                txtInDay.Text = "0";
                txtInDay.Enabled = false;
                // Reads the ViewState written by bind; this handler only works after bind has run
                // on the first load.
                Price = float.Parse(ViewState["HourPrice"].ToString());

                chkIsDayPrompt.Checked = false;
                chkIsDayPrompt.Enabled = false;

            }
            else
            {
                txtInDay.Text = "1";
                txtInDay.Enabled = true;
                Price = float.Parse(ViewState["Price"].ToString());

                chkIsDayPrompt.Checked = false;
                chkIsDayPrompt.Enabled = true;
            }

            //显示单价
            txtRoomPrice.Text = Price.ToString("0.0");

            txtDiscountPercentage.Text =
            rule.IsFull ? rule.FullDiscount.ToString("0.0") : "1";

            // E.g. an hour price of 50 with FullDiscount 0.9 shows "45.0"; without IsFull it shows
            // "50.0" and the discount is "1".
            txtPrice.Text = (rule.IsFull ? rule.FullDiscount * Price : Price).ToString("0.0");

        }
        /// <summary>
        /// Recomputes the price from the read-only room price. A discount above 1 is clamped to 1;
        /// values of 1 or below are used as typed. E.g. 0.75 × 200.0 gives "150.0", and 1.5 becomes
        /// 1 and gives "200.0".
        /// </summary>
        protected void txtDiscountPercentage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double  m = Convert.ToDouble(txtDiscountPercentage.Text);
                if (m > 1) 
                {
                    txtDiscountPercentage.Text = "1";

                    m = 1;
                }

              txtPrice.Text = (m * Convert.ToDouble(txtRoomPrice.Text)).ToString("0.0");
            }
            catch (Exception)
            {
                // Text that is not a number resets the discount to 1 and copies the room price as
                // the price.
                txtDiscountPercentage.Text = "1";
                txtPrice.Text = txtRoomPrice.Text;
            }

        }
    }
}
