namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomState_Checkout
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblAccountNumber;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lblReceivableAmount;
        protected global::System.Web.UI.WebControls.Label lblDeposit;
        protected global::System.Web.UI.WebControls.TextBox txtActualAmount;
        protected global::System.Web.UI.WebControls.TextBox txtPayAmount;
        protected global::System.Web.UI.WebControls.Label lblZero;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCard;
        protected global::System.Web.UI.WebControls.CheckBox chkIsFree;
        protected global::System.Web.UI.WebControls.CheckBox chkIsBack;
        protected global::System.Web.UI.WebControls.CheckBox chkIsRefund;
        protected global::System.Web.UI.WebControls.CheckBox chkIsInvoice;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
