/*
 * Shows a filterable, pageable grid and acts on the rows a user ticks. Each refresh goes through
 * BindData, which reads the current filter boxes and passes them, with the grid and pager, to
 * GetOfList. Paging, sorting, searching, deleting and state changes therefore all redraw with the
 * same filters. GetSrc turns ticked rows into ID-only records for Delete and Status, while the
 * edit button redirects with the IDs in the query string instead.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.Common;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.Utils;
using VelbeTix.Web.Controls;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public partial class Ralnevik_ChangeUser_Manage : VelbeTix.DAL.PageHelper.BasePage
    {
        private VelbeTix.DAL.DALRalnevik_ChangeUser obj = new VelbeTix.DAL.DALRalnevik_ChangeUser();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup and the first bind run only on the initial request; on postbacks, the handler
            // that raised the event does the rebinding.
            if (!IsPostBack)
            {
                DAL.Safe.InitManage();
                btnInsert.Visible = false;
                BindData();
            }
        }

        private void BindData()
        {
            string txtA_NowUserName_S = txtA_NowUserName.Text.Trim();
            // A date box that is blank or fails IsDateTime leaves its bound at DateTime.MinValue
            // instead of throwing, so a search with only one valid date still runs.
            DateTime txtA_NowDate_T1_S = DateTime.MinValue;
            if (Utils.Utils.IsDateTime(txtA_NowDate_T1.Text.Trim())) txtA_NowDate_T1_S = Convert.ToDateTime(txtA_NowDate_T1.Text.Trim());
            DateTime txtA_NowDate_T2_S = DateTime.MinValue;
            if (Utils.Utils.IsDateTime(txtA_NowDate_T2.Text.Trim())) txtA_NowDate_T2_S = Convert.ToDateTime(txtA_NowDate_T2.Text.Trim());
            string txtA_UserName_S = txtA_UserName.Text.Trim();
            string txtA_State_S = txtA_State.Text.Trim();

            // GetOfList fills GridView1 and Pager1 itself and returns nothing to the page.
            obj.GetOfList(GridView1, Pager1, txtA_NowUserName_S, txtA_NowDate_T1_S, txtA_NowDate_T2_S, txtA_UserName_S, txtA_State_S);
        }

        #region 分页
        /// <summary>
        /// Paging and sorting only rebind, and the filters are read from the boxes again, so the
        /// current search carries across pages.
        /// </summary>
        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            BindData();
        }
        #endregion

        #region 排序
        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }
        #endregion

        #region 管理
        /// <summary>
        /// Returns one record per ticked row, holding only its ID, which is parsed from the row's
        /// HFID hidden field. All other fields keep their defaults, and the list is empty when
        /// nothing is ticked.
        /// </summary>
        private List<Ralnevik_ChangeUserInfo> GetSrc()
        {
            System.Web.UI.WebControls.GridView gv = GridView1;
            List<Ralnevik_ChangeUserInfo> arr = new List<Ralnevik_ChangeUserInfo>();
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool IsCheck = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string Name_Key = (gv.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (IsCheck)
                {
                    Ralnevik_ChangeUserInfo info = new Ralnevik_ChangeUserInfo();
                    info.ID = Convert.ToInt32(Name_Key);
                    arr.Add(info);
                }
            }
            return arr;
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Ralnevik_ChangeUser_Operate.aspx");
        }
        /// <summary>
        /// Ticked rows become repeated ID pairs: rows 5 and 9 give "ID=5&amp;ID=9&amp;", which is
        /// trimmed to "ID=5&amp;ID=9". With nothing ticked, no redirect happens.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.GridView gv = GridView1;
            string strArr = "";
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool IsCheck = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string Name_Key = (gv.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (IsCheck)
                {
                    strArr += string.Format("ID={0}&", Name_Key);
                }
            }
            if (strArr != "")
                Response.Redirect("Ralnevik_ChangeUser_Operate.aspx?" + strArr.TrimEnd('&'));
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<Ralnevik_ChangeUserInfo> arr = GetSrc();
            // Nothing ticked means no delete call, no alert and no rebind.
            if (arr.Count > 0)
            {
                bool flag = obj.Delete(arr);
                if (flag)
                {
                    Utils.Utils.Alert("删除成功!");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!删除失败!");
                }
                // Rebinds whatever the outcome, so the grid shows the rows that remain.
                BindData();
            }
        }

        /// <summary>
        /// Runs for data rows only. It gives the checkbox a Manage(...) onclick built from
        /// GetManageValue and emits a script that pushes the checkbox's client ID and the row's
        /// A_ID into the page's chk array, e.g. chk.push(new Array('&lt;clientId&gt;','12')).
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox cboxSelect = (e.Row.FindControl("cboxSelect") as CheckBox);
                DataRowView rowv = (DataRowView)e.Row.DataItem;
                cboxSelect.Attributes["onclick"] = "Manage(" + DAL.Safe.GetManageValue() + ")";
                cboxSelect.Attributes["name"] = "cboxSelect";
                cboxSelect.Attributes["name_value"] = "0";

                string strValueArr = "";
                strValueArr += string.Format(",'{0}'", rowv["A_ID"].ToString());

                string jsChkBox = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cboxSelect.ClientID, strValueArr);
                Literal cboxHelp = (e.Row.FindControl("cboxHelp") as Literal);
                cboxHelp.Text = jsChkBox;
            }
        }
        /// <summary>
        /// The button's Text becomes the action name in the alert, and its CommandArgument is the
        /// value written to the State field of each ticked row.
        /// </summary>
        protected void btnState_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Status(btn.Text, "State", btn.CommandArgument);
        }

        /// <summary>
        /// Follows the same select, call, alert and rebind steps as delete, but passes the field
        /// name and the new value to Status.
        /// </summary>
        private void Status(string Name, string Field, object Value)
        {
            List<Ralnevik_ChangeUserInfo> arr = GetSrc();
            if (arr.Count > 0)
            {
                bool flag = obj.Status(arr, Field, Value);
                if (flag)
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
        #endregion
    }
}
