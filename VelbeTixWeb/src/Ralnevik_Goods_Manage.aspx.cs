/*
 * Lists goods with filters for name, goods type and an added-date range, and lets the user add,
 * edit or delete the ticked rows. BindData turns the filter controls into typed values and passes
 * them with GridView1 and Pager1 to the data object. Search, paging, sorting and delete all end by
 * rebinding. Selection comes from each row's cboxSelect and HFID, read by GetSrc for delete and by
 * the edit handler for its redirect.
 */
using System;
using System.Data;

using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;
using System.Collections.Generic; 
namespace VelbeTix.Web
{
	//PageName: Ralnevik_Goods_Manage
	public class Ralnevik_Goods_Manage : VelbeTix.DAL.PageHelper.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblManage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl search;
		protected System.Web.UI.WebControls.Label lblA_Name;
		protected System.Web.UI.WebControls.TextBox txtA_Name;
		protected System.Web.UI.WebControls.Label lblA_TypeID;
		protected System.Web.UI.WebControls.DropDownList ddlA_TypeID;
		protected System.Web.UI.WebControls.Label lblA_AddDate;
		protected System.Web.UI.WebControls.TextBox txtA_AddDate_T1;
		protected System.Web.UI.WebControls.TextBox txtA_AddDate_T2;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.HtmlControls.HtmlGenericControl operate;
		protected System.Web.UI.WebControls.Button btnInsert;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Button btnView;
		protected System.Web.UI.HtmlControls.HtmlGenericControl content;
		protected VelbeTix.Web.Controls.GridView GridView1;
		protected System.Web.UI.WebControls.CheckBox cboxSelect;
		protected System.Web.UI.WebControls.Literal cboxHelp;
		protected System.Web.UI.WebControls.HiddenField HFID;
		protected System.Web.UI.WebControls.Label lblA_Name_gv;
		protected System.Web.UI.WebControls.Label lblB_Name_gv;
		protected System.Web.UI.WebControls.Label lblA_CostPrice_gv;
		protected System.Web.UI.WebControls.Label lblA_SalePrice_gv;
		protected System.Web.UI.WebControls.Label lblA_Number_gv;
		protected System.Web.UI.WebControls.Label lblA_PromptNumber_gv;
		protected System.Web.UI.WebControls.Label lblA_AddDate_gv;
		protected System.Web.UI.HtmlControls.HtmlGenericControl pager;
		protected VelbeTix.Web.Controls.Pager Pager1;
		#region 页加载

		/// <summary>
		/// Only the first request loads the type list and binds; postbacks rely on view state for
		/// the grid and dropdown contents.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)			
			{
                Safe.InitManage();                
				// The type dropdown is filled before the first bind, so BindData reads the list's
				// initial selection.
				VelbeTix.DAL.DALRalnevik_GoodsType.GetDropList(ddlA_TypeID,"=全部=");						
				BindData();
			}
		}
		#endregion

		#region 数据绑定
		private void BindData()
		{
			string A_Name=txtA_Name.Text.Trim();
			// A selection that is not an integer becomes 0, which is what reaches GetOfList as the
			// type filter.
			int A_TypeID=Utils.Utils.IsInteger(ddlA_TypeID.Text.Trim())?Convert.ToInt32(ddlA_TypeID.Text.Trim()):0;
			// Blank or unparsable dates become DateTime.MinValue, so either end of the range can
			// be left out without an error.
			DateTime A_AddDate1=Utils.Utils.IsDateTime(txtA_AddDate_T1.Text.Trim())?Convert.ToDateTime(txtA_AddDate_T1.Text.Trim()):DateTime.MinValue;
			DateTime A_AddDate2=Utils.Utils.IsDateTime(txtA_AddDate_T2.Text.Trim())?Convert.ToDateTime(txtA_AddDate_T2.Text.Trim()):DateTime.MinValue;
	
			obj.GetOfList(GridView1,Pager1,A_Name,A_TypeID,A_AddDate1,A_AddDate2);
		}
		/// <summary>
		/// One data object per page instance, used for listing and deleting.
		/// </summary>
		private VelbeTix.DAL.DALRalnevik_Goods obj = new VelbeTix.DAL.DALRalnevik_Goods();
		#endregion

		#region 分页事件
		/// <summary>
		/// Paging and sorting rebind with whatever filter values the controls hold now.
		/// </summary>
		protected void Pager1_SubPager(object sender, System.EventArgs e)
		{
			BindData();
		}

		protected void GridView1_SubSort(object sender, System.EventArgs e)
		{
			BindData();
		}

		#endregion

		#region  GetSrc
		/// <summary>
		/// Builds one model per ticked row with only ID set; Convert.ToInt32 throws if a hidden
		/// value is empty or non-numeric.
		/// </summary>
		private List<Ralnevik_GoodsInfo> GetSrc()
		{
			GridView gView = this.GridView1;
			List<Ralnevik_GoodsInfo> list=new List<Ralnevik_GoodsInfo>();
			for(int i=0;i<gView.Rows.Count;i++)
			{
				bool rv=(gView.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
				string rid = (gView.Rows[i].FindControl("HFID") as HiddenField).Value;
				if(rv)
				{
					VelbeTix.Model.Ralnevik_GoodsInfo model = new VelbeTix.Model.Ralnevik_GoodsInfo();
					model.ID = Convert.ToInt32(rid);
					list.Add(model);
				}
			}
			return list;
		}
		#endregion

		#region 事件
		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			BindData();
		}

		protected void btnInsert_Click(object sender, System.EventArgs e)
		{						
			Response.Redirect("Ralnevik_Goods_Operate.aspx");
		}

		/// <summary>
		/// Collects ticked IDs into repeated query parameters, for example "?ID=3&amp;ID=8"; if
		/// nothing is ticked, there is no redirect.
		/// </summary>
		protected void btnUpdate_Click(object sender, System.EventArgs e)
		{
			GridView gView = this.GridView1;
			string rids="";
			for(int i=0;i<gView.Rows.Count;i++)
			{
				bool rv=(gView.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
				string rid = (gView.Rows[i].FindControl("HFID") as HiddenField).Value;
				if(rv)
				{
					rids += string.Format("ID={0}&", rid);					
				}
			}
			if(rids!="")Response.Redirect("Ralnevik_Goods_Operate.aspx?" + rids.TrimEnd(new char[]{'&'}));
		}

		/// <summary>
		/// Nothing happens with no rows ticked; otherwise one alert reports the result for the
		/// whole batch, and the grid is rebound either way.
		/// </summary>
		protected void btnDelete_Click(object sender, System.EventArgs e)
		{	
			List<Ralnevik_GoodsInfo> list=GetSrc();
			if(list.Count>0)
			{
				bool rv=obj.Delete(list);
				if (rv)
				{
					Utils.Utils.Alert("删除成功!");
				}
				else 
				{
					Utils.Utils.Alert("很抱歉!删除失败!");
				}
				
				BindData();
			}
		}
		#endregion		

		#region GridView行绑定
		/// <summary>
		/// Only data rows carry the selection checkbox and a DataRowView.
		/// </summary>
		protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				CheckBox cboxSelect = e.Row.FindControl("cboxSelect") as CheckBox;
				DataRowView rowv = (DataRowView)e.Row.DataItem;	
				//将CheckBox 注册到客户端脚本中，进而可以对行进行行选中操作
				cboxSelect.Attributes["onclick"] = "Manage(" + Safe.GetManageValue() + ")";
				//设置checkbox 的属性
				cboxSelect.Attributes["name"] = "cboxSelect";
				cboxSelect.Attributes["name_value"] = "0";
				string cboxs = "";
				cboxs += string.Format(",'{0}'", rowv["A_ID"].ToString());
				// Emits a script per row that registers the checkbox client ID and the row's A_ID
				// in the client-side chk array.
				string str=string.Format("<script>chk.push(new Array('{0}'{1}));</script>",cboxSelect.ClientID,cboxs);
						(e.Row.FindControl("cboxHelp") as Literal).Text = str;

			} 
		}
		#endregion
	}
}
