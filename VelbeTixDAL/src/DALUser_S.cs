/*
 * Reads and writes the User_S table, building parameterized SQL with StringBuilder and SubFields.
 * Insert, Update, Delete and Status queue their statements into one SubTables batch, and the first
 * three also add log entries through DALLogs, before a single ExecuteSql call submits everything.
 * Insert and Update first call Exist to reject a duplicate UserNo_S, store the MD5 of the
 * password, derive the short name from pinyin and force UserType_S to "User" unless the logged-in
 * user is Admin. Column names coming from callers or the grid are checked against fixed lists
 * before being written into SQL text. The read methods join Group_S under alias B and fill a
 * GridView with its Pager, or a DropDownList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web.UI.WebControls;
using VelbeTix.Utils;
using VelbeTix.DBUtility;
using VelbeTix.Model;
using VelbeTix.Web.Controls;
using GridView = VelbeTix.Web.Controls.GridView;
namespace VelbeTix.DAL
{
	public class DALUser_S
	{
		/// <summary>
		/// 可按名称操作的栏位
		/// </summary>
		private static readonly string[] Columns = { "UserId_S", "UserNo_S", "UserPwd_S", "UserName_S", "UserShortName_S", "UserType_S", "UserGroupId_S", "UserAddDate_S" };
		/// <summary>
		/// Exact, case-sensitive match against Columns; Status and GetOfObject write the accepted
		/// name straight into SQL text, so only these names can get there.
		/// </summary>
		private static bool IsColumn(string ColumnName)
		{
			return Array.IndexOf(Columns, ColumnName) >= 0;
		}
		/// <summary>
		/// 关联表可排序的栏位
		/// </summary>
		private static readonly string[] GroupColumns = { "GroupId_S", "GroupName_S", "GroupShortName_S", "GroupAddDate_S" };
		/// <summary>
		/// 将表格排序字段转换为排序语句
		/// </summary>
		private static string GetSortOrder(string sort, string defaultOrder)
		{
			// Splits on spaces and drops empty entries, so the input must be one field name
			// optionally followed by a direction; no tokens or three or more fall back to
			// defaultOrder.
			string[] parts = sort.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || parts.Length > 2)
				return defaultOrder;
			// The direction is checked case-insensitively but later appended exactly as the caller
			// spelled it.
			if (parts.Length == 2 && !parts[1].Equals("Asc", StringComparison.OrdinalIgnoreCase) && !parts[1].Equals("Desc", StringComparison.OrdinalIgnoreCase))
				return defaultOrder;
			// The text before the first underscore is the alias and the rest is the column:
			// "B_GroupName_S Asc" gives alias B and column GroupName_S, which is in GroupColumns,
			// so the result is " Order By B.GroupName_S Asc". A leading underscore or no
			// underscore (index <= 0) falls back.
			int index = parts[0].IndexOf("_");
			if (index <= 0)
				return defaultOrder;
			string alias = parts[0].Substring(0, index);
			string column = parts[0].Substring(index + 1);
			// Alias A is checked against Columns (User_S) and alias B against GroupColumns
			// (Group_S); any other alias is rejected.
			bool valid = (alias == "A" && IsColumn(column)) || (alias == "B" && Array.IndexOf(GroupColumns, column) >= 0);
			if (!valid)
				return defaultOrder;
			// With a single token no direction is added, leaving the database's default ascending
			// order.
			return " Order By " + alias + "." + column + (parts.Length == 2 ? " " + parts[1] : "");
		}
		/// <summary>
		/// 判断是否存在该记录
		/// </summary>
		public bool Exist(string UserNo_S)
		{
		    	SubFields dbSF = null;
		    	StringBuilder strSql = null;
				strSql = new StringBuilder();
				strSql.Append(" Select Count(1) From User_S ");
				strSql.Append(" Where ");
				strSql.Append(" UserNo_S=@UserNo_S ");
				dbSF = new SubFields();
				dbSF.Add("UserNo_S", UserNo_S, 50, SubFieldType.VarChar);
			// Convert.ToInt32 turns the scalar count into an int; any count above zero means the
			// user number is taken.
			int result = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), dbSF));
			return result > 0 ? true : false;
		}
		/// <summary>
		/// 判断是否存在该记录
		/// </summary>
		public bool Exist(int UserId_S, string UserNo_S)
		{
		    	SubFields dbSF = null;
		    	StringBuilder strSql = null;
				strSql = new StringBuilder();
				strSql.Append(" Select Count(1) From User_S ");
				strSql.Append(" Where ");
				// Excluding the row being edited keeps a user who saves with their own unchanged
				// UserNo_S from being reported as a duplicate; Update relies on this overload.
				strSql.Append(" UserId_S<>@UserId_S ");
				strSql.Append(" And UserNo_S=@UserNo_S ");
				dbSF = new SubFields();
				dbSF.Add("UserId_S", UserId_S, 0, SubFieldType.Int);
				dbSF.Add("UserNo_S", UserNo_S, 50, SubFieldType.VarChar);
			int result = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), dbSF));
			return result > 0 ? true : false;
		}
		/// <summary>
		/// 添加一条新记录
		/// </summary>
		public  bool  Insert(User_SInfo src)
		{
			// Read first so the caller's user type can decide below whether the requested
			// UserType_S is kept.
			SafeInfo safeInfo = Safe.ChkUserLogin();
            //如果重复则退出
            if (Exist(src.UserNo_S))
            {
                // On a duplicate the method alerts and returns false before anything is queued.
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables dbST = new SubTables(); // 创建可执行的事物表格
		    SubFields dbSF = null; // 创建可执行的事物表格的操作栏位列
		    StringBuilder strSql = null; // 创建执行的SQL语句
				strSql = new StringBuilder();
				strSql.Append(" Insert Into User_S(");
				strSql.Append(" UserId_S,UserNo_S,UserPwd_S,UserName_S,UserShortName_S,UserType_S,UserGroupId_S,UserAddDate_S");
				strSql.Append(" )"); 
				strSql.Append(" Values("); 
				strSql.Append(" @UserId_S,@UserNo_S,@UserPwd_S,@UserName_S,@UserShortName_S,@UserType_S,@UserGroupId_S,@UserAddDate_S"); 
				strSql.Append(" )"); 
				dbSF = new SubFields(); 
				// The new id is the GetMaxID result plus one and is written back into src, so the
				// log entry built below records the assigned id.
				src.UserId_S=db.GetInstance().GetMaxID("UserId_S","User_S") + 1; 
				dbSF.Add("UserId_S" , src.UserId_S , 0 , SubFieldType.Int);
				dbSF.Add("UserNo_S" , src.UserNo_S , 50 , SubFieldType.VarChar);
				// Only the GetMd5 digest is bound; Update hashes the same way, so both paths store
				// the same form.
				dbSF.Add("UserPwd_S" , Utils.Utils.GetMd5(src.UserPwd_S) , 50 , SubFieldType.VarChar);
				dbSF.Add("UserName_S" , src.UserName_S , 50 , SubFieldType.VarChar);
				// The short name ignores any value in src and is derived from UserName_S through
				// PinyinHelper, sized to 10 characters.
				dbSF.Add("UserShortName_S" , PinyinHelper.GetShortPinyin(src.UserName_S) , 10 , SubFieldType.VarChar);
                    // The comparison is case-sensitive; any caller whose type is not exactly
                    // "Admin" can only create "User" accounts, and the overwritten src value is
                    // also what gets logged.
                    if (safeInfo.UserType != "Admin")
                        src.UserType_S = "User";
				dbSF.Add("UserType_S" , src.UserType_S , 50 , SubFieldType.VarChar);
				dbSF.Add("UserGroupId_S" , src.UserGroupId_S , 0 , SubFieldType.Int);
				dbSF.Add("UserAddDate_S" , src.UserAddDate_S , 8 , SubFieldType.DateTime);
		     dbST.Add(SubDbType.Update,strSql.ToString(),dbSF,"");
            // The log statement goes into the same dbST, so the insert and its log record are
            // submitted together by the ExecuteSql call below.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<User_SInfo>(src, "用户管理"), DALLogs.GetLogsUser(), DateTime.Now), ref dbST);
            return db.GetInstance().ExecuteSql(dbST);
		}
		/// <summary>
		/// 修改一条记录
		/// </summary>
		public  bool  Update(User_SInfo src)
		{
			SafeInfo safeInfo = Safe.ChkUserLogin();
            //如果重复则退出
            if (Exist(src.UserId_S, src.UserNo_S))
            {
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables dbST = new SubTables(); // 创建可执行的事物表格
		    SubFields dbSF = null; // 创建可执行的事物表格的操作栏位列
		    StringBuilder strSql = null; // 创建执行的SQL语句
				strSql = new StringBuilder();
				strSql.Append(" Update User_S set ");
				strSql.Append(" UserNo_S=@UserNo_S,UserPwd_S=@UserPwd_S,UserName_S=@UserName_S,UserShortName_S=@UserShortName_S,UserType_S=@UserType_S,UserGroupId_S=@UserGroupId_S,UserAddDate_S=@UserAddDate_S");
				strSql.Append(" Where ");
				strSql.Append(" UserId_S=@UserId_S ");
				dbSF = new SubFields(); 
				dbSF.Add("UserNo_S" , src.UserNo_S , 50 , SubFieldType.VarChar);
                    // Only the exact empty string keeps the stored password: the assignment is cut
                    // out of the SQL text and no parameter is added. The removed substring must
                    // match the SQL above exactly, leading comma included. A null password takes
                    // the hashing branch.
                    if (src.UserPwd_S != "")
                    {
				        dbSF.Add("UserPwd_S" , Utils.Utils.GetMd5(src.UserPwd_S) , 50 , SubFieldType.VarChar);
                    }
                    else
                    {
                        strSql.Replace(",UserPwd_S=@UserPwd_S", "");
                    }
				dbSF.Add("UserName_S" , src.UserName_S , 50 , SubFieldType.VarChar);
				dbSF.Add("UserShortName_S" , PinyinHelper.GetShortPinyin(src.UserName_S) , 10 , SubFieldType.VarChar);
                    // Same rule as Insert: non-admins cannot change a user's type to anything but
                    // "User".
                    if (safeInfo.UserType != "Admin")
                        src.UserType_S = "User";
				dbSF.Add("UserType_S" , src.UserType_S , 50 , SubFieldType.VarChar);
				dbSF.Add("UserGroupId_S" , src.UserGroupId_S , 0 , SubFieldType.Int);
				dbSF.Add("UserAddDate_S" , src.UserAddDate_S , 8 , SubFieldType.DateTime);
				// UserId_S is bound last; it only feeds the Where clause.
				dbSF.Add("UserId_S" , src.UserId_S , 0 , SubFieldType.Int);
		     dbST.Add(SubDbType.Update,strSql.ToString(),dbSF,"");
            // GetOfObject reads the stored row before the batch runs, so CompareValue compares the
            // new values in src against the current database values for the log.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<User_SInfo>(src, GetOfObject(src.UserId_S), "用户管理"), DALLogs.GetLogsUser(), DateTime.Now), ref dbST);
            return db.GetInstance().ExecuteSql(dbST);
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public  bool  Delete(List<User_SInfo> src)
		{
		    SubTables dbST = new SubTables(); // 创建可执行的事物表格
		    SubFields dbSF = null; // 创建可执行的事物表格的操作栏位列
		    StringBuilder strSql = null; // 创建执行的SQL语句
            List<LogsInfo> logsInfo = new List<LogsInfo>();
		    foreach (User_SInfo info in src)
            {
				// p_server.Delete receives dbST by reference for each user, before the admin check
				// and before that user's own delete is queued.
				p_server.Delete(ref dbST, info.UserId_S);
				strSql = new StringBuilder();
				strSql.Append(" Delete From User_S ");
				strSql.Append(" Where ");
				strSql.Append(" UserId_S=@UserId_S ");
                User_SInfo obj = GetOfObject(info.UserId_S);
                if (obj != null)
                {
                    // The type is lower-cased, so an admin in any casing blocks the whole call;
                    // returning here skips ExecuteSql, so nothing queued for earlier users runs
                    // either. A null row skips the check and its delete is still queued.
                    if (obj.UserType_S.ToLower() == "admin")
                    {
                        Utils.Utils.Alert("不可以删除管理员");
                        return false;
                    }
                }
				dbSF = new SubFields(); 
				dbSF.Add("UserId_S" , info.UserId_S , 0 , SubFieldType.Int);
			    dbST.Add(SubDbType.Update,strSql.ToString(),dbSF,"");
                // The row is read again for the log while it still exists, since the batch has not
                // run yet.
                logsInfo.Add(new LogsInfo(CompareValue.GetCompareValue<User_SInfo>(GetOfObject(info.UserId_S), "用户管理")));
			}
            // All delete log entries are added to dbST once, after the loop, so deletes and logs
            // go through one ExecuteSql call.
            DALLogs.WriteLog(logsInfo, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref dbST);
            return db.GetInstance().ExecuteSql(dbST);
		}
		/// <summary>
		/// 更新部分状态
		/// </summary>
		public  bool Status(List<User_SInfo> src, string ColumnName, object ColumnValue)
		{
			// ColumnName becomes part of the SQL text, so a name outside Columns makes the call
			// return false with nothing queued.
			if (!IsColumn(ColumnName))
				return false;
		    SubTables dbST = new SubTables(); // 创建可执行的事物表格
		    SubFields dbSF = null; // 创建可执行的事物表格的操作栏位列
		    StringBuilder strSql = null; // 创建执行的SQL语句
			foreach (User_SInfo info in src)
            {
				strSql = new StringBuilder();
				strSql.Append(" Update User_S set ");
				strSql.AppendFormat(" {0}=@{0}", ColumnName);
				strSql.Append(" Where ");
				strSql.Append(" UserId_S=@UserId_S ");
				dbSF = new SubFields(); 
                // Only int and string values get a ColumnName parameter; other types add none. A
                // null ColumnValue throws at GetType.
                if (ColumnValue.GetType() == typeof(int))
                {
				    dbSF.Add(ColumnName , ColumnValue , 0 , SubFieldType.Int);
                }
                if (ColumnValue.GetType() == typeof(string))
                {
				    dbSF.Add(ColumnName , ColumnValue , 0 , SubFieldType.VarChar);
                }
				dbSF.Add("UserId_S" , info.UserId_S , 0 , SubFieldType.Int);
				// One Update per user is queued, and all are submitted together after the loop.
				dbST.Add(SubDbType.Update,strSql.ToString(),dbSF,"");
			}
			return db.GetInstance().ExecuteSql(dbST);
		}
		/// <summary>
		/// 获取单个数据集绑定表单
		/// </summary>
		public DataTable GetOfUpdate(int UserId_S)
		{
			SubFields dbSF = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			// Returns the raw row with all columns, including the stored password hash, for
			// binding to an edit form.
			strSql.Append(" Select Top 1 ");
			strSql.Append(" * ");
			strSql.Append(" From User_S ");
			strSql.Append(" Where ");
			strSql.Append(" UserId_S=@UserId_S ");
			dbSF = new SubFields();
			dbSF.Add("UserId_S" , UserId_S , 0 , SubFieldType.Int);
			return db.GetInstance().DataTable(strSql.ToString(), dbSF);
		}
		/// <summary>
		/// 获取单个数据集
		/// </summary>
		public User_SInfo GetOfObject(int UserId_S)
		{
			SubFields dbSF = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
			strSql.Append(" * ");
			strSql.Append(" From User_S ");
			strSql.Append(" Where ");
			strSql.Append(" UserId_S=@UserId_S ");
			dbSF = new SubFields();
			dbSF.Add("UserId_S" , UserId_S , 0 , SubFieldType.Int);
			// Maps the row onto User_SInfo; Update and Delete call this to read the stored values
			// before their batch runs.
			return db.GetInstance().DataTableObject<User_SInfo>(strSql.ToString(), dbSF);
		}
        /// <summary>
		/// 获取多个数据集
		/// </summary>
		public List<User_SInfo> GetOfObject(string ColumnName, object ColumnValue)
        {
            // An unlisted column name returns an empty list without querying.
            if (!IsColumn(ColumnName))
                return new List<User_SInfo>();
            SubFields dbSF = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select ");
			strSql.Append(" * ");
			strSql.Append(" From User_S ");
			strSql.Append(" Where ");
            strSql.AppendFormat(" {0}=@{0} ", ColumnName);
			dbSF = new SubFields();
            // Same type rule as Status: only int and string values are bound as parameters.
            if (ColumnValue.GetType() == typeof(int))
            {
			    dbSF.Add(ColumnName, ColumnValue, 0, SubFieldType.Int);
            }
            if (ColumnValue.GetType() == typeof(string))
            {
			    dbSF.Add(ColumnName, ColumnValue, 0, SubFieldType.VarChar);
            }
			return db.GetInstance().DataTableList<User_SInfo>(strSql.ToString(), dbSF);
        }
		/// <summary>
		/// 获取单个数据集
		/// </summary>
		public DataTable GetOfView(int UserId_S)
		{
			SubFields dbSF = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
			strSql.Append(" A.UserId_S As A_UserId_S,A.UserNo_S As A_UserNo_S,A.UserPwd_S As A_UserPwd_S,A.UserName_S As A_UserName_S,A.UserShortName_S As A_UserShortName_S,A.UserType_S As A_UserType_S,A.UserGroupId_S As A_UserGroupId_S,A.UserAddDate_S As A_UserAddDate_S, ");
			strSql.Append(" B.GroupId_S As B_GroupId_S,B.GroupName_S As B_GroupName_S,B.GroupShortName_S As B_GroupShortName_S,B.GroupAddDate_S As B_GroupAddDate_S ");
			// The left join keeps the user row even when UserGroupId_S matches no group; the B_
			// columns then come back null.
			strSql.Append(" From User_S A Left Join Group_S B On B.GroupId_S=A.UserGroupId_S ");
			strSql.Append(" Where ");
			strSql.Append(" A.UserId_S=@A_UserId_S ");
			dbSF = new SubFields();
			dbSF.Add("A_UserId_S" , UserId_S , 0 , SubFieldType.Int);
			return db.GetInstance().DataTable(strSql.ToString(), dbSF);
		}
		/// <summary>
		/// 获取多个数据集绑定在表格
		/// </summary>
		public void GetOfList(GridView gv, Pager pager, string A_UserNo_S, string A_UserName_S, string A_UserType_S, int A_UserGroupId_S)
		{
            SafeInfo safeInfo = Safe.ChkUserLogin();
			SubFields dbSF = null;
			int allPageCount = 0;
			int allRecordCount = 0;
			int currentPageStart = 0;
			int currentPageEnd = 0;
			// Sorting is the key handed to ExecutePager and also builds the fallback order " Order
			// By A.UserId_S Desc".
			string Sorting = "A.UserId_S";
			string Tables = "User_S A Left Join Group_S B On B.GroupId_S=A.UserGroupId_S";
			StringBuilder Fields = new StringBuilder();
			// The grid fields omit UserPwd_S and UserAddDate_S, so the password hash never reaches
			// the list.
			Fields.Append(" A.UserId_S As A_UserId_S,A.UserNo_S As A_UserNo_S,A.UserName_S As A_UserName_S,A.UserShortName_S As A_UserShortName_S,A.UserType_S As A_UserType_S, ");
			Fields.Append(" B.GroupName_S As B_GroupName_S,B.GroupShortName_S As B_GroupShortName_S ");
			StringBuilder strWhere = new StringBuilder();
			dbSF = new SubFields();
			if (!string.IsNullOrEmpty(A_UserNo_S))
			{
				// Text filters match anywhere in the value via like with % on both ends, while the
				// search text itself stays a parameter.
				strWhere.Append(" And A.UserNo_S like '%'+@A_UserNo_S+'%'");
				dbSF.Add("A_UserNo_S", A_UserNo_S, 50 , SubFieldType.VarChar);
			}
			if (!string.IsNullOrEmpty(A_UserName_S))
			{
				strWhere.Append(" And A.UserName_S like '%'+@A_UserName_S+'%'");
				dbSF.Add("A_UserName_S", A_UserName_S, 50 , SubFieldType.VarChar);
			}
			if (!string.IsNullOrEmpty(A_UserType_S))
			{
				strWhere.Append(" And A.UserType_S like '%'+@A_UserType_S+'%'");
				dbSF.Add("A_UserType_S", A_UserType_S, 50 , SubFieldType.VarChar);
			}
            // Non-admins only see rows whose type is "User", matching the restriction Insert and
            // Update apply.
            if (safeInfo.UserType != "Admin")
            {
                strWhere.Append(" And A.UserType_S='User'");
            }
			// A group id of 0 means no group filter.
			if (A_UserGroupId_S != 0)
			{
				strWhere.Append(" And A.UserGroupId_S=@A_UserGroupId_S ");
				dbSF.Add("A_UserGroupId_S", A_UserGroupId_S, 0 , SubFieldType.Int);
			}
			// Any "order by" in the grid's sort text is removed case-insensitively and the rest is
			// validated by GetSortOrder. "Order By A_UserName_S Asc" becomes " Order By
			// A.UserName_S Asc", while an empty or rejected sort falls back to highest id first.
			// The Where starts with 1=1 so every filter can begin with And.
			DataTable ds = db.GetInstance().ExecutePager(PagerType.RowNumber, pager.PageIndex, pager.PageSize, Sorting, Fields.ToString()
                                                            , Tables, gv.GetSort == "" ? " Order By "+Sorting+" Desc" : GetSortOrder(System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase), " Order By "+Sorting+" Desc") 
                                                            , " 1=1 " + strWhere.ToString()
                                                            , dbSF
                                                            , out allPageCount, out allRecordCount, out currentPageStart, out currentPageEnd);
			//设置总页数
			pager.PageCount = allPageCount;
			// The counts come from ExecutePager's out parameters and are copied onto the pager
			// before binding.
			pager.PageStart = currentPageStart;
			pager.PageEnd = currentPageEnd;
			//设置总记录数
			pager.RecordCount = allRecordCount;
			//绑定数据源
			gv.DataSource = ds;
			gv.DataBind();
		}
		/// <summary>
		/// 获取该表下拉选项列表 "全部"
		/// </summary>
        public static void GetDropList(DropDownList ddl,string text)
        {
            SafeInfo safeInfo = Safe.ChkUserLogin();
			StringBuilder strSql = new StringBuilder();
			strSql.Append(" Select ");
			strSql.Append(" A.UserId_S As A_UserId_S,A.UserNo_S As A_UserNo_S ");
			strSql.Append(" From User_S A ");
			DataTable dt = db.GetInstance().DataTable(strSql.ToString());
            ListItem li = new ListItem();
            try
            {
                ddl.Items.Clear();
                // The leading item has a single-space value and shows text, or =无数据= when the
                // query returned no rows.
                li.Value = " ";
                li.Text = dt.Rows.Count <= 0 ? "=无数据=" : text;
                ddl.Items.Add(li);
                foreach (DataRow dr in dt.Rows)
                {
                    // Admins get every user with their own entry preselected, "User" gets only
                    // their own row, and any other type gets only the leading item.
                    switch (safeInfo.UserType)
                    {
                        case "Admin":
                            li = new ListItem();
                            li.Text = dr["A_UserNo_S"].ToString();
                            li.Value = dr["A_UserId_S"].ToString();
                            // Both ids are trimmed here, while the "User" branch compares them
                            // untrimmed.
                            li.Selected = dr["A_UserId_S"].ToString().Trim() == safeInfo.UserId.Trim() ? true : false;
                            ddl.Items.Add(li);
                            break;
                        case "User":
                            if (dr["A_UserId_S"].ToString() == safeInfo.UserId)
                            {
                                li = new ListItem();
                                li.Text = dr["A_UserNo_S"].ToString();
                                li.Value = dr["A_UserId_S"].ToString();
                                li.Selected = true;
                                ddl.Items.Add(li);
                            }
                            break;
                    }
                }
            }
            catch { }
        }
	}
}
