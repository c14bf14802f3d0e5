namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomType_Operate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField HFID;
        protected global::System.Web.UI.WebControls.Label lblInsert;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorName1;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPrice1;
        protected global::System.Web.UI.WebControls.TextBox txtHalfPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHalfPrice1;
        protected global::System.Web.UI.WebControls.TextBox txtHourPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHourPrice1;
        protected global::System.Web.UI.WebControls.TextBox txtBadNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorBadNumber1;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSort1;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
