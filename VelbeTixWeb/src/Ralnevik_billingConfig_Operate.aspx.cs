/*
 * Edits the billing settings record with ID 1. On the first request reqParam loads that record
 * into the form, stores its ID in HFID and shows the update buttons, or sends a message page when
 * the record is missing. The save handlers read every control and check the numeric fields in a
 * fixed order, stopping at the first bad one with an alert, before they build a
 * Ralnevik_billingConfigInfo and insert or update it. The TextChanged handlers clamp numeric boxes
 * to ranges and put a default into any box that fails to convert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using VelbeTix.Model;
using VelbeTix.DAL;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    /// <summary>
    /// 计费设置 - 添加/修改
    /// </summary>
	public partial class Ralnevik_billingConfig_Operate : DAL.PageHelper.BasePage
    {
        /// <summary>
        /// Data object used to load, insert and update the settings record.
        /// </summary>
        private DALRalnevik_billingConfig obj = new DALRalnevik_billingConfig();
        /// <summary>
        /// 页面初始化加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
				// Runs only on the first request, before the form is filled.
				Safe.InitManage();
				reqParam();
            }
        }

        #region 初始化
        /// <summary>
        /// 初始化下拉列表。
        /// </summary>
        private void InitDropList()
        {
        }
        /// <summary>
        /// 接收并验证传递过来的参数。
        /// </summary>
        private void reqParam()
        {
			// The ID is fixed, so the integer check below passes and the record with ID 1 is the
			// one always loaded.
			string ID = "1";
			
			bool req = true;
			
			if (!Utils.Utils.IsInteger(ID)) req = false;
			
			if (req)
			{
                Ralnevik_billingConfigInfo model = obj.GetOfObject(Convert.ToInt32(ID));
                if (model != null)
                {
					chkIsFull.Checked = model.IsFull;
					// Shows one decimal place: a stored 0.8 appears as 0.8 and a stored 1 as 1.0.
					txtFullDiscount.Text = model.FullDiscount.ToString("0.0");
					// The discount box can be edited only while the full-discount option is
					// ticked; chkIsFull_CheckedChanged keeps the two in step after that.
					txtFullDiscount.Enabled = chkIsFull.Checked;
					chkIsEditDiscount_Price.Checked = model.IsEditDiscount_Price;
					txtDay_StartTime.Text = model.Day_StartTime;
					txtDay_QuitTime_1.Text = model.Day_QuitTime_1;
					txtDay_QuitTime_2.Text = model.Day_QuitTime_2;
					txtDay_AllowMinute.Text = model.Day_AllowMinute.ToString();
					chkIsDay_Discontent.Checked = model.IsDay_Discontent;
					txtBillingOpen.Text = model.BillingOpen.ToString();
					txtHour_Minimum.Text = model.Hour_Minimum.ToString();
					txtHour_than_1.Text = model.Hour_than_1.ToString();
					txtHour_than_2.Text = model.Hour_than_2.ToString();
					txtHour_MaxTofullDay.Text = model.Hour_MaxTofullDay.ToString();
					txtHour_TimeTofullDay.Text = model.Hour_TimeTofullDay;
					chkIsHourChangeTofullDayDiscount.Checked = model.IsHourChangeTofullDayDiscount;
					chkIsHourCycle.Checked = model.IsHourCycle;
					// btnUpdate reads the ID back from this hidden field.
					HFID.Value = ID;
                    
					// A loaded record means edit mode: the update button and label are shown and
					// the insert ones hidden.
					BtnStatus(false);
                }
                else
                {
                    VelbeTix.Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                }
			}
			else
			{
				VelbeTix.Utils.Utils.SendPage("提示", "很抱歉!参数不正确!!");
			}
        }
        /// <summary>
        /// 根据操作状态，显示相应的按钮。
        /// </summary>
        /// <param name="flag">状态。</param>
        private void BtnStatus(bool flag)
        {
            // true shows the insert button and label and hides the update ones; false does the
            // reverse.
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;
            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 添加按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
			// Text fields are trimmed. The start time, both quit times and Hour_TimeTofullDay are
			// stored as typed, with no format check.
			bool IsFull = chkIsFull.Checked;
			string FullDiscount = txtFullDiscount.Text.Trim();
			bool IsEditDiscount_Price = chkIsEditDiscount_Price.Checked;
			string Day_StartTime = txtDay_StartTime.Text.Trim();
			string Day_QuitTime_1 = txtDay_QuitTime_1.Text.Trim();
			string Day_QuitTime_2 = txtDay_QuitTime_2.Text.Trim();
			string Day_AllowMinute = txtDay_AllowMinute.Text.Trim();
			bool IsDay_Discontent = chkIsDay_Discontent.Checked;
			string BillingOpen = txtBillingOpen.Text.Trim();
			string Hour_Minimum = txtHour_Minimum.Text.Trim();
			string Hour_than_1 = txtHour_than_1.Text.Trim();
			string Hour_than_2 = txtHour_than_2.Text.Trim();
			string Hour_MaxTofullDay = txtHour_MaxTofullDay.Text.Trim();
			string Hour_TimeTofullDay = txtHour_TimeTofullDay.Text.Trim();
			bool IsHourChangeTofullDayDiscount = chkIsHourChangeTofullDayDiscount.Checked;
			bool IsHourCycle = chkIsHourCycle.Checked;
			
        	
			// Checks run from top to bottom and only the first failing field is reported. With a
			// bad discount and a bad BillingOpen, for example, only the discount alert shows, and
			// nothing is saved until every check passes.
			if (!Utils.Utils.IsDouble(FullDiscount)) {
				Utils.Utils.Alert("很抱歉!您输入的 打折比率(?) 非数字型1234567890.0格式!");
            }
			else if (!Utils.Utils.IsInteger(Day_AllowMinute)) {
				Utils.Utils.Alert("很抱歉!您输入的 以上时限可以宽限(?)分钟 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(BillingOpen)) {
				Utils.Utils.Alert("很抱歉!您输入的 开房后(?)分钟开始计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_Minimum)) {
				Utils.Utils.Alert("很抱歉!您输入的 最少按(?)小时计费，小于这个时间的按此时间计算 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_than_1)) {
				Utils.Utils.Alert("很抱歉!您输入的 若不足一小时但超过(?)分钟的部分按1小时计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_than_2)) {
				Utils.Utils.Alert("很抱歉!您输入的 不足上面分钟数但超过(?)分钟的按半小时计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_MaxTofullDay)) {
				Utils.Utils.Alert("很抱歉!您输入的 钟点房超出(?)小时自动转全天房，并按全天房计费 非数字型1234567890格式!");
			}
            else
            {
                VelbeTix.Model.Ralnevik_billingConfigInfo model = new VelbeTix.Model.Ralnevik_billingConfigInfo();
				
				model.IsFull = IsFull;
				// Each string converted here has passed its IsDouble or IsInteger check above; the
				// flags are copied straight from the checkboxes.
				model.FullDiscount = Convert.ToSingle(FullDiscount);
				model.IsEditDiscount_Price = IsEditDiscount_Price;
				model.Day_StartTime = Day_StartTime;
				model.Day_QuitTime_1 = Day_QuitTime_1;
				model.Day_QuitTime_2 = Day_QuitTime_2;
				model.Day_AllowMinute = Convert.ToInt32(Day_AllowMinute);
				model.IsDay_Discontent = IsDay_Discontent;
				model.BillingOpen = Convert.ToInt32(BillingOpen);
				model.Hour_Minimum = Convert.ToInt32(Hour_Minimum);
				model.Hour_than_1 = Convert.ToInt32(Hour_than_1);
				model.Hour_than_2 = Convert.ToInt32(Hour_than_2);
				model.Hour_MaxTofullDay = Convert.ToInt32(Hour_MaxTofullDay);
				model.Hour_TimeTofullDay = Hour_TimeTofullDay;
				model.IsHourChangeTofullDayDiscount = IsHourChangeTofullDayDiscount;
				model.IsHourCycle = IsHourCycle;
				
                // On success the dialog closes with "btnSearch"; on failure it stays open so the
                // values can be corrected.
                bool flag = obj.Insert(model);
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
        }
        /// <summary>
        /// 修改按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
			// Reads the same controls in the same order as btnInsert, so both handlers must change
			// together when a setting is added.
			bool IsFull = chkIsFull.Checked;
			string FullDiscount = txtFullDiscount.Text.Trim();
			bool IsEditDiscount_Price = chkIsEditDiscount_Price.Checked;
			string Day_StartTime = txtDay_StartTime.Text.Trim();
			string Day_QuitTime_1 = txtDay_QuitTime_1.Text.Trim();
			string Day_QuitTime_2 = txtDay_QuitTime_2.Text.Trim();
			string Day_AllowMinute = txtDay_AllowMinute.Text.Trim();
			bool IsDay_Discontent = chkIsDay_Discontent.Checked;
			string BillingOpen = txtBillingOpen.Text.Trim();
			string Hour_Minimum = txtHour_Minimum.Text.Trim();
			string Hour_than_1 = txtHour_than_1.Text.Trim();
			string Hour_than_2 = txtHour_than_2.Text.Trim();
			string Hour_MaxTofullDay = txtHour_MaxTofullDay.Text.Trim();
			string Hour_TimeTofullDay = txtHour_TimeTofullDay.Text.Trim();
			bool IsHourChangeTofullDayDiscount = chkIsHourChangeTofullDayDiscount.Checked;
			bool IsHourCycle = chkIsHourCycle.Checked;
			
			// The ID comes from the hidden field that reqParam fills, so its presence and format
			// are checked before the field checks.
			string ID = HFID.Value;
			
			if (!Utils.Utils.HasValue(ID)) {
				Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
            }
			else if (!Utils.Utils.IsInteger(ID)) {
				Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
            }
			else if (!Utils.Utils.IsDouble(FullDiscount)) {
				Utils.Utils.Alert("很抱歉!您输入的 打折比率(?) 非数字型1234567890.0格式!");
            }
			else if (!Utils.Utils.IsInteger(Day_AllowMinute)) {
				Utils.Utils.Alert("很抱歉!您输入的 以上时限可以宽限(?)分钟 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(BillingOpen)) {
				Utils.Utils.Alert("很抱歉!您输入的 开房后(?)分钟开始计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_Minimum)) {
				Utils.Utils.Alert("很抱歉!您输入的 最少按(?)小时计费，小于这个时间的按此时间计算 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_than_1)) {
				Utils.Utils.Alert("很抱歉!您输入的 若不足一小时但超过(?)分钟的部分按1小时计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_than_2)) {
				Utils.Utils.Alert("很抱歉!您输入的 不足上面分钟数但超过(?)分钟的按半小时计费 非数字型1234567890格式!");
            }
			else if (!Utils.Utils.IsInteger(Hour_MaxTofullDay)) {
				Utils.Utils.Alert("很抱歉!您输入的 钟点房超出(?)小时自动转全天房，并按全天房计费 非数字型1234567890格式!");
			}
            else
            {
                VelbeTix.Model.Ralnevik_billingConfigInfo model = new VelbeTix.Model.Ralnevik_billingConfigInfo();
				
				model.IsFull = IsFull;
				model.FullDiscount = Convert.ToSingle(FullDiscount);
				model.IsEditDiscount_Price = IsEditDiscount_Price;
				model.Day_StartTime = Day_StartTime;
				model.Day_QuitTime_1 = Day_QuitTime_1;
				model.Day_QuitTime_2 = Day_QuitTime_2;
				model.Day_AllowMinute = Convert.ToInt32(Day_AllowMinute);
				model.IsDay_Discontent = IsDay_Discontent;
				model.BillingOpen = Convert.ToInt32(BillingOpen);
				model.Hour_Minimum = Convert.ToInt32(Hour_Minimum);
				model.Hour_than_1 = Convert.ToInt32(Hour_than_1);
				model.Hour_than_2 = Convert.ToInt32(Hour_than_2);
				model.Hour_MaxTofullDay = Convert.ToInt32(Hour_MaxTofullDay);
				model.Hour_TimeTofullDay = Hour_TimeTofullDay;
				model.IsHourChangeTofullDayDiscount = IsHourChangeTofullDayDiscount;
				model.IsHourCycle = IsHourCycle;
				// The ID selects the record to overwrite; unlike insert, a successful save leaves
				// the dialog open.
				model.ID = Convert.ToInt32(ID);
				
                bool flag = obj.Update(model);
				if (flag)
				{
                    Utils.Utils.Alert("保存成功!");
				}
				else
				{
                    Utils.Utils.Alert("很抱歉!保存失败!");
				}
            }
        }
        /// <summary>
        /// 关闭(取消)按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
        #endregion
        protected void chkIsFull_CheckedChanged(object sender, EventArgs e)
        {
            // Turns the discount box on only while the option is ticked.
            txtFullDiscount.Enabled = chkIsFull.Checked;
        }
        protected void txtFullDiscount_TextChanged(object sender, EventArgs e)
        {
            // Clamps the discount into the range above 0 up to 1: 1.5 becomes 1, 0 or -2 becomes
            // 0.1, 0.85 is kept, and text that cannot be converted becomes 1.
            try
            {
               float fullDiscount =Convert.ToSingle(txtFullDiscount.Text);
               if (fullDiscount > 1f)
               {
                   this.txtFullDiscount.Text ="1";
               }
               else if (fullDiscount <= 0f)
               {
                   this.txtFullDiscount.Text="0.1";
               }
            }
            catch (Exception)
            {
                this.txtFullDiscount.Text="1";
            }
        }
        protected void txtDay_AllowMinute_TextChanged(object sender, EventArgs e)
        {
            try
            {
               // Values above 60 become 59 and values of 0 or less become 1, so 60 itself is kept
               // and 75 gives 59. Empty or unconvertible text, including numbers too large for
               // Int32, resets to 30.
               int day_AllowMinute=Convert.ToInt32(txtDay_AllowMinute.Text);
               if (day_AllowMinute > 60)
               {
                   this.txtDay_AllowMinute.Text = "59";
               }
               else if (day_AllowMinute <= 0)
               {
                   this.txtDay_AllowMinute.Text = "1";
               }
            }
            catch (Exception)
            {
                this.txtDay_AllowMinute.Text = "30";
            }
        }
        protected void txtBillingOpen_TextChanged(object sender, EventArgs e)
        {
            try
            {
               // Uses the same clamp as the allowance minutes, but unconvertible text resets to 1.
               int billingOpen=Convert.ToInt32(txtBillingOpen.Text);
               if (billingOpen > 60)
               {
                   this.txtBillingOpen.Text = "59";
               }
               else if (billingOpen <= 0)
               {
                   this.txtBillingOpen.Text = "1";
               }
            }
            catch (Exception)
            {
                this.txtBillingOpen.Text = "1";
            }
        }
        protected void txtHour_Minimum_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only checks that the text converts: any integer is kept, zero and negatives
                // included, and anything else resets to 1.
                int hour_Minimum = Convert.ToInt32(txtHour_Minimum.Text);
               
            }
            catch (Exception)
            {
                this.txtHour_Minimum.Text = "1";
            }
        }
        protected void txtHour_than_1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Clamped like the other minute boxes; unconvertible text resets to 30.
                int hour_than_1=Convert.ToInt32(txtHour_than_1.Text);
                if (hour_than_1 > 60)
                {
                    this.txtHour_than_1.Text = "59";
                }
                else if (hour_than_1 <= 0)
                {
                    this.txtHour_than_1.Text = "1";
                }
            }
            catch (Exception)
            {
                this.txtHour_than_1.Text = "30";
            }
        }
        protected void txtHour_than_2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Clamped like the other minute boxes; unconvertible text resets to 10.
                int hour_than_2=Convert.ToInt32(txtHour_than_2.Text);
                if (hour_than_2 > 60)
                {
                    this.txtHour_than_2.Text = "59";
                }
                else if (hour_than_2 <= 0)
                {
                    this.txtHour_than_2.Text = "1";
                }
            }
            catch (Exception)
            {
                this.txtHour_than_2.Text = "10";
            }
        }
    }
}
