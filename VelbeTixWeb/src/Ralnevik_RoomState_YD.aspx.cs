/*
 * Books a room: the form is prefilled from the RoomID request parameter, the existing bookings
 * still held for that room are listed, and a new order is saved in the 预订中 state. It derives from
 * System.Web.UI.Page directly, so no Safe setup call runs here. bind fills the read-only room
 * fields and default times, then calls rptorder. The in-time box recomputes the leave and hold
 * times when it changes. Both Save and Close end with the same window-close call.
 */
using System;
using System.Data;

using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;

namespace VelbeTix.Web
{
	//PageName: Ralnevik_RoomState_YD
	public class Ralnevik_RoomState_YD : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.HiddenField HFID;
		protected System.Web.UI.WebControls.Label lblInsert;
		protected System.Web.UI.WebControls.TextBox txtRoomCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomCode1;
		protected System.Web.UI.WebControls.TextBox txtRoomType;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorName1;
		protected System.Web.UI.WebControls.TextBox txtTel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorTel1;
		protected System.Web.UI.WebControls.TextBox txtInTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorInTime1;
		protected System.Web.UI.WebControls.TextBox txtLeaveTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLeaveTime1;
		protected System.Web.UI.WebControls.TextBox txtSaveTime;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSaveTime1;
		protected System.Web.UI.WebControls.Label lblRoomCode;
		protected System.Web.UI.WebControls.Repeater rpt_order;
		protected System.Web.UI.WebControls.Button btnInsert;
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		#region 页加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				bind();
			}
		}

		#endregion


		/// <summary>
		/// Convert.ToInt32 gives 0 for a missing RoomID and throws on non-numeric text; the room
		/// and its type are then loaded by ID.
		/// </summary>
		void bind() 
		{
			int roomid = Convert.ToInt32(Utils.Utils.Request("RoomID"));

			Ralnevik_RoomInfo roomInfo = new DALRalnevik_Room().GetOfObject(roomid);

			Ralnevik_RoomTypeInfo typeInfo = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(roomInfo.RoomTypeID));

			lblRoomCode.Text = roomInfo.Code;

			txtRoomCode.Text = roomInfo.Code;
			txtRoomType.Text = typeInfo.Name;

			// Readonly plus no border makes these boxes look like labels while still posting their
			// values back for btnInsert.
			txtRoomCode.Attributes["readonly"] = "readonly";
			txtRoomCode.BorderStyle = BorderStyle.None;
			txtRoomType.Attributes["readonly"] = "readonly";
			txtRoomType.BorderStyle = BorderStyle.None;


			// Defaults from the current time: at 15:30 the leave time is 12:00:00 on the next day
			// and the hold time is 17:30.
			txtInTime.Text=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			txtLeaveTime.Text=DateTime.Now.AddDays(1).ToString("yyyy-MM-dd 12:00:00");
			txtSaveTime.Text=DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");

			rptorder(roomInfo.Code);
		}

		void rptorder(string code) 
		{
			// Doubling single quotes keeps the room code inside its SQL string literal.
			string safeCode = (code ?? "").Replace("'", "''");
			// Lists only bookings whose hold time is still later than now, that are in the 预订中
			// state and are for this room, earliest arrival first; the current time is embedded in
			// the current culture's string format.
			DataTable dt = new DALRalnevik_RoomOrder().GetOfList(0," '" + System.DateTime.Now + "'<SaveTime And State='预订中' And RoomCode='" + safeCode + "'"," InTime Asc");
			rpt_order.DataSource = dt;
			rpt_order.DataBind();
		}

		protected void btnInsert_Click(object sender, System.EventArgs e)
		{
			string RoomCode=txtRoomCode.Text.Trim();
			string RoomType=txtRoomType.Text.Trim();
			string Name=txtName.Text.Trim();
			string Tel=txtTel.Text.Trim();
			string InTime=txtInTime.Text.Trim();
			string LeaveTime=txtLeaveTime.Text.Trim();
			string SaveTime=txtSaveTime.Text.Trim();

			// The three times are checked in order, and only the first bad one is reported.
			if(!Utils.Utils.IsDateTime(InTime))
			{
				Utils.Utils.Alert("很抱歉!您输入的 预抵时间 日期格式不正确!");
				return;
			}
			if(!Utils.Utils.IsDateTime(LeaveTime))
			{
				Utils.Utils.Alert("很抱歉!您输入的 预离时间 日期格式不正确!");
				return;
			}
			if(!Utils.Utils.IsDateTime(SaveTime))
			{
				Utils.Utils.Alert("很抱歉!您输入的 保留时间 日期格式不正确!");
				return;
			}



			Ralnevik_RoomOrderInfo model = new Ralnevik_RoomOrderInfo();
			model.RoomCode = RoomCode;
			model.RoomType=RoomType;
			model.Name=Name;
			model.Tel=Tel;
			model.InTime=Convert.ToDateTime(InTime);
			model.LeaveTime=Convert.ToDateTime(LeaveTime);
			model.SaveTime=Convert.ToDateTime(SaveTime);
			// New orders start in the same state that rptorder filters on, so they appear in that
			// list while their hold time lasts.
			model.State="预订中";
			model.UserName=DALRalnevik_ChangeUser.GetCurrUserNo();
			model.AddDate= System.DateTime.Now;

			// A failed insert raises an alert, but the window is still closed afterwards.
			bool ok=new DALRalnevik_RoomOrder().Insert2(model);
			if(!ok)
			{
				Utils.Utils.Alert("预订失败!");
			}
			Utils.Utils.uiWindow_Close("btnBind");
		}

		protected void btnClose_Click(object sender, System.EventArgs e)
		{
			Utils.Utils.uiWindow_Close("btnBind");
		}

		/// <summary>
		/// Re-derives leave and hold times from the typed in-time, for example 09:00 gives leave at
		/// 12:00:00 the next day and hold until 11:00.
		/// </summary>
		protected void txtInTime_TextChanged(object sender, System.EventArgs e)
		{
			DateTime dt=DateTime.Now;
			try 
			{
				// Convert.ToDateTime throws on empty or unparsable text, so the catch then resets
				// all three fields from the current time.
				dt = Convert.ToDateTime(txtInTime.Text);

				txtInTime.Text=dt.ToString("yyyy-MM-dd HH:mm:ss");
				txtLeaveTime.Text=dt.AddDays(1).ToString("yyyy-MM-dd 12:00:00");
				txtSaveTime.Text=dt.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");
			}
			catch (Exception) 	
			{
				txtInTime.Text=dt.ToString("yyyy-MM-dd HH:mm:ss");
				txtLeaveTime.Text=dt.AddDays(1).ToString("yyyy-MM-dd 12:00:00");
				txtSaveTime.Text=dt.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");
			}
		}
	}
}
