namespace VelbeTix.Web
{
    public partial class _User_S_Manage
    {
        protected global::System.Web.UI.WebControls.Label lblA_UserType_S;
        protected global::System.Web.UI.WebControls.TextBox txtA_UserType_S;
        protected global::System.Web.UI.WebControls.DropDownList ddlA_UserGroupId_S;
        protected global::System.Web.UI.WebControls.TextBox txtA_UserNo_S;
        protected global::System.Web.UI.WebControls.TextBox txtA_UserName_S;
        protected global::VelbeTix.Web.Controls.GridView GridView1;
        protected global::VelbeTix.Web.Controls.Pager Pager1;
    }
}
