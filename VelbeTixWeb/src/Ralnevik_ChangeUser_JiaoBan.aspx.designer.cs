namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_JiaoBan
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panel1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::System.Web.UI.WebControls.Label lblNowOpenNumber;
        protected global::System.Web.UI.WebControls.Label lblNowSumDeposit;
        protected global::System.Web.UI.WebControls.Label lblNowBackSumDeposit;
        protected global::System.Web.UI.WebControls.Label lblNowBalanceDeposit;
        protected global::System.Web.UI.WebControls.Label lblNowCloseNumber;
        protected global::System.Web.UI.WebControls.Label lblNowBusinessAmount;
        protected global::System.Web.UI.WebControls.Label lblNowReserveAmount;
        protected global::System.Web.UI.WebControls.Label lblNowShouldAmount;
        protected global::System.Web.UI.WebControls.Label lblOpinionAmount;
        protected global::System.Web.UI.WebControls.TextBox txtNowUpAmount;
        protected global::System.Web.UI.WebControls.TextBox txtNowDownAmount;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.Label lblNowUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserPwd;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panel2;
    }
}
