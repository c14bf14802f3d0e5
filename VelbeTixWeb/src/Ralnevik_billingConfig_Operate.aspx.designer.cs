namespace VelbeTix.Web
{
    public partial class Ralnevik_billingConfig_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.CheckBox chkIsFull;
        protected global::System.Web.UI.WebControls.TextBox txtFullDiscount;
        protected global::System.Web.UI.WebControls.CheckBox chkIsEditDiscount_Price;
        protected global::System.Web.UI.WebControls.TextBox txtDay_StartTime;
        protected global::System.Web.UI.WebControls.TextBox txtDay_QuitTime_1;
        protected global::System.Web.UI.WebControls.TextBox txtDay_QuitTime_2;
        protected global::System.Web.UI.WebControls.TextBox txtDay_AllowMinute;
        protected global::System.Web.UI.WebControls.CheckBox chkIsDay_Discontent;
        protected global::System.Web.UI.WebControls.TextBox txtBillingOpen;
        protected global::System.Web.UI.WebControls.TextBox txtHour_Minimum;
        protected global::System.Web.UI.WebControls.TextBox txtHour_than_1;
        protected global::System.Web.UI.WebControls.TextBox txtHour_than_2;
        protected global::System.Web.UI.WebControls.TextBox txtHour_MaxTofullDay;
        protected global::System.Web.UI.WebControls.TextBox txtHour_TimeTofullDay;
        protected global::System.Web.UI.WebControls.CheckBox chkIsHourChangeTofullDayDiscount;
        protected global::System.Web.UI.WebControls.CheckBox chkIsHourCycle;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
