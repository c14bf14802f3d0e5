namespace VelbeTix.Web
{
    public partial class Ralnevik_Reprot
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ListBox ListBox1;
    }
}
