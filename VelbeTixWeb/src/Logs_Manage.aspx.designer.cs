namespace VelbeTix.Web
{
    public partial class _Logs_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblManage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl search;
        protected global::System.Web.UI.WebControls.Label lblA_LogType;
        protected global::System.Web.UI.WebControls.DropDownList txtA_LogType;
        protected global::System.Web.UI.WebControls.Label lblA_LogContent;
        protected global::System.Web.UI.WebControls.TextBox txtA_LogContent;
        protected global::System.Web.UI.WebControls.Label lblA_LogUser;
        protected global::System.Web.UI.WebControls.TextBox txtA_LogUser;
        protected global::System.Web.UI.WebControls.Label lblA_LogAddDate;
        protected global::System.Web.UI.WebControls.TextBox txtA_LogAddDate_T1;
        protected global::System.Web.UI.WebControls.TextBox txtA_LogAddDate_T2;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl operate;
        protected global::System.Web.UI.WebControls.Button btnInsert;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LogType;
        protected global::System.Web.UI.WebControls.Button btnLogType1;
        protected global::System.Web.UI.WebControls.Button btnLogType2;
        protected global::System.Web.UI.WebControls.Button btnLogType3;
        protected global::System.Web.UI.WebControls.Button btnLogType4;
        protected global::System.Web.UI.WebControls.Button btnLogType5;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected global::VelbeTix.Web.Controls.GridView GridView1;
        protected global::System.Web.UI.WebControls.CheckBox cboxSelect;
        protected global::System.Web.UI.WebControls.Literal cboxHelp;
        protected global::System.Web.UI.WebControls.HiddenField HFLogId;
        protected global::System.Web.UI.WebControls.Label lblA_LogType_gv;
        protected global::System.Web.UI.WebControls.Label lblA_LogContent_gv;
        protected global::System.Web.UI.WebControls.Label lblA_LogUser_gv;
        protected global::System.Web.UI.WebControls.Label lblA_LogAddDate_gv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
        protected global::VelbeTix.Web.Controls.Pager Pager1;
    }
}
