/*
 * Builds the permission-editing HTML and enforces page-level permissions for the signed-in user.
 * Init fills thread-static ID tables for a group, a user and the user's module-admin list, and
 * loads the whole PermissionsOfBasic table. It then has SubPermissions render nested checkbox
 * tables from root "0"; IsShecked, IsSheckedAdmin and GetFieldPermissions read those tables, so
 * Init must run before them. InitManage and InitOperate find the current page's permission row
 * among the IDs GetUserOfBasic merges, hide the listed controls and re-show the ones the user
 * holds. isAdminGroup matches the user's admin IDs against the page's ancestor chain, which
 * BasicSub builds.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelbeTix.Web.UI;
using VelbeTix.Utils;
using VelbeTix.Common;
using VelbeTix.Model;
using VelbeTix.DBUtility;

namespace VelbeTix.DAL
{
	/// <summary>
	/// 数据层-权限管理相关操作
	/// </summary>
	public class Permissions
	{
		/// <summary>
		/// Each thread gets its own copy of these four tables. Init assigns them and the private
		/// helpers read them during the same call on that thread. Group holds one Int32 column,
		/// PerId, with the permission IDs granted to the group being edited.
		/// </summary>
		[ThreadStatic]
		private static DataTable Group;//用户组的权限 表
        /// <summary>
        /// The user's own permission IDs, taken from POfBasic in PermissionsOfUserR2. It has the
        /// same single PerId column as Group.
        /// </summary>
        [ThreadStatic]
        private static DataTable User;//用户的权限 表 

        /// <summary>
        /// Every PermissionsOfBasic row, ordered by perSort. SubPermissions and GetFieldPermissions
        /// filter it in memory with DataTable.Select instead of querying again.
        /// </summary>
        [ThreadStatic]
        private static DataTable Basic;//基本权限 表   
        /// <summary>
        /// The user's module-admin permission IDs, taken from POfAdmin. IsSheckedAdmin uses them to
        /// pre-check the module-admin boxes.
        /// </summary>
        [ThreadStatic]
        private static DataTable Admin;//管理员权限 表   

        /// <summary>
        /// Casts the current request's handler to Page. It throws InvalidCastException when the
        /// handler is not a Page, and it needs HttpContext.Current, so it works only inside a page
        /// request.
        /// </summary>
        private static System.Web.UI.Page Page()
        {
            return (System.Web.UI.Page)HttpContext.Current.Handler;
        }
        #region 权限管理用树状图
        /// <summary>
        /// 已设定的权限
        /// </summary>
        /// <param name="GroupId">用户组编号</param>
        /// <param name="UserId">用户编号</param>
        /// <param name="IsAdmin">是否Admin管理员页面</param>
        /// <returns></returns>
        public static string Init(string GroupId,string UserId,bool IsAdmin)
        {
            // Returns HTML that SubPermissions builds into sb. The tables below must be filled
            // first because SubPermissions and its helpers read them.
            StringBuilder sb = new StringBuilder();

            // With an empty GroupId, Group is not rebuilt. IsShecked also skips Group when GroupId
            // is empty, so a table left from an earlier call on this thread is not consulted.
            if (GroupId != "")
            {
                Group = new DataTable();
                
                Group.Columns.Add("PerId", Type.GetType("System.Int32"));
                SubFields gsf = new SubFields();
                gsf.Add("POfGroupId", GroupId, 50, SubFieldType.String);
                // POfBasic stores a comma-separated ID list. For example, "3,7,,12" becomes rows
                // 3, 7 and 12: blank pieces are skipped, and a non-numeric piece makes
                // Convert.ToInt32 throw FormatException.
                DataTable gtable = db.GetInstance(DbName.DbCode).DataTable("Select Top 1 POfBasic from PermissionsOfGroupR2 where POfGroupId=@POfGroupId", gsf);
                if (gtable.Rows.Count > 0)
                {
                    string[] array = gtable.Rows[0]["POfBasic"].ToString().Split(',');

                    foreach (string str in array)
                    {
                        if (str.Trim() != "")
                        {
                            DataRow dr = Group.NewRow();
                            dr[0] = Convert.ToInt32(str);
                            Group.Rows.Add(dr);
                        }
                    }
                }
            }

            // One UserId fills two tables from two columns of the same PermissionsOfUserR2 row:
            // POfBasic goes into User and POfAdmin goes into Admin.
            if (UserId != "")
            {                
                User = new DataTable();                
                User.Columns.Add("PerId", Type.GetType("System.Int32"));

                SubFields usf = new SubFields();
                usf.Add("POfUserId", UserId, 50, SubFieldType.String);
                DataTable gtable1 = db.GetInstance(DbName.DbCode).DataTable("Select Top 1 POfBasic from PermissionsOfUserR2 where POfUserId=@POfUserId", usf);
                if (gtable1.Rows.Count > 0)
                {
                    string[] array1 = gtable1.Rows[0]["POfBasic"].ToString().Split(',');

                    foreach (string str in array1)
                    {
                        if (str.Trim() != "")
                        {
                            DataRow dr = User.NewRow();
                            dr[0] = Convert.ToInt32(str);
                            User.Rows.Add(dr);
                        }
                    }
                }

                //管理员权限表初始化
                Admin = new DataTable();
                Admin.Columns.Add("PerId", Type.GetType("System.Int32"));
                
                SubFields asf = new SubFields();
                asf.Add("POfUserId", UserId, 50, SubFieldType.String);
                // Uses the same parse as above, applied to the module-admin list.
                DataTable gtable2 = db.GetInstance(DbName.DbCode).DataTable("Select Top 1 POfAdmin from PermissionsOfUserR2 where POfUserId=@POfUserId", asf);
                if (gtable2.Rows.Count > 0)
                {
                    string[] array = gtable2.Rows[0]["POfAdmin"].ToString().Split(',');

                    foreach (string str in array)
                    {
                        if (str.Trim() != "")
                        {
                            DataRow dr = Admin.NewRow();
                            dr[0] = Convert.ToInt32(str);
                            Admin.Rows.Add(dr);
                        }
                    }
                }
            }

            //获取基本权限表
           
            //递归出子权限
            //功能模块
            //字段权限
            Basic = new DataTable();

            string sql = "Select * from PermissionsOfBasic order by perSort asc";
            // The DataTable result replaces Basic. SubPermissions needs the PerId, PerParentId,
            // PerName, PerPage, PerIsLock and perSort columns.
            Basic = db.GetInstance(DbName.DbCode).DataTable(sql);
                
            // "0" is the parent ID of the top-level modules, so the tree renders from the root
            // down.
            SubPermissions("0", sb, GroupId, UserId, IsAdmin);


            return sb.ToString();
        }
        /// <summary>
        /// 递归子权限
        /// </summary>
        /// <param name="ParentId">父级</param>
        /// <param name="sb">返回值</param>
        /// <param name="GroupId">用户组编号</param>
        /// <param name="UserId">用户编号</param>
        /// <param name="IsAdmin">是否Admin管理员页面，不是则隐藏管理员选项</param>
        private static void SubPermissions(string ParentId, StringBuilder sbl,string GroupId,string UserId,bool IsAdmin)
        {

            string str = sbl.ToString();//是否已设值
            // The ParentId text is joined into the filter expression, so it must be numeric. For
            // example, "0" gives "PerParentId=0 And PerIsLock='1'". Only rows with PerIsLock '1'
            // are rendered at this level.
            DataRow[] drcs = Basic.Select("PerParentId=" + ParentId + " And PerIsLock='1' ", "perSort asc");

            // A row with a non-empty PerPage is a page and renders as one flat row of checkboxes.
            // A row with an empty PerPage is a module: it renders a header and a hidden cell that
            // holds its children, built by recursion.
            foreach (DataRow dr in drcs)
            {
                
                string ActionAdmin = "";//管理员对话框
                string pp = "border:1px #CCCCCC solid;background-color:#DDDDDD";//模块背景色

                //Admin管理员设置单独
                if (ParentId == "0")
                {
                    if (IsAdmin)
                    {
                        //管理员背景色，管理员对话框
                        string isadminperid = IsSheckedAdmin(dr["PerId"].ToString(), UserId);                        
                        // IsSheckedAdmin returns either "checked='checked' " or "". A non-empty
                        // result switches the module header to the red border.
                        pp = isadminperid != "" ? "border:1px red solid;background-color:#FFF0F0" : "border:1px #CCCCCC solid;background-color:#DDDDDD";

                        ActionAdmin = "  <font color=red>模块管理员</font><input name=\"IsAdmin\" type=\"checkbox\" value='" + dr["PerId"].ToString() + "' onclick='isAdminClick(this);chk(this);' " + isadminperid + " />";
                    }
                }

                // The trimmed PerPage text decides the branch, so a value made only of spaces
                // counts as a module.
                if (dr["PerPage"].ToString().Trim() != "")
                {
                    sbl.Append("<table width='100%' height='22' border='0' style='table-layout:fixed'>");
                    sbl.Append("  <tr>");
                    // Every checkbox is named P with value PerId, and parentid carries the
                    // parent's ID. The client-side chk handler can use these to link the boxes.
                    sbl.AppendFormat("    <td width='150px' style='background-color:#F8ECD8;border:1px solid #CCCCCC;padding:2px;text-indent:3px'><input name='P' type='checkbox' id='P{0}' value='{0}' parentid='{1}' onclick='chk(this);'  {2} />"
                        , dr["PerId"].ToString()
                        , dr["PerParentId"].ToString()
                        , IsShecked(dr["PerId"].ToString(),GroupId,UserId));

                    sbl.AppendFormat("    {0}</td>", dr["PerName"].ToString());

                    //取本记录的字段权限
                    DataRow[] fs = Basic.Select("PerParentId=" + dr["PerId"].ToString() + "", "perSort asc");
                    foreach (DataRow f in fs)
                    {
                        // Returns a hidden div of the function's own child rows (its fields), or
                        // "" when it has none. When it is non-empty, the function name becomes a
                        // clickable span calling Field(PerId).
                        string FieldPermissionsTreeview = GetFieldPermissions(f["PerId"].ToString(), GroupId, UserId);
                       
                        string fieldattr = "";
                        if (FieldPermissionsTreeview != "")
                        {
                            fieldattr = "<img src='images/filed.png' border='0'/><span onclick='Field(" + f["PerId"].ToString() + ")' style='cursor:pointer;color:#000000'>" + f["PerName"].ToString() + "</span>";
                        }
                        else
                        {
                            fieldattr = f["PerName"].ToString();
                        }

                        // Placeholder {0} receives the name markup followed by the hidden field
                        // list, so the field checkboxes sit inside the same cell.
                        sbl.AppendFormat("    <td width='80px' align='left' valign='top' style='padding:2px' ><input name='P' type='checkbox' id='P{1}' value='{1}' parentid='{2}' onclick='chk(this);'  {3} />&nbsp;<span>{0}</span></td>"
                        ,fieldattr + FieldPermissionsTreeview
                        ,f["PerId"].ToString()
                        ,f["PerParentId"].ToString()
                        ,IsShecked(f["PerId"].ToString(),GroupId,UserId));
                    }

                    // The empty last cell takes up the rest of the fixed-layout row after the
                    // 150px and 80px cells.
                    sbl.Append("    <td></td>");
                    sbl.Append("  </tr>");
                    sbl.Append("</table>");
                }
                else
                {
                    sbl.Append("<table width='100%' height='22' border='0' style='table-layout:fixed'>");
                    sbl.Append("  <tr>");
                    sbl.Append("    <td>");
                    // pp and ActionAdmin are joined into the format string itself, not passed as
                    // arguments. The p='p' attribute marks the checkbox as a module header.
                    sbl.AppendFormat("    <div width='100%' style='" + pp + "'><input name='P' type='checkbox' id='P{1}' value='{1}' parentid='{2}' onclick='chk(this);' p='p' {3} />&nbsp;<a href='javascript:void(0)' onclick='ktd(this);' value='{1}'>{0}</a> <b>[+]</b>" + ActionAdmin + "</div></td>"
                        , dr["PerName"].ToString()
                        , dr["PerId"].ToString()
                        , dr["PerParentId"].ToString()
                        , IsShecked(dr["PerId"].ToString(),GroupId,UserId));
                    sbl.Append("  </tr>");
                    sbl.Append("  <tr>");

                    // Children render into a separate builder so their HTML can be wrapped in the
                    // hidden cell K{PerId}. The recursion stops when a row has no unlocked
                    // children, so the parent links in the data must form a tree.
                    StringBuilder sbll = new StringBuilder();

                    SubPermissions(dr["PerId"].ToString(), sbll, GroupId, UserId,IsAdmin);

                    sbl.AppendFormat("    <td style='padding-left:30px;display:none' id='K{1}'>{0}</td>"
                        , sbll.ToString()
                        , dr["PerId"].ToString());
                    sbl.Append("  </tr>");
                    sbl.Append("</table>");
                }
            }
        }
        #region 2012-6月添加，增加字段权限
        /// <summary>
        /// 取字段权限
        /// </summary>
        /// <param name="PerId"></param>
        /// <returns></returns>
        private static string GetFieldPermissions(string PerId,string GroupId,string UserId)
        {
            
            // Selects the child rows of a function regardless of PerIsLock. PerId is joined into
            // the filter, so it must be numeric text.
            DataRow[] fs = Basic.Select("PerParentId=" + PerId + " ", "perSort asc");

            StringBuilder sb=new StringBuilder();
            
            foreach (DataRow f in fs)
            {
                sb.AppendFormat("<div><input name='P' type='checkbox' id='P{1}' value='{1}' parentid='{2}' onclick='chk(this);'  {3} />&nbsp;{0}</div>"
                        , f["PerName"].ToString()
                        , f["PerId"].ToString()
                        , f["PerParentId"].ToString()
                        , IsShecked(f["PerId"].ToString(), GroupId, UserId));
            }

            string print;
            

            // An empty string signals that there are no fields, and SubPermissions then renders
            // the plain function name. Otherwise the checkboxes are wrapped in a zero-height
            // hidden div with id ul{PerId}.
            if (sb.ToString() != "")
            {
                print = "<div id='ul" + PerId + "' style='visibility:hidden;height:0px;padding-left:1px;background-color:#DAECD7;border:1px solid #CCCCCC'>" + sb.ToString() + "</div>";
            }
            else
            {
                print = "";
            }

            return print;
        }
        #endregion
        /// <summary>
        /// 取是否已设定值
        /// </summary>
        /// <param name="PerId"></param>
        /// <param name="GroupId">用户组编号</param>
        /// <param name="UserId">用户编号</param>
        /// <returns></returns>
        private static string IsShecked(string PerId, string GroupId, string UserId)
        {
            // Returns an HTML attribute string, not a bool. When both IDs are given, the user
            // check runs last and overwrites the group result. For example, a PerId in Group but
            // not in User yields "".
            string lst = "";                        

            if (GroupId.Trim() != "")
            {
                // Group must have been filled by Init for this GroupId. The Select expression
                // compares the Int32 column with the numeric PerId text.
                DataRow[] drs = Group.Select("PerId=" + PerId + "");
                lst = drs.Length > 0 ? "checked='checked'" : "";
            }

            if (UserId.Trim() != "")
            {
                DataRow[] drs = User.Select("PerId=" + PerId + "");
                lst = drs.Length > 0 ? "checked='checked'" : "";
            }

            return lst;
        }
         /// <summary>
        /// 取是否已设定值 管理员专用
        /// </summary>
        /// <param name="PerId"></param>
        /// <param name="UserId">用户编号</param>
        /// <returns></returns>
        private static string IsSheckedAdmin(string PerId,string UserId)
        {
            // This returns a trailing space, unlike IsShecked, because the result is placed
            // directly before " />" inside ActionAdmin.
            string lst = "";                        

            if (UserId.Trim() != "")
            {
                DataRow[] drs = Admin.Select("PerId=" + PerId + "");
                lst = drs.Length > 0 ? "checked='checked' " : "";
            }

            return lst;
        }
        #endregion
        #region 权限管理中层级菜单树状图
        /// <summary>
        /// 初始化层级菜单，权限管理中
        /// </summary>
        /// <param name="treeview"></param>
        public static void InitTree(VelbeTix.Web.Controls.TreeViewLvUpper treeview)
        { 
            // ChkUserLogin supplies the user type and ID. Admin sees every shown, unlocked
            // permission. User is limited to the IDs merged by GetUserOfBasic. Any other type gets
            // a message, and the tree is left unconfigured.
            SafeInfo model = Safe.ChkUserLogin();
            bool isAdd = false;

            switch (model.UserType)
            {
                case "Admin":
                    
                    treeview.Table = "PermissionsOfBasic";
                    treeview.Where = " And PerIsShow='1' And PerIsLock='1'";
                    isAdd = true;
                    break;

                case "User":
                    string PerGroups = GetUserOfBasic(Convert.ToInt32(model.UserId));
                    if (PerGroups == "")
                    {
                        Safe.MsgBox("很抱歉！您未被系统分配任何权限！无法访问系统，如果需要请联系管理员！",Safe.GetLoginPage());
                        return;
                    }

                    treeview.Table = "PermissionsOfBasic";
                    // PerGroups is a deduplicated ID list such as "3,5,7", which becomes " And
                    // PerId In(3,5,7)".
                    treeview.Where = " And PerIsShow='1' And PerIsLock='1' And PerId In("+PerGroups+")";
                    isAdd = true;
                    break;

                default:

                    Safe.MsgBox("很抱歉！用户类型不正确！error：" + model.UserType + "",Safe.GetLoginPage());
                    break;
            }

            if (isAdd)
            {
                // Maps the tree control's fields to PermissionsOfBasic column names. The control
                // reads the table named in Table with the filter in Where.
                treeview.CategoryID = "PerId";
                treeview.CategoryName = "PerName";
                treeview.Sort = "PerSort";
                treeview.FatherID = "PerParentId";
                
                treeview.CategoryControls = "PerControls";
                treeview.CategoryIsShow = "PerIsShow";
                treeview.CategoryIsLock = "PerIsLock";
                

                treeview.CategoryIsVisible = "PerIsVisible";
                treeview.CategoryIsEdit = "PerIsEdit";
                treeview.CategoryPage = "PerPage";
                treeview.CategoryPageSite = "PerPageSite";
                treeview.CategoryTarget = "PerTarget";
                treeview.DbName = db.GetInstance(DbName.DbCode).DbName; 
                
                List<string> list = new List<string>();
                // Hands the control a statement list that uses a @PerId parameter; this class
                // never binds that parameter itself.
                list.Add("delete from PermissionsOfUser where POfPerId=@PerId");

                treeview.ExpandSql = list;
            }
        }
        #endregion

        #region 取用户编号取权限组
        /// <summary>
        /// 取用户的权限组
        /// </summary>
        /// <param name="POfUserId"></param>
        /// <returns></returns>
        private static string GetUserOfBasic(int POfUserId)
        {
            // Merges the permission IDs from every group the user belongs to with the user's own
            // IDs. Each piece is wrapped in commas so that neighbouring lists never run together.
            string sql = "";            
            StringBuilder sb = new StringBuilder();
            DataRow dr;

            //用户组权限
            bool IsCheck = false;
            sql = "select POfGroup from PermissionsOfUserG2 Where POfUserId="+POfUserId+"";

            dr = db.GetInstance(DbName.DbCode).DataRow(sql);//读取该级的子分类
            if (dr != null)
            {
                // POfGroup holds a comma-separated list of group IDs. Each non-blank ID is looked
                // up in PermissionsOfGroupR2, and groups without a row add nothing.
                string[] idss = dr[0].ToString().Split(',');
                foreach (string id in idss)
                {
                    if (id.Trim() != "")
                    {
                        sql = "select POfBasic from PermissionsOfGroupR2 Where POfGroupId=" + id + "";

                        DataRow dr1 = db.GetInstance(DbName.DbCode).DataRow(sql);//读取该级的子分类
                        if (dr1 != null) sb.Append(","+dr1[0].ToString() + ",");
                    }
                }
            }

            //个人权限
            IsCheck = false;
            sql = "select POfBasic from PermissionsOfUserR2 Where POfUserId=" + POfUserId + "";

            dr = db.GetInstance(DbName.DbCode).DataRow(sql);//读取该级的子分类
            // Example: the user is in groups "1,2", group 1 has "3,5", group 2 has "5", and the
            // user's own list is "7". sb is then ",3,5,,,5,,7,", which Array reduces to "3,5,7".
            if (dr != null) sb.Append("," + dr[0].ToString() + ",");
            
            // The result feeds the In(...) clauses below. An empty string means no permissions at
            // all, and every caller checks for that before building SQL.
            return Array(sb.ToString());

        }
        /// <summary>
        /// 数组去重
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static string Array(string input)
        {
            //以英文逗号分隔字符串为字符串数组  
            string[] myStrings = input.Split(',');

            //去除数组中相同值  
            List<string> list = new List<string>();

            // Keeps the first occurrence of each value in its original order. It skips blank
            // pieces and returns "" when nothing remains. Duplicates are compared on the untrimmed
            // text, so "5" and " 5" both survive.
            StringBuilder sb = new StringBuilder();
            //遍历数组对象
            foreach (string s in myStrings)
            {

                if (s.Trim() != "")
                {
                    if (!list.Contains(s))
                    {
                        list.Add(s);

                        sb.Append(s + ",");
                    }
                }
            }

            //存储去重后的字符串  
            if (sb.ToString() != "")
            {
                // Each kept value was followed by a comma, so only one trailing comma needs to be
                // trimmed. For example, "3,5,7," becomes "3,5,7".
                return sb.ToString().TrimEnd(',');//去掉末尾的逗号 
            }
            else
            {
                return "";
            }

        }

        #endregion
        #region 取当前页面名称及设置
        /// <summary>
        /// 取当前页面名称
        /// </summary>
        /// <returns></returns>
        public static string GetPageFullName()
        {
            Page PageControl = Page();
            // Request.FilePath excludes the query string, so "/admin/order.aspx" yields
            // "order.aspx". A path without "/" yields itself, because LastIndexOf returns -1.
            return PageControl.Request.FilePath.Substring(Page().Request.FilePath.LastIndexOf("/") + 1);
        }
        /// <summary>
        /// 取当前页面名称加问号
        /// </summary>
        /// <returns></returns>
        public static string GetPageFullName_q()
        {
            string PageFullName = GetPageFullName();
            // Appends "?" whenever Utils.IsRequestStr returns true. InitOperate and isAdminGroup
            // match PerPage against this form, so those rows must store the name with the "?" when
            // that condition holds.
            PageFullName = Utils.Utils.IsRequestStr() ? PageFullName + "?" : PageFullName;
            return PageFullName;
        }
        #endregion
        #region 基本权限判断，单个页面是否有权限操作
        /// <summary>
        /// 初始化页面功能模块
        /// </summary>
        public static void InitManage()
        {
            // Admin and any unknown user type return without any restriction. Only User is checked
            // against a page row whose PerIsLock is '1', whatever its PerIsShow value.
            SafeInfo model = Safe.ChkUserLogin();
            string PageFullName = GetPageFullName();

            string PerGroups;

            switch (model.UserType)
            {
                case "Admin":
                    return;
                case "User":
                    PerGroups = GetUserOfBasic(Convert.ToInt32(model.UserId));
                    if (PerGroups == "")
                    {
                        Safe.MsgBox("很抱歉！您未被系统分配任何权限！无法访问系统，如果需要请联系管理员！", Safe.GetLoginPage());
                        return;
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(" Select Top 1 PerId from PermissionsOfBasic");
                    sb.Append(" Where ");
                    sb.Append(" PerId In(" + PerGroups + ") ");
                    sb.Append(" And (PerIsShow='1' Or PerIsShow='0') And PerIsLock='1'");
                    sb.Append(" And PerPage=@PerPage");

                    SubFields sf = new SubFields();
                    sf.Add("PerPage", PageFullName, 50, SubFieldType.String);

                    DataRow dr = db.GetInstance(DbName.DbCode).DataRow(sb.ToString(), sf);
                    if (dr == null)
                    {
                        // Response.End stops the request by raising ThreadAbortException in
                        // ASP.NET, so execution does not reach the dr access below.
                        Page().Response.Write("抱歉!您的权限不能访问该页面，如果需要请联系管理员！");
                        Page().Response.End();
                    }

                    int PerParentId = Convert.ToInt32(dr["PerId"].ToString());
                    // The order matters: SetOfBasic first hides every control listed by the page's
                    // children, then SetOfBasicByUserId re-shows only those the user holds. If the
                    // two were swapped, every listed control would end up hidden.
                    SetOfBasic(PerParentId);
                    //因为没有管理员权限，所以正常操作
                    SetOfBasicByUserId(PerParentId, Convert.ToInt32(model.UserId),PerGroups);
                    break;

                default:
                    return;
            }

            
            
        }
        /// <summary>
        /// 初始化页面功能模块
        /// </summary>
        public static void InitOperate()
        {
            // Works like InitManage, but it matches the page name with the optional "?" and
            // accepts only rows where PerIsShow and PerIsLock are both '0'.
            SafeInfo model = Safe.ChkUserLogin();

            string PageFullName = GetPageFullName_q();

            string PerGroups;

            switch (model.UserType)
            {
                case "Admin":
                    return;
                case "User":
                    PerGroups = GetUserOfBasic(Convert.ToInt32(model.UserId));
                    if (PerGroups == "")
                    {
                        Safe.MsgBox("很抱歉！您未被系统分配任何权限！无法访问系统，如果需要请联系管理员！", Safe.GetLoginPage());
                        return;
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(" Select Top 1 PerId from PermissionsOfBasic");
                    sb.Append(" Where ");
                    sb.Append(" PerId In(" + PerGroups + ") ");
                    sb.Append(" And PerIsShow='0' And PerIsLock='0'");
                    sb.Append(" And PerPage=@PerPage");

                    SubFields sf = new SubFields();
                    sf.Add("PerPage", PageFullName, 50, SubFieldType.String);

                    DataRow dr = db.GetInstance(DbName.DbCode).DataRow(sb.ToString(), sf);
                    if (dr == null)
                    {
                        // The page name is HTML-encoded before being written, because it comes
                        // from the request path.
                        Page().Response.Write("抱歉!您的权限不能访问该页面，如果需要请联系管理员！"+HttpUtility.HtmlEncode(PageFullName));
                        Page().Response.End();
                    }
                    int PerParentId = Convert.ToInt32(dr["PerId"].ToString());
                    SetOfBasic(PerParentId);
                    SetOfBasicByUserId(PerParentId, Convert.ToInt32(model.UserId), PerGroups);
                    break;

                default:
                    return;
            }



        }
        /// <summary>
        /// 设置基本功能
        /// </summary>
        /// <param name="PerId"></param>
        private static void SetOfBasic(int PerId)
        {
            string sql;
            // PerControls holds comma-separated server control IDs. All children of the page are
            // hidden here, whatever the user's rights.
            sql = "Select PerControls from PermissionsOfBasic where PerParentId=@PerParentId";

            SubFields sf = new SubFields();
            sf.Add("PerParentId", PerId, 0, SubFieldType.Int);

            DataTable dt = db.GetInstance(DbName.DbCode).DataTable(sql, sf);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["PerControls"].ToString().Trim() != "")
                {
                    string[] array = dt.Rows[i]["PerControls"].ToString().Split(',');

                    foreach (string s in array)
                    {
                        // Page.FindControl searches only the page's own naming container, so IDs
                        // inside nested naming containers are not found and are skipped. Each
                        // piece is trimmed, so "btnAdd, btnDel" works.
                        Control c = Page().FindControl(s.Trim());
                        if (c != null)
                        {
                            c.Visible = false;
                        }                        
                   }
                }
                
            }
        }
        /// <summary>
        /// 功能权限的按用户设置
        /// </summary>
        /// <param name="PerParentId"></param>
        /// <param name="UserId"></param>
        /// <param name="PerIds"></param>
        private static void SetOfBasicByUserId(int PerParentId,int UserId,string PerIds)
        {            
            // Uses the same PerControls parsing as SetOfBasic, but only for children whose PerId
            // is in the user's list, and sets Visible to true. PerIds must be non-empty, or the
            // In() clause is empty.
            StringBuilder sb = new StringBuilder();

            sb.Append(" Select PerControls from PermissionsOfBasic");
            sb.Append(" Where ");
            sb.Append(" PerId In("+PerIds+") ");
            sb.Append(" And PerParentId="+PerParentId+"");
            DataTable dt=db.GetInstance(DbName.DbCode).DataTable(sb.ToString());
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["PerControls"].ToString().Trim() != "")
                {
                    string[] array = dt.Rows[i]["PerControls"].ToString().Split(',');

                    foreach (string s in array)
                    {
                        Control c = Page().FindControl(s.Trim());
                        if (c != null)
                        {
                            c.Visible = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 是否模块管理员
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static bool isAdminGroup(int UserId)
        {
            // Returns true when any of the user's POfAdmin IDs lies on the ancestor chain of the
            // current page's permission row. If the page is not in the user's list, the page's
            // parent must be.
            string PerIds = GetUserOfBasic(UserId);
            string PageFullName = GetPageFullName_q();
            if (PerIds == "")
            {
                return false;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" Select Top 1 PerId from PermissionsOfBasic");
            sb.Append(" Where ");
            sb.Append(" PerId In(" + PerIds + ") ");
            sb.Append(" And (PerIsShow='1' Or PerIsShow='0') And (PerIsLock='1' Or PerIsLock='0')");
            sb.Append(" And PerPage=@PerPage");

            SubFields sf = new SubFields();
            sf.Add("PerPage", PageFullName, 50, SubFieldType.String);

            DataRow dr = db.GetInstance(DbName.DbCode).DataRow(sb.ToString(), sf);

            int PerID = 0;
            // Fallback: the page row is not among the user's IDs, so it takes the parent of any
            // row for this page. The parent must then appear in the user's list, or the result is
            // false.
            if (dr == null)
            {
                sb = new StringBuilder();
                sb.Append(" Select Top 1 PerParentId from PermissionsOfBasic");
                sb.Append(" Where ");
                sb.Append(" (PerIsShow='1' Or PerIsShow='0') And (PerIsLock='1' Or PerIsLock='0')");
                sb.Append(" And PerPage=@PerPage");

                sf = new SubFields();
                sf.Add("PerPage", PageFullName, 50, SubFieldType.String);

                dr = db.GetInstance(DbName.DbCode).DataRow(sb.ToString(), sf);
                if (dr == null)
                {
                    return false;
                }

                PerID = Convert.ToInt32(dr["PerParentId"].ToString());

                bool isCheck = false;

                string[] array = PerIds.Split(',');
                foreach (string s in array)
                {
                    // Compares the trimmed pieces with the parent ID text, so " 4" in the list
                    // still matches 4.
                    if (s.Trim() == PerID.ToString())
                    {
                        isCheck = true;
                    }
                }
                if (!isCheck) return false;
                
            }
            else
            {
                PerID = Convert.ToInt32(dr["PerId"].ToString());
            }

            
            //查询用户的管理员权限
            sb = new StringBuilder();

            // Reads the user's module-admin IDs. An empty or missing list means the user is not a
            // module admin.
            sb.Append("select POfAdmin from PermissionsOfUserR2 Where POfUserId="+UserId+"");
            
            DataRow dr1 = db.GetInstance(DbName.DbCode).DataRow(sb.ToString());
            if (dr1 != null)
            {
                string s = dr1["POfAdmin"].ToString();
                if (!string.IsNullOrEmpty(s))
                {
                    StringBuilder sb1 = new StringBuilder();
                    // Example: page 12 has parent 4, and 4 has parent 0. sb1 becomes
                    // "12,4,4,0,0,", and a POfAdmin value of "4" returns true.
                    BasicSub(sb1, PerID);//模块权限菜单

                    bool IsCheck = true;
                    if (sb1.ToString() != "")
                    {
                        string[] array = s.Split(',');
                        string[] array1 = sb1.ToString().Split(',');

                        foreach (string a in array)
                        {
                            foreach (string a1 in array1)
                            {
                                if (a.Trim() != "" && a1.Trim() != "")
                                {
                                    // Both sides are checked for blanks after trimming, but they
                                    // are compared untrimmed, so "4" and " 4" do not match.
                                    if (a == a1)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

            }

                       
            return false;
        }
        /// <summary>
        /// 基本权限递归上级
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="PerId"></param>
        public static void BasicSub(StringBuilder sb, int PerId)
        {
            string sql;
            // Each level appends its own ID and then its parent's ID, so IDs repeat (see the
            // isAdminGroup example). The recursion stops only when no row exists for PerId.
            sql = "select Top 1 PerParentId from PermissionsOfBasic Where PerId=" + PerId + "";
            DataTable dt = db.GetInstance(DbName.DbCode).DataTable(sql);
            sb.Append(PerId + ",");
            if (dt.Rows.Count > 0)
            {
                string Parentid = dt.Rows[0][0].ToString();
                sb.Append(Parentid + ",");
                BasicSub(sb, Convert.ToInt32(Parentid));
            }
        }
        #endregion
    }
}
