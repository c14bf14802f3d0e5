namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl search;
        protected global::System.Web.UI.WebControls.Label lblA_NowUserName;
        protected global::System.Web.UI.WebControls.TextBox txtA_NowUserName;
        protected global::System.Web.UI.WebControls.Label lblA_NowDate;
        protected global::System.Web.UI.WebControls.TextBox txtA_NowDate_T1;
        protected global::System.Web.UI.WebControls.TextBox txtA_NowDate_T2;
        protected global::System.Web.UI.WebControls.Label lblA_UserName;
        protected global::System.Web.UI.WebControls.TextBox txtA_UserName;
        protected global::System.Web.UI.WebControls.Label lblA_State;
        protected global::System.Web.UI.WebControls.DropDownList txtA_State;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl operate;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl State;
        protected global::System.Web.UI.WebControls.Button btnState0;
        protected global::System.Web.UI.WebControls.Button btnState1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected global::VelbeTix.Web.Controls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
        protected global::VelbeTix.Web.Controls.Pager Pager1;
    }
}
