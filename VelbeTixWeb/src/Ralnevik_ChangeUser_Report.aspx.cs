/*
 * Lists the ChangeUser record for an id taken from the first query-string value and binds it to
 * GridView1. When exactly one record comes back, its OpenDate and CloseDate strings are passed to
 * GetChangeUserDetail, and the detail rows fill GridView2. All of this runs on the first request
 * only, after Safe.InitManage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;

namespace VelbeTix.Web
{
    public class Ralnevik_ChangeUser_Report : BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblManage;
        protected HtmlGenericControl content;
        protected GridView GridView1;
        protected GridView GridView2;
        protected HtmlGenericControl pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitManage();
                int id = 0;
                // A missing or non-numeric first query value falls back to id 0, which is still
                // bound.
                try { id = int.Parse(Request.QueryString[0].ToString()); }
                catch { id = 0; }
                BindData(id);
            }
        }
        /// <summary>
        /// 绑定所有数据
        /// </summary>
        DALRalnevik_ChangeUser obj = new DALRalnevik_ChangeUser();
        private void BindData(int id)
        {
            System.Data.DataTable dtlist = obj.GetChangeUserListByID(id);
            this.GridView1.DataSource = dtlist.DefaultView;
            this.GridView1.DataBind();
            // Zero or several matching rows leave GridView2 unbound, because the date range must
            // come from a single record.
            if (dtlist.Rows.Count == 1)
            {
                System.Data.DataTable dt = obj.GetChangeUserDetail(dtlist.Rows[0]["OpenDate"].ToString(), dtlist.Rows[0]["CloseDate"].ToString());
                this.GridView2.DataSource = dt.DefaultView;
                this.GridView2.DataBind();
            }
        }

    }

}
