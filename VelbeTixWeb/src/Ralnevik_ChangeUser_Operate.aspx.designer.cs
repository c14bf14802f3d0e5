namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.TextBox txtNowUserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowUserName1;
        protected global::System.Web.UI.WebControls.TextBox txtNowDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowDate1;
        protected global::System.Web.UI.WebControls.TextBox txtNowShouldAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowShouldAmount1;
        protected global::System.Web.UI.WebControls.TextBox txtNowUpAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowUpAmount1;
        protected global::System.Web.UI.WebControls.TextBox txtNowDownAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowDownAmount1;
        protected global::System.Web.UI.WebControls.TextBox txtNowOpenNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowOpenNumber1;
        protected global::System.Web.UI.WebControls.TextBox txtNowCloseNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowCloseNumber1;
        protected global::System.Web.UI.WebControls.TextBox txtNowSumDeposit;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowSumDeposit1;
        protected global::System.Web.UI.WebControls.TextBox txtNowBackSumDeposit;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowBackSumDeposit1;
        protected global::System.Web.UI.WebControls.TextBox txtNowBalanceDeposit;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowBalanceDeposit1;
        protected global::System.Web.UI.WebControls.TextBox txtNowReserveAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowReserveAmount1;
        protected global::System.Web.UI.WebControls.TextBox txtNowBusinessAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNowBusinessAmount1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUserName1;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorAmount1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.WebControls.TextBox txtNextAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorNextAmount1;
        protected global::System.Web.UI.WebControls.DropDownList txtState;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorState1;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
