/*
 * Shows one room order read-only, looked up from the ID request parameter on the first request.
 * reqParam loads the row through the data object and copies each column into a label. A missing
 * record leads to a notice page, and a non-integer ID ends the response with nothing rendered.
 * Close shuts the window through a utility call.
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
	//PageName: Ralnevik_RoomOrder_View
	public class Ralnevik_RoomOrder_View : VelbeTix.DAL.PageHelper.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblView;
		protected System.Web.UI.WebControls.Label txtA_RoomCode;
		protected System.Web.UI.WebControls.Label txtA_RoomType;
		protected System.Web.UI.WebControls.Label txtA_Name;
		protected System.Web.UI.WebControls.Label txtA_Tel;
		protected System.Web.UI.WebControls.Label txtA_InTime;
		protected System.Web.UI.WebControls.Label txtA_LeaveTime;
		protected System.Web.UI.WebControls.Label txtA_SaveTime;
		protected System.Web.UI.WebControls.Label txtA_State;
		protected System.Web.UI.WebControls.Label txtA_UserName;
		protected System.Web.UI.WebControls.Label txtA_AddDate;
		protected System.Web.UI.WebControls.Button btnClose;

		#region 页加载
		/// <summary>
		/// Runs once; the labels keep their text across postbacks through view state, so Close does
		/// not reload the record.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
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
			string ID = Utils.Utils.Request("ID");
			bool isValid = true;
			// A non-integer or absent ID skips the lookup and goes to Response.End.
			if (!Utils.Utils.IsInteger(ID))isValid = false;
			if (isValid)
			{
				DataTable dt = obj.GetOfView(Convert.ToInt32(ID));
				// Only the first returned row is displayed.
				if (dt.Rows.Count > 0)
				{	
					DataRow dr = dt.Rows[0];
					// Every column goes through GetSafeData.String before being shown.
					txtA_RoomCode.Text = GetSafeData.String(dr["A_RoomCode"]);
					txtA_RoomType.Text = GetSafeData.String(dr["A_RoomType"]);
					txtA_Name.Text = GetSafeData.String(dr["A_Name"]);
					txtA_Tel.Text = GetSafeData.String(dr["A_Tel"]);
					txtA_InTime.Text = GetSafeData.String(dr["A_InTime"]);
					txtA_LeaveTime.Text = GetSafeData.String(dr["A_LeaveTime"]);
					txtA_SaveTime.Text = GetSafeData.String(dr["A_SaveTime"]);
					txtA_State.Text = GetSafeData.String(dr["A_State"]);
					txtA_UserName.Text = GetSafeData.String(dr["A_UserName"]);
					txtA_AddDate.Text = GetSafeData.String(dr["A_AddDate"]);

				}
				else
				{
					// An integer ID with no matching row shows a notice instead of the empty
					// labels.
					Utils.Utils.SendPage("提示","很抱歉!记录不存在!");
				}
			}
			else
			{
				Response.End();			
			}
		}
		#endregion
		#region 操作
		protected void btnClose_Click(object sender, System.EventArgs e)
		{
			// Passes "btnSearch", the same ID the list pages give their search button.
			Utils.Utils.uiWindow_Close("btnSearch");
		}
		private VelbeTix.DAL.DALRalnevik_RoomOrder obj = new VelbeTix.DAL.DALRalnevik_RoomOrder();
		#endregion
	}
}
