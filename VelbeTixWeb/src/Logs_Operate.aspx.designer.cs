namespace VelbeTix.Web
{
    public partial class _Logs_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFLogId;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.DropDownList txtLogType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLogType1;
        protected global::System.Web.UI.WebControls.TextBox txtLogContent;
        protected global::System.Web.UI.WebControls.TextBox txtLogUser;
        protected global::System.Web.UI.WebControls.TextBox txtLogAddDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLogAddDate1;
        protected global::System.Web.UI.HtmlControls.HtmlTable OperateButton;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
