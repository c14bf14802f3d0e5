/*
 * Serves one form for both creating and editing a single record. On first load, reqParam picks the
 * mode: a valid integer ID loads that record into every control, stores the ID in HFID and shows
 * only the update button. Without request data, it stamps the current time into the date box and
 * shows only the add button. The insert and update handlers read every control back, validate
 * numeric and date fields one at a time, build a record and hand it to the data object. The update
 * key comes from HFID, so the edit-mode load must have run first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.Common;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.Utils;
using VelbeTix.Web.Controls;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomIn_Operate : VelbeTix.DAL.PageHelper.BasePage
    {
        /// <summary>
        /// Data object for this page instance, used to read one record on load and to insert or
        /// update on postback.
        /// </summary>
        private VelbeTix.DAL.DALRalnevik_RoomIn obj = new VelbeTix.DAL.DALRalnevik_RoomIn();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Mode and field values are set only on the first request; on postbacks the controls
            // keep what the user typed, and HFID keeps the loaded ID.
            if (!IsPostBack)
            {
                DAL.Safe.InitOperate();
                reqParam();
            }
        }

        private void InitDropList()
        {

        }

        #region 前台请求
        private void reqParam()
        {
            // Takes the edit path when the request carries data; otherwise the else branch
            // prepares an empty form for a new record.
            if (Utils.Utils.IsRequestStr())
            {
                string req_ID = Utils.Utils.Request("ID");
                bool flag = true;
                // Any ID that fails IsInteger sends the error page without touching the database.
                if (!Utils.Utils.IsInteger(req_ID)) flag = false;

                if (flag)
                {
                    // GetOfObject returning null sends the not-found page instead of showing an
                    // empty form.
                    Ralnevik_RoomInInfo info = obj.GetOfObject(Convert.ToInt32(req_ID));
                    if (info != null)
                    {
                        txtAccountNumber.Text = info.AccountNumber;
                        txtRoomCode.Text = info.RoomCode;
                        txtRoomType.Text = info.RoomType;
                        // Amounts are shown with one decimal place, so 98 displays as "98.0" and
                        // 7.56 as "7.6"; the save handlers parse them back with Convert.ToSingle.
                        txtRoomPrice.Text = info.RoomPrice.ToString("0.0");
                        txtInDay.Text = info.InDay.ToString();
                        // Date-times are written as four-digit year, month and day followed by
                        // 24-hour time with seconds, a text form that Convert.ToDateTime in the
                        // save handlers reads back.
                        txtInTime.Text = info.InTime.ToString("yyyy-MM-dd HH:mm:ss");
                        txtLeaveTime.Text = info.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss");
                        txtDeposit.Text = info.Deposit.ToString("0.0");
                        chkIsHour.Checked = info.IsHour;
                        txtDiscountPercentage.Text = info.DiscountPercentage.ToString("0.0");
                        txtNumber.Text = info.Number.ToString("0.0");
                        txtPrice.Text = info.Price.ToString("0.0");
                        txtInNumber.Text = info.InNumber.ToString();
                        // txtPayType, txtGuestSex, txtIDCardType and txtState are drop-down lists,
                        // so setting Text selects the item with that value; a stored value not
                        // among the items makes the assignment throw.
                        txtPayType.Text = info.PayType;
                        chkIsDayPrompt.Checked = info.IsDayPrompt;
                        chkIsSecret.Checked = info.IsSecret;
                        chkIsPrint.Checked = info.IsPrint;
                        txtGuestType.Text = info.GuestType;
                        txtGuestName.Text = info.GuestName;
                        txtGuestSex.Text = info.GuestSex;
                        txtIDCardType.Text = info.IDCardType;
                        txtIDCardNo.Text = info.IDCardNo;
                        txtTel.Text = info.Tel;
                        txtGuestFrom.Text = info.GuestFrom;
                        txtGuestCompany.Text = info.GuestCompany;
                        txtAddress.Text = info.Address;
                        txtRemark.Text = info.Remark;
                        txtOther.Text = info.Other;
                        chkIsCard.Checked = info.IsCard;
                        chkIsFree.Checked = info.IsFree;
                        chkIsBack.Checked = info.IsBack;
                        chkIsRefund.Checked = info.IsRefund;
                        chkIsInvoice.Checked = info.IsInvoice;
                        txtReceivableAmount.Text = info.ReceivableAmount.ToString("0.0");
                        txtActualAmount.Text = info.ActualAmount.ToString("0.0");
                        txtPayAmount.Text = info.PayAmount.ToString("0.0");
                        txtState.Text = info.State;
                        txtUserName.Text = info.UserName;
                        txtAddDate.Text = info.AddDate.ToString("yyyy-MM-dd HH:mm:ss");

                        // Keeps the loaded ID in the hidden field so btnUpdate_Click can rebuild
                        // the key on postback; BtnStatus(false) then switches the form into update
                        // mode.
                        HFID.Value = req_ID;
                        BtnStatus(false);
                        return;
                    }
                    else
                    {
                        Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                        return;
                    }
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!参数不正确!!");
                    return;
                }
            }
            else
            {
                // For a new record, only the operation date gets a default, the current server
                // time; every other control keeps its markup value.
                txtAddDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                BtnStatus(true);
                return;
            }
        }
        #endregion

        /// <summary>
        /// true shows the add button and its label and hides the update pair; false does the
        /// reverse, so exactly one save action is on screen.
        /// </summary>
        private void BtnStatus(bool flag)
        {
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;
            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }

        #region 保存数据
        protected void btnInsert_Click(object sender, EventArgs e)
        {

            // Values are trimmed first, so surrounding spaces neither fail a numeric check nor end
            // up in stored text.
            string txtAccountNumber_T = txtAccountNumber.Text.Trim();
            string txtRoomCode_T = txtRoomCode.Text.Trim();
            string txtRoomType_T = txtRoomType.Text.Trim();
            string txtRoomPrice_T = txtRoomPrice.Text.Trim();
            string txtInDay_T = txtInDay.Text.Trim();
            string txtInTime_T = txtInTime.Text.Trim();
            string txtLeaveTime_T = txtLeaveTime.Text.Trim();
            string txtDeposit_T = txtDeposit.Text.Trim();
            bool chkIsHour_T = chkIsHour.Checked;
            string txtDiscountPercentage_T = txtDiscountPercentage.Text.Trim();
            string txtNumber_T = txtNumber.Text.Trim();
            string txtPrice_T = txtPrice.Text.Trim();
            string txtInNumber_T = txtInNumber.Text.Trim();
            string txtPayType_T = txtPayType.Text.Trim();
            bool chkIsDayPrompt_T = chkIsDayPrompt.Checked;
            bool chkIsSecret_T = chkIsSecret.Checked;
            bool chkIsPrint_T = chkIsPrint.Checked;
            string txtGuestType_T = txtGuestType.Text.Trim();
            string txtGuestName_T = txtGuestName.Text.Trim();
            string txtGuestSex_T = txtGuestSex.Text.Trim();
            string txtIDCardType_T = txtIDCardType.Text.Trim();
            string txtIDCardNo_T = txtIDCardNo.Text.Trim();
            string txtTel_T = txtTel.Text.Trim();
            string txtGuestFrom_T = txtGuestFrom.Text.Trim();
            string txtGuestCompany_T = txtGuestCompany.Text.Trim();
            string txtAddress_T = txtAddress.Text.Trim();
            string txtRemark_T = txtRemark.Text.Trim();
            string txtOther_T = txtOther.Text.Trim();
            bool chkIsCard_T = chkIsCard.Checked;
            bool chkIsFree_T = chkIsFree.Checked;
            bool chkIsBack_T = chkIsBack.Checked;
            bool chkIsRefund_T = chkIsRefund.Checked;
            bool chkIsInvoice_T = chkIsInvoice.Checked;
            string txtReceivableAmount_T = txtReceivableAmount.Text.Trim();
            string txtActualAmount_T = txtActualAmount.Text.Trim();
            string txtPayAmount_T = txtPayAmount.Text.Trim();
            string txtState_T = txtState.Text.Trim();
            string txtUserName_T = txtUserName.Text.Trim();
            string txtAddDate_T = txtAddDate.Text.Trim();




            // Checks run in a fixed order, and the first failure alerts and returns. With a bad
            // room price and a bad deposit, only the price is reported, and nothing is saved.
            if (!Utils.Utils.IsDouble(txtRoomPrice_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预设单价 非数字型1234567890.0格式!"); return;
            }
            // The stay length passes through IsDouble and is stored as a single, so a fractional
            // value such as 1.5 is accepted.
            if (!Utils.Utils.IsDouble(txtInDay_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预住天数 非数字型1234567890格式!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtInTime_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 抵店时间 日期格式不正确!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtLeaveTime_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 离店时间 日期格式不正确!"); return;
            }
            if (!Utils.Utils.IsDouble(txtDeposit_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 押金 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtDiscountPercentage_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 打折比例 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtNumber_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 消费数量 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtPrice_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 实际单价 非数字型1234567890.0格式!"); return;
            }
            // Guest count is the only numeric field checked with IsInteger and converted with
            // Convert.ToInt32.
            if (!Utils.Utils.IsInteger(txtInNumber_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 宾客人数 非数字型1234567890格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtReceivableAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 应收金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtActualAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 实收金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtPayAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 支付金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtAddDate_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!"); return;
            }


            // The conversions below rely on every check above having passed. Each amount becomes a
            // float, so "128.5" is stored exactly, while longer decimals are rounded to single
            // precision.
            Ralnevik_RoomInInfo info = new Ralnevik_RoomInInfo();
            info.AccountNumber = txtAccountNumber_T;
            info.RoomCode = txtRoomCode_T;
            info.RoomType = txtRoomType_T;
            info.RoomPrice = Convert.ToSingle(txtRoomPrice_T);
            info.InDay = Convert.ToSingle(txtInDay_T);
            info.InTime = Convert.ToDateTime(txtInTime_T);
            info.LeaveTime = Convert.ToDateTime(txtLeaveTime_T);
            info.Deposit = Convert.ToSingle(txtDeposit_T);
            info.IsHour = chkIsHour_T;
            info.DiscountPercentage = Convert.ToSingle(txtDiscountPercentage_T);
            info.Number = Convert.ToSingle(txtNumber_T);
            info.Price = Convert.ToSingle(txtPrice_T);
            info.InNumber = Convert.ToInt32(txtInNumber_T);
            info.PayType = txtPayType_T;
            info.IsDayPrompt = chkIsDayPrompt_T;
            info.IsSecret = chkIsSecret_T;
            info.IsPrint = chkIsPrint_T;
            info.GuestType = txtGuestType_T;
            info.GuestName = txtGuestName_T;
            info.GuestSex = txtGuestSex_T;
            info.IDCardType = txtIDCardType_T;
            info.IDCardNo = txtIDCardNo_T;
            info.Tel = txtTel_T;
            info.GuestFrom = txtGuestFrom_T;
            info.GuestCompany = txtGuestCompany_T;
            info.Address = txtAddress_T;
            info.Remark = txtRemark_T;
            info.Other = txtOther_T;
            info.IsCard = chkIsCard_T;
            info.IsFree = chkIsFree_T;
            info.IsBack = chkIsBack_T;
            info.IsRefund = chkIsRefund_T;
            info.IsInvoice = chkIsInvoice_T;
            info.ReceivableAmount = Convert.ToSingle(txtReceivableAmount_T);
            info.ActualAmount = Convert.ToSingle(txtActualAmount_T);
            info.PayAmount = Convert.ToSingle(txtPayAmount_T);
            info.State = txtState_T;
            info.UserName = txtUserName_T;
            info.AddDate = Convert.ToDateTime(txtAddDate_T);

            // Insert reports success as a bool. On success, the alert is followed by
            // uiWindow_Close with "btnSearch", the same call btnClose_Click makes; on failure, the
            // form stays open with the user's input.
            bool flag = obj.Insert(info, 0);
            if (flag)
            {
                Utils.Utils.Alert("添加成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!添加失败!");
            }

        }
        /// <summary>
        /// Repeats btnInsert_Click's reading, validation and conversion, plus the record key, so
        /// changes to the field list or check order must be made in both handlers.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {

            string txtAccountNumber_T = txtAccountNumber.Text.Trim();
            string txtRoomCode_T = txtRoomCode.Text.Trim();
            string txtRoomType_T = txtRoomType.Text.Trim();
            string txtRoomPrice_T = txtRoomPrice.Text.Trim();
            string txtInDay_T = txtInDay.Text.Trim();
            string txtInTime_T = txtInTime.Text.Trim();
            string txtLeaveTime_T = txtLeaveTime.Text.Trim();
            string txtDeposit_T = txtDeposit.Text.Trim();
            bool chkIsHour_T = chkIsHour.Checked;
            string txtDiscountPercentage_T = txtDiscountPercentage.Text.Trim();
            string txtNumber_T = txtNumber.Text.Trim();
            string txtPrice_T = txtPrice.Text.Trim();
            string txtInNumber_T = txtInNumber.Text.Trim();
            string txtPayType_T = txtPayType.Text.Trim();
            bool chkIsDayPrompt_T = chkIsDayPrompt.Checked;
            bool chkIsSecret_T = chkIsSecret.Checked;
            bool chkIsPrint_T = chkIsPrint.Checked;
            string txtGuestType_T = txtGuestType.Text.Trim();
            string txtGuestName_T = txtGuestName.Text.Trim();
            string txtGuestSex_T = txtGuestSex.Text.Trim();
            string txtIDCardType_T = txtIDCardType.Text.Trim();
            string txtIDCardNo_T = txtIDCardNo.Text.Trim();
            string txtTel_T = txtTel.Text.Trim();
            string txtGuestFrom_T = txtGuestFrom.Text.Trim();
            string txtGuestCompany_T = txtGuestCompany.Text.Trim();
            string txtAddress_T = txtAddress.Text.Trim();
            string txtRemark_T = txtRemark.Text.Trim();
            string txtOther_T = txtOther.Text.Trim();
            bool chkIsCard_T = chkIsCard.Checked;
            bool chkIsFree_T = chkIsFree.Checked;
            bool chkIsBack_T = chkIsBack.Checked;
            bool chkIsRefund_T = chkIsRefund.Checked;
            bool chkIsInvoice_T = chkIsInvoice.Checked;
            string txtReceivableAmount_T = txtReceivableAmount.Text.Trim();
            string txtActualAmount_T = txtActualAmount.Text.Trim();
            string txtPayAmount_T = txtPayAmount.Text.Trim();
            string txtState_T = txtState.Text.Trim();
            string txtUserName_T = txtUserName.Text.Trim();
            string txtAddDate_T = txtAddDate.Text.Trim();

            // The key comes from HFID, which reqParam sets on load, not from the query string. An
            // empty key, as on a form opened for a new record, or a non-integer key stops the
            // update before any field is checked.
            string Req_ID = HFID.Value;
            if (!Utils.Utils.HasValue(Req_ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!"); return;
            }
            if (!Utils.Utils.IsInteger(Req_ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!"); return;
            }
            if (!Utils.Utils.IsDouble(txtRoomPrice_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预设单价 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtInDay_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预住天数 非数字型1234567890格式!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtInTime_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 抵店时间 日期格式不正确!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtLeaveTime_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 离店时间 日期格式不正确!"); return;
            }
            if (!Utils.Utils.IsDouble(txtDeposit_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 押金 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtDiscountPercentage_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 打折比例 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtNumber_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 消费数量 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtPrice_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 实际单价 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsInteger(txtInNumber_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 宾客人数 非数字型1234567890格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtReceivableAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 应收金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtActualAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 实收金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDouble(txtPayAmount_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 支付金额 非数字型1234567890.0格式!"); return;
            }
            if (!Utils.Utils.IsDateTime(txtAddDate_T))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!"); return;
            }


            Ralnevik_RoomInInfo info = new Ralnevik_RoomInInfo();
            info.AccountNumber = txtAccountNumber_T;
            info.RoomCode = txtRoomCode_T;
            info.RoomType = txtRoomType_T;
            info.RoomPrice = Convert.ToSingle(txtRoomPrice_T);
            info.InDay = Convert.ToSingle(txtInDay_T);
            info.InTime = Convert.ToDateTime(txtInTime_T);
            info.LeaveTime = Convert.ToDateTime(txtLeaveTime_T);
            info.Deposit = Convert.ToSingle(txtDeposit_T);
            info.IsHour = chkIsHour_T;
            info.DiscountPercentage = Convert.ToSingle(txtDiscountPercentage_T);
            info.Number = Convert.ToSingle(txtNumber_T);
            info.Price = Convert.ToSingle(txtPrice_T);
            info.InNumber = Convert.ToInt32(txtInNumber_T);
            info.PayType = txtPayType_T;
            info.IsDayPrompt = chkIsDayPrompt_T;
            info.IsSecret = chkIsSecret_T;
            info.IsPrint = chkIsPrint_T;
            info.GuestType = txtGuestType_T;
            info.GuestName = txtGuestName_T;
            info.GuestSex = txtGuestSex_T;
            info.IDCardType = txtIDCardType_T;
            info.IDCardNo = txtIDCardNo_T;
            info.Tel = txtTel_T;
            info.GuestFrom = txtGuestFrom_T;
            info.GuestCompany = txtGuestCompany_T;
            info.Address = txtAddress_T;
            info.Remark = txtRemark_T;
            info.Other = txtOther_T;
            info.IsCard = chkIsCard_T;
            info.IsFree = chkIsFree_T;
            info.IsBack = chkIsBack_T;
            info.IsRefund = chkIsRefund_T;
            info.IsInvoice = chkIsInvoice_T;
            info.ReceivableAmount = Convert.ToSingle(txtReceivableAmount_T);
            info.ActualAmount = Convert.ToSingle(txtActualAmount_T);
            info.PayAmount = Convert.ToSingle(txtPayAmount_T);
            info.State = txtState_T;
            info.UserName = txtUserName_T;
            info.AddDate = Convert.ToDateTime(txtAddDate_T);
            // Setting ID is the only difference from the record btnInsert_Click builds; it ties
            // these values to the loaded record.
            info.ID = Convert.ToInt32(Req_ID);
            bool flag = obj.Update(info);
            if (flag)
            {
                Utils.Utils.Alert("修改成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!修改失败!");
            }
        }
        #endregion

        /// <summary>
        /// Closes the dialog without saving, using the same call the save handlers make after
        /// success.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
