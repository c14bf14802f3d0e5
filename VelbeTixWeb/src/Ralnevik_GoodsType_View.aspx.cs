/*
 * Shows one goods-type record read-only in a pop-up window. On the first request it reads the ID
 * query value, loads that record through the data access object and puts its name, sort value and
 * add date into labels. A non-integer ID ends the response, and a missing record sends a notice
 * page instead. The close button hands btnSearch to the window-closing helper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_GoodsType_View : VelbeTix.DAL.PageHelper.BasePage
    {
        /// <summary>
        /// 数据访问类
        /// </summary>
        private DALRalnevik_GoodsType obj = new DALRalnevik_GoodsType();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }
        /// <summary>
        /// 接收参数并赋值
        /// </summary>
        private void reqParam()
        {
            string id = Utils.Utils.Request("ID");
            bool flag = true;
            // Any non-integer value, including a missing ID, clears the flag.
            if (!Utils.Utils.IsInteger(id)) flag = false;
            if (flag)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(id));
                if (dt.Rows.Count > 0)
                {
                    // Only the first returned row is shown.
                    DataRow dr = dt.Rows[0];
                    txtA_Name.Text = GetSafeData.String(dr["A_Name"]);
                    txtA_Sort.Text = GetSafeData.String(dr["A_Sort"]);
                    txtA_AddDate.Text = GetSafeData.String(dr["A_AddDate"]);
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                }
            }
            else {
                // Response.End stops the page here, so the labels are never filled or rendered.
                Response.End();
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
