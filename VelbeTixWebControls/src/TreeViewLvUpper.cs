/*
 * Renders an ASP.NET Literal holding a tree container, and serves the tree's nodes and their edits
 * through Anthem callback methods that read and write rows of a configurable database table. The
 * table name, column names, sort column, extra filter and database name all live in ViewState
 * properties, and every SQL statement is assembled from them. Method parameters with
 * near-identical names (CategoryId, FatherID as int) carry values, not column names. On prerender
 * the control emits a startup script that creates a client object named UniqueID plus "_", built
 * from TreeLower in read mode or TreeUpper in edit mode, and the markup and form HTML built here
 * call methods on that object. Every method that changes rows returns "false" at once unless
 * IsEdit is true.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Anthem;
using System.Data;
using VelbeTix.DBUtility;

#endregion

namespace VelbeTix.Web.Controls
{
    /// <summary>
    /// Derives from Literal, so all visible output is the Text string that BuildControlHierarchy
    /// assigns; no real child controls are added.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:TreeViewLvUpper runat=\"server\"></{0}:TreeViewLvUpper>")]
    public class TreeViewLvUpper : Literal
    {
        #region  Override Method
        /// <summary>
        /// Registration is redone on every load so that the [Anthem.Method] members below can be
        /// called back for this instance; base.OnLoad runs first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //注册可供 JavaScript 调用的方法
            Anthem.Manager.Register(this);
        }

        /// <summary>
        /// Text is rebuilt right before rendering, so property changes made late in the page cycle
        /// (IsEdit, TreeViewCss) still reach the markup.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            //输出控件内容
            this.CreateChildControls();
            // Literal's own render writes the Text just produced.
            base.Render(output);
        }

        /// <summary>
        /// Clearing the collection and its child view state before rebuilding keeps repeated calls
        /// (here and from the framework) from stacking old state; the result is only the Text
        /// string.
        /// </summary>
        protected override void CreateChildControls()
        {
            //创建属于 View 部分的子控件层次结构
            this.Controls.Clear();
            this.ClearChildViewState();
            BuildControlHierarchy();
        }

        /// <summary>
        /// Setting Visible to true means a caller who renders this control directly gets output
        /// even if Visible was turned off earlier; the flag stays true afterwards.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            //输出控件到字节流
            Visible = true;
            base.RenderControl(writer);
        }
        #endregion

        #region 属性

        //TreeViewCss
        public string TreeViewCss
        {
            // Falls back to the class name "TreeView" when nothing is stored, so the container div
            // always has a class.
            get
            {
                object _TreeViewCss = this.ViewState["TreeViewCss"];
                if (_TreeViewCss == null)
                {
                    return "TreeView";
                }
                else
                {
                    return _TreeViewCss.ToString();
                }
            }
            set
            {
                ViewState["TreeViewCss"] = value;
            }
        }

        #endregion

        #region 颁布控件布局
        /// <summary>
        /// Builds a fixed shell: an outer div whose id is UniqueID, an optional "add top-level
        /// node" button in edit mode, and an empty node container. Example with UniqueID "tv1" in
        /// edit mode: the div has id "tv1", the button calls tv1_.AddTopNode(this), and the
        /// container id is "li0_tv1".
        /// </summary>
        public void BuildControlHierarchy()
        {
            //颁布控件布局
            StringBuilder sb = new StringBuilder();

            // The outer div's id equals UniqueID, which is also the bare second argument passed to
            // the client constructor in OnPreRender.
            sb.Append("\t<div id=\"" + this.UniqueID + "\" class='" + TreeViewCss + "' >" + Environment.NewLine);

            //添加顶级节点
            if (IsEdit)
            {
                // The onclick calls the client object registered in OnPreRender under UniqueID +
                // "_", so that object must exist before the button is clicked; the startup script
                // provides it.
                sb.Append("\t\t<input name=\"btnTreeTop\" type=\"button\" class=\"btnTreeTop\" value=\"顶级节点\" onclick='" + this.UniqueID + "_.AddTopNode(this)' />" + Environment.NewLine);
            }

            //节点集合
            sb.Append("\t\t<div id='li0_" + this.UniqueID + "'></div>" + Environment.NewLine);

            //结束信息
            sb.Append("\t</div>");
            // Assigning Text is the whole output step; Render then writes this string unchanged.
            this.Text = sb.ToString();
        }
        #endregion

        #region 初始化栏目表
        /// <summary>
        /// Builds the empty schema that GetSubCategory fills and returns to the client: an Int32
        /// id, a name, the parent id as a string, and a Boolean child flag.
        /// </summary>
        private DataTable InitCategoryOfTable()
        {
            //初始化栏目表
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("CategoryID", typeof(Int32)));
            dt.Columns.Add(new DataColumn("CategoryName", typeof(String)));
            dt.Columns.Add(new DataColumn("FatherID", typeof(String)));
            dt.Columns.Add(new DataColumn("IsChild", typeof(Boolean)));
            return dt;
        }
        #endregion

        #region 属性 -- Sql 业务方面
        //操作表
        public string Table
        {
            get
            {
                object o = ViewState["Table"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["Table"] = value;
            }
        }

        //节点ID
        public string CategoryID
        {
            get
            {
                object o = ViewState["CategoryID"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryID"] = value;
            }
        }

        //节点名称
        public string CategoryName
        {
            get
            {
                object o = ViewState["CategoryName"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryName"] = value;
            }
        }

        //节点父ID
        public string FatherID
        {
            get
            {
                object o = ViewState["FatherID"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["FatherID"] = value;
            }
        }

        //节点控件
        public string CategoryControls
        {
            get
            {
                object o = ViewState["CategoryControls"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryControls"] = value;
            }
        }

        //节点是否可见
        public string CategoryIsShow
        {
            get
            {
                object o = ViewState["CategoryIsShow"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryIsShow"] = value;
            }
        }

        //节点是否锁定
        public string CategoryIsLock
        {
            get
            {
                object o = ViewState["CategoryIsLock"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryIsLock"] = value;
            }
        }

        //节点字段是否可见
        public string CategoryIsVisible
        {
            get
            {
                object o = ViewState["CategoryIsVisible"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryIsVisible"] = value;
            }
        }

        //节点字段是否编辑
        public string CategoryIsEdit
        {
            get
            {
                object o = ViewState["CategoryIsEdit"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryIsEdit"] = value;
            }
        }

        //执行文件
        public string CategoryPage
        {
            get
            {
                object o = ViewState["CategoryPage"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryPage"] = value;
            }
        }

        //执行文件路径
        public string CategoryPageSite
        {
            get
            {
                object o = ViewState["CategoryPageSite"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryPageSite"] = value;
            }
        }

        //执行目标
        public string CategoryTarget
        {
            get
            {
                object o = ViewState["CategoryTarget"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["CategoryTarget"] = value;
            }
        }

        //排序ID
        public string Sort
        {
            get
            {
                object o = ViewState["Sort"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["Sort"] = value;
            }
        }

        //扩展条件
        public string Where
        {
            get
            {
                object o = ViewState["Where"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["Where"] = value;
            }
        }


        /// <summary>
        /// Each access builds a new DbFactory and asks it for a driver by DbName, so every db.X
        /// call below starts from a fresh factory call.
        /// </summary>
        IDb db
        {
            get
            {
                return new DbFactory().DriverNewDb(DbName);
            }
        }

        public string DbName
        {
            get
            {
                object o = ViewState["DbName"];
                return (o == null) ? "" : o.ToString();
            }
            set
            {
                ViewState["DbName"] = value;
            }
        }

        //是否在编辑状态下操作
        public bool IsEdit
        {
            // Defaults to read mode (false) when nothing is stored; this flag picks the client
            // script and gates every change method.
            get
            {
                object o = ViewState["IsEdit"];
                return (o == null) ? false : (bool)o;
            }
            set
            {
                ViewState["IsEdit"] = value;
            }
        }

        //扩展Sql语句
        public List<string> ExpandSql
        {
            // Holds extra SQL statements that DelNode runs before deleting a node; null when never
            // set. Each statement gets one parameter, named after the CategoryID column.
            get
            {
                object o = ViewState["ExpandSql"];
                return (o == null) ? null : (List<string>)o;
            }
            set
            {
                ViewState["ExpandSql"] = value;
            }
        }
        #endregion

        #region 内部方法

        /// <summary>
        /// 读取子节点
        /// </summary>
        /// <param name="CategoryID">父ID</param>
        /// <returns></returns>
        [Anthem.Method]
        public DataTable GetSubCategory(int CategoryID)
        {
            //初始化栏目表
            DataTable dtNews = InitCategoryOfTable();
            //获取子栏目
            if (IsEdit) Where = "";
            // Reads the direct children of a parent id. The parameter CategoryID shadows the
            // property of the same name, so {2} is the int value, and this.CategoryID names the
            // column. Where is appended straight after the value, so it must start with its own
            // space and connector (for example " and IsShow=1"). In edit mode the line above
            // clears Where, so every child is listed. Example: Table "Cat", FatherID "Pid", Sort
            // "Ord", value 0, Where "" gives "Select * from Cat where Pid=0 order by Ord asc ".
            string sWhere = "Select * from {0} where {1}={2}{3}{4} ";
            string sql = string.Format(sWhere, Table, FatherID, CategoryID, Where, " order by " + Sort + " asc");

            // The query returns every column of the table; only the id, name and parent columns
            // are copied out below.
            DataTable dt = db.DataTable(sql);
            for (Int32 i = 0; i < dt.Rows.Count; i++)
            {
                //数据源
                DataRow drNews = dtNews.NewRow();
                // Reads the id column through this.CategoryID, because the bare name here refers
                // to the int parameter.
                drNews["CategoryID"] = dt.Rows[i][this.CategoryID];
                drNews["CategoryName"] = dt.Rows[i][CategoryName];
                drNews["FatherID"] = dt.Rows[i][FatherID];
                // One Count query runs per returned row, so a parent with n children costs n+1
                // round trips. Int32.Parse throws if the id column holds something other than an
                // integer.
                drNews["IsChild"] = IsChild(Int32.Parse(dt.Rows[i][this.CategoryID].ToString()));
                dtNews.Rows.Add(drNews);
            }
            // Returns an empty table, not null, when the parent has no children.
            return dtNews;
        }

        /// <summary>
        /// Counts rows whose parent column equals the given id, with the same Where rule as
        /// GetSubCategory: cleared in edit mode, otherwise appended right after the value. Any
        /// count above zero means the node has children. DelNode uses this check to refuse deleting
        /// a parent.
        /// </summary>
        [Anthem.Method]
        public bool IsChild(int CategoryId)
        {
            if (IsEdit) Where = "";
            string sqlF = "Select Count(1) from {0} where {1}={2}{3}";
            string sql = string.Format(sqlF, Table, FatherID, CategoryId, Where);
            // Convert.ToInt32 on the scalar turns the count into a number; a count of 0 gives
            // false.
            return Convert.ToInt32(db.Scalar(sql)) > 0 ? true : false;
        }

        //按ID搜索
        [Anthem.Method]
        public DataTable GetCategoryById(int CategoryId)
        {
            // CategoryID is the column-name property and CategoryId is the int parameter; C#
            // treats them as different names. TOP 1 is SQL Server syntax. The Where filter is not
            // applied, so any row is found by its id.
            string sql = string.Format("Select Top 1 * from {0} where {1}={2}", Table, CategoryID, CategoryId);
            // The table is empty when no row has that id; the Add and Edit form builders index
            // Rows[0] on it and throw in that case, while the move methods check the count first.
            return db.DataTable(sql);
        }
        #endregion

        /// <summary>
        /// Picks the client class by mode, TreeLower when IsEdit is false and TreeUpper when it is
        /// true, and emits a startup script that creates the UniqueID + "_" variable and calls Init
        /// on it. Example for UniqueID "tv1": "var tv1_=new TreeLower('tv1',tv1);" followed by
        /// "tv1_.Init();".
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            //加载客户端
            StringBuilder sb = new StringBuilder();

            //编辑模式
            if (!IsEdit)
            {
                //JS类
                WebSource.AddControls("TreeViewLvLower.js", "TreeLower", this.Page);
                //初始化
                sb.AppendFormat("var {0}_=new TreeLower('{0}',{0});\r\n", this.UniqueID);
                sb.AppendFormat("{0}_.Init();\r\n", this.UniqueID);
                // The key UniqueID + "_Init" is unique per control, so several trees on one page
                // each get their own startup block, and a second registration for the same control
                // is ignored.
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), this.UniqueID + "_Init", sb.ToString(), true);

            }
            else if (IsEdit)
            {   //是否处于编辑模式               
                //JS类
                WebSource.AddControls("TreeViewLvUpper.js", "TreeUpper", this.Page);
                //初始化
                sb.AppendFormat("var {0}_=new TreeUpper('{0}',{0});\r\n", this.UniqueID);
                sb.AppendFormat("{0}_.Init();\r\n", this.UniqueID);
                // Uses the same key as the read-mode branch, and only one branch runs per request.
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), this.UniqueID + "_Init", sb.ToString(), true);
            }
            // Base prerender runs after the script is registered.
            base.OnPreRender(e);
        }

        //添加顶级节点
        [Anthem.Method]
        public string AddTopNode()
        {
            // Returns the HTML of a form for a new top-level node. Every input id ends in "_" +
            // UniqueID so that forms from several trees on a page do not collide. The Save button
            // calls SaveTopNode on the client object, and Close calls DelMenu.
            StringBuilder sb = new StringBuilder();
            //最大ID + 1
            int maxID = db.GetMaxID(CategoryID, Table) + 1;
            // Every field is a plain text box, including the flag fields, so whatever text the
            // user types is sent back as is.
            sb.Append("<table width=\"400\" border=\"1\" cellpadding=\"2\" cellspacing=\"0\" style=\"background-color:#FFFFFF\">");
            sb.Append("  <tr>");
            sb.AppendFormat("    <td colspan=\"2\">顶级节点", "");
            // Parent id "0" marks a top-level node, matching the empty "li0_" container that
            // BuildControlHierarchy emits.
            sb.AppendFormat("    <input name=\"FatherID\" type=\"hidden\" id=\"FatherID_" + this.UniqueID + "\" value=\"{0}\" />", "0");
            // The new id is the column's current maximum plus one, taken when the form is built.
            // It returns to the server in this hidden field when the form is saved.
            sb.AppendFormat("    <input name=\"CategoryId\" type=\"hidden\" id=\"CategoryId_" + this.UniqueID + "\" value=\"{0}\" /></td>", maxID);
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">名称</td>");
            sb.Append("    <td><input name=\"CategoryName\" type=\"text\" id=\"CategoryName_" + this.UniqueID + "\" value=\"\"  size=\"40\"  /></td>");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">控件集合</td>");
            sb.AppendFormat("    <td><input name=\"CategoryControls\" type=\"text\" id=\"CategoryControls_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否显示</td>");
            // Default flag values in new-node forms are "1" for the four flag fields and "0" for
            // the target; SaveNode stores them as given.
            sb.AppendFormat("    <td><input name=\"CategoryIsShow\" type=\"text\" id=\"CategoryIsShow_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否操作</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsLock\" type=\"text\" id=\"CategoryIsLock_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否可见</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsVisible\" type=\"text\" id=\"CategoryIsVisible_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否编辑</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsEdit\" type=\"text\" id=\"CategoryIsEdit_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件名称</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPage\" type=\"text\" id=\"CategoryPage_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件路径</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPageSite\" type=\"text\" id=\"CategoryPageSite_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">执行目标</td>");
            sb.AppendFormat("    <td><input name=\"CategoryTarget\" type=\"text\" id=\"CategoryTarget_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "0");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td>&nbsp;</td>");
            // The client save handler is expected to read these inputs by id and pass them to
            // SaveNode.
            sb.Append("    <td><input type=\"button\" name=\"Submit\" value=\"保存\" onclick='" + this.UniqueID + "_.SaveTopNode()' />");
            sb.Append("    <input type=\"button\" name=\"Submit2\" value=\"关闭\" onclick='" + this.UniqueID + "_.DelMenu()' /></td>");
            sb.Append("  </tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

        //添加同级节点
        [Anthem.Method]
        public string AddFatherNode(int CategoryId)
        {
            // Builds a form for a new sibling of the given node: the new row copies the node's
            // parent id, so it sits at the same level. Throws if the id matches no row, because
            // Rows[0] is read directly.
            DataTable dt = GetCategoryById(CategoryId);
            StringBuilder sb = new StringBuilder();
            //最大ID + 1
            int maxID = db.GetMaxID(CategoryID, Table) + 1;
            sb.Append("<table width=\"400\" border=\"1\" cellpadding=\"2\" cellspacing=\"0\" style=\"background-color:#FFFFFF\">");
            sb.Append("  <tr>");
            // Stored text is HtmlEncoded before going into the markup, so names containing quotes
            // or angle brackets do not break the form.
            sb.AppendFormat("    <td colspan=\"2\">与同级 {0}", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryName])));
            // The sibling's parent is the clicked node's parent, not the clicked node itself;
            // AddChildNode differs here.
            sb.AppendFormat("    <input name=\"FatherID\" type=\"hidden\" id=\"FatherID_" + this.UniqueID + "\" value=\"{0}\" />", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][FatherID])));
            sb.AppendFormat("    <input name=\"CategoryId\" type=\"hidden\" id=\"CategoryId_" + this.UniqueID + "\" value=\"{0}\" /></td>", maxID);
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">名称</td>");
            sb.Append("    <td><input name=\"CategoryName\" type=\"text\" id=\"CategoryName_" + this.UniqueID + "\" value=\"\"  size=\"40\" /></td>");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">控件集合</td>");
            sb.AppendFormat("    <td><input name=\"CategoryControls\" type=\"text\" id=\"CategoryControls_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否显示</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsShow\" type=\"text\" id=\"CategoryIsShow_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否操作</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsLock\" type=\"text\" id=\"CategoryIsLock_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否可见</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsVisible\" type=\"text\" id=\"CategoryIsVisible_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否编辑</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsEdit\" type=\"text\" id=\"CategoryIsEdit_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件名称</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPage\" type=\"text\" id=\"CategoryPage_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件路径</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPageSite\" type=\"text\" id=\"CategoryPageSite_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">执行目标</td>");
            sb.AppendFormat("    <td><input name=\"CategoryTarget\" type=\"text\" id=\"CategoryTarget_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "0");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td>&nbsp;</td>");
            sb.Append("    <td><input type=\"button\" name=\"Submit\" value=\"保存\" onclick='" + this.UniqueID + "_.SaveFatherNode()' />");
            sb.Append("    <input type=\"button\" name=\"Submit2\" value=\"关闭\" onclick='" + this.UniqueID + "_.DelMenu()' /></td>");
            sb.Append("  </tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

        //添加子级节点
        [Anthem.Method]
        public string AddChildNode(int CategoryId)
        {
            DataTable dt = GetCategoryById(CategoryId);
            StringBuilder sb = new StringBuilder();
            //最大ID + 1
            int maxID = db.GetMaxID(CategoryID, Table) + 1;
            sb.Append("<table width=\"400\" border=\"1\" cellpadding=\"2\" cellspacing=\"0\" style=\"background-color:#FFFFFF\">");
            sb.Append("  <tr>");
            sb.AppendFormat("    <td colspan=\"2\">{0} 子级", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryName])));
            // The clicked node's id becomes the parent, so the new row is one level below it.
            sb.AppendFormat("    <input name=\"FatherID\" type=\"hidden\" id=\"FatherID_" + this.UniqueID + "\" value=\"{0}\" />", CategoryId);
            sb.AppendFormat("    <input name=\"CategoryId\" type=\"hidden\" id=\"CategoryId_" + this.UniqueID + "\" value=\"{0}\" /></td>", maxID);
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">名称</td>");
            sb.Append("    <td><input name=\"CategoryName\" type=\"text\" id=\"CategoryName_" + this.UniqueID + "\" value=\"\"  size=\"40\" /></td>");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">控件集合</td>");
            sb.AppendFormat("    <td><input name=\"CategoryControls\" type=\"text\" id=\"CategoryControls_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否显示</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsShow\" type=\"text\" id=\"CategoryIsShow_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否操作</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsLock\" type=\"text\" id=\"CategoryIsLock_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否可见</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsVisible\" type=\"text\" id=\"CategoryIsVisible_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否编辑</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsEdit\" type=\"text\" id=\"CategoryIsEdit_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "1");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件名称</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPage\" type=\"text\" id=\"CategoryPage_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件路径</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPageSite\" type=\"text\" id=\"CategoryPageSite_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">执行目标</td>");
            sb.AppendFormat("    <td><input name=\"CategoryTarget\" type=\"text\" id=\"CategoryTarget_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", "0");
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td>&nbsp;</td>");
            sb.Append("    <td><input type=\"button\" name=\"Submit\" value=\"保存\" onclick='" + this.UniqueID + "_.SaveChildNode()' />");
            sb.Append("    <input type=\"button\" name=\"Submit2\" value=\"关闭\" onclick='" + this.UniqueID + "_.DelMenu()' /></td>");
            sb.Append("  </tr>");
            sb.Append("</table>");
            return sb.ToString();
        }


        /// <summary>
        /// Builds an edit form pre-filled with the node's stored values. The hidden CategoryId
        /// holds the existing id instead of a new maximum, and the Save button calls SaveEditNode.
        /// Throws if the id matches no row.
        /// </summary>
        [Anthem.Method]
        public string EditNode(int CategoryId)
        {
            DataTable dt = GetCategoryById(CategoryId);
            StringBuilder sb = new StringBuilder();
            sb.Append("<table width=\"400\" border=\"1\" cellpadding=\"2\" cellspacing=\"0\" style=\"background-color:#FFFFFF\">");
            sb.Append("  <tr>");
            sb.AppendFormat("    <td colspan=\"2\">{0}", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryName])));
            sb.AppendFormat("    <input name=\"FatherID\" type=\"hidden\" id=\"FatherID_" + this.UniqueID + "\" value=\"{0}\" />", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][FatherID])));
            // The existing id is kept so that SaveEditNode updates this row in place.
            sb.AppendFormat("    <input name=\"CategoryId\" type=\"hidden\" id=\"CategoryId_" + this.UniqueID + "\" value=\"{0}\" /></td>", CategoryId);
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">名称</td>");
            // Each value is read by the column name held in the matching property and HtmlEncoded
            // into the value attribute.
            sb.AppendFormat("    <td><input name=\"CategoryName\" type=\"text\" id=\"CategoryName_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryName])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">控件集合</td>");
            sb.AppendFormat("    <td><input name=\"CategoryControls\" type=\"text\" id=\"CategoryControls_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryControls])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否显示</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsShow\" type=\"text\" id=\"CategoryIsShow_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryIsShow])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">是否操作</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsLock\" type=\"text\" id=\"CategoryIsLock_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryIsLock])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否可见</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsVisible\" type=\"text\" id=\"CategoryIsVisible_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryIsVisible])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">(字段)是否编辑</td>");
            sb.AppendFormat("    <td><input name=\"CategoryIsEdit\" type=\"text\" id=\"CategoryIsEdit_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryIsEdit])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件名称</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPage\" type=\"text\" id=\"CategoryPage_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryPage])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">文件路径</td>");
            sb.AppendFormat("    <td><input name=\"CategoryPageSite\" type=\"text\" id=\"CategoryPageSite_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryPageSite])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td width=\"100px\">执行目标</td>");
            sb.AppendFormat("    <td><input name=\"CategoryTarget\" type=\"text\" id=\"CategoryTarget_" + this.UniqueID + "\" value=\"{0}\"  size=\"40\" /></td>", HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0][CategoryTarget])));
            sb.Append("  </tr>");
            sb.Append("  <tr>");
            sb.Append("    <td>&nbsp;</td>");
            sb.Append("    <td><input type=\"button\" name=\"Submit\" value=\"保存\" onclick='" + this.UniqueID + "_.SaveEditNode()' />");
            sb.Append("    <input type=\"button\" name=\"Submit2\" value=\"关闭\" onclick='" + this.UniqueID + "_.DelMenu()' /></td>");
            sb.Append("  </tr>");
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Inserts one row built from the form values. Parameters shadow the column-name
        /// properties, so this.X names the column and the bare X is the value.
        /// </summary>
        [Anthem.Method]
        public string SaveNode(int FatherID, int CategoryId, string CategoryName, string CategoryControls,
            string CategoryIsShow, string CategoryIsLock, string CategoryIsVisible, string CategoryIsEdit, string CategoryPage,
            string CategoryPageSite, string CategoryTarget)
        {
            // Read-mode trees refuse to write. The caller cannot tell this "false" apart from a
            // failed insert.
            if (!IsEdit) return "false";//只读树不改节点
            SubTables subdb = new SubTables();
            SubFields subFields = new SubFields();

            // The third argument is 0 for Int fields and a size for Varchar fields (50 or 200 or
            // 10); what SubFields does with it is not visible here.
            subFields.Add(this.FatherID, FatherID, 0, SubFieldType.Int);
            subFields.Add(this.CategoryID, CategoryId, 0, SubFieldType.Int);
            // Sort is seeded with the new id. Because ids come from max+1 and the move methods
            // only swap existing sort values, a new node normally sorts after its siblings.
            // Example: siblings with sort values 3 and 7 and a new id of 8 give sort 8, so the
            // node lands last.
            subFields.Add(this.Sort, CategoryId, 0, SubFieldType.Int);
            subFields.Add(this.CategoryName, CategoryName, 50, SubFieldType.Varchar);
            subFields.Add(this.CategoryControls, CategoryControls, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsShow, CategoryIsShow, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsLock, CategoryIsLock, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsVisible, CategoryIsVisible, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsEdit, CategoryIsEdit, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryPage, CategoryPage, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryPageSite, CategoryPageSite, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryTarget, CategoryTarget, 10, SubFieldType.Varchar);

            // For an insert, SubTables receives the table name and no statement text.
            subdb.Add(SubDbType.Insert, Table, subFields, "");

            // Returns the lower-cased text of ExecuteSql's result, so a Boolean result reads
            // "true" or "false".
            return db.ExecuteSql(subdb).ToString().ToLower();
        }

        /// <summary>
        /// Updates an existing row's editable columns. The parent and sort columns are not written,
        /// so editing never moves a node; the FatherID argument is accepted so the call shape
        /// matches SaveNode.
        /// </summary>
        [Anthem.Method]
        public string SaveEditNode(int FatherID, int CategoryId, string CategoryName, string CategoryControls,
            string CategoryIsShow, string CategoryIsLock, string CategoryIsVisible, string CategoryIsEdit, string CategoryPage,
            string CategoryPageSite, string CategoryTarget)
        {
            // Same read-mode refusal as SaveNode.
            if (!IsEdit) return "false";//只读树不改节点
            SubTables subdb = new SubTables();
            SubFields subFields = new SubFields();

            StringBuilder sb = new StringBuilder();
            // Parameter placeholders are "@" plus each column name, so the field names added below
            // must match those column names. Example: columns Name and Id give "... set Name=@Name
            // ... where Id=@Id".
            sb.AppendFormat("update {0} set {1}=@{1},{2}=@{2},{3}=@{3},{4}=@{4},{5}=@{5},{6}=@{6},{7}=@{7},{8}=@{8},{9}=@{9} where {10}=@{10}",
                Table, this.CategoryName, this.CategoryControls, this.CategoryIsShow, this.CategoryIsLock, this.CategoryIsVisible,
                this.CategoryIsEdit, this.CategoryPage, this.CategoryPageSite, this.CategoryTarget, this.CategoryID);

            subFields.Add(this.CategoryName, CategoryName, 50, SubFieldType.Varchar);
            subFields.Add(this.CategoryControls, CategoryControls, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsShow, CategoryIsShow, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsLock, CategoryIsLock, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsVisible, CategoryIsVisible, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryIsEdit, CategoryIsEdit, 10, SubFieldType.Varchar);
            subFields.Add(this.CategoryPage, CategoryPage, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryPageSite, CategoryPageSite, 200, SubFieldType.Varchar);
            subFields.Add(this.CategoryTarget, CategoryTarget, 10, SubFieldType.Varchar);
            // The id field is added last and feeds the where clause; it is not among the columns
            // that get changed.
            subFields.Add(this.CategoryID, CategoryId, 0, SubFieldType.Int);

            // For this update, the full statement text is passed where SaveNode passes a table
            // name, as DelNode also does.
            subdb.Add(SubDbType.Update, sb.ToString(), subFields, "");

            return db.ExecuteSql(subdb).ToString().ToLower();
        }

        /// <summary>
        /// Deletes a leaf node. A node with children is refused with "IsChild". Otherwise any
        /// ExpandSql statements are queued first and the DELETE last, and all of them go to one
        /// ExecuteSql call.
        /// </summary>
        [Anthem.Method]
        public string DelNode(int CategoryId)
        {
            // The read-mode check comes before the child check, so in edit mode the child count
            // ignores Where (IsChild clears it) and hidden children also block deletion.
            if (!IsEdit) return "false";//只读树不改节点
            SubTables subdb = new SubTables();
            SubFields subFields = null;
            StringBuilder sb = null;


            //删除是否为子节点
            if (IsChild(CategoryId)) return "IsChild";

            //扩展操作
            if (ExpandSql != null)
            {
                // A non-null but empty list adds nothing; the node is still deleted.
                if (ExpandSql.Count > 0)
                {
                    foreach (string item in ExpandSql)
                    {
                        subFields = new SubFields();
                        subFields.Add(this.CategoryID, CategoryId, 0, SubFieldType.Int);
                        // Each extra statement gets a fresh field set with the node id, so it must
                        // use "@" plus the id column name to reach that value.
                        subdb.Add(SubDbType.Update, item, subFields, "");
                    }
                }
            }



            sb = new StringBuilder();
            // The DELETE uses the same "@column" parameter form as SaveEditNode and is queued
            // after the extra statements, so those run first within the same ExecuteSql call.
            sb.AppendFormat("Delete From {0} Where {1}=@{1}", Table, this.CategoryID);
            subFields = new SubFields();
            subFields.Add(this.CategoryID, CategoryId, 0, SubFieldType.Int);
            // The DELETE is queued with the Update type, which here just carries a statement to
            // run.
            subdb.Add(SubDbType.Update, sb.ToString(), subFields, "");

            // Same lower-cased result convention as the save methods.
            return db.ExecuteSql(subdb).ToString().ToLower();
        }

        /// <summary>
        /// Moves a node one step down among its siblings by swapping its sort value with the
        /// nearest sibling whose sort value is larger. Returns "IsExist" when the id has no row,
        /// and "IsBottom" when nothing sorts after it.
        /// </summary>
        [Anthem.Method]
        public string BottomMoveNode(int CategoryId)
        {
            if (!IsEdit) return "false";//只读树不改节点
            //Bottom
            DataTable dt = GetCategoryById(CategoryId);
            // A missing row is reported here, before the Convert calls that would otherwise index
            // an empty table.
            if (dt.Rows.Count <= 0) return "IsExist";

            //Sort
            int Bottom_Sort = Convert.ToInt32(dt.Rows[0][Sort].ToString());
            //ID
            int Bottom_CategoryID = Convert.ToInt32(dt.Rows[0][this.CategoryID].ToString());
            //Father
            int Bottom_FatherID = Convert.ToInt32(dt.Rows[0][this.FatherID].ToString());

            StringBuilder sql = new StringBuilder();
            // Finds the next sibling: same parent, strictly larger sort value, lowest first. Where
            // is applied here with a leading space. Siblings that share the node's sort value are
            // neither above nor below it, so they are never picked. Example: sibling sorts 3, 5
            // (this node), 7, 9 gives the row with 7.
            sql.Append(" Select Top 1 * from " + Table + " where " + FatherID + "=" + Bottom_FatherID + " And " + Sort + ">" + Bottom_Sort + " " + Where + " Order by " + Sort + " asc");
            DataTable subdt = db.DataTable(sql.ToString());
            if (subdt.Rows.Count > 0)
            {
                //Sort
                int _Sort = Convert.ToInt32(subdt.Rows[0][Sort].ToString());
                //ID
                int _CategoryID = Convert.ToInt32(subdt.Rows[0][this.CategoryID].ToString());
                //Father
                int _FatherID = Convert.ToInt32(subdt.Rows[0][this.FatherID].ToString());

                List<string> paramList = new List<string>();
                // The two updates swap the sort values. In the example, the node gets 7 and the
                // other row gets 5. The set of sort values among siblings does not change.
                paramList.Add("update " + Table + " set " + Sort + "=" + _Sort + " where " + CategoryID + "=" + Bottom_CategoryID + "");
                paramList.Add("update " + Table + " set " + Sort + "=" + Bottom_Sort + " where " + CategoryID + "=" + _CategoryID + "");
                
                // Both updates go to ExecuteSql together as one list; its result becomes "true" or
                // "false" text.
                return db.ExecuteSql(paramList).ToString().ToLower();
            }
            else
            {
                // Already last among its siblings, so nothing is written.
                return "IsBottom";
            }
        }

        /// <summary>
        /// Mirror of BottomMoveNode: swaps with the nearest sibling whose sort value is smaller,
        /// and returns "IsTop" when none exists.
        /// </summary>
        [Anthem.Method]
        public string TopMoveNode(int CategoryId)
        {
            if (!IsEdit) return "false";//只读树不改节点
            //Current
            DataTable dt = GetCategoryById(CategoryId);
            // Same "IsExist" guard as BottomMoveNode for an id with no row.
            if (dt.Rows.Count <= 0) return "IsExist";

            //Sort
            int Bottom_Sort = Convert.ToInt32(dt.Rows[0][Sort].ToString());
            //ID
            int Bottom_CategoryID = Convert.ToInt32(dt.Rows[0][this.CategoryID].ToString());
            //Father
            int Bottom_FatherID = Convert.ToInt32(dt.Rows[0][this.FatherID].ToString());

            StringBuilder sql = new StringBuilder();
            // Strictly smaller sort value, highest first, so the immediately preceding sibling is
            // picked. Example: sibling sorts 3, 5 (this node), 7 gives the row with 3.
            sql.Append(" Select Top 1 * from " + Table + " where " + FatherID + "=" + Bottom_FatherID + " And " + Sort + "<" + Bottom_Sort + " " + Where + " Order by " + Sort + " desc");
            DataTable subdt = db.DataTable(sql.ToString());
            if (subdt.Rows.Count > 0)
            {
                //Sort
                int _Sort = Convert.ToInt32(subdt.Rows[0][Sort].ToString());
                //ID
                int _CategoryID = Convert.ToInt32(subdt.Rows[0][this.CategoryID].ToString());
                //Father
                int _FatherID = Convert.ToInt32(subdt.Rows[0][this.FatherID].ToString());


                List<string> paramList = new List<string>();
                // Swap as in BottomMoveNode. In the example, the node takes 3 and the other row
                // takes 5.
                paramList.Add("update " + Table + " set " + Sort + "=" + _Sort + " where " + CategoryID + "=" + Bottom_CategoryID + "");
                paramList.Add("update " + Table + " set " + Sort + "=" + Bottom_Sort + " where " + CategoryID + "=" + _CategoryID + "");

                return db.ExecuteSql(paramList).ToString().ToLower();
            }
            else
            {
                // No sibling sorts before this node, so nothing changes.
                return "IsTop";
            }
        }

    }
}
