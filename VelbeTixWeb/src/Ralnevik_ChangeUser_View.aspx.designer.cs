namespace VelbeTix.Web
{

    public partial class Ralnevik_ChangeUser_View
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label txtA_NowUserName;
        protected global::System.Web.UI.WebControls.Label txtA_NowDate;
        protected global::System.Web.UI.WebControls.Label txtA_NowShouldAmount;
        protected global::System.Web.UI.WebControls.Label txtA_NowUpAmount;
        protected global::System.Web.UI.WebControls.Label txtA_NowDownAmount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.WebControls.Label txtA_NowOpenNumber;
        protected global::System.Web.UI.WebControls.Label txtA_NowCloseNumber;
        protected global::System.Web.UI.WebControls.Label txtA_NowSumDeposit;
        protected global::System.Web.UI.WebControls.Label txtA_NowBackSumDeposit;
        protected global::System.Web.UI.WebControls.Label txtA_NowBalanceDeposit;
        protected global::System.Web.UI.WebControls.Label txtA_NowReserveAmount;
        protected global::System.Web.UI.WebControls.Label txtA_NowBusinessAmount;
        protected global::System.Web.UI.WebControls.Label txtA_UserName;
        protected global::System.Web.UI.WebControls.Label txtA_Amount;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected global::System.Web.UI.WebControls.Label txtA_NextAmount;
        protected global::System.Web.UI.WebControls.Label txtA_State;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
