/*
 * Lists recycle-bin file records in a filtered, paged grid and lets the user add, edit or delete
 * them. BindData reads the name, path and two date boxes and passes them, together with GridView1
 * and Pager1, to DALWeb_File_Recycle.GetOfList, which fills the grid. Search, paging and sorting
 * all just rebind. A row counts as selected through its cboxSelect checkbox, and its id comes from
 * its HFFileId hidden field. Delete sends the selected ids to obj.Delete, while edit redirects to
 * the operate page with one FileId pair per selected row.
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
    public class _Web_File_Recycle_Manage : Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblManage;
        protected HtmlGenericControl search;
        protected Label lblA_FileName;
        protected TextBox txtA_FileName;
        protected Label lblA_FilePath;
        protected TextBox txtA_FilePath;
        protected Label lblA_FileAddDate;
        protected TextBox txtA_FileAddDate_T1;
        protected TextBox txtA_FileAddDate_T2;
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
        protected HiddenField HFFileId;
        protected Label lblA_FileName_gv;
        protected Label lblA_FileAddDate_gv;
        protected HtmlGenericControl pager;
        protected VelbeTix.Web.Controls.Pager Pager1;

        /// <summary>
        /// One DAL instance per page request, shared by BindData and btnDelete_Click.
        /// </summary>
        DALWeb_File_Recycle obj = new DALWeb_File_Recycle();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on the first, non-postback request, before the first bind.
                Safe.InitManage();
                BindData();
            }
        }
        private void BindData()
        {
            string A_FileName = txtA_FileName.Text.Trim();
            string A_FilePath = txtA_FilePath.Text.Trim();
            // Text that is not a valid date is passed on as DateTime.MinValue instead of failing,
            // e.g. "abc" gives MinValue.
            DateTime A_FileAddDate_T1 = Utils.Utils.IsDateTime(txtA_FileAddDate_T1.Text.Trim()) ? Convert.ToDateTime(txtA_FileAddDate_T1.Text.Trim()) : DateTime.MinValue;
            DateTime A_FileAddDate_T2 = Utils.Utils.IsDateTime(txtA_FileAddDate_T2.Text.Trim()) ? Convert.ToDateTime(txtA_FileAddDate_T2.Text.Trim()) : DateTime.MinValue;

            // GetOfList receives the grid and pager controls themselves and binds them.
            obj.GetOfList(GridView1, Pager1, A_FileName, A_FilePath, A_FileAddDate_T1, A_FileAddDate_T2);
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
        /// Builds models with only FileId set, and only from checked rows on the page currently
        /// shown.
        /// </summary>
        private List<Web_File_RecycleInfo> GetSrc()
        {
            GridView gv = GridView1;
            List<Web_File_RecycleInfo> list = new List<Web_File_RecycleInfo>();
            for (int j = 0; j < gv.Rows.Count; j++)
            {
                bool I_Is_Select = (gv.Rows[j].FindControl("cboxSelect") as CheckBox).Checked;
                string I_FileId = (gv.Rows[j].FindControl("HFFileId") as HiddenField).Value;

                if (I_Is_Select)
                {
                    Web_File_RecycleInfo model = new Web_File_RecycleInfo();
                    // HFFileId must hold an integer, or Convert.ToInt32 throws.
                    model.FileId = Convert.ToInt32(I_FileId);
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
            Response.Redirect("Web_File_Recycle_Operate.aspx");
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string pk = "";
            for (int j = 0; j < gv.Rows.Count; j++)
            {
                bool I_Is_Select = (gv.Rows[j].FindControl("cboxSelect") as CheckBox).Checked;
                string I_FileId = (gv.Rows[j].FindControl("HFFileId") as HiddenField).Value;
                if (I_Is_Select)
                {
                    // Selecting rows 5 and 9 builds "FileId=5&FileId=9&", which is trimmed to
                    // "FileId=5&FileId=9" before redirecting.
                    pk += string.Format("FileId={0}&", I_FileId);
                }
            }
            // With nothing selected there is no redirect and the page just posts back.
            if (pk != "") Response.Redirect("Web_File_Recycle_Operate.aspx?" + pk.TrimEnd('&'));
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<Web_File_RecycleInfo> list = GetSrc();
            // An empty selection skips both Delete and the rebind.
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
                // Rebinds after success or failure so the grid shows what remains.
                this.BindData();
            }
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped; only data rows carry a DataItem.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox cb = e.Row.FindControl("cboxSelect") as CheckBox;
                // The cast needs the grid's data source to yield DataRowView items.
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                string myvalues = "";
                // With A_FileId 42 and checkbox client id X, the script becomes
                // "<script>chk.push(new Array('X','42'));</script>".
                myvalues += string.Format(",'{0}'", rowView["A_FileId"].ToString());
                string strScript = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cb.ClientID, myvalues);
                Literal myc = e.Row.FindControl("cboxHelp") as Literal;
                // The Literal writes its text as is, so the script tag reaches the browser and
                // adds this row to the client-side chk array.
                myc.Text = strScript;
            }
        }
    }
}
