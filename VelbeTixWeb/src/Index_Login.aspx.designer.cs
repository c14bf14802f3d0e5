namespace VelbeTix.Web
{
    public partial class Index_Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Anthem.HiddenField auth;
        protected global::Anthem.TextBox txtUserNo;
        protected global::Anthem.TextBox txtUserPwd;
        protected global::Anthem.TextBox txtUserCode;
        protected global::Anthem.Button btnLogin;
    }
}
