/*
 * Shows one record read-only. On first load it checks operate permissions, reads an integer ID
 * from the request, fetches the matching view row and copies each column into a label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL.PageHelper;
using VelbeTix.DAL;
using VelbeTix.Common;
using VelbeTix.Utils;
using VelbeTix.Common.Rss;


namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_View : BasePage
    {
        /// <summary>
        /// One data-access instance per page request, used by reqParam to load the view row.
        /// </summary>
        DALRalnevik_ChangeUser obj = new DALRalnevik_ChangeUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds only on the first request, so postbacks such as the close button do not reload
            // the record.
            if (!IsPostBack)
            {
                Safe.InitOperate();//初始化管理界面权限
                //绑定详情页数据
                reqParam();
            }
        }

        //绑定参数
        private void reqParam()
        {
            string ID = Utils.Utils.Request("ID");
            // flag turns false when ID is not an integer, e.g. "12a" or empty; that branch ends
            // the response before any query runs.
            bool flag = true;
            //输入类型判断
            if (!Utils.Utils.IsInteger(ID)) flag=false;

            if (flag)
            {
                //根据业务取得主要操作数据
                DataTable dt = obj.GetOfView(Convert.ToInt32(ID));
                // Only the first row is shown; any further rows are ignored.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    //根据页面分配参数数据  例如data=rs["name"];
                    txtA_NowUserName.Text = GetSafeData.String(dr["A_NowUserName"]);
                    // Each column value goes through GetSafeData.String before becoming label
                    // text, the same for every field in this block.
                    txtA_NowDate.Text = GetSafeData.String(dr["A_NowDate"]);
                    txtA_NowShouldAmount.Text = GetSafeData.String(dr["A_NowShouldAmount"]);
                    txtA_NowUpAmount.Text = GetSafeData.String(dr["A_NowUpAmount"]);
                    txtA_NowDownAmount.Text = GetSafeData.String(dr["A_NowDownAmount"]);
                    txtA_NowOpenNumber.Text = GetSafeData.String(dr["A_NowOpenNumber"]);
                    txtA_NowCloseNumber.Text = GetSafeData.String(dr["A_NowCloseNumber"]);
                    txtA_NowSumDeposit.Text = GetSafeData.String(dr["A_NowSumDeposit"]);
                    txtA_NowBackSumDeposit.Text = GetSafeData.String(dr["A_NowBackSumDeposit"]);
                    txtA_NowBalanceDeposit.Text = GetSafeData.String(dr["A_NowBalanceDeposit"]);
                    txtA_NowReserveAmount.Text = GetSafeData.String(dr["A_NowReserveAmount"]);
                    txtA_NowBusinessAmount.Text = GetSafeData.String(dr["A_NowBusinessAmount"]);
                    txtA_UserName.Text = GetSafeData.String(dr["A_UserName"]);
                    txtA_Amount.Text = GetSafeData.String(dr["A_Amount"]);
                    txtA_NextAmount.Text = GetSafeData.String(dr["A_NextAmount"]);
                    txtA_State.Text = GetSafeData.String(dr["A_State"]);
                }
                else
                {
                    // When no row matches, SendPage shows a not-found notice instead of the
                    // detail.
                    Utils.Utils.SendPage("提示","很抱歉!记录不存在!");
                }
            }
            else
            {
                // Response.End stops the page, so an invalid ID yields neither detail nor message.
                Response.End();
            }
            
        }
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
