/*
 * Lists goods types with a name filter and lets the user add, edit, delete or reorder them from
 * the grid. Every request that changes what is shown ends in BindData, which passes the search box
 * text, GridView1 and Pager1 to the data object `obj`. Row selection lives in each row's
 * cboxSelect checkbox and HFID hidden field, and GetSrc, the edit redirect and btnSort all read
 * these on postback. Moving a row can switch Pager1 to a neighbouring page first. After a move,
 * the moved ID is kept in ViewState so that the next row binding re-checks and highlights that
 * row.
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
	//PageName: Ralnevik_GoodsType_Manage
	public class Ralnevik_GoodsType_Manage : VelbeTix.DAL.PageHelper.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblManage;
		protected System.Web.UI.HtmlControls.HtmlGenericControl search;
		protected System.Web.UI.WebControls.Label lblA_Name;
		protected System.Web.UI.WebControls.TextBox txtA_Name;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.HtmlControls.HtmlGenericControl operate;
		protected System.Web.UI.WebControls.Button btnInsert;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Button btnView;
		protected System.Web.UI.WebControls.Button btnUp;
		protected System.Web.UI.WebControls.Button btnDown;
		protected System.Web.UI.HtmlControls.HtmlGenericControl content;
		protected VelbeTix.Web.Controls.GridView GridView1;
		protected System.Web.UI.WebControls.CheckBox cboxSelect;
		protected System.Web.UI.WebControls.Literal cboxHelp;
		protected System.Web.UI.WebControls.HiddenField HFID;
		protected System.Web.UI.WebControls.Label lblA_Name_gv;
		protected System.Web.UI.WebControls.Label lblA_Sort_gv;
		protected System.Web.UI.HtmlControls.HtmlGenericControl pager;
		protected VelbeTix.Web.Controls.Pager Pager1;
		#region 页加载

		/// <summary>
		/// Setup and the first bind run only on the first request; on postbacks the grid rows come
		/// back from view state, which lets the handlers read the checkboxes the user ticked.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)			
			{
                Safe.InitManage();                						
				BindData();
			}
		}
		#endregion

		#region 数据绑定
		/// <summary>
		/// The filter is read from the text box on each call, so paging and sorting keep the
		/// current search text even if Search was not clicked.
		/// </summary>
		private void BindData()
		{
			string A_Name=txtA_Name.Text.Trim();

			// The grid and pager are passed in, so this call is responsible for filling GridView1
			// for Pager1's current page.
			obj.GetOfList(GridView1,Pager1,A_Name);
		}
		/// <summary>
		/// One data object per page instance, shared by binding, delete and sort.
		/// </summary>
		private VelbeTix.DAL.DALRalnevik_GoodsType obj = new VelbeTix.DAL.DALRalnevik_GoodsType();
		#endregion

		#region 分页事件
		/// <summary>
		/// Paging and sorting just rebind; the new page index or sort order is read from the
		/// controls inside BindData.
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
		/// Builds one model per ticked row with only ID set, enough for Delete; an empty list means
		/// nothing was ticked.
		/// </summary>
		private List<Ralnevik_GoodsTypeInfo> GetSrc()
		{
			GridView gView = this.GridView1;
			List<Ralnevik_GoodsTypeInfo> list=new List<Ralnevik_GoodsTypeInfo>();
			for(int i=0;i<gView.Rows.Count;i++)
			{
				bool rv=(gView.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
				string rid = (gView.Rows[i].FindControl("HFID") as HiddenField).Value;
				if(rv)
				{
					VelbeTix.Model.Ralnevik_GoodsTypeInfo model = new VelbeTix.Model.Ralnevik_GoodsTypeInfo();
					// Convert.ToInt32 throws if the hidden field holds empty or non-numeric text.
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
			Response.Redirect("Ralnevik_GoodsType_Operate.aspx");
		}

		/// <summary>
		/// Passes every ticked ID to the edit page as repeated ID parameters, for example rows 5
		/// and 9 give "?ID=5&amp;ID=9".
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
			// With nothing ticked, no redirect happens and the page simply re-renders.
			if(rids!="")Response.Redirect("Ralnevik_GoodsType_Operate.aspx?" + rids.TrimEnd(new char[]{'&'}));
		}

		protected void btnDelete_Click(object sender, System.EventArgs e)
		{	
			List<Ralnevik_GoodsTypeInfo> list=GetSrc();
			if(list.Count>0)
			{
				// Delete gets the whole list in one call, and a single success or failure alert
				// covers all ticked rows.
				bool rv=obj.Delete(list);
				if (rv)
				{
					Utils.Utils.Alert("删除成功!");
				}
				else 
				{
					Utils.Utils.Alert("很抱歉!删除失败!");
				}
				
				// Rebinds after either outcome so the grid shows what remains.
				BindData();
			}
		}
		#endregion		

		#region GridView行绑定
		/// <summary>
		/// Header, footer and pager rows are skipped because only data rows have a DataRowView and
		/// the selection controls.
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

				// Set by btnSort after a successful move, so the row just moved comes back ticked
				// and coloured.
				if(ViewState["directionId"]!=null)
				{
					if(rowv["A_ID"].ToString()==ViewState["directionId"].ToString())
					{
						cboxSelect.Checked = true;
						e.Row.BackColor = System.Drawing.Color.CadetBlue;
						// Cleared on first match so the highlight applies to one bind only.
						ViewState["directionId"] = null;
					}
				}
				cboxs += string.Format(",'{0}'", rowv["A_ID"].ToString());
				// Emits a script per row that pushes the checkbox client ID and the row's A_ID
				// onto the client-side chk array.
				string str=string.Format("<script>chk.push(new Array('{0}'{1}));</script>",cboxSelect.ClientID,cboxs);
						(e.Row.FindControl("cboxHelp") as Literal).Text = str;

			} 
		}
		#endregion

		#region 移动

		/// <summary>
		/// Moves the single ticked row one place up or down; `key` names the hidden field holding
		/// each row's ID.
		/// </summary>
		private void btnSort(string  direction, string  key)
		{
			GridView gView = this.GridView1;

			string dctext = (direction=="up")?"向上":"向下";

			int count=0;

			int sort_num=0;
			int id=0;
			int r=0;

			int pageindex = Pager1.PageIndex;

			// Counts ticked rows, remembering the ID and index of the last one; a move needs
			// exactly one.
			for (int i=0; i<gView.Rows.Count; i++)
			{
				bool sel = ( gView.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
				if (sel)
				{
					
					id=Convert.ToInt32((gView.Rows[i].FindControl(key) as HiddenField).Value);
					count++;
					r=i;
				}
			}

			if (count==0)
			{
                Utils.Utils.Alert("很抱歉!请选择您要的" + dctext + "移动的记录!");
			}
			else if (count>1)
			{
				Utils.Utils.Alert("很抱歉!您只能选着一条记录进行" + dctext + "移动!");
			}	
			else
			{
				switch (direction.ToLower())
				{
                    // At the top of a page the neighbour is the last row of the previous page:
                    // with PageSize 10, r becomes 10 so r-1 reads row 9 after paging back.
                    case "up":
					if (r==0)
					{
						pageindex--;
						r=Pager1.PageSize;
					}
					break;
					case "down":
					// At the bottom of a full page the neighbour is the first row of the next
					// page: r becomes -1 so r+1 reads row 0.
					if(r+1==Pager1.PageSize)
					{
						pageindex++;
						r=-1;
					}
					break;

				}

				// Moving past the first or last page stops here, before Pager1.PageIndex changes,
				// so the grid stays where it was.
				if (pageindex>Pager1.PageCount || pageindex<=0)
				{
					return;
				}
				Pager1.PageIndex=pageindex;
				// Rebinding first makes gView.Rows hold the page the neighbour is on.
				this.BindData();

				switch (direction.ToLower())
				{
					case "up":
					sort_num = Convert.ToInt32((gView.Rows[r-1].FindControl(key) as HiddenField).Value);
					break;
					case "down":
						// On a last page shorter than PageSize, a missing next row falls back to
						// the last row on the page.
						if(r+1<gView.Rows.Count)
						{
							sort_num = Convert.ToInt32((gView.Rows[r+1].FindControl(key) as HiddenField).Value);
							break;
						}
						sort_num = Convert.ToInt32((gView.Rows[(gView.Rows.Count-1)].FindControl(key) as HiddenField).Value);
					break;

				}

				// Passes the neighbour's hidden-field value and the selected ID to obj.Sort; the
				// grid is only re-marked and rebound when it reports success.
				bool ok=obj.Sort(sort_num,id);
				if (ok)
				{
					ViewState["directionId"] = id;
					this.BindData();
				}
			}
		}

		/// <summary>
		/// Both buttons use the HFID hidden field as the row key.
		/// </summary>
		protected void btnUp_Click(object sender, System.EventArgs e)
		{			
			this.btnSort("up", "HFID");
		}

		protected void btnDown_Click(object sender, System.EventArgs e)
		{			
			this.btnSort("down", "HFID");
		}
		#endregion
	}
}
