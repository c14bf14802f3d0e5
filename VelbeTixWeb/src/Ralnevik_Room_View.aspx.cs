/*
 * Read-only view of one room. On first load reqParam requires an integer ID, fetches a DataTable
 * for it through obj.GetOfView and copies the first row's columns into the labels, each passed
 * through GetSafeData.String. A non-integer ID ends the response with no output, while an integer
 * with no matching row sends the error page. The close button calls uiWindow_Close with
 * "btnSearch".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.Utils;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;

namespace VelbeTix.Web
{
    /// <summary>
    /// 房间 View
    /// </summary>
    public class Ralnevik_Room_View : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Label lblView;
        protected Label txtA_Code;
        protected Label txtB_Name;
        protected Label txtA_RoomTypeID;
        protected Label txtA_Building;
        protected Label txtA_Floor;
        protected Label txtA_Tel;
        protected Label txtA_DoorLockCode;
        protected Label txtA_Remark;
        protected Label txtA_State;
        protected Label txtA_Sort;
        protected Button btnClose;

        private DALRalnevik_Room obj = new DALRalnevik_Room();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        /// <summary>
        /// 接收参数
        /// </summary>
        private void reqParam()
        {
            string id = Utils.Utils.Request("ID");
            bool requestFlag = true;
            if (!Utils.Utils.IsInteger(id)) requestFlag = false;

            if (requestFlag)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(id));
                // Only the first row is shown; any further rows returned for the same ID are
                // ignored.
                if (dt.Rows.Count > 0)
                {
                    DataRow m = dt.Rows[0];
                    // Each label takes the column named like it without the txt prefix, e.g.
                    // txtA_Floor shows A_Floor, so a column renamed in GetOfView must be renamed
                    // here too.
                    txtA_Code.Text = GetSafeData.String(m["A_Code"]);
                    txtB_Name.Text = GetSafeData.String(m["B_Name"]);
                    txtA_RoomTypeID.Text = GetSafeData.String(m["A_RoomTypeID"]);
                    txtA_Building.Text = GetSafeData.String(m["A_Building"]);
                    txtA_Floor.Text = GetSafeData.String(m["A_Floor"]);
                    txtA_Tel.Text = GetSafeData.String(m["A_Tel"]);
                    txtA_DoorLockCode.Text = GetSafeData.String(m["A_DoorLockCode"]);
                    txtA_Remark.Text = GetSafeData.String(m["A_Remark"]);
                    txtA_State.Text = GetSafeData.String(m["A_State"]);
                    txtA_Sort.Text = GetSafeData.String(m["A_Sort"]);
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
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
