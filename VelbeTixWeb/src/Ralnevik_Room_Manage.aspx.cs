/*
 * Lists rooms filtered by code, room type and sort value, with paging, sorting and batch actions.
 * BindData rereads the filters on every call and binds GridView1 and Pager1 through GetOfList.
 * GetSrc and btnUpdate_Click collect checked rows by their cboxSelect checkbox and HFID field, and
 * the delete and state buttons act on those IDs before rebinding. The room type drop-down is
 * filled once, on first load, before the first bind reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL.PageHelper;
using VelbeTix.DAL;
using VelbeTix.Common;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_Room_Manage : BasePage
    {
        //实例化操作对象
        DALRalnevik_Room obj = new DALRalnevik_Room();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitManage();//初始化管理界面权限
                // Fills the room type list, with "=全部=" as an extra entry, before BindData reads
                // the selected value.
                DALRalnevik_RoomType.GetDropList(ddlA_RoomTypeID,"=全部="); 
				BindData();//页面初始数据绑定
            }
        }
        //绑定参数
        private void BindData()
        {
            string A_Code = txtA_Code.Text.Trim();
            // A non-integer or empty selected value becomes 0.
            int A_RoomTypeID = Utils.Utils.IsInteger(ddlA_RoomTypeID.Text.Trim())?Convert.ToInt32(ddlA_RoomTypeID.Text.Trim()):0;
            // Same rule for the sort filter, so "abc" or a blank box passes 0.
            int A_Sort = Utils.Utils.IsInteger(txtA_Sort.Text.Trim())?Convert.ToInt32(txtA_Sort.Text.Trim()):0;
            //Call该方法
            obj.GetOfList(GridView1, Pager1, A_Code,A_RoomTypeID,A_Sort);
        }
        //分页事件-》绑定数据
        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            // Rebinds with the filters now in the boxes, so paging keeps the search.
            BindData();
        }
        //排序事件-》绑定数据
        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }
        //取得所有选中的项
        private List<Ralnevik_RoomInfo> GetSrc()
        {
            // Returns ID-only models for the checked rows, parsed from each row's HFID value.
            GridView gv = GridView1;
            List<Ralnevik_RoomInfo> ls = new List<Ralnevik_RoomInfo>();
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool flag = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string ids = (gv.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (flag)
                {
                    Ralnevik_RoomInfo mod = new Ralnevik_RoomInfo();
                    mod.ID = Convert.ToInt32(ids);
                    ls.Add(mod);
                }
            }
            return ls;
        }
        //绑定参数 -》查询操作
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        //绑定参数 -》新建操作
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Ralnevik_Room_Operate.aspx");
        }
        //绑定参数-》修改操作
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string args = "";
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool flag = (gv.Rows[i].FindControl("cboxSelect") as CheckBox).Checked;
                string ids = (gv.Rows[i].FindControl("HFID") as HiddenField).Value;
                if (flag)
                {
                    // Checked rows 3 and 8 build "ID=3&ID=8&", trimmed to "ID=3&ID=8" for the edit
                    // page.
                    args += string.Format("ID={0}&", ids);
                }
            }
            // With nothing checked, no redirect happens.
            if(args!="")
                //传递参数
                Response.Redirect("Ralnevik_Room_Operate.aspx?" + args.TrimEnd('&'));
        }
        //绑定参数-》删除操作
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<Ralnevik_RoomInfo> ls = GetSrc();
            if (ls.Count > 0)
            {
                // The grid is rebound after either alert so deleted rooms drop out of view.
                bool flag = obj.Delete(ls);
                if (flag)
                {
                    Utils.Utils.Alert("删除成功!");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!删除失败!");
                }
                BindData();//绑定数据
            }
        }
        //创建全选
         protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
         {
             // Only data rows carry the checkbox and the cboxHelp literal.
             if (e.Row.RowType == DataControlRowType.DataRow)
             {
                 CheckBox cboxSelect = e.Row.FindControl("cboxSelect") as CheckBox;//获取选择框控件
                 DataRowView drv = (DataRowView) e.Row.DataItem;             
                 
                 //页面权限设置
                 cboxSelect.Attributes.Add("onclick", "Manage(" + Safe.GetManageValue() + ")");
                 cboxSelect.Attributes.Add("name", "cboxSelect");//设定排除属性
                 cboxSelect.Attributes.Add("name_value", "0");//设定排除属性
                 //关键ID设定
                 string strID = "";
                 // Registers the checkbox ClientID and A_ID in the client-side chk array.
                 strID += string.Format(",'{0}'", drv["A_ID"].ToString()); 
                 //输出全选脚本
                 string script = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cboxSelect.ClientID, strID);
                 (e.Row.FindControl("cboxHelp") as Literal).Text = script;
             }
         }
        //绑定参数 -》批量处理操作
         protected void btnState_Click(object sender, EventArgs e)
         {
             // The button's Text labels the alerts, and its CommandArgument becomes the new State
             // value.
             Button btn = (Button)sender;
             Status(btn.Text, "State", btn.CommandArgument);
         }
         //批量处理操作
         private void Status(string Name, string Field, object Value)
         {
             // Nothing happens without a checked row; otherwise obj.Status receives the ID-only
             // models, the field name and the value.
             List<Ralnevik_RoomInfo> ls = GetSrc();
             if (ls.Count > 0)
             {
                 bool flag = obj.Status(ls, Field, Value);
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
    }
}
