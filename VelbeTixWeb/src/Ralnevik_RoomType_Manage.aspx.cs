/*
 * Lists room types with a name filter and lets the user open the add/edit form, delete checked
 * rows, or move one checked row up or down in the sort order. BindData is the single refresh path:
 * search, paging, column sorting, delete and sort all call it, and it hands the grid, pager and
 * trimmed name filter to GetOfList. Handlers find selected rows by reading each row's cboxSelect
 * checkbox and HFID hidden field. btnSort passes the moved row's ID through
 * ViewState["directionId"] to GridView1_RowDataBound, which checks and highlights that row after
 * the rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public class Ralnevik_RoomType_Manage : DAL.PageHelper.BasePage
    {
        /// <summary>
        /// cboxSelect, cboxHelp and HFID are template controls repeated in every row, so the
        /// handlers read them with FindControl on each row rather than through these fields.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblManage;
        protected HtmlGenericControl search;
        protected Label lblA_Name;
        protected TextBox txtA_Name;
        protected Button btnSearch;
        protected HtmlGenericControl operate;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnDelete;
        protected Button btnView;
        protected Button btnUp;
        protected Button btnDown;
        protected HtmlGenericControl content;
        protected VelbeTix.Web.Controls.GridView GridView1;
        protected CheckBox cboxSelect;
        protected Literal cboxHelp;
        protected HiddenField HFID;
        protected Label lblA_Name_gv;
        protected Label lblA_Price_gv;
        protected Label lblA_HalfPrice_gv;
        protected Label lblA_HourPrice_gv;
        protected Label lblA_BadNumber_gv;
        protected Label lblA_Sort_gv;
        protected HtmlGenericControl pager;
        protected VelbeTix.Web.Controls.Pager Pager1;

        DALRalnevik_RoomType obj = new DALRalnevik_RoomType();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on first load. On a postback, the click handlers read the
            // checkboxes as the user left them before anything rebinds.
            if (!IsPostBack)
            {
                Safe.InitManage();
                BindData();
            }
        }
        private void BindData()
        {

            string A_Name = txtA_Name.Text.Trim();
            obj.GetOfList(GridView1, Pager1, A_Name);
        }
        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            BindData();
        }
        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// Returns one model per checked row, with only ID set from HFID. An empty list means
        /// nothing was checked.
        /// </summary>
        private List<Ralnevik_RoomTypeInfo> GetSrc()
        {
            GridView gv = GridView1;
            List<Ralnevik_RoomTypeInfo> list = new List<Ralnevik_RoomTypeInfo>();
            for (int j = 0; j < gv.Rows.Count; j++)
            {
                bool I_Is_Select = (gv.Rows[j].FindControl("cboxSelect") as CheckBox).Checked;
                string I_ID = (gv.Rows[j].FindControl("HFID") as HiddenField).Value;

                if (I_Is_Select)
                {
                    Ralnevik_RoomTypeInfo model = new Ralnevik_RoomTypeInfo();
                    model.ID = Convert.ToInt32(I_ID);
                    list.Add(model);
                }
            }
            return list;
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Ralnevik_RoomType_Operate.aspx");
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string pk = "";
            for (int j = 0; j < gv.Rows.Count; j++)
            {
                bool I_Is_Select = (gv.Rows[j].FindControl("cboxSelect") as CheckBox).Checked;
                string I_ID = (gv.Rows[j].FindControl("HFID") as HiddenField).Value;
                if (I_Is_Select)
                {
                    // Every checked row adds one pair. For example, rows with IDs 5 and 8 give
                    // "ID=5&ID=8" once the trailing '&' is trimmed. With nothing checked there is
                    // no redirect.
                    pk += string.Format("ID={0}&", I_ID);
                }
            }
            if (pk != "") Response.Redirect("Ralnevik_RoomType_Operate.aspx?" + pk.TrimEnd('&'));
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<Ralnevik_RoomTypeInfo> list = GetSrc();
            // With nothing checked, Delete is not called, no alert shows and the grid is not
            // rebound.
            if (list.Count > 0)
            {
                bool flag = obj.Delete(list);
                if (flag)
                {
                    Utils.Utils.Alert("删除成功!");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!删除失败!");
                }
                this.BindData();
            }
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox cb = e.Row.FindControl("cboxSelect") as CheckBox;
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                cb.Attributes["onclick"] = "Manage(" + Safe.GetManageValue() + ")";
                cb.Attributes["name"] = "cboxSelect";
                cb.Attributes["name_value"] = "0";

                string myvalues = "";
                // directionId is set only after a successful move. It is cleared at the first
                // matching A_ID, so at most one row is checked and shown in CadetBlue.
                if (ViewState["directionId"] != null)
                {
                    if (rowView["A_ID"].ToString() == ViewState["directionId"].ToString())
                    {
                        cb.Checked = true;
                        e.Row.BackColor = System.Drawing.Color.CadetBlue;
                        ViewState["directionId"] = null;
                    }
                }
                myvalues += string.Format(",'{0}'", rowView["A_ID"].ToString());
                // For a row with A_ID 12 this emits "<script>chk.push(new Array('<checkbox client
                // id>','12'));</script>", which links the client-side checkbox to its record ID.
                string strScript = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cb.ClientID, myvalues);
                Literal myc = e.Row.FindControl("cboxHelp") as Literal;
                myc.Text = strScript;
            }
        }
        /// <summary>
        /// Swaps sort positions between the single checked row and its neighbour above or below.
        /// When the neighbour is on another page, that page is loaded first. key names the hidden
        /// field that holds each row's ID.
        /// </summary>
        private void btnSort(string direction, string key)
        {
            GridView gv = GridView1;
            string strTemp = direction == "up" ? "向上" : "向下";
            int count = 0;
            int GoToId = 0;
            int CurrentId = 0;
            int CurrentIndex = 0;
            int PageIndex = Pager1.PageIndex;

            for (int j = 0; j < gv.Rows.Count; j++)
            {
                bool I_Is_Select = (gv.Rows[j].FindControl("cboxSelect") as CheckBox).Checked;
                if (I_Is_Select)
                {
                    // If several rows are checked, CurrentId and CurrentIndex keep the last one,
                    // but count rejects that case below.
                    CurrentId = Convert.ToInt32((gv.Rows[j].FindControl(key) as HiddenField).Value);
                    count++;
                    CurrentIndex = j;
                }
            }

            if (count == 0)
            {
                Utils.Utils.Alert("很抱歉!请选择您要的" + strTemp + "移动的记录!");
            }
            else if (count > 1)
            {
                Utils.Utils.Alert("很抱歉!您只能选着一条记录进行" + strTemp + "移动!");
            }
            else
            {
                switch (direction.ToLower())
                {
                    case "up":
                        // The first row moves to the previous page. CurrentIndex becomes PageSize,
                        // so the later CurrentIndex - 1 reads that page's last row. With PageSize
                        // 10, row 0 of page 2 pairs with row 9 of page 1.
                        if (CurrentIndex == 0)
                        {
                            PageIndex = PageIndex - 1;
                            CurrentIndex = Pager1.PageSize;
                        }
                        break;
                    case "down":
                        // The last row of a full page moves to the next page. CurrentIndex becomes
                        // -1, so the later CurrentIndex + 1 reads row 0 of that page.
                        if (CurrentIndex + 1 == Pager1.PageSize)
                        {
                            PageIndex = PageIndex + 1;
                            CurrentIndex = -1;
                        }
                        break;
                }
                // A target page below 1 or past PageCount ends the move silently, with no rebind
                // and no Sort call.
                if (PageIndex > Pager1.PageCount || PageIndex <= 0)
                {
                    return;
                }
                // The grid is rebound before the neighbour's ID is read, so gv.Rows holds the
                // target page. CurrentId was read earlier from the rows as posted.
                Pager1.PageIndex = PageIndex;
                BindData();

                switch (direction.ToLower())
                {
                    case "up":
                        GoToId = Convert.ToInt32((gv.Rows[CurrentIndex - 1].FindControl(key) as HiddenField).Value);
                        break;
                    case "down":
                        if (CurrentIndex + 1 < gv.Rows.Count)
                        {
                            GoToId = Convert.ToInt32((gv.Rows[CurrentIndex + 1].FindControl(key) as HiddenField).Value);
                        }
                        else
                        {
                            // When the next row is not present on the rebound page, the page's
                            // last row is used instead.
                            GoToId = Convert.ToInt32((gv.Rows[gv.Rows.Count - 1].FindControl(key) as HiddenField).Value);
                        }
                        break;
                }

                bool flag = obj.Sort(GoToId, CurrentId);
                if (flag)
                {
                    // This lets the rebind below re-check and highlight the moved record if it
                    // appears on the shown page.
                    ViewState["directionId"] = CurrentId;
                    this.BindData();
                }
            }
        }
        protected void btnUp_Click(object sender, EventArgs e)
        {
            btnSort("up", "HFID");
        }
        protected void btnDown_Click(object sender, EventArgs e)
        {
            btnSort("down", "HFID");
        }
    }
}
