namespace VelbeTix.Web
{
    public partial class Ralnevik_SystemInit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.CheckBox chk1;
        protected global::System.Web.UI.WebControls.CheckBox chk2;
        protected global::System.Web.UI.WebControls.CheckBox chk3;
        protected global::System.Web.UI.WebControls.CheckBox chk4;
        protected global::System.Web.UI.WebControls.TextBox txtUser;
        protected global::System.Web.UI.WebControls.TextBox txtUserPwd;
        protected global::System.Web.UI.WebControls.Button btnInsert;
    }
}
