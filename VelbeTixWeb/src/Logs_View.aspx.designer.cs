namespace VelbeTix.Web
{
    public partial class _Logs_View
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label txtA_LogType;
        protected global::System.Web.UI.WebControls.Label txtA_LogContent;
        protected global::System.Web.UI.WebControls.Label txtA_LogUser;
        protected global::System.Web.UI.WebControls.Label txtA_LogAddDate;
        protected global::System.Web.UI.HtmlControls.HtmlTable OperateButton;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
