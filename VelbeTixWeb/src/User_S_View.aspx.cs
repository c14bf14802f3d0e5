/*
 * Shows one user record read-only. reqParam reads UserId_S from the request. A non-integer value
 * ends the response at once. An integer is looked up through GetOfView, and the first row's
 * columns fill the labels via GetSafeData.String. When no row comes back, SendPage shows a
 * not-found message. Closing calls uiWindow_Close with "btnSearch".
 */
using System;
using System.Data;

using System.Web.UI;
using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;

namespace VelbeTix.Web
{
	//PageName: User_S_View
	public class _User_S_View : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblView;
		protected System.Web.UI.WebControls.Label txtA_UserNo_S;
		protected System.Web.UI.WebControls.Label txtA_UserName_S;
		
		
		protected System.Web.UI.WebControls.Label txtA_UserShortName_S;
		
		protected System.Web.UI.WebControls.Label txtA_UserType_S;
		protected System.Web.UI.WebControls.Label txtB_GroupName_S;
		protected System.Web.UI.WebControls.Label txtB_GroupShortName_S;
		protected System.Web.UI.WebControls.Label txtA_UserAddDate_S;
		
		protected System.Web.UI.HtmlControls.HtmlTable OperateButton;
		protected System.Web.UI.WebControls.Button btnClose;

		#region 页加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The labels are filled only on first load. The Close postback needs no data.
			if(!IsPostBack)
			{ 
                Safe.InitOperate(); 
				reqParam();
			}
		}

		#endregion
		#region  获取请求参数
		private void reqParam()
		{
			string UserId_S = Utils.Utils.Request("UserId_S");
			bool isValid = true;
			if (!Utils.Utils.IsInteger(UserId_S))isValid = false;
			if (isValid)
			{
				DataTable dt = obj.GetOfView(Convert.ToInt32(UserId_S));
				// Only the first row is used if the lookup returns several.
				if (dt.Rows.Count > 0)
				{
					txtA_UserNo_S.Text = GetSafeData.String(dt.Rows[0]["A_UserNo_S"]);
					txtA_UserName_S.Text = GetSafeData.String(dt.Rows[0]["A_UserName_S"]);
					txtA_UserShortName_S.Text = GetSafeData.String(dt.Rows[0]["A_UserShortName_S"]);
					txtA_UserType_S.Text = GetSafeData.String(dt.Rows[0]["A_UserType_S"]);
					txtB_GroupName_S.Text = GetSafeData.String(dt.Rows[0]["B_GroupName_S"]);
					txtB_GroupShortName_S.Text = GetSafeData.String(dt.Rows[0]["B_GroupShortName_S"]);
					txtA_UserAddDate_S.Text = GetSafeData.String(dt.Rows[0]["A_UserAddDate_S"]);

				}
				else
				{
					Utils.Utils.SendPage("提示","很抱歉!记录不存在!");
				}
			}
			else
			{
				// Nothing further is rendered for a missing or non-integer ID, and no message is
				// shown.
				Response.End();			
			}
		}
		#endregion
		#region 操作
		protected void btnClose_Click(object sender, System.EventArgs e)
		{
			Utils.Utils.uiWindow_Close("btnSearch");
		}
		#endregion
		/// <summary>
		/// A field initializer runs when the page object is constructed, so obj exists before
		/// Page_Load even though it is declared last.
		/// </summary>
		DALUser_S obj=new DALUser_S();
	}
}
