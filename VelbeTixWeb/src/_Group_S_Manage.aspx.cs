/*
 * Lists group records with search, paging, sorting and row selection, and turns the selected rows
 * into edit or delete actions. BindData is the only path that reloads the grid. It reads the two
 * search boxes and passes them, with GridView1 and Pager1, to GetOfList. The search, pager, sort
 * and delete handlers all call it, so the current filter stays applied. Selection is read row by
 * row from the cboxSelect checkbox and the HFGroupId_S hidden field. Edit passes the selected IDs
 * to Group_S_Operate.aspx, and delete passes them to the data object.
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

using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public class _Group_S_Manage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblManage;
        protected HtmlGenericControl search;
        protected Label lblA_GroupName_S;
        protected TextBox txtA_GroupName_S;
        protected Label lblA_GroupShortName_S;
        protected TextBox txtA_GroupShortName_S;
        protected Button btnSearch;
        protected HtmlGenericControl operate;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnDelete;
        protected Button btnView;
        protected HtmlGenericControl content;
        protected VelbeTix.Web.Controls.GridView GridView1;
        protected CheckBox cboxSelect;
        protected Literal cboxHelp;
        protected HiddenField HFGroupId_S;
        protected Label lblA_GroupName_S_gv;
        protected Label lblA_GroupShortName_S_gv;
        protected Label lblA_GroupAddDate_S_gv;
        protected HtmlGenericControl pager;
        protected VelbeTix.Web.Controls.Pager Pager1;

        private DALGroup_S obj = new DALGroup_S();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Safe.InitManage runs before the first bind, and only on the initial request.
                Safe.InitManage();
                BindData();
            }
        }


        private void BindData()
        {
            // Empty boxes are passed as empty strings. Box text survives postbacks, so paging and
            // sorting keep the same filter.
            string serch_A_GroupName_S      = txtA_GroupName_S.Text.Trim();
            string serch_A_GroupShortName_S = txtA_GroupShortName_S.Text.Trim();


            obj.GetOfList(GridView1, Pager1, serch_A_GroupName_S, serch_A_GroupShortName_S);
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
        /// Builds one Group_SInfo per checked row with only GroupId_S set. It returns an empty list
        /// when nothing is checked.
        /// </summary>
        private List<Group_SInfo> GetSrc()
        {
            GridView gv = GridView1;
            List<Group_SInfo> src = new List<Group_SInfo>();

            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool bl = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string HFGroupId_S = (gv.Rows[i].FindControl("HFGroupId_S") as HiddenField).Value;

                if (bl)
                {
                    Group_SInfo m = new Group_SInfo();
                    m.GroupId_S = Convert.ToInt32(HFGroupId_S);
                    src.Add(m);
                }
            }

            return src;
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Group_S_Operate.aspx");
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string strIds = "";

            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool bl = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string HFGroupId_S = (gv.Rows[i].FindControl("HFGroupId_S") as HiddenField).Value;

                if (bl)
                {
                    // Each checked row adds "GroupId_S=n&". Checked rows 3 and 7 give
                    // "GroupId_S=3&GroupId_S=7&", which is trimmed to
                    // "Group_S_Operate.aspx?GroupId_S=3&GroupId_S=7".
                    strIds += string.Format("GroupId_S={0}&", HFGroupId_S);
                }
            }

            // With nothing checked, no redirect happens and the page stays as it is.
            if (strIds != "")
                Response.Redirect("Group_S_Operate.aspx?" + strIds.TrimEnd(new char[] { '&' }));
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        { 
            List<Group_SInfo> src = GetSrc();
            // When no row is checked, nothing is deleted and the grid is not rebound.
            if (src.Count > 0)
            {
                bool bl = obj.Delete(src);
                if (bl)
                {
                    Utils.Utils.Alert("删除成功!");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!删除失败!");
                }
                // The grid reloads after either outcome, so it matches the stored data.
                BindData();
            }
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped because they carry no data item.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (e.Row.FindControl("cboxSelect") as CheckBox);

                DataRowView rv = (DataRowView)e.Row.DataItem;
                string strID = "";

                strID += string.Format(",'{0}'", rv["A_GroupId_S"].ToString());
                

                // For a checkbox client id X and group id 5, this writes <script>chk.push(new
                // Array('X','5'));</script>, which pairs each row's checkbox with its ID for
                // script on the page.
                string h = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", chk.ClientID, strID);

                (e.Row.FindControl("cboxHelp") as Literal).Text = h;
            }
        }
}
}
