/*
 * Add and edit form for one Ralnevik_ChangeUser record, opened from its list page. On the first
 * request, reqParam chooses the mode. With a query string, it loads the record by integer ID,
 * fills every box, keeps the ID in HFID and shows only the update button. Without one, it starts
 * an empty form stamped with the current time and shows only the insert button. On postback, each
 * save handler checks the trimmed inputs and stops at the first bad one. Otherwise it passes a
 * model to obj, and on success clicks btnSearch on the opening page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VelbeTix.Common;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_Operate : DAL.PageHelper.BasePage
    {
        /// <summary>
        /// Each request gets a new page object, so this instance is not shared between requests.
        /// </summary>
        DALRalnevik_ChangeUser obj = new DALRalnevik_ChangeUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback keeps the values the user typed
            // instead of reloading the record.
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        private void InitDropList()
        {
            
        }



        /// <summary>
        /// 初始化表单值
        /// </summary>
        private void reqParam()
        {
            // Any query string counts, so ?x=1 without an ID also takes this branch and ends on
            // the bad-parameter page.
            if (Utils.Utils.IsRequestStr())//非回传 Update
            {
                // Read through Request, which also finds a form or cookie value named ID.
                string ID = Utils.Utils.Request("ID");
                bool IsRedirect = true;
                // Missing or non-integer IDs such as "" or "abc" skip the lookup.
                if (!Utils.Utils.IsInteger(ID)) IsRedirect = false;
                if (IsRedirect)
                {
                    // A null result is treated below as a missing record.
                    VelbeTix.Model.Ralnevik_ChangeUserInfo dataObj = obj.GetOfObject(Convert.ToInt32(ID));
                    if (dataObj != null)
                    {        
                       
                      

                        txtNowUserName.Text = dataObj.NowUserName;
                        // Uses the same format the save handlers accept through IsDateTime, so an
                        // unchanged field converts back without error.
                        txtNowDate.Text = dataObj.NowDate.ToString("yyyy-MM-dd HH:mm:ss");
                        // Amounts show one decimal place: 12.34 becomes "12.3" and 5 becomes
                        // "5.0".
                        txtNowShouldAmount.Text = dataObj.NowShouldAmount.ToString("0.0");
                        txtNowUpAmount.Text = dataObj.NowUpAmount.ToString("0.0");
                        txtNowDownAmount.Text = dataObj.NowDownAmount.ToString("0.0");
                        // Counts use the default integer format, so 3 shows as "3".
                        txtNowOpenNumber.Text = dataObj.NowOpenNumber.ToString();
                        txtNowCloseNumber.Text = dataObj.NowCloseNumber.ToString();
                        txtNowSumDeposit.Text = dataObj.NowSumDeposit.ToString("0.0");
                        txtNowBackSumDeposit.Text = dataObj.NowBackSumDeposit.ToString("0.0");
                        txtNowBalanceDeposit.Text = dataObj.NowBalanceDeposit.ToString("0.0");
                        txtNowReserveAmount.Text = dataObj.NowReserveAmount.ToString("0.0");
                        txtNowBusinessAmount.Text = dataObj.NowBusinessAmount.ToString("0.0");
                        txtUserName.Text = dataObj.UserName;
                        txtAmount.Text = dataObj.Amount.ToString("0.0");
                        txtNextAmount.Text = dataObj.NextAmount.ToString("0.0");
                        // State is free text and is copied without formatting.
                        txtState.Text = dataObj.State;
                        
                        // The ID travels in this hidden field, so btnUpdate_Click does not depend
                        // on the query string during the postback.
                        HFID.Value = ID;
                        BtnStatus(false);
                    }
                    else
                    {
                        // SendPage ends the response, so the form is never rendered.
                        Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                    }
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!参数不正确!!");
                }
            }
            else//回传 Insert
            {
                // Pre-filled with the current time, in the format the validator reads back.
                txtNowDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                BtnStatus(true);
            }
        }
        /// <summary>
        /// 按钮执行状态
        /// </summary>
        /// <param name="flag"></param>
        private void BtnStatus(bool flag)
        {
            // Exactly one button-and-label pair is visible at any time.
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;

            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }





        /// <summary>
        /// 添加
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            // Every input is trimmed, so " 12 " validates as 12.
            string NowUserName = txtNowUserName.Text.Trim();
            string NowDate = txtNowDate.Text.Trim();
            string NowShouldAmount = txtNowShouldAmount.Text.Trim();
            string NowUpAmount = txtNowUpAmount.Text.Trim();
            string NowDownAmount = txtNowDownAmount.Text.Trim();
            string NowOpenNumber = txtNowOpenNumber.Text.Trim();
            string NowCloseNumber = txtNowCloseNumber.Text.Trim();
            string NowSumDeposit = txtNowSumDeposit.Text.Trim();
            string NowBackSumDeposit = txtNowBackSumDeposit.Text.Trim();
            string NowBalanceDeposit = txtNowBalanceDeposit.Text.Trim();
            string NowReserveAmount = txtNowReserveAmount.Text.Trim();
            string NowBusinessAmount = txtNowBusinessAmount.Text.Trim();
            string UserName = txtUserName.Text.Trim();
            string Amount = txtAmount.Text.Trim();
            string NextAmount = txtNextAmount.Text.Trim();
            string State = txtState.Text.Trim();


            // Checks run in field order and only the first failure is reported. NowUserName,
            // UserName and State are not checked and may be empty.
            if (!Utils.Utils.IsDateTime(NowDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 交班时间 日期格式不正确!");
            }
            else if (!Utils.Utils.IsDouble(NowShouldAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班应交接金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowUpAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 上交财务金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowDownAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 财务下放金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(NowOpenNumber))
            {
                // Counts must be whole numbers, so "3.0" fails IsInteger even though amount fields
                // accept decimals.
                Utils.Utils.Alert("很抱歉!您输入的 本班开房数量 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsInteger(NowCloseNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班结账数量 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDouble(NowSumDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班收取押金总金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBackSumDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班退还押金总金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBalanceDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班当前押金余额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowReserveAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 结账补差金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBusinessAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班结算营业款金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(Amount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 前班转到本班金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NextAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 转到下班金额 非数字型1234567890.0格式!");
            }
            else
            {
                // Each conversion uses the same current culture as its check above, so text that
                // passed the check converts.
                VelbeTix.Model.Ralnevik_ChangeUserInfo model = new VelbeTix.Model.Ralnevik_ChangeUserInfo();
                model.NowUserName = NowUserName;
                model.NowDate = Convert.ToDateTime(NowDate);
                // Convert.ToSingle keeps about seven significant digits; for example, 1234567.89
                // becomes 1234567.875.
                model.NowShouldAmount = Convert.ToSingle(NowShouldAmount);
                model.NowUpAmount = Convert.ToSingle(NowUpAmount);
                model.NowDownAmount = Convert.ToSingle(NowDownAmount);
                model.NowOpenNumber = Convert.ToInt32(NowOpenNumber);
                model.NowCloseNumber = Convert.ToInt32(NowCloseNumber);
                model.NowSumDeposit = Convert.ToSingle(NowSumDeposit);
                model.NowBackSumDeposit = Convert.ToSingle(NowBackSumDeposit);
                model.NowBalanceDeposit = Convert.ToSingle(NowBalanceDeposit);
                model.NowReserveAmount = Convert.ToSingle(NowReserveAmount);
                model.NowBusinessAmount = Convert.ToSingle(NowBusinessAmount);
                model.UserName = UserName;
                model.Amount = Convert.ToSingle(Amount);
                model.NextAmount = Convert.ToSingle(NextAmount);
                model.State = State;
                // Insert reports success as a bool. On failure, the text boxes keep their values
                // for another attempt.
                bool flag = obj.Insert(model);
                if (flag)
                {
                    // The alert key differs from the one uiWindow_Close uses, so both scripts run:
                    // the message first, then the click on the opener's btnSearch.
                    Utils.Utils.Alert("添加成功!");
                    // Clicks btnSearch on the opening page. If there is no opener, it navigates to
                    // Ralnevik_ChangeUser_Manage.aspx in the same folder.
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    // Shown when obj.Insert returns false; the window stays open.
                    Utils.Utils.Alert("很抱歉!添加失败!");
                }
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string NowUserName = txtNowUserName.Text.Trim();
            string NowDate = txtNowDate.Text.Trim();
            string NowShouldAmount = txtNowShouldAmount.Text.Trim();
            string NowUpAmount = txtNowUpAmount.Text.Trim();
            string NowDownAmount = txtNowDownAmount.Text.Trim();
            string NowOpenNumber = txtNowOpenNumber.Text.Trim();
            string NowCloseNumber = txtNowCloseNumber.Text.Trim();
            string NowSumDeposit = txtNowSumDeposit.Text.Trim();
            string NowBackSumDeposit = txtNowBackSumDeposit.Text.Trim();
            string NowBalanceDeposit = txtNowBalanceDeposit.Text.Trim();
            string NowReserveAmount = txtNowReserveAmount.Text.Trim();
            string NowBusinessAmount = txtNowBusinessAmount.Text.Trim();
            string UserName = txtUserName.Text.Trim();
            string Amount = txtAmount.Text.Trim();
            string NextAmount = txtNextAmount.Text.Trim();
            string State = txtState.Text.Trim();
            // The ID comes from the hidden field set by reqParam, not from the query string.
            string ID = HFID.Value;

            // Empty IDs and non-integer IDs each get their own message.
            if (!Utils.Utils.HasValue(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
            }
            else if (!Utils.Utils.IsInteger(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
            }
            else if (!Utils.Utils.IsDateTime(NowDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 交班时间 日期格式不正确!");
            }
            else if (!Utils.Utils.IsDouble(NowShouldAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班应交接金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowUpAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 上交财务金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowDownAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 财务下放金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(NowOpenNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班开房数量 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsInteger(NowCloseNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班结账数量 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDouble(NowSumDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班收取押金总金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBackSumDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班退还押金总金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBalanceDeposit))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班当前押金余额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowReserveAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 结账补差金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NowBusinessAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 本班结算营业款金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(Amount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 前班转到本班金额 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(NextAmount))
            {
                Utils.Utils.Alert("很抱歉!您输入的 转到下班金额 非数字型1234567890.0格式!");
            }
            else
            {
                VelbeTix.Model.Ralnevik_ChangeUserInfo model = new VelbeTix.Model.Ralnevik_ChangeUserInfo();
                model.NowUserName = NowUserName;
                model.NowDate = Convert.ToDateTime(NowDate);
                model.NowShouldAmount = Convert.ToSingle(NowShouldAmount);
                model.NowUpAmount = Convert.ToSingle(NowUpAmount);
                model.NowDownAmount = Convert.ToSingle(NowDownAmount);
                model.NowOpenNumber = Convert.ToInt32(NowOpenNumber);
                model.NowCloseNumber = Convert.ToInt32(NowCloseNumber);
                model.NowSumDeposit = Convert.ToSingle(NowSumDeposit);
                model.NowBackSumDeposit = Convert.ToSingle(NowBackSumDeposit);
                model.NowBalanceDeposit = Convert.ToSingle(NowBalanceDeposit);
                model.NowReserveAmount = Convert.ToSingle(NowReserveAmount);
                model.NowBusinessAmount = Convert.ToSingle(NowBusinessAmount);
                model.UserName = UserName;
                model.Amount = Convert.ToSingle(Amount);
                model.NextAmount = Convert.ToSingle(NextAmount);
                model.State = State;
                // The only model field set here that is not set on insert.
                model.ID = Convert.ToInt32(ID);
                // A false result leaves the form unchanged and shows a failure alert.
                bool flag = obj.Update(model);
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
        }


        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Passes no value, so the opener receives "" in uiWindowValue. With no opener, the
            // page navigates to Ralnevik_ChangeUser_Manage.aspx.
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
