/*
 * Shows one goods record in a dialog. On first load it runs Safe.InitOperate, then reqParam checks
 * that the ID request value is an integer, loads the view row through GetOfView and copies its A_
 * and B_ columns into the text boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.DAL;
using VelbeTix.Model;

namespace VelbeTix.Web
{
    public partial class Ralnevik_Goods_View : BasePage
    {
        private DALRalnevik_Goods obj = new DALRalnevik_Goods();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        private void reqParam()
        {
            string idtmp = Utils.Utils.Request("ID");
            bool isParam = true;
            // A missing or non-integer ID skips the lookup and simply ends the response.
            if (!Utils.Utils.IsInteger(idtmp)) isParam = false;

            if (isParam)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(idtmp));
                // Only the first row is used; an empty result sends the record-not-found message
                // page through Utils.SendPage.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    txtA_Name.Text = GetSafeData.String(dr["A_Name"]);
                    txtB_Name.Text = GetSafeData.String(dr["B_Name"]);

                    txtA_CostPrice.Text = GetSafeData.String(dr["A_CostPrice"]);
                    txtA_SalePrice.Text = GetSafeData.String(dr["A_SalePrice"]); 
                    txtA_Number.Text = GetSafeData.String(dr["A_Number"]);
                    txtA_PromptNumber.Text = GetSafeData.String(dr["A_PromptNumber"]);
                    txtA_AddDate.Text = GetSafeData.String(dr["A_AddDate"]);
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                }
            }
            else
            {
                Response.End();
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Closing passes the name btnSearch to uiWindow_Close.
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
