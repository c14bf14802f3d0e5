/*
 * Manages the records handled by DALRalnevik_RoomIn: a filtered, paged and sortable grid with bulk
 * actions on the rows ticked in it. BindData reads six filter controls and passes them, together
 * with the grid and pager, to GetOfList. Every search, page, sort, delete and status action calls
 * BindData again, so the grid always reflects the current filters. Ticked rows are found through
 * each row's cboxSelect checkbox and HFID hidden field. Delete and status changes send their IDs
 * to the DAL, while update sends them as repeated ID query parameters to the operate page.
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
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomIn_Manage : BasePage
    {
        /// <summary>
        /// One DAL instance is created per page instance, so each request gets its own.
        /// </summary>
        DALRalnevik_RoomIn obj = new DALRalnevik_RoomIn();

        ///<summary>
        ///Page_Load
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound here only on first load. On postbacks the event handlers call
            // BindData themselves.
            if (!IsPostBack)
            {
                Safe.InitManage();
                btnInsert.Visible = false;
                BindData();
            }
        }

        ///<summary>
        ///绑定分页数据
        ///</summary>
        private void BindData()
        {
            string A_AccountNumber = this.txtA_AccountNumber.Text.Trim();
            string A_RoomCode = this.txtA_RoomCode.Text.Trim();
            // txtA_PayType is a DropDownList, so Text returns the selected item's value rather
            // than typed input.
            string A_PayType = this.txtA_PayType.Text.Trim();
            string A_GuestName = this.txtA_GuestName.Text.Trim();
            string A_IDCardNo = this.txtA_IDCardNo.Text.Trim();
            string A_Tel = this.txtA_Tel.Text.Trim();
            // Empty filters are passed as empty strings after trimming; what they mean is decided
            // inside GetOfList.
            obj.GetOfList(GridView1, Pager1, A_AccountNumber, A_RoomCode, A_PayType, A_GuestName, A_IDCardNo, A_Tel);
        }

        ///<summary>
        ///Pager1_SubPager
        ///</summary>
        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            BindData();
        }

        ///<summary>
        ///GridView1_SubSort
        ///</summary>
        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }

        ///<summary>
        ///GetSrc
        ///</summary>
        private List<Ralnevik_RoomInInfo> GetSrc()
        {
            GridView gw = this.GridView1;
            List<Ralnevik_RoomInInfo> Src = new List<Ralnevik_RoomInInfo>();
            // Returns one model per ticked row, with only ID set. If nothing is ticked the list is
            // empty, and callers then do nothing.
            for (int i = 0; i < gw.Rows.Count; i++)
            {
                bool flag = (gw.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string HFID = (gw.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (flag)
                {
                    Ralnevik_RoomInInfo model = new Ralnevik_RoomInInfo();
                    // Convert.ToInt32 throws if the hidden field does not hold an integer.
                    model.ID = Convert.ToInt32(HFID);
                    Src.Add(model);
                }
            }
            return Src;
        }

        ///<summary>
        ///btnSearch_Click
        ///</summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }

        ///<summary>
        ///btnInsert_Click
        ///</summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Ralnevik_RoomIn_Operate.aspx");
        }

        ///<summary>
        ///btnUpdate_Click
        ///</summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gw = this.GridView1;
            string Param = "";
            // Collects ticked IDs as "ID=3&ID=7&". TrimEnd then drops the final ampersand, giving
            // "ID=3&ID=7".
            for (int i = 0; i < gw.Rows.Count; i++)
            {
                bool flag = (gw.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string HFID = (gw.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (flag)
                {
                    Param += string.Format("ID={0}&", HFID);
                }
            }

            // With nothing ticked there is no redirect, and the postback just re-renders the page.
            if (Param != "")
                Response.Redirect("Ralnevik_RoomIn_Operate.aspx?" + Param.TrimEnd('&'));
        }

        ///<summary>
        ///btnDelete_Click
        ///</summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<Ralnevik_RoomInInfo> Src = this.GetSrc();
            if (Src.Count > 0)
            {
                // Whether the delete succeeds or fails, the user gets an alert and the grid is
                // rebound afterwards.
                bool flag = obj.Delete(Src);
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

        ///<summary>
        ///GridView1_RowDataBound
        ///</summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped; only data rows carry the checkbox and the
            // helper literal.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                CheckBox cboxSelect = e.Row.FindControl("cboxSelect") as CheckBox;

                DataRowView rowv = (DataRowView)e.Row.DataItem;
                // Each checkbox click calls the client-side Manage function with the value from
                // Safe.GetManageValue().
                cboxSelect.Attributes["onclick"] = "Manage(" + Safe.GetManageValue() + ")";
                cboxSelect.Attributes["name"] = "cboxSelect";
                cboxSelect.Attributes["name_value"] = "0";

                string strs = "";
                strs += string.Format(",'{0}'", rowv["A_ID"].ToString());
                // Emits a script that pushes the checkbox client ID and the row's A_ID onto the
                // client-side chk array. It is placed through the row's cboxHelp literal.
                string script = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cboxSelect.ClientID, strs);
                (e.Row.FindControl("cboxHelp") as Literal).Text = script;

            }
        }

        ///<summary>
        ///btnPayType_Click
        ///</summary>
        protected void btnPayType_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // The button text serves as the action name in the alert, and CommandArgument is
            // passed as the value for the field.
            Status(btn.Text, "PayType", btn.CommandArgument);
        }

        ///<summary>
        ///btnGuestSex_Click
        ///</summary>
        protected void btnGuestSex_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Status(btn.Text, "GuestSex", btn.CommandArgument);
        }

        ///<summary>
        ///btnIDCardType_Click
        ///</summary>
        protected void btnIDCardType_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Status(btn.Text, "IDCardType", btn.CommandArgument);
        }

        ///<summary>
        ///btnState_Click
        ///</summary>
        protected void btnState_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Status(btn.Text, "State", btn.CommandArgument);
        }

        ///<summary>
        ///Status
        ///</summary>
        private void Status(string Name, string Field, object Value)
        {
            // Follows the same pattern as delete: act only when rows are ticked, report the
            // outcome, then rebind.
            List<Ralnevik_RoomInInfo> Src = this.GetSrc();
            if (Src.Count > 0)
            {
                bool flag = obj.Status(Src, Field, Value);
                if (flag)
                {
                    Utils.Utils.Alert(string.Format("{0}!操作成功!", Name));
                }
                else
                {
                    Utils.Utils.Alert(string.Format("很抱歉!{0}失败!", Name));
                }
                this.BindData();
            }
        }
    }
}
