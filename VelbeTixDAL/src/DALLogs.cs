/*
 * Reads and writes rows of the Logs table through the shared db helper and binds filtered, paged
 * results to a grid and pager. Each write method builds parameterized SQL into a SubTables batch
 * and then calls WriteLog, which queues one more insert into the same Logs table as an audit
 * record. The batch is sent to ExecuteSql only at the end, so the change and its audit row go in
 * one call. Update and Delete read the stored row through GetOfObject before anything runs, so the
 * audit text can hold the values from before the change. Status and the column-based GetOfObject
 * splice a column name into the SQL text, and LogsColumns limits which names are accepted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using VelbeTix.Utils;
using VelbeTix.DBUtility;
using VelbeTix.Model;
using VelbeTix.Common;
using VelbeTix.Web.Controls;
using System.Web;
using System.Web.UI;
namespace VelbeTix.DAL
{
	/// <summary>
	/// 数据访问类DALLogs
	/// </summary>
	public class DALLogs
	{
        /// <summary>
        /// The only column names that Status and GetOfObject(String, Object) will place directly
        /// into SQL text.
        /// </summary>
        private static readonly String[] LogsColumns = { "LogId", "LogType", "LogContent", "LogUser", "LogAddDate" };

        /// <summary>
        /// Exact, case-sensitive match against LogsColumns, so "logid" is rejected while "LogId"
        /// passes.
        /// </summary>
        private static Boolean IsLogsColumn(String columnName)
        {
            return Array.IndexOf(LogsColumns, columnName) >= 0;
        }

        #region DataBind <挂接SqlDataSource>

        /// <summary>
        /// 查询Insert<返回bool>
        /// </summary>
        public Boolean Insert(LogsInfo src)
        {
            SubTables subTables = new SubTables();
            SubFields subFields = null;

            StringBuilder strSql = null;
            /// <summary>
            /// 添加表[Logs]的数据
            /// </summary>
            strSql = new StringBuilder();
            strSql.Append(" Insert Into Logs(");
            strSql.Append(" LogId,LogType,LogContent,LogUser,LogAddDate");
            strSql.Append(" )");
            strSql.Append(" Values(");
            strSql.Append(" @LogId,@LogType,@LogContent,@LogUser,@LogAddDate");
            strSql.Append(" )");
            subFields = new SubFields();
            // Both ids are taken from the same maximum before anything runs, and the value is also
            // written back into src for the caller. If GetMaxID returns 40, this record gets 42
            // and the audit row from WriteLog gets 41, so the two inserts do not collide.
            src.LogId = db.GetInstance(DbName.DbCode).GetMaxID("LogId", "Logs") + 2;//WriteLog 的日志行取 +1
            subFields.Add("LogId", src.LogId, 0, SubFieldType.数字);
            subFields.Add("LogType", src.LogType, 0, SubFieldType.数字);
            subFields.Add("LogContent", src.LogContent, 0, SubFieldType.短文本);
            subFields.Add("LogUser", src.LogUser, 50, SubFieldType.短文本);
            subFields.Add("LogAddDate", src.LogAddDate, 8, SubFieldType.日期时间);
            subTables.Add(SubDbType.增, strSql.ToString(), subFields, "");
            // Queued after the record insert, so the batch runs the data row first and the audit
            // row second. The audit content is built from src alone.
            WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<LogsInfo>(src, "日志管理"), DALLogs.GetLogsUser(), DateTime.Now), ref subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(subTables);
        }
        /// <summary>
        /// 查询Update<返回bool>
        /// </summary>
        public Boolean Update(LogsInfo src)
        {
            SubTables subTables = new SubTables();
            SubFields subFields = null;

            StringBuilder strSql = null;
            /// <summary>
            /// 修改表[Logs]
            /// </summary>
            strSql = new StringBuilder();
            strSql.Append(" Update Logs set ");
            strSql.Append(" LogType=@LogType,LogContent=@LogContent,LogUser=@LogUser,LogAddDate=@LogAddDate");
            strSql.Append(" Where ");
            strSql.Append(" LogId=@LogId ");
            subFields = new SubFields();
            subFields.Add("LogType", src.LogType, 0, SubFieldType.数字);
            subFields.Add("LogContent", src.LogContent, 0, SubFieldType.短文本);
            subFields.Add("LogUser", src.LogUser, 50, SubFieldType.短文本);
            subFields.Add("LogAddDate", src.LogAddDate, 8, SubFieldType.日期时间);
            subFields.Add("LogId", src.LogId, 0, SubFieldType.数字);
            // The parameters are added with LogId last, in the same order the placeholders appear
            // in the statement.
            subTables.Add(SubDbType.增, strSql.ToString(), subFields, "");
            // GetOfObject runs here, before ExecuteSql, so it returns the row as it is stored now.
            // The comparison text can then show the old values beside the new ones in src.
            WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<LogsInfo>(src, GetOfObject(src.LogId), "日志管理"), DALLogs.GetLogsUser(), DateTime.Now), ref subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(subTables);
        }
        /// <summary>
        /// 演示事务删除<返回bool>
        /// </summary>
        public Boolean Delete(List<LogsInfo> src)
        {
            // Each item adds one delete statement, and all deletions share a single audit row.
            // With an empty list, only that audit insert is queued.
            SubTables subTables = new SubTables();
            SubFields subFields = null;

            StringBuilder strSql = null;
            /// <summary>
            /// 演示事务删除[Logs]
            /// </summary>
            List<String[]> mpsList = new List<String[]>();
            List<LogsInfo> li = new List<LogsInfo>();
            foreach (LogsInfo logsInfo in src)
            {
                Boolean b = false;
                strSql = new StringBuilder();
                strSql.Append(" Delete From Logs ");
                strSql.Append(" Where ");
                strSql.Append(" LogId=@LogId ");
                subFields = new SubFields();
                subFields.Add("LogId", logsInfo.LogId, 0, SubFieldType.数字);
                subTables.Add(SubDbType.增, strSql.ToString(), subFields, "");
                b = false;
                // The stored row is fetched before the delete runs, so its content can still be
                // described. Each description is kept only as LogContent, and the other fields are
                // dropped.
                li.Add(new LogsInfo(CompareValue.GetCompareValue<LogsInfo>(GetOfObject(logsInfo.LogId), "日志管理")));
            }
            // The descriptions of all deleted rows are joined into one audit entry rather than one
            // entry per row.
            WriteLog(li, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(subTables);
        }
        /// <summary>
        /// 查询状态<返回bool>
        /// </summary>
        public bool Status(List<LogsInfo> src, String ColumnName, Object ColumnValue)
        {
            // An unknown column name returns false without touching the database.
            if (!IsLogsColumn(ColumnName))
            {
                return false;
            }
            SubTables subTables = new SubTables();
            SubFields subFields = null;

            StringBuilder strSql = null;
            /// <summary>
            /// 修改表
            /// </summary>
            foreach (LogsInfo li in src)
            {
                strSql = new StringBuilder();
                strSql.Append(" Update Logs set ");
                strSql.AppendFormat(" {0}=@{0}", ColumnName);
                strSql.Append(" Where ");
                strSql.Append(" LogId=@LogId ");
                subFields = new SubFields();
                // ColumnValue must not be null, because GetType is called on it. Only Int32 and
                // String get a parameter; any other type leaves @ColumnName with no value
                // supplied.
                if (ColumnValue.GetType() == typeof(Int32))
                {
                    subFields.Add(ColumnName, ColumnValue, 0, SubFieldType.数字);
                }
                if (ColumnValue.GetType() == typeof(String))
                {
                    subFields.Add(ColumnName, ColumnValue, 0, SubFieldType.短文本);
                }
                // One update is queued per item, all setting the same column to the same value,
                // and they run in a single ExecuteSql call. No audit row is written here.
                subFields.Add("LogId", li.LogId, 0, SubFieldType.数字);
                subTables.Add(SubDbType.增, strSql.ToString(), subFields, "");
            }
            return db.GetInstance(DbName.DbCode).ExecuteSql(subTables);
        }
        #endregion

        #region Logs<返回数据表&实体对象>
        /// <summary>
        /// 数据表Logs[返回数据表<DataTable>]
        /// </summary>
        /// <returns></returns>
        public DataTable GetOfUpdate(Int32 LogId)
        {
            SubFields subFields = null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Logs ");
            strSql.Append(" Where ");
            strSql.Append(" LogId=@LogId ");
            subFields = new SubFields();
            subFields.Add("LogId", LogId, 0, SubFieldType.数字);
            return db.GetInstance(DbName.DbCode).DataTable(strSql.ToString(), subFields);
        }
        /// <summary>
        /// 数据表Logs[返回实体对象<实体对象>]
        /// </summary>
        /// <returns></returns>
        public LogsInfo GetOfObject(Int32 LogId)
        {
            SubFields subFields = null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Logs ");
            strSql.Append(" Where ");
            strSql.Append(" LogId=@LogId ");
            subFields = new SubFields();
            subFields.Add("LogId", LogId, 0, SubFieldType.数字);
            return db.GetInstance(DbName.DbCode).DataTableObject<LogsInfo>(strSql.ToString(), subFields);
        }
        /// <summary>
        /// 数据表Logs[指定数据表<重载>]
        /// </summary>
        /// <returns></returns>
        public List<LogsInfo> GetOfObject(String ColumnName, Object ColumnValue)
        {
            // A rejected column name yields an empty list, so callers cannot tell it apart from a
            // query with no matches.
            if (!IsLogsColumn(ColumnName))
            {
                return new List<LogsInfo>();
            }
            SubFields subFields = null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append(" * ");
            strSql.Append(" From Logs ");
            strSql.Append(" Where ");
            strSql.AppendFormat(" {0}=@{0} ", ColumnName);
            subFields = new SubFields();
            // Same type rule as Status: only Int32 and String values become a parameter.
            if (ColumnValue.GetType() == typeof(Int32))
            {
                subFields.Add(ColumnName, ColumnValue, 0, SubFieldType.数字);
            }
            if (ColumnValue.GetType() == typeof(String))
            {
                subFields.Add(ColumnName, ColumnValue, 0, SubFieldType.短文本);
            }
            return db.GetInstance(DbName.DbCode).DataTableList<LogsInfo>(strSql.ToString(), subFields);
        }
        /// <summary>
        /// 数据表Logs[查看数据表<DataTable>]
        /// </summary>
        /// <returns></returns>
        public DataTable GetOfView(Int32 LogId)
        {
            SubFields subFields = null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            // Every column is aliased with an A_ prefix, the same names GetOfList selects.
            strSql.Append(" A.LogId As A_LogId,A.LogType As A_LogType,A.LogContent As A_LogContent,A.LogUser As A_LogUser,A.LogAddDate As A_LogAddDate ");
            strSql.Append(" From Logs A ");
            strSql.Append(" Where ");
            strSql.Append(" A.LogId=@A_LogId ");
            subFields = new SubFields();
            subFields.Add("A_LogId", LogId, 0, SubFieldType.数字);
            return db.GetInstance(DbName.DbCode).DataTable(strSql.ToString(), subFields);
        }
       
        /// <summary>
        /// 数据表Logs[绑定数据列表<GridView、Pager>]
        /// </summary>
        public void GetOfList(GridView gv, Pager pager
            , Int32 A_LogType
            , String A_LogContent
            , String A_LogUser
            , DateTime A_LogAddDate_T1, DateTime A_LogAddDate_T2
            )
        {
            SubFields subFields = null;

            Int32 allRecord = 0, pageCount = 0, startInex = 0, endIndex = 0;
            // The default sort is the newest id first, applied when the grid has no sort key of
            // its own.
            String orderField = "A.LogId", from = "Logs A";
            StringBuilder pms = new StringBuilder();
            pms.Append(" A.LogId As A_LogId,A.LogType As A_LogType,A.LogContent As A_LogContent,A.LogUser As A_LogUser,A.LogAddDate As A_LogAddDate ");
            StringBuilder strSql = new StringBuilder();
            subFields = new SubFields();
            // A LogType of zero means no filter on type.
            if (A_LogType != 0)
            {
                strSql.Append(" And A.LogType=@A_LogType ");
                subFields.Add("A_LogType", A_LogType, 0, SubFieldType.数字);
            }
            if (!String.IsNullOrEmpty(A_LogContent))
            {
                // The value is passed as a parameter and wrapped in % on the SQL side, so it
                // matches anywhere inside the content.
                strSql.Append(" And A.LogContent like '%'+@A_LogContent+'%'");
                subFields.Add("A_LogContent", A_LogContent, 0, SubFieldType.短文本);
            }
            if (!String.IsNullOrEmpty(A_LogUser))
            {
                strSql.Append(" And A.LogUser like '%'+@A_LogUser+'%'");
                subFields.Add("A_LogUser", A_LogUser, 50, SubFieldType.短文本);
            }
            // The date range applies only when both bounds are set. A MinValue on either side
            // skips both conditions.
            if (A_LogAddDate_T1 != DateTime.MinValue && A_LogAddDate_T2 != DateTime.MinValue)
            {
                strSql.Append(" And " + db.Date("A.LogAddDate") + " >= @A_LogAddDate_T1 ");
                strSql.Append(" And " + db.Date("A.LogAddDate") + " <= @A_LogAddDate_T2 ");
                // Bounds are sent as eight-digit year-month-day strings and compared against
                // db.Date applied to the column. Both ends are inclusive.
                subFields.Add("A_LogAddDate_T1", A_LogAddDate_T1.ToString("yyyyMMdd"), 50, SubFieldType.短文本);
                subFields.Add("A_LogAddDate_T2", A_LogAddDate_T2.ToString("yyyyMMdd"), 50, SubFieldType.短文本);
            }
            // The grid sort key is turned back into a column reference by replacing its first
            // underscore with a dot, so "A_LogType" becomes "A.LogType". A non-empty key without
            // an underscore would make Substring throw. The WHERE text starts with "1=1" so every
            // filter above can begin with "And".
            DataTable dt = db.GetInstance(DbName.DbCode).ExecutePager(PagerType.第1种方法, pager.PageIndex, pager.PageSize, orderField, pms.ToString(), from,
                gv.GetSort != "" ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) + "." + gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : " Order By " + orderField + " Desc"
                , " 1=1 " + strSql.ToString()
                , subFields
                , out pageCount, out allRecord, out startInex, out endIndex);
            // The pager gets its page count, start and end index and total record count from the
            // out values of the paging query, then the grid is bound to the page of rows.
            pager.PageCount = pageCount;
            pager.PageStart = startInex;
            pager.PageEnd = endIndex;
            pager.RecordCount = allRecord;
            gv.DataSource = dt;
            gv.DataBind();
        }
        #endregion

        #region 日志记录模块
        /// <summary>
        /// 【设置日志的状态显示】
        /// </summary>
        /// <returns></returns>
        public String LogTypeOfStatus(Object value)
        {
            // The value is trimmed text, so both 3 and " 3 " map to the same label. Any value
            // outside 1 to 5 gets the fallback label, while a null value throws.
            String str = value.ToString().Trim();
            switch (str)
            {
                case "1":
                    return "添加";
                case "2":
                    return "修改";
                case "3":
                    return "删除";
                case "4":
                    return "登录";
                case "5":
                    return "离开";
                default:
                    return "未知状态";
            }
        }
        /// <summary>
        /// 【日志当前操作用户】
        /// </summary>
        public static String GetLogsUser()
        {
            // Returns an empty string when no login is found, so audit rows can still be written
            // without a user.
            SafeInfo si = Safe._.ChkUserLogin();
            return si == null ? "" : si.UserNo;
        }
        /// <summary>
        /// 【写入日志记录】
        /// </summary>
        public static void WriteLog(LogsInfo src, ref SubTables t)
        {
            SubFields subFields = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Insert Into Logs(");
            strSql.Append(" LogId,LogType,LogContent,LogUser,LogAddDate");
            strSql.Append(" )");
            strSql.Append(" Values(");
            strSql.Append(" @LogId,@LogType,@LogContent,@LogUser,@LogAddDate");
            strSql.Append(" )");
            subFields = new SubFields();
            // The id is read when the row is queued, not when it runs, so it is one above whatever
            // maximum exists at that moment.
            subFields.Add("LogId", db.GetInstance(DbName.DbCode).GetMaxID("LogId", "Logs") + 1, 0, SubFieldType.数字);
            subFields.Add("LogType", src.LogType, 0, SubFieldType.数字);
            // The content is wrapped in a div with class divlogs before storing. Nothing is
            // executed here, since the statement is only added to t.
            subFields.Add("LogContent", "<div class=\"divlogs\">" + src.LogContent + "</div>", 0, SubFieldType.短文本);
            subFields.Add("LogUser", src.LogUser, 50, SubFieldType.短文本);
            subFields.Add("LogAddDate", src.LogAddDate, 8, SubFieldType.日期时间);
            t.Add(SubDbType.增, strSql.ToString(), subFields, "");
        }
        /// <summary>
        /// 【写入日志记录】
        /// </summary>
        public static void WriteLog(List<LogsInfo> li, int LogType, String LogUser, DateTime LogAddDate, ref SubTables t)
        {
            SubFields subFields = null;
            StringBuilder strSql = null;
            String LogContent = "";
            // The contents are joined with no separator, and an empty list stores an empty div.
            foreach (LogsInfo l in li)
            {
                LogContent += l.LogContent;
            }
            strSql = new StringBuilder();
            strSql.Append(" Insert Into Logs(");
            strSql.Append(" LogId,LogType,LogContent,LogUser,LogAddDate");
            strSql.Append(" )");
            strSql.Append(" Values(");
            strSql.Append(" @LogId,@LogType,@LogContent,@LogUser,@LogAddDate");
            strSql.Append(" )");
            subFields = new SubFields();
            // Uses the same +1 id rule as the single-entry overload, which Delete relies on
            // alongside its queued deletes.
            subFields.Add("LogId", db.GetInstance(DbName.DbCode).GetMaxID("LogId", "Logs") + 1, 0, SubFieldType.数字);
            subFields.Add("LogType", LogType, 0, SubFieldType.数字);
            subFields.Add("LogContent", "<div class=\"divlogs\">" + LogContent + "</div>", 0, SubFieldType.短文本);
            subFields.Add("LogUser", LogUser, 50, SubFieldType.短文本);
            subFields.Add("LogAddDate", LogAddDate, 8, SubFieldType.日期时间);
            t.Add(SubDbType.增, strSql.ToString(), subFields, "");
        }
        #endregion
    }
}
