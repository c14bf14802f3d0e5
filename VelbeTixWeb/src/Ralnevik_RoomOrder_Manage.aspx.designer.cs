namespace VelbeTix.Web
{

    public partial class Ralnevik_RoomOrder_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl search;
        protected global::System.Web.UI.WebControls.Label lblA_RoomCode;
        protected global::System.Web.UI.WebControls.TextBox txtA_RoomCode;
        protected global::System.Web.UI.WebControls.Label lblA_Name;
        protected global::System.Web.UI.WebControls.TextBox txtA_Name;
        protected global::System.Web.UI.WebControls.Label lblA_Tel;
        protected global::System.Web.UI.WebControls.TextBox txtA_Tel;
        protected global::System.Web.UI.WebControls.Label lblA_InTime;
        protected global::System.Web.UI.WebControls.TextBox txtA_InTime_T1;
        protected global::System.Web.UI.WebControls.TextBox txtA_InTime_T2;
        protected global::System.Web.UI.WebControls.Label lblA_State;
        protected global::System.Web.UI.WebControls.DropDownList txtA_State;
        protected global::System.Web.UI.WebControls.Label lblA_AddDate;
        protected global::System.Web.UI.WebControls.TextBox txtA_AddDate_T1;
        protected global::System.Web.UI.WebControls.TextBox txtA_AddDate_T2;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl operate;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl State;
        protected global::System.Web.UI.WebControls.Button btnState0;
        protected global::System.Web.UI.WebControls.Button btnState1;
        protected global::System.Web.UI.WebControls.Button btnState2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected global::VelbeTix.Web.Controls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
        protected global::VelbeTix.Web.Controls.Pager Pager1;
    }
}
