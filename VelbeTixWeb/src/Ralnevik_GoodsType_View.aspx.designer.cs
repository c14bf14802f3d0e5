namespace VelbeTix.Web
{
    public partial class Ralnevik_GoodsType_View
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblView;
        protected global::System.Web.UI.WebControls.Label txtA_Name;
        protected global::System.Web.UI.WebControls.Label txtA_Sort;
        protected global::System.Web.UI.WebControls.Label txtA_AddDate;
        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
