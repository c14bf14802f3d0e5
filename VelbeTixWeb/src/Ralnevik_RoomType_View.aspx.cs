/*
 * Read-only view of one room type. On the first load it runs Safe.InitOperate, reads the ID query
 * parameter and copies six columns of the first matching row into labels through
 * GetSafeData.String. A non-integer ID ends the response with no content, and a missing record
 * sends a notice page instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DAL.PageHelper;
namespace VelbeTix.Web
{
    public class Ralnevik_RoomType_View :BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblView;
        protected Label txtA_Name;
        protected Label txtA_Price;
        protected Label txtA_HalfPrice;
        protected Label txtA_HourPrice;
        protected Label txtA_BadNumber;
        protected Label txtA_Sort;
        protected Button btnClose;

        DALRalnevik_RoomType obj=new DALRalnevik_RoomType();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // InitOperate runs before any parameter is read, so its effects apply even when
                // the ID is bad.
                Safe.InitOperate();
                reqParam();
            }

        }

          //绑定请求参数
        private void reqParam()
        {
            string id = Utils.Utils.Request("ID");
			
            bool isValid = true;
            // A missing or non-integer ID fails this check, and the response is ended with nothing
            // rendered.
            if (!Utils.Utils.IsInteger(id)) isValid = false;
            if (isValid)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(id));
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is shown if the view returns more than one.
                    DataRow row = dt.Rows[0];
					
                    txtA_Name.Text = GetSafeData.String(row["A_Name"]);
                    txtA_Price.Text = GetSafeData.String(row["A_Price"]);
                    txtA_HalfPrice.Text = GetSafeData.String(row["A_HalfPrice"]);
                    txtA_HourPrice.Text = GetSafeData.String(row["A_HourPrice"]);
                    txtA_BadNumber.Text = GetSafeData.String(row["A_BadNumber"]);
                    txtA_Sort.Text = GetSafeData.String(row["A_Sort"]);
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
            //关闭当前窗体
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
