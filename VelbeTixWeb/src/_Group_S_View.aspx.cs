/*
 * Read-only view of one group. On first load it reads GroupId_S from the request, loads that
 * group's view row and shows its name, short name and add date in labels.
 */
using System;
using VelbeTix.DAL;

using VelbeTix.Utils;
namespace VelbeTix.Web
{
    public class _Group_S_View : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblView;
        protected System.Web.UI.WebControls.Label txtA_GroupName_S;
        protected System.Web.UI.WebControls.Label txtA_GroupShortName_S;
        protected System.Web.UI.WebControls.Label txtA_GroupAddDate_S;
        protected System.Web.UI.HtmlControls.HtmlTable OperateButton;
        protected System.Web.UI.WebControls.Button btnClose;

        DALGroup_S obj = new DALGroup_S();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        /// <summary>
        /// 请求参数输入
        /// </summary>
        private void reqParam()
        {
            string ID = Utils.Utils.Request("GroupId_S");
            bool IsRequest = true;
            // A missing or non-integer GroupId_S ends the response without a message, before
            // Convert.ToInt32 could see it.
            if (!Utils.Utils.IsInteger(ID)) IsRequest = false;
            if (IsRequest)
            {
                System.Data.DataTable objInfo = obj.GetOfView(Convert.ToInt32(ID));
                if (objInfo.Rows.Count > 0)
                {
                    // Only the first row is used, and GetSafeData.String turns each column value
                    // into label text.
                    txtA_GroupName_S.Text = GetSafeData.String(objInfo.Rows[0]["A_GroupName_S"]);
                    txtA_GroupShortName_S.Text = GetSafeData.String(objInfo.Rows[0]["A_GroupShortName_S"]);
                    txtA_GroupAddDate_S.Text = GetSafeData.String(objInfo.Rows[0]["A_GroupAddDate_S"]);
                }
                else
                {
                    // When no row matches, the record-not-found page is shown.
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
