namespace VelbeTix.Web
{
    public partial class _Group_S_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFGroupId_S;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.TextBox txtGroupName_S;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorGroupName_S1;
        protected global::System.Web.UI.WebControls.TextBox txtGroupShortName_S;
        protected global::System.Web.UI.WebControls.TextBox txtGroupAddDate_S;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorGroupAddDate_S1;
        protected global::System.Web.UI.HtmlControls.HtmlTable OperateButton;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
