namespace VelbeTix.Web
{
    public partial class Ralnevik_Goods_View
    {
        protected global::System.Web.UI.WebControls.Label txtA_Name;
        protected global::System.Web.UI.WebControls.Label txtB_Name;
        protected global::System.Web.UI.WebControls.Label txtA_CostPrice;
        protected global::System.Web.UI.WebControls.Label txtA_SalePrice;
        protected global::System.Web.UI.WebControls.Label txtA_Number;
        protected global::System.Web.UI.WebControls.Label txtA_PromptNumber;
        protected global::System.Web.UI.WebControls.Label txtA_AddDate;
    }
}
