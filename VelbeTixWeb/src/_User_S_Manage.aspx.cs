/*
 * Lists users in GridView1 with paging, sorting and filters, and applies delete, update and
 * user-type actions to the ticked rows. Every refresh goes through BindData, which reads the
 * filter controls and lets obj.GetOfList fill the grid and Pager1, so the pager, sort and search
 * events simply call it again. GetSrc turns ticked rows into User_SInfo objects carrying only
 * UserId_S, which Delete and Status hand to the data layer before rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.DAL;
using VelbeTix.Model;
using System.Collections.Generic;

namespace VelbeTix.Web
{
    public partial class _User_S_Manage : System.Web.UI.Page
    {
        private DALUser_S obj = new DALUser_S();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitManage();

                var info = Safe.ChkUserLogin();
                // Users whose UserType is not Admin get the user-type filter label and box hidden.
                if (info.UserType != "Admin")
                {
                    lblA_UserType_S.Visible = false;
                    txtA_UserType_S.Visible = false;
                }

                // The group dropdown must be filled before the first BindData, which reads its
                // selected value.
                DALGroup_S.GetDropList(ddlA_UserGroupId_S, "=全部=");

                BindData();
            }
        }

        private void BindData()
        {
            string A_UserNo_S = txtA_UserNo_S.Text.Trim();
            string A_UserName_S = txtA_UserName_S.Text.Trim();
            string A_UserType_S = txtA_UserType_S.Text.Trim();
            // A dropdown value that is not an integer becomes group id 0.
            int A_UserGroupId_S = Utils.Utils.IsInteger(ddlA_UserGroupId_S.Text.Trim()) ? Convert.ToInt32(ddlA_UserGroupId_S.Text.Trim()) : 0;

            obj.GetOfList(GridView1, Pager1, A_UserNo_S, A_UserName_S, A_UserType_S, A_UserGroupId_S);

        }

        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            BindData();
        }

        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }

        private List<User_SInfo> GetSrc()
        {
            GridView gv = GridView1;
            List<User_SInfo> list = new List<User_SInfo>();

            for (int i = 0; i < gv.Rows.Count; i++)
            {
                // Each row carries its key in the HFUserId_S hidden field, and ticked rows are
                // collected in grid order.
                bool isChk = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string UserId_S = (gv.Rows[i].FindControl("HFUserId_S") as HiddenField).Value;

                if (isChk)
                {
                    User_SInfo model = new User_SInfo();
                    model.UserId_S = Convert.ToInt32(UserId_S);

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
            Response.Redirect("User_S_Operate.aspx");
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string strData = "";

            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool isChk = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string UserId_S = (gv.Rows[i].FindControl("HFUserId_S") as HiddenField).Value;

                if (isChk)
                {
                    strData += string.Format("UserId_S={0}&", UserId_S);
                }
            }

            // Ticked ids repeat as UserId_S parameters; for example, ids 3 and 7 give
            // User_S_Operate.aspx?UserId_S=3&UserId_S=7. With none ticked, no redirect happens.
            if (strData != "") Response.Redirect("User_S_Operate.aspx?" + strData.TrimEnd(new char[] { '&' }));
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<User_SInfo> list = GetSrc();
            // Nothing happens when no row is ticked. Otherwise the outcome is alerted and the grid
            // is rebound.
            if (list.Count > 0)
            {
                bool isTrue = obj.Delete(list);
                if (isTrue)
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

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox cboxSelect = e.Row.FindControl("cboxSelect") as CheckBox;
                DataRowView drv = (DataRowView)e.Row.DataItem;

                string PKey = "";
                PKey += string.Format(",'{0}'", drv["A_UserId_S"].ToString());

                // Each data row emits a script that pushes its checkbox client id and A_UserId_S
                // value onto a client-side chk array, held in the row's cboxHelp literal.
                string Script = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cboxSelect.ClientID, PKey);
                (e.Row.FindControl("cboxHelp") as Literal).Text = Script;
               
            }
        }

        protected void btnUserType_S0_Click(object sender, EventArgs e)
        {
            // Both type buttons call Status on UserType_S, setting it to Admin or User, and the
            // clicked button's text names the action in the alert.
            Status((sender as Button).Text, "UserType_S", "Admin");
        }

        protected void btnUserType_S1_Click(object sender, EventArgs e)
        {
            Status((sender as Button).Text, "UserType_S", "User");
        }

        /// <summary>
        /// Sets Field to Value for every ticked user, alerts success or failure using Name, and
        /// rebinds; with no ticked rows it does nothing.
        /// </summary>
        private void Status(string Name, string Field, object Value)
        {
            List<User_SInfo> list = GetSrc();
            if (list.Count > 0)
            {
                bool isTrue = obj.Status(list, Field, Value);
                if (isTrue)
                {
                    Utils.Utils.Alert(string.Format("{0}!操作成功!", Name));
                }
                else
                {
                    Utils.Utils.Alert(string.Format("很抱歉!{0}失败!", Name));
                }

                BindData();
            }
        }

    }
}
