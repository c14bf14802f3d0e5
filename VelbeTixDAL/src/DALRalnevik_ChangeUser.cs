/*
 * Reads and writes the Ralnevik_ChangeUser shift handover table, and serves a paged grid list and
 * shift report queries. Writes are gathered as SubFields rows inside one SubTables batch. Insert,
 * Update and Delete add a log entry to that same batch before a single ExecuteSql call runs it. A
 * shift is one row whose State is "未交班": the Open overloads add activity counts and deposit
 * amounts into it, and Update2 marks it "已交班" and inserts the next open row for the receiving
 * user. GetCurrUserNo decides whose row that is, so both Open and Update2 depend on it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using VelbeTix.Model;
using VelbeTix.DBUtility;
using VelbeTix.Utils;
using System.Web.UI;
using System.Web;
using Anthem;
using VelbeTix.Web.Controls;
using VelbeTix.Common;

namespace VelbeTix.DAL
{
    /// <summary>
	/// DALRalnevik_ChangeUser
	/// </summary>  
    public class DALRalnevik_ChangeUser
    {
        /// <summary>
        /// 增加
        /// </summary>
        public bool Insert(Ralnevik_ChangeUserInfo src)
        {
            SubTables st = new SubTables();
            SubFields sf = null;
            sf = new SubFields();
            // The new key is the current maximum ID plus one, read before the batch runs (max 41
            // gives 42). It is written back into src, so the caller and the log text see it.
            src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_ChangeUser")) + 1;
            sf.Add("ID", src.ID, 0, SubFieldType.Int);
            sf.Add("NowUserName", src.NowUserName, 50, SubFieldType.Str);
            sf.Add("NowDate", src.NowDate, 8, SubFieldType.DateTime);
            sf.Add("NowShouldAmount", src.NowShouldAmount, 0, SubFieldType.Decimal);
            sf.Add("NowUpAmount", src.NowUpAmount, 0, SubFieldType.Decimal);
            sf.Add("NowDownAmount", src.NowDownAmount, 0, SubFieldType.Decimal);
            sf.Add("NowOpenNumber", src.NowOpenNumber, 0, SubFieldType.Int);
            sf.Add("NowCloseNumber", src.NowCloseNumber, 0, SubFieldType.Int);
            sf.Add("NowSumDeposit", src.NowSumDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowBackSumDeposit", src.NowBackSumDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowBalanceDeposit", src.NowBalanceDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowReserveAmount", src.NowReserveAmount, 0, SubFieldType.Decimal);
            sf.Add("NowBusinessAmount", src.NowBusinessAmount, 0, SubFieldType.Decimal);
            sf.Add("UserName", src.UserName, 50, SubFieldType.Str);
            sf.Add("Amount", src.Amount, 0, SubFieldType.Decimal);
            sf.Add("NextAmount", src.NextAmount, 0, SubFieldType.Decimal);
            sf.Add("State", src.State, 50, SubFieldType.Str);
            // The last argument is the where text: empty for an insert, whereas Update passes "
            // ID=n ".
            st.Add(SubDbType.Insert, "Ralnevik_ChangeUser", sf, "");

            // The log entry describes src under the label "交班管理" and is appended to st by ref, so
            // it runs in the same ExecuteSql call as the insert rather than separately.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_ChangeUserInfo>(src, "交班管理"), DALLogs.GetLogsUser(), DateTime.Now), ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public bool Update(Ralnevik_ChangeUserInfo src)
        {
            // Overwrites every column except ID of the row whose ID equals src.ID.
            SubTables st = new SubTables();
            SubFields sf = null;
            sf = new SubFields();
            sf.Add("NowUserName", src.NowUserName, 50, SubFieldType.Str);
            sf.Add("NowDate", src.NowDate, 8, SubFieldType.DateTime);
            sf.Add("NowShouldAmount", src.NowShouldAmount, 0, SubFieldType.Decimal);
            sf.Add("NowUpAmount", src.NowUpAmount, 0, SubFieldType.Decimal);
            sf.Add("NowDownAmount", src.NowDownAmount, 0, SubFieldType.Decimal);
            sf.Add("NowOpenNumber", src.NowOpenNumber, 0, SubFieldType.Int);
            sf.Add("NowCloseNumber", src.NowCloseNumber, 0, SubFieldType.Int);
            sf.Add("NowSumDeposit", src.NowSumDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowBackSumDeposit", src.NowBackSumDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowBalanceDeposit", src.NowBalanceDeposit, 0, SubFieldType.Decimal);
            sf.Add("NowReserveAmount", src.NowReserveAmount, 0, SubFieldType.Decimal);
            sf.Add("NowBusinessAmount", src.NowBusinessAmount, 0, SubFieldType.Decimal);
            sf.Add("UserName", src.UserName, 50, SubFieldType.Str);
            sf.Add("Amount", src.Amount, 0, SubFieldType.Decimal);
            sf.Add("NextAmount", src.NextAmount, 0, SubFieldType.Decimal);
            sf.Add("State", src.State, 50, SubFieldType.Str);
            // The key is concatenated into the where text, so ID 7 gives " ID=7 ".
            st.Add(SubDbType.Update, "Ralnevik_ChangeUser", sf, " ID=" + src.ID + " ");

            // GetOfObject(src.ID) reads the stored row now, before ExecuteSql, so the log compares
            // the new values against the old ones. Reading after execution would compare src with
            // itself.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<Ralnevik_ChangeUserInfo>(src, GetOfObject(src.ID), "交班管理"), DALLogs.GetLogsUser(), DateTime.Now), ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 修改
        /// </summary>
        public bool Update2(float NowShouldAmount,float NowUpAmount,float NowDownAmount,float Amount,string UserName)
        {
            // Hands the current shift over by closing the open row and opening a new one for
            // UserName, both in one batch.
            SubTables st = new SubTables();
            DALRalnevik_ChangeUser dal = new DALRalnevik_ChangeUser();
            // Finds the open row (State "未交班") of the user GetCurrUserNo reports. When none
            // exists, st stays empty and ExecuteSql runs an empty batch.
            Ralnevik_ChangeUserInfo src = dal.GetOfObject("NowUserName", GetCurrUserNo(), "State", "未交班");
            if (src != null)
            {
                SubFields sf = null;
                sf = new SubFields();
                // The closing row gets the handover time, the passed amounts, the receiving user
                // in UserName and the handed-over Amount in NextAmount, and its State becomes
                // "已交班". Its own Amount column is left as stored. The float arguments go into
                // decimal fields.
                sf.Add("NowDate", DateTime.Now, 8, SubFieldType.DateTime);
                sf.Add("NowShouldAmount", NowShouldAmount, 0, SubFieldType.Decimal);
                sf.Add("NowUpAmount", NowUpAmount, 0, SubFieldType.Decimal);
                sf.Add("NowDownAmount", NowDownAmount, 0, SubFieldType.Decimal);
                sf.Add("UserName", UserName, 50, SubFieldType.Str);
                sf.Add("NextAmount", Amount, 0, SubFieldType.Decimal);
                sf.Add("State", "已交班", 50, SubFieldType.Str);
                st.Add(SubDbType.Update, "Ralnevik_ChangeUser", sf, " ID=" + src.ID + " ");

                sf = new SubFields();
                    // The new row's ID is the maximum plus one, read before the batch runs; the
                    // pending update does not change IDs, so the value stays valid (max 12 gives
                    // 13).
                    int ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_ChangeUser")) + 1;
                    sf.Add("ID", ID, 0, SubFieldType.Int);
                    // The receiving user becomes NowUserName, counters and deposits start at zero,
                    // and Amount carries the handed-over sum, so the old row's NextAmount equals
                    // the new row's Amount. The new row is "未交班", which makes its user the one
                    // GetCurrUserNo returns afterwards.
                    sf.Add("NowUserName", UserName, 50, SubFieldType.Str);
                    sf.Add("NowDate", DateTime.Now, 8, SubFieldType.DateTime);
                    sf.Add("NowOpenNumber", 0, 0, SubFieldType.Int);
                    sf.Add("NowCloseNumber", 0, 0, SubFieldType.Int);
                    sf.Add("NowSumDeposit", 0, 0, SubFieldType.Decimal);
                    sf.Add("NowBackSumDeposit", 0, 0, SubFieldType.Decimal);
                    sf.Add("NowBalanceDeposit", 0, 0, SubFieldType.Decimal);
                    sf.Add("NowReserveAmount", 0, 0, SubFieldType.Decimal);
                    sf.Add("NowBusinessAmount", 0, 0, SubFieldType.Decimal);
                    sf.Add("Amount", Amount, 0, SubFieldType.Decimal);
                    sf.Add("State", "未交班", 50, SubFieldType.Str);
                    st.Add(SubDbType.Insert, "Ralnevik_ChangeUser", sf, "");
            }
            return db.GetInstance().ExecuteSql(st);
        }

        /// <summary>
        /// 删除
        /// </summary>
        ///<param name="src">要被删除的实体类</param>
        public bool Delete(List<Ralnevik_ChangeUserInfo> src)
        {
            // Each entity becomes its own parameterised delete by ID, and all of them run in one
            // batch.
            SubTables st = new SubTables();
            SubFields sf = null;
            StringBuilder dbstr = null;
            List<LogsInfo> logsLs = new List<LogsInfo>();
            foreach (Ralnevik_ChangeUserInfo ds in src)
            {
                dbstr = new StringBuilder();
                dbstr.Append(" Delete From Ralnevik_ChangeUser ");
                dbstr.Append(" Where ");
                dbstr.Append(" ID=@ID ");
                dbstr = db.dbo(dbstr);
                sf = new SubFields();
                sf.Add("ID", ds.ID, 0, SubFieldType.Int);
                st.Add(SubDbType.Delete, dbstr.ToString(), sf, "");
                // The stored row is read here, before the batch runs, so the log records what is
                // being deleted. An empty list produces no deletes and an empty log list.
                logsLs.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_ChangeUserInfo>(GetOfObject(ds.ID), "交班管理")));
            }
            // All log entries share one mode, user and time, and are appended to the same batch as
            // the deletes.
            DALLogs.WriteLog(logsLs, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 状态设定
        /// </summary>
        public bool Status(List<Ralnevik_ChangeUserInfo> src, string ColumnName, Object ColumnValue)
        {
            // Sets one column to the same value on every row listed in src, with one statement per
            // row, all in one batch.
            SubTables st = new SubTables();
            SubFields sf = null;
            StringBuilder dbstr = null;
            foreach (Ralnevik_ChangeUserInfo ds in src)
            {
                dbstr = new StringBuilder();
                dbstr.Append(" Update Ralnevik_ChangeUser set ");
                // ColumnName becomes both the column and the parameter name, so State gives "
                // State=@State".
                dbstr.AppendFormat(" {0}=@{0}", ColumnName);
                dbstr.Append(" Where ");
                dbstr.Append(" ID=@ID ");
                dbstr = db.dbo(dbstr);
                sf = new SubFields();
                // An int value binds as Int and a string binds as Str. The check uses the run-time
                // type, so a null ColumnValue throws here.
                if (ColumnValue.GetType() == typeof(int))
                {
                    sf.Add(ColumnName, ColumnValue, 0, SubFieldType.Int);
                }
                if (ColumnValue.GetType() == typeof(string))
                {
                    sf.Add(ColumnName, ColumnValue,0, SubFieldType.Str);
                }
                sf.Add("ID", ds.ID, 0, SubFieldType.Int);
                st.Add(SubDbType.Delete, dbstr.ToString(), sf, "");
            }
            return db.GetInstance().ExecuteSql(st);
        }

        #region - 获取单表记录 -
        /// <summary>
		/// 获取单表记录
		/// </summary>
		public DataTable GetOfUpdate(int ID)
		{
            // Returns the raw, unaliased columns of at most one row, matched by ID.
            StringBuilder dbstr = null;
			dbstr = new StringBuilder();
			dbstr.Append(" Select Top 1 ");
			dbstr.Append(" * ");
			dbstr.Append(" From Ralnevik_ChangeUser ");
			dbstr.Append(" Where ");
            dbstr.Append(" ID=@ID ");
            dbstr = db.dbo(dbstr);
			SubFields sf = null;
			sf = new SubFields();
            sf.Add("ID", ID, 0, SubFieldType.Int);
            return db.GetInstance().DataTable(dbstr.ToString(), sf);
        }
        #endregion
        #region - 获取单表实体 -

        /// <summary>
        /// 获取单表实体
        /// </summary>
        ///<param name="ID">要查询的数据行ID值</param>
        public Ralnevik_ChangeUserInfo GetOfObject(int ID)
        {
            // Shortcut for a single ID filter. GetOfObjectList binds the ID as a string parameter.
            return GetOfObject("ID", ID);
        }
        /// <summary>
        /// 获取单表实体
        /// </summary>
        ///<param name="Column">列名|值 Array</param>
        public Ralnevik_ChangeUserInfo GetOfObject(params Object[] Column)
        {
            // Returns the first match. An odd number of arguments makes the list null, and then
            // the result is null.
            List<Ralnevik_ChangeUserInfo> ls = GetOfObjectList(Column);
            if (ls != null)
                return ls[0];
            return null;
        }
        /// <summary>
        /// 获取单表指定列值实体
        /// </summary>
        ///<param name="Column">列名|值 Array</param>
        public List<Ralnevik_ChangeUserInfo> GetOfObjectList(params Object[] Column)
        {
            SubFields sf = null;
            StringBuilder dbstr = null;
            dbstr = new StringBuilder();
            dbstr.Append(" Select ");

            dbstr.Append("  * ");
            dbstr.Append(" From Ralnevik_ChangeUser ");
            dbstr.Append(" Where 1=1");
            // db.dbo runs on the base text before the conditions are appended, so the conditions
            // are not passed through it.
            dbstr = db.dbo(dbstr);
            // Arguments come as name, value pairs, and an odd count returns null before any query
            // runs. Zero arguments leave only "1=1", so every row matches.
            if (Column.Length % 2 != 0)
            {
                return null;
            }
            sf = new SubFields();
            for (int i = 0; i < Column.Length; i += 2)
            {
                // Each pair adds an equality test and binds the value's ToString() as a string
                // parameter. For example, ("NowUserName","u1","State","未交班") appends " And
                // NowUserName=@NowUserName  And State=@State ".
                dbstr.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
                sf.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.Str);
            }
            return db.GetInstance().DataTableList<Ralnevik_ChangeUserInfo>(dbstr.ToString(), sf);
        }
        #endregion

        #region - 获取单条记录 -
        /// <summary>
		/// 获取单条记录
		/// </summary>
		public DataTable GetOfView(int ID)
		{
            // Same single-row lookup as GetOfUpdate, but every column is aliased with an A_
            // prefix, the naming used by the grid list and the sort whitelist.
            StringBuilder dbstr = null;
			dbstr = new StringBuilder();
			dbstr.Append(" Select Top 1 ");
			dbstr.Append(" A.ID As A_ID,A.NowUserName As A_NowUserName,A.NowDate As A_NowDate,A.NowShouldAmount As A_NowShouldAmount,A.NowUpAmount As A_NowUpAmount,A.NowDownAmount As A_NowDownAmount,A.NowOpenNumber As A_NowOpenNumber,A.NowCloseNumber As A_NowCloseNumber,A.NowSumDeposit As A_NowSumDeposit,A.NowBackSumDeposit As A_NowBackSumDeposit,A.NowBalanceDeposit As A_NowBalanceDeposit,A.NowReserveAmount As A_NowReserveAmount,A.NowBusinessAmount As A_NowBusinessAmount,A.UserName As A_UserName,A.Amount As A_Amount,A.NextAmount As A_NextAmount,A.State As A_State ");
			dbstr.Append(" From Ralnevik_ChangeUser A ");
            dbstr.Append(" Where ");
            dbstr.Append(" A.ID=@A_ID ");
            dbstr = db.dbo(dbstr);
			SubFields sf = null;
			sf = new SubFields();
            sf.Add("A_ID", ID, 0, SubFieldType.Int);
            return db.GetInstance().DataTable(dbstr.ToString(), sf);
        }
        #endregion

        #region - 获得列表 -
        /// <summary>
		/// 获得列表
		/// </summary>
		public void GetOfList(GridView gv, Pager pager, string A_NowUserName, DateTime A_NowDate_T1, DateTime A_NowDate_T2, string A_UserName, string A_State)
		{
			// Fills a grid and pager with one page of rows, filtered by user names, state and a
			// NowDate range.
			int recordCount = 0;//总记录数
			string fieldOrder = gv.GetSort!="" ? gv.GetSort.Substring(0,gv.GetSort.IndexOf("_"))+"."+gv.GetSort.Substring(gv.GetSort.IndexOf("_")+1) : "";
			// Removes any "order by" text regardless of case. CheckSortOrder then keeps the
			// expression only if every part passes its whitelist; otherwise the sort becomes
			// empty.
			fieldOrder = CheckSortOrder(Regex.Replace(gv.GetSort, "order by", "", RegexOptions.IgnoreCase));
            // Filters go as column, value pairs, and NowDate is given a two-element DateTime array
            // holding the ends of the range.
            DataTable dt = GetOfList(
                     pager.PageSize,
                     pager.PageIndex,
                     fieldOrder,
                    out recordCount,
                     "A.NowUserName",A_NowUserName,
                     "A.NowDate",new DateTime[]{A_NowDate_T1, A_NowDate_T2},
                     "A.UserName",A_UserName,
                     "A.State",A_State
                );
            // The pager count comes from the out value, and the empty-text message is chosen
            // before DataBind so the grid shows it when no rows come back.
            pager.RecordCount = recordCount;
			gv.EmptyDataText = dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "";
            gv.DataSource = dt;
			gv.DataBind();
		}
		public DataTable GetOfList (
			int pageSize,
			int pageIndex,
			string filedOrder,
			out int recordCount,
			params Object[] fieldQuery
		)
		{
			// Paging keys on A.ID. The shown columns are the same nine A_ aliases that
			// CheckSortOrder allows, so any accepted sort names a selected column.
			string fldKey = "A.ID";
			string tabName = db.dbo("Ralnevik_ChangeUser A");
			StringBuilder fldShow = new StringBuilder();
			fldShow.Append(" A.ID As A_ID,A.NowUserName As A_NowUserName,A.NowDate As A_NowDate,A.NowShouldAmount As A_NowShouldAmount,A.NowUpAmount As A_NowUpAmount,A.NowDownAmount As A_NowDownAmount,A.UserName As A_UserName,A.Amount As A_Amount,A.State As A_State ");
			// strWhere starts empty; all filtering comes from fieldQuery.
			StringBuilder strWhere = new StringBuilder();
            return db.GetOfList(fldKey, fldShow, tabName, strWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
		}
        /// <summary>
        /// 排序表达式只允许列表中的列和 asc/desc
        /// </summary>
        private static string CheckSortOrder(string order)
        {
            // Names are wrapped in commas so that only whole names match: "A_Now" is rejected
            // because ",A_Now," does not occur in the list.
            const string columns = ",A_ID,A_NowUserName,A_NowDate,A_NowShouldAmount,A_NowUpAmount,A_NowDownAmount,A_UserName,A_Amount,A_State,";
            foreach (string part in order.Split(','))
            {
                // Each comma-separated part must be one column, optionally followed by asc or
                // desc. Empty parts are skipped, so an empty order comes back empty.
                string[] words = part.Trim().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words.Length > 2)
                    return "";
                // Dots become underscores for this check only, so "A.ID desc" passes as A_ID but
                // is returned with its dot.
                if (columns.IndexOf("," + words[0].Replace(".", "_") + ",", StringComparison.OrdinalIgnoreCase) < 0)
                    return "";
                // A second word other than asc or desc, as in "A_Amount up", rejects the whole
                // expression.
                if (words.Length == 2 && !words[1].Equals("asc", StringComparison.OrdinalIgnoreCase) && !words[1].Equals("desc", StringComparison.OrdinalIgnoreCase))
                    return "";
            }
            // Any rejected part empties the whole sort. "A_NowDate desc, A_ID" passes unchanged.
            return order;
        }
		#endregion

		#region 不存在的列表方法
		/// <summary>
		/// 获得前几行数据
		///</summary>
		public DataTable GetOfList(int Top, string strWhere, string filedOrder)
		{
            // A Top of 0 or less omits the top clause, and a blank strWhere omits the where
            // clause. strWhere and filedOrder go into the SQL as given, and " order by " is always
            // appended, so filedOrder must name at least one column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" from Ralnevik_ChangeUser ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
			return db.GetInstance().DataTable(strSql.ToString());
		}
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public DataTable GetOfList(int pageSize, int pageIndex, string strWhere, string filedOrder, out int recordCount)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * from Ralnevik_ChangeUser");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
            }
            // Two queries run: first a count built from the same select, then the page for
            // pageIndex, which is built using that count.
            recordCount = Convert.ToInt32(db.GetInstance().Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
            return db.GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
		}
		#endregion

        #region 交班报表
        /// <summary>
        /// 交班记录列表(ID为0时为全部), OpenDate 为上一班的交班时间, CloseDate 为本班的交班时间(未交班时为当前时间)
        /// </summary>
        public DataTable GetChangeUserListByID(int ID)
        {
            // Lists shift rows newest first. An ID above 0 limits the list to that row; 0 or less
            // returns all rows.
            StringBuilder dbstr = null;
            dbstr = new StringBuilder();
            dbstr.Append(" Select ");
            dbstr.Append(" A.*, ");
            // OpenDate is the NowDate of the row with the next lower ID, which is the previous
            // shift's handover time, or 1900-01-01 for the first row. This relies on IDs rising
            // with each new shift, which max plus one provides. For example, if row 4 closed at
            // 08:00 and row 5 is open, row 5 gets OpenDate 08:00.
            dbstr.Append(" isnull((Select Top 1 B.NowDate From Ralnevik_ChangeUser B Where B.ID<A.ID Order By B.ID Desc),'1900-01-01') As OpenDate, ");
            // A closed row ends at its own NowDate, which Update2 sets to the handover time; an
            // open row ends at the current time.
            dbstr.Append(" (Case When A.State='已交班' Then A.NowDate Else getdate() End) As CloseDate ");
            dbstr.Append(" From Ralnevik_ChangeUser A ");
            dbstr.Append(" Where 1=1 ");
            SubFields sf = null;
            sf = new SubFields();
            // Without an ID, no parameter is added and sf stays empty.
            if (ID > 0)
            {
                dbstr.Append(" And A.ID=@ID ");
                sf.Add("ID", ID, 0, SubFieldType.Int);
            }
            dbstr.Append(" Order By A.ID Desc ");
            dbstr = db.dbo(dbstr);
            return db.GetInstance().DataTable(dbstr.ToString(), sf);
        }
        /// <summary>
        /// 班次明细: OpenDate 至 CloseDate 之间开单或结帐的住宿记录
        /// </summary>
        public DataTable GetChangeUserDetail(string OpenDate, string CloseDate)
        {
            // Lists Ralnevik_RoomIn stays that were opened or settled inside one shift window. The
            // two dates are passed as varchar text.
            StringBuilder dbstr = null;
            dbstr = new StringBuilder();
            dbstr.Append(" Select ");
            dbstr.Append(" RoomCode,GuestName,InTime,LeaveTime,Deposit,ReceivableAmount,PayAmount,State,UserName ");
            dbstr.Append(" From Ralnevik_RoomIn ");
            // Both ranges are half-open, so a record at exactly the handover time belongs to the
            // later shift. A row that both opens and settles inside the window is still returned
            // only once.
            dbstr.Append(" Where (InTime>=@OpenDate And InTime<@CloseDate) ");
            dbstr.Append(" Or (State='结帐' And LeaveTime>=@OpenDate And LeaveTime<@CloseDate) ");
            dbstr.Append(" Order By InTime Asc ");
            dbstr = db.dbo(dbstr);
            SubFields sf = null;
            sf = new SubFields();
            sf.Add("OpenDate", OpenDate, 0, SubFieldType.varchar);
            sf.Add("CloseDate", CloseDate, 0, SubFieldType.varchar);
            return db.GetInstance().DataTable(dbstr.ToString(), sf);
        }
        #endregion
        #region 登陆日志
        private static void Open(Ralnevik_ChangeUserInfo src, ref SubTables t)
        {
            // Adds shift activity to the open row, inside the caller's batch t.
            string strSql = "";
            //记录第一次登陆信息
            strSql = "select Count(1) from Ralnevik_ChangeUser";
            // The count runs immediately, not inside t. An empty table gets its first row for the
            // logged-in user, with the given values as starting totals and State "未交班".
            if (int.Parse(db.GetInstance().Scalar(strSql).ToString()) == 0)
            {
                SubFields sf = new SubFields();
                int ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_ChangeUser")) + 1;
                sf.Add("ID", ID, 0, SubFieldType.Int);
                sf.Add("NowUserName", Safe.ChkUserLogin().UserNo, 50, SubFieldType.Str);
                sf.Add("NowOpenNumber", src.NowOpenNumber, 0, SubFieldType.Int);
                sf.Add("NowCloseNumber", src.NowCloseNumber, 0, SubFieldType.Int);
                sf.Add("NowSumDeposit", src.NowSumDeposit, 0, SubFieldType.Decimal);
                sf.Add("NowBackSumDeposit", src.NowBackSumDeposit, 0, SubFieldType.Decimal);
                sf.Add("NowBalanceDeposit", src.NowBalanceDeposit, 0, SubFieldType.Decimal);
                sf.Add("NowReserveAmount", src.NowReserveAmount, 0, SubFieldType.Decimal);
                sf.Add("NowBusinessAmount", src.NowBusinessAmount, 0, SubFieldType.Decimal);
                sf.Add("State", "未交班", 50, SubFieldType.Str);
                t.Add(SubDbType.Insert, "Ralnevik_ChangeUser", sf, "");
            }
            else
            {
                DALRalnevik_ChangeUser dal = new DALRalnevik_ChangeUser();
                // Otherwise the open row of GetCurrUserNo's user is read. If none is found,
                // nothing is added to t.
                Ralnevik_ChangeUserInfo s = dal.GetOfObject("NowUserName", GetCurrUserNo(),"State","未交班");
                if (s != null)
                {
                    // Totals are summed in memory and written as absolute values: a stored
                    // NowOpenNumber of 3 plus 1 writes 4.
                    s.NowOpenNumber += src.NowOpenNumber;
                    s.NowCloseNumber += src.NowCloseNumber;
                    s.NowSumDeposit += src.NowSumDeposit;
                    s.NowBackSumDeposit += src.NowBackSumDeposit;
                    s.NowBalanceDeposit += src.NowBalanceDeposit;
                    s.NowReserveAmount += src.NowReserveAmount;
                    s.NowBusinessAmount += src.NowBusinessAmount;
                    SubFields sf = new SubFields();
                    sf.Add("NowOpenNumber", s.NowOpenNumber, 0, SubFieldType.Int);
                    sf.Add("NowCloseNumber", s.NowCloseNumber, 0, SubFieldType.Int);
                    sf.Add("NowSumDeposit", s.NowSumDeposit, 0, SubFieldType.Decimal);
                    sf.Add("NowBackSumDeposit", s.NowBackSumDeposit, 0, SubFieldType.Decimal);
                    sf.Add("NowBalanceDeposit", s.NowBalanceDeposit, 0, SubFieldType.Decimal);
                    sf.Add("NowReserveAmount", s.NowReserveAmount, 0, SubFieldType.Decimal);
                    sf.Add("NowBusinessAmount", s.NowBusinessAmount, 0, SubFieldType.Decimal);
                    t.Add(SubDbType.Update, "Ralnevik_ChangeUser", sf, " ID=" + s.ID+"");
                }
            }
        }
        public static void Open(int NowOpenNumber, int NowCloseNumber, float NowSumDeposit, float NowBackSumDeposit, float NowBalanceDeposit, float NowReserveAmount, float NowBusinessAmount)
        {
            // Builds its own batch and runs it at once.
            SubTables t = new SubTables();
            Ralnevik_ChangeUserInfo s = new Ralnevik_ChangeUserInfo();
            s.NowOpenNumber = NowOpenNumber;
            s.NowCloseNumber = NowCloseNumber;
            s.NowSumDeposit = NowSumDeposit;
            s.NowBackSumDeposit = NowBackSumDeposit;
            s.NowBalanceDeposit = NowBalanceDeposit;
            s.NowReserveAmount = NowReserveAmount;
            s.NowBusinessAmount = NowBusinessAmount;
            Open(s, ref t);
            db.GetInstance().ExecuteSql(t);
        }
        public static void Open(ref SubTables t, int NowOpenNumber, int NowCloseNumber, float NowSumDeposit, float NowBackSumDeposit, float NowBalanceDeposit, float NowReserveAmount, float NowBusinessAmount)
        {
            // Appends to the caller's batch, so the counter update runs in the caller's ExecuteSql
            // along with its other statements.
            Ralnevik_ChangeUserInfo s = new Ralnevik_ChangeUserInfo();
            s.NowOpenNumber = NowOpenNumber;
            s.NowCloseNumber = NowCloseNumber;
            s.NowSumDeposit = NowSumDeposit;
            s.NowBackSumDeposit = NowBackSumDeposit;
            s.NowBalanceDeposit = NowBalanceDeposit;
            s.NowReserveAmount = NowReserveAmount;
            s.NowBusinessAmount = NowBusinessAmount;
            Open(s, ref t);
        }
        public static string GetCurrUserNo()
        {
            // Returns the user of the first open row found, whoever that row belongs to. It falls
            // back to the logged-in user only when no row is open, so Open and Update2 act on the
            // open shift even while another user is logged in.
            DALRalnevik_ChangeUser dal = new DALRalnevik_ChangeUser();
            Ralnevik_ChangeUserInfo src = dal.GetOfObject("State", "未交班");
            if (src != null)
            {
                return src.NowUserName;
            }
            return Safe.ChkUserLogin().UserNo;
        }
        #endregion
    }
}
