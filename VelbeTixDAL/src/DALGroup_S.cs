/*
 * Provides data access for user groups in the Group_S table: duplicate-name checks, insert,
 * update, delete, single-row and filtered reads, paged grid binding and drop-down binding. Each
 * statement is built as SQL text, and its named parameters are collected in a SubFields list.
 * Insert, Update and Delete first run their checks as separate queries. They then queue the write
 * with a log entry in one SubTables batch that ExecuteSql runs at the end, so a failed check
 * returns false before anything is written. Update and Delete read the stored row through
 * GetOfObject before the batch runs, so the log can hold the prior values.
 */
namespace VelbeTix.DAL
{
    //类名：用户组管理

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using VelbeTix.Web.Controls;
    using VelbeTix.DBUtility;
    using VelbeTix.Model;
    using Anthem = Anthem;
    using System.Web.UI.HtmlControls;
    using System.Xml.XPath;

    public class DALGroup_S
    {
        public DALGroup_S()
        {
        }
        /// <summary>
        /// 检查某字段的值是否存在
        /// </summary>
        /// <param name="GroupName_S"></param>
        /// <returns></returns>
        public bool Exist(string GroupName_S)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Count(1) From Group_S ");
            strSql.Append(" Where ");
            strSql.Append(" GroupName_S=@GroupName_S ");
            sf = new SubFields();
            // The name is bound as a Char parameter of length 50, the same size Insert and Update
            // use for this column.
            sf.Add("GroupName_S", GroupName_S, 50, SubFieldType.Char);

            int n = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
            // A single matching row is enough for the name to count as taken.
            return n > 0;
        }

		/// <summary>
		/// 检查某字段的值是否存在
		/// </summary>
		/// <param name="GroupId_S"></param>
		/// <param name="GroupName_S"></param>
		/// <returns></returns>
		public bool Exist(int GroupId_S, string GroupName_S)
		{
			SubFields sf = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Count(1) From Group_S ");
			strSql.Append(" Where ");
			// Excluding the record's own id lets an update keep its current name. Renaming group 3
			// to the name it already has finds no other row and passes. Taking group 5's name
			// counts 1 and is refused.
			strSql.Append(" GroupId_S<>@GroupId_S ");
			strSql.Append(" And GroupName_S=@GroupName_S ");
			sf = new SubFields();
			sf.Add("GroupId_S", GroupId_S, SubFieldType.Int);
			sf.Add("GroupName_S", GroupName_S, 50, SubFieldType.Char);

			int n = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
			return n > 0;
		}
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Insert(Group_SInfo src)
        {
			// Duplicate names are refused before any SQL is built; after the alert the caller gets
			// false and nothing is queued.
			if (Exist(src.GroupName_S)) { Utils.Utils.Alert("很抱歉！您所输入的记录已存在！"); return false; }
            SubTables subTables = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Insert Into Group_S(");
            strSql.Append(" GroupId_S,GroupName_S,GroupShortName_S,GroupAddDate_S");
            strSql.Append(" )");
            strSql.Append(" Values(");
            strSql.Append(" @GroupId_S,@GroupName_S,@GroupShortName_S,@GroupAddDate_S");
            strSql.Append(" )");
            sf = new SubFields();
            // The new id is one more than the value GetMaxID returns for GroupId_S in Group_S, so
            // a result of 12 gives id 13. It is written back into src, so the caller and the log
            // entry below see the inserted id.
            src.GroupId_S = db.GetInstance().GetMaxID("GroupId_S", "Group_S") + 1;
            sf.Add("GroupId_S", src.GroupId_S, SubFieldType.Int);
            sf.Add("GroupName_S", src.GroupName_S, 50, SubFieldType.Char);
            // The short name is always derived from GroupName_S through GetShortPinyin and bound
            // with length 10, so any GroupShortName_S already set on src is not used.
            sf.Add("GroupShortName_S", Utils.PinyinHelper.GetShortPinyin(src.GroupName_S), 10, SubFieldType.Char);
            sf.Add("GroupAddDate_S", src.GroupAddDate_S, 8, SubFieldType.DateTime);

            // The insert is only queued here; it runs together with the log entry in the
            // ExecuteSql call below.
            subTables.Add(SubDbType.MsSql, strSql.ToString(), sf, "");

			// WriteLog takes subTables by ref, so the log statement joins the same batch as the
			// insert.
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue(src, "用户组"), DALLogs.GetLogsUser(), System.DateTime.Now), ref subTables);
			return db.GetInstance().ExecuteSql(subTables);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Update(Group_SInfo src)
        {
			// The id-excluding overload keeps the group being edited from colliding with its own
			// current name.
			if (Exist(src.GroupId_S, src.GroupName_S)) { Utils.Utils.Alert("很抱歉！您所输入的记录已存在！"); return false; }
            SubTables subTables = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Update Group_S set ");
			strSql.Append(" GroupName_S=@GroupName_S,GroupShortName_S=@GroupShortName_S,GroupAddDate_S=@GroupAddDate_S");
            strSql.Append(" Where ");
            strSql.Append(" GroupId_S=@GroupId_S ");
            sf = new SubFields();
            sf.Add("GroupName_S", src.GroupName_S, 50, SubFieldType.Char);
            // The short name is rebuilt from the new name, so it follows renames.
            sf.Add("GroupShortName_S", Utils.PinyinHelper.GetShortPinyin(src.GroupName_S), 10, SubFieldType.Char);
            sf.Add("GroupAddDate_S", src.GroupAddDate_S, 8, SubFieldType.DateTime);
			sf.Add("GroupId_S", src.GroupId_S, SubFieldType.Int);
            subTables.Add(SubDbType.MsSql, strSql.ToString(), sf, "");

			// GetOfObject reads the stored row here, before ExecuteSql runs, so the logged
			// comparison is between the old stored values and the new ones in src.
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue(src, GetOfObject(src.GroupId_S), "用户组"), DALLogs.GetLogsUser(), System.DateTime.Now), ref subTables);
			return db.GetInstance().ExecuteSql(subTables);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Delete(List<Group_SInfo> src)
        {
            SubTables subTables = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
			List<string[]> userData = new List<string[]>();
			List<LogsInfo> logsInfo = new List<LogsInfo>();
            // One delete statement is queued per group, and all of them are held until every group
            // has passed the user-reference check.
            foreach (Group_SInfo item in src)
            {
				bool bFlag = false;
                strSql = new StringBuilder();
                strSql.Append(" Delete From Group_S ");
                strSql.Append(" Where ");
                strSql.Append(" GroupId_S=@GroupId_S ");
                sf = new SubFields();
                sf.Add("GroupId_S", item.GroupId_S, SubFieldType.Int);
                subTables.Add(SubDbType.MsSql, strSql.ToString(), sf, "");
				// The stored row is read before deletion, so the log records what is removed.
				logsInfo.Add(new LogsInfo(CompareValue.GetCompareValue(GetOfObject(item.GroupId_S), "用户组")));

				bFlag = false;
				strSql = new StringBuilder();
				strSql.Append(" Select Count(1) From User_S ");
				strSql.Append(" Where ");
				strSql.Append(" UserGroupId_S=@UserGroupId_S");
				sf = new SubFields();
				sf.Add("UserGroupId_S", item.GroupId_S, SubFieldType.Int);
				// If any row in User_S still points at this group, the whole call returns false.
				// ExecuteSql has not run yet, so none of the queued deletes run, including those
				// for groups already checked.
				int n = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
				if (n > 0) { Utils.Utils.Alert("很抱歉！当前操作的记录与【用户管理】存在关联数据！删除操作被撤消！"); return false; }
			}
			//增加日志
			DALLogs.WriteLog(logsInfo,(int)LogsMode.Delete, DALLogs.GetLogsUser(), System.DateTime.Now, ref subTables);
			// All deletes and their log entries go out in one ExecuteSql call; with an empty src
			// no delete statement is queued.
			return db.GetInstance().ExecuteSql(subTables);
        }

        /// <summary>
        /// 记录
        /// </summary>
        /// <param name="GroupId_S"></param>
        /// <returns></returns>
        public DataTable GetOfUpdate(int GroupId_S)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Group_S ");
            strSql.Append(" Where ");
            strSql.Append(" GroupId_S=@GroupId_S ");
            sf = new SubFields();
            sf.Add("GroupId_S", GroupId_S, SubFieldType.Int);
            // GetOfUpdate and GetOfObject(int) run the same query; this one returns the DataTable
            // with the table's own column names, while GetOfObject maps the row to a Group_SInfo.
            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }

        public Group_SInfo GetOfObject(int GroupId_S)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Group_S ");
            strSql.Append(" Where ");
            strSql.Append(" GroupId_S=@GroupId_S ");
            sf = new SubFields();
            sf.Add("GroupId_S", GroupId_S, SubFieldType.Int);
            return db.GetInstance().DataTableObject<Group_SInfo>(strSql.ToString(), sf);
        }

        public List<Group_SInfo> GetOfObject(string ColumnName, object ColumnValue)
        {
            // ColumnName is spliced into the SQL text, so it must be a plain identifier: a letter
            // or underscore followed by letters, digits or underscores. Anything else, such as
            // "GroupName_S Desc" with its space, yields an empty list without a query.
            if (string.IsNullOrEmpty(ColumnName) || !System.Text.RegularExpressions.Regex.IsMatch(ColumnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return new List<Group_SInfo>();
            }
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append(" * ");
            strSql.Append(" From Group_S ");
            strSql.Append(" Where ");
            // The column name doubles as the parameter name, so GroupName_S gives
            // GroupName_S=@GroupName_S.
            strSql.AppendFormat(" {0}=@{0} ", ColumnName);
            sf = new SubFields();

            // Only int and string values get a parameter, as Int or Char; a value of any other
            // type adds none.
            if (ColumnValue.GetType() == typeof(int))
            {
                sf.Add(ColumnName, ColumnValue, SubFieldType.Int);
            }
            if (ColumnValue.GetType() == typeof(String))
            {
                sf.Add(ColumnName, ColumnValue, SubFieldType.Char);
            }

            return db.GetInstance().DataTableList<Group_SInfo>(strSql.ToString(), sf);
        }


        /// <summary>
        /// 获取视图网格列表
        /// </summary>
        public DataTable GetOfView(int GroupId_S)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" A.GroupId_S As A_GroupId_S,A.GroupName_S As A_GroupName_S,A.GroupShortName_S As A_GroupShortName_S,A.GroupAddDate_S As A_GroupAddDate_S ");
            strSql.Append(" From Group_S A ");
            strSql.Append(" Where ");
            // Columns carry the A_ alias prefix, the same names GetOfList and GetDropList use, so
            // views read the same fields.
            strSql.Append(" A.GroupId_S=@A_GroupId_S ");
            sf = new SubFields();
            sf.Add("A_GroupId_S", GroupId_S, SubFieldType.Int);
            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }

        /// <summary>
        /// 获取视图列表
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="pager"></param>
        /// <param name="A_GroupName_S"></param>
        /// <param name="A_GroupShortName_S"></param>
        public void GetOfList(Web.Controls.GridView gv, Pager pager, string A_GroupName_S, string A_GroupShortName_S)
        {
            SubFields sf = null;
            int pageCount = 0;
            int recordCount = 0;
            int pageStart = 0;
            int pageEnd = 0;

            string key = "A.GroupId_S";
            string table = "Group_S A";
            StringBuilder fileds = new StringBuilder();
            fileds.Append(" A.GroupId_S As A_GroupId_S,A.GroupName_S As A_GroupName_S,A.GroupShortName_S As A_GroupShortName_S,A.GroupAddDate_S As A_GroupAddDate_S ");
            StringBuilder strSql = new StringBuilder();
            sf = new SubFields();
            // Each non-empty filter adds an And clause and its parameter after the fixed 1=1
            // below, so with no filters the condition is just 1=1. The '%' on both sides makes it
            // a substring match.
            if (!string.IsNullOrEmpty(A_GroupName_S))
            {
                strSql.Append(" And A.GroupName_S like '%'+@A_GroupName_S+'%'");
                sf.Add("A_GroupName_S", A_GroupName_S, 50, SubFieldType.Char);
            }
            if (!string.IsNullOrEmpty(A_GroupShortName_S))
            {
                strSql.Append(" And A.GroupShortName_S like '%'+@A_GroupShortName_S+'%'");
                sf.Add("A_GroupShortName_S", A_GroupShortName_S, 10, SubFieldType.Char);
            }
            DataTable dt;
            // A sort from gv.GetSort is split at its first underscore and rejoined with a dot, so
            // A_GroupName_S Asc becomes A.GroupName_S Asc. With no sort set, Order By A.GroupId_S
            // Desc puts the highest ids first.
            dt = db.GetInstance().ExecutePager(PagerType.ROW_NUMBER, pager.PageIndex, pager.PageSize, key, fileds.ToString(), table, gv.GetSort != "" ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) + "." + gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : " Order By " + key + " Desc", " 1=1 " + strSql.ToString(), sf, out pageCount, out recordCount, out pageStart, out pageEnd);
            // The out values from ExecutePager are copied back so the pager shows the right page
            // count, range and total.
            pager.PageCount = pageCount;
            pager.PageStart = pageStart;
            pager.PageEnd = pageEnd;
            pager.RecordCount = recordCount;
            gv.DataSource = dt;
            gv.DataBind();
        }

        /// <summary>
        /// 绑定到下拔框
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="text"></param>
        public static void GetDropList(DropDownList ddl, string text)
        {
            // The query has no filter or order, so every group is listed in the order the query
            // returns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append(" A.GroupId_S As A_GroupId_S,A.GroupName_S As A_GroupName_S,A.GroupShortName_S As A_GroupShortName_S,A.GroupAddDate_S As A_GroupAddDate_S ");
            strSql.Append(" From Group_S A ");
            DataTable dt = db.GetInstance().DataTable(strSql.ToString());
            ListItem item = new ListItem();
            try
            {
                ddl.Items.Clear();
                // The first entry is a selected placeholder whose value is a single space. Its
                // text is the caller's prompt, or =无数据= when the table has no groups.
                item.Value = " ";
                item.Text = dt.Rows.Count > 0 ? text : "=无数据=";
                item.Selected = true;
                ddl.Items.Add(item);
                foreach (DataRow dr in dt.Rows)
                {
                    item = new ListItem();
                    item.Text = dr["A_GroupName_S"].ToString();
                    // Each group shows its name and submits its id.
                    item.Value = dr["A_GroupId_S"].ToString();
                    ddl.Items.Add(item);
                }
            }
            catch { }
        }

    }
}
