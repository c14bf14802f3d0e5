/*
 * Reads and writes rows of Ralnevik_RoomConsume, one guest charge each, linked to a
 * Ralnevik_RoomIn row through RoomInID. Insert, Update and Delete queue their statements in one
 * SubTables batch, pass that batch by ref to DALLogs.WriteLog, and then hand the whole batch to
 * ExecuteSql once, returning its bool. Update and Delete read the stored row through GetOfObject
 * before executing, so the log compares the values as they were before the change. The read
 * methods either bind values as parameters or insert caller text into the SQL. The grid path
 * checks its sort text with SortExpression first.
 */
using System;
using System.Text;
using VelbeTix.DBUtility;
using VelbeTix.Model;
using VelbeTix.Utils;
using VelbeTix.Common;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VelbeTix.DAL
{
    /// <summary>
    /// 介绍:宾客消费数据类
    /// 摘要：1.Insert 添加该实例数据到数据库  
    ///       2.Update 根据主键ID值更新数据到数据库  
    ///       3.Delete 根据主键ID值来删除数据库宾客消费数据  
    ///       4.GetOfObject 根据主键ID值获取实例对象宾客消费//无添加操作记录   
    ///       5.GetOfObjectList 根据条件获取实例对象列表宾客消费//无添加操作记录  
    ///       6.GetOfView 根据主键ID值获取视图实体  
    ///       7.GetOfList 根据分页条件获取数据到datagird  
    ///       8.GetOfList 根据查询条件获取数据列表  
    ///       9.GetOfList 根据查询条件获取数据列表,条件为空时获取全表数据  
    ///       10.GetOfList 根据查询条件获取数据到列表，带分页支持  
    /// </summary>
    public class DALRalnevik_RoomConsume
    {
        #region 新增
        /// <summary>
        /// 添加单页宾客消费
        /// </summary>
        /// <returns>是否成功</returns>
        public bool Insert(Ralnevik_RoomConsumeInfo src)
        {
            SubTables subs = new SubTables();
            SubFields val = null;
            val = new SubFields();
            // The new key is one more than what GetMaxID returns for the ID column, so 41 gives
            // 42. It is written back into src, so the caller and the log entry below see the
            // assigned ID.
            src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_RoomConsume")) + 1;
            val.Add("ID", src.ID, 0, SubFieldType.Int);
            val.Add("RoomInID", src.RoomInID, 0, SubFieldType.Int);
            val.Add("Name", src.Name, 50, SubFieldType.String);
            val.Add("Number", src.Number, 0, SubFieldType.Int);
            // Price and Amount are both stored as given; Amount is not derived from Number times
            // Price here.
            val.Add("Price", src.Price, 0, SubFieldType.Float);
            val.Add("Amount", src.Amount, 0, SubFieldType.Float);
            val.Add("UserName", src.UserName, 50, SubFieldType.String);
            val.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);
            subs.Add(SubDbType.Add, "Ralnevik_RoomConsume", val);
            // 写操作日志
            DALLogs.WriteLog(new LogsInfo(0, VelbeTix.Common.SynLog.Insert, CompareValue.GetCompareValue<Ralnevik_RoomConsumeInfo>(src, "宾客消费"), DALLogs.GetLogsUser(), DateTime.Now), ref subs);

            return db.GetInstance().ExecuteSql(subs);
        }
        #endregion
        #region 新增
        /// <summary>
        /// 替换该入住记录的全部宾客消费
        /// </summary>
        /// <returns>是否成功</returns>
        public bool RoomConsume(List<Ralnevik_RoomConsumeInfo> li, int RoomInID)
        {
            // Replaces every charge of one stay. The delete of all rows with this RoomInID is
            // queued first, then one insert per list item, and all of it goes to a single
            // ExecuteSql call. An empty list therefore only deletes. Unlike Insert, Update and
            // Delete, no log entry is written.
            SubTables subs = new SubTables();
            subs.Add(SubDbType.Delete, "Ralnevik_RoomConsume", new SubFields(), " RoomInID=" + RoomInID + "");
            // GetMaxID is read once, before the queued delete runs, and IDs are then handed out
            // consecutively: a maximum of 41 and three items give 42, 43 and 44.
            var id = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_RoomConsume")) + 1;
            SubFields val;
            foreach (var src in li)
            {
                val = null;
                val = new SubFields();
                val.Add("ID", id, 0, SubFieldType.Int);
                // The RoomInID argument replaces whatever RoomInID each item carries, and each
                // item's own ID is ignored.
                val.Add("RoomInID", RoomInID, 0, SubFieldType.Int);
                val.Add("Name", src.Name, 50, SubFieldType.String);
                val.Add("Number", src.Number, 0, SubFieldType.Int);
                val.Add("Price", src.Price, 0, SubFieldType.Float);
                val.Add("Amount", src.Amount, 0, SubFieldType.Float);
                val.Add("UserName", src.UserName, 50, SubFieldType.String);
                val.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);
                subs.Add(SubDbType.Add, "Ralnevik_RoomConsume", val);
                id += 1;
            }
            return db.GetInstance().ExecuteSql(subs);
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改宾客消费
        /// </summary>
        /// <returns>是否成功</returns>
        public bool Update(Ralnevik_RoomConsumeInfo src)
        {
            SubTables subs = new SubTables();
            SubFields val = null;
            val = new SubFields();
            // ID is not among the set fields; it only selects the row in the condition, so the key
            // never changes.
            val.Add("RoomInID", src.RoomInID, 0, SubFieldType.Int);
            val.Add("Name", src.Name, 50, SubFieldType.String);
            val.Add("Number", src.Number, 0, SubFieldType.Int);
            val.Add("Price", src.Price, 0, SubFieldType.Float);
            val.Add("Amount", src.Amount, 0, SubFieldType.Float);
            val.Add("UserName", src.UserName, 50, SubFieldType.String);
            val.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);
            subs.Add(SubDbType.Edit, "Ralnevik_RoomConsume", val, " ID=" + src.ID + " ");
              // 写操作日志
            DALLogs.WriteLog(new LogsInfo(0, VelbeTix.Common.SynLog.Update, CompareValue.GetCompareValue<Ralnevik_RoomConsumeInfo>(src, GetOfObject(src.ID), "宾客消费"), DALLogs.GetLogsUser(), DateTime.Now), ref subs);

              // GetOfObject(src.ID) in the log call above runs before this line, while the row is
              // still stored with its old values. If it were read after ExecuteSql, both sides of
              // the comparison would be the same.
              return db.GetInstance().ExecuteSql(subs);
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除宾客消费
        /// </summary>
        public bool Delete(List<Ralnevik_RoomConsumeInfo> src)
        {
            SubTables subs = new SubTables();
            SubFields val = null;
            StringBuilder str = null;
            List<string[]> attachlist = new List<string[]>();
            // 写操作日志
            List<LogsInfo> logs = new List<LogsInfo>();
            // Each item queues its own parameterized DELETE by ID; only item.ID is used, and an
            // empty list queues no deletes.
            foreach (var item in src)
            {
                str = new StringBuilder();
                str.Append(" Delete From Ralnevik_RoomConsume ");
                str.Append(" Where ");
                str.Append(" ID=@ID ");
                str = db.dbo(str);
                val = new SubFields();
                val.Add("ID", item.ID, 0, SubFieldType.Int);
                subs.Add(SubDbType.Sql, str.ToString(), val);
                // The stored row is read here, before anything executes, so the log records the
                // deleted values and not whatever the caller's object holds.
                logs.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_RoomConsumeInfo>(GetOfObject(item.ID), "宾客消费")));
            }
            // All entries are logged in one call after the loop, so they join subs before the
            // single ExecuteSql.
            DALLogs.WriteLog(logs, VelbeTix.Common.SynLog.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref subs);
            return db.GetInstance().ExecuteSql(subs);
        }
        #endregion

        #region 更新,暂定按ID取出当前实例
        /// <summary>
        /// 根据KEY值获取数据表(修改用)
        /// </summary>
        public DataTable GetOfUpdate(int ID)
        {
            SubFields val = null;
            StringBuilder str = null;
            str = new StringBuilder();
            // Top 1 gives a DataTable with at most one row; an unknown ID gives no rows.
            str.Append(" Select Top 1 ");
            str.Append(" * ");
            str.Append(" From Ralnevik_RoomConsume ");
            str.Append(" Where ");
            str.Append(" ID=@ID ");
            str = db.dbo(str);
            val = new SubFields();
            val.Add("ID", ID, 0, SubFieldType.Int);
            return db.GetInstance().DataTable(str.ToString(), val);
        }
        #endregion

        #region 根据条件获取实例对象宾客消费(无添加操作记录)
        /// <summary>
        /// 根据ID获取实例对象
        /// </summary>
        /// <param name="ID">ID</param>
        public Ralnevik_RoomConsumeInfo GetOfObject(int ID)
        {
            var item = GetOfObject
                ("ID", ID);
            return item;
        }
        /// <summary>
        /// 根据字段名与值的组合获取实例对象
        /// </summary>
        /// <param name="Column">字段名与值交替排列,如"项目名","值"不限个数</param>
        public Ralnevik_RoomConsumeInfo GetOfObject(params object[] Column)
        {

            List<Ralnevik_RoomConsumeInfo> li = GetOfObjectList(Column);
            // An odd argument count makes GetOfObjectList return null, which is passed on as null;
            // otherwise the first element is returned and any further matches are dropped.
            if (li != null) return li[0];
            return null;
        }
        /// <summary>
        /// 根据字段名与值的组合获取实例对象列表
        /// </summary>
        /// <param name="Column">字段名与值交替排列,如"项目名","值"不限个数</param>
        public List<Ralnevik_RoomConsumeInfo> GetOfObjectList(params object[] Column)
        {
            SubFields val = null;
            StringBuilder str = null;
            str = new StringBuilder();
            str.Append(" Select ");
            str.Append("  * ");
            str.Append(" From Ralnevik_RoomConsume ");
            // "1=1" lets every condition below begin with And; with no pairs the query reads the
            // whole table.
            str.Append(" Where 1=1");
            str = db.dbo(str);
            // Arguments come as name/value pairs. For example, ("RoomInID", 5, "Name") has three
            // items and returns null without querying.
            if (Column.Length % 2 != 0) return null;//长度应为偶数
            val = new SubFields();
            for (int i = 0; i < Column.Length; i += 2)
            {
                // Each name goes into the SQL text and also names the parameter: ("RoomInID", 5)
                // appends " And RoomInID=@RoomInID " with the value "5".
                str.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
                // Every value is bound as a string through ToString, so values must be non-null.
                val.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.String);
            }
            return db.GetInstance().DataTableList<Ralnevik_RoomConsumeInfo>(str.ToString(), val);
        }
        #endregion
        #region 查询视图
        /// <summary>
        /// 根据ID获取视图实体
        /// </summary>
        /// <param name="ID">ID</param>
        public DataTable GetOfView(int ID)
        {
            SubFields val = null;
            StringBuilder str = null;
            str = new StringBuilder();
            str.Append(" Select Top 1 ");
            // The A_ and B_ aliases keep same-named columns of the two tables apart, such as
            // A_Number and B_Number. The Left Join keeps the charge row even when no
            // Ralnevik_RoomIn matches its RoomInID; in that case every B_ column is null.
            str.Append(" A.ID As A_ID,A.RoomInID As A_RoomInID,A.Name As A_Name,A.Number As A_Number,A.Price As A_Price,A.Amount As A_Amount,A.UserName As A_UserName,A.AddDate As A_AddDate, ");
            str.Append(" B.ID As B_ID,B.PID As B_PID,B.AccountNumber As B_AccountNumber,B.RoomCode As B_RoomCode,B.RoomType As B_RoomType,B.RoomPrice As B_RoomPrice,B.InDay As B_InDay,B.InTime As B_InTime,B.LeaveTime As B_LeaveTime,B.Deposit As B_Deposit,B.IsHour As B_IsHour,B.DiscountPercentage As B_DiscountPercentage,B.Number As B_Number,B.Price As B_Price,B.InNumber As B_InNumber,B.PayType As B_PayType,B.IsDayPrompt As B_IsDayPrompt,B.IsSecret As B_IsSecret,B.IsPrint As B_IsPrint,B.GuestType As B_GuestType,B.GuestName As B_GuestName,B.GuestSex As B_GuestSex,B.IDCardType As B_IDCardType,B.IDCardNo As B_IDCardNo,B.Tel As B_Tel,B.GuestFrom As B_GuestFrom,B.GuestCompany As B_GuestCompany,B.Address As B_Address,B.Remark As B_Remark,B.Other As B_Other,B.IsCard As B_IsCard,B.IsFree As B_IsFree,B.IsBack As B_IsBack,B.IsRefund As B_IsRefund,B.IsInvoice As B_IsInvoice,B.ReceivableAmount As B_ReceivableAmount,B.ActualAmount As B_ActualAmount,B.PayAmount As B_PayAmount,B.State As B_State,B.UserName As B_UserName,B.AddDate As B_AddDate ");
            str.Append(" From Ralnevik_RoomConsume A Left Join Ralnevik_RoomIn B On B.ID=A.RoomInID ");
            str.Append(" Where ");
            str.Append(" A.ID=@A_ID ");
            str = db.dbo(str);
            val = new SubFields();
            val.Add("A_ID", ID, 0, SubFieldType.Int);
            return db.GetInstance().DataTable(str.ToString(), val);
        }
        #endregion
        #region 分页查询
        /// <summary>
        /// 根据条件获取数据到列表
        /// </summary>
        /// <param name="gv">数据列表表</param>
        /// <param name="pager">分页</param>
        public void GetOfList(Web.Controls.GridView gv, Web.Controls.Pager pager, string A_Name, string A_UserName, DateTime A_AddDate_T1, DateTime A_AddDate_T2, string B_AccountNumber, string B_RoomCode, string B_GuestName)
        {
            int recordCount = 0;
            string filedOrder = (gv.GetSort != "") ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) + "." + gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : "";
            // Removes the words "order by" in any case from the grid's sort text, so "ORDER BY
            // A.Name desc" becomes " A.Name desc". SortExpression then turns anything outside the
            // allowed form into an empty string.
            filedOrder = System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            filedOrder = SortExpression(filedOrder);
            // fieldQuery alternates a column and its value, using the A. and B. aliases from the
            // FROM clause of the overload below. A.AddDate gets both date bounds as one
            // two-element array.
            DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, filedOrder, out recordCount,"A.Name", A_Name,"A.UserName", A_UserName,"A.AddDate", new DateTime[] { A_AddDate_T1, A_AddDate_T2 },"B.AccountNumber", B_AccountNumber,"B.RoomCode", B_RoomCode,"B.GuestName", B_GuestName);
            pager.RecordCount = recordCount;
            // The message is set when there are no rows and cleared otherwise, so text left over
            // from an earlier binding is removed.
            gv.EmptyDataText = (dt.Rows.Count <= 0) ? "很抱歉!暂时没有记录!" : "";
            gv.DataSource = dt;
            gv.DataBind();
        }
        /// <summary>
        /// 根据条件获取数据View到列表
        /// </summary>
        /// <param name="pageSize">分页时每页的数目</param>
        /// <param name="pageIndex">当前的页码</param>
        /// <param name="filedOrder">排序 例如 FId Desc</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="fieldQuery">动态条件数据</param>
        public DataTable GetOfList(int pageSize, int pageIndex,string filedOrder, out int recordCount, params object[] fieldQuery)
        {
            // The output columns carry A_ and B_ aliases, so grid columns bind to names like
            // A_Name, while filters use the A.Name form.
            string sortKeyfield = "A.ID";
            string from = db.dbo("Ralnevik_RoomConsume A Left Join Ralnevik_RoomIn B On B.ID=A.RoomInID");
            StringBuilder fields = new StringBuilder();
            fields.Append(" A.ID As A_ID,A.Name As A_Name,A.Number As A_Number,A.Price As A_Price,A.Amount As A_Amount,A.UserName As A_UserName,A.AddDate As A_AddDate, ");
            fields.Append(" B.AccountNumber As B_AccountNumber,B.RoomCode As B_RoomCode,B.GuestName As B_GuestName ");
             StringBuilder where = new StringBuilder();
            return db.GetOfList(sortKeyfield,fields,from,where, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
            }
        /// <summary>
        /// 排序表达式只允许字段名与 Asc/Desc,否则使用默认排序
        /// </summary>
        private static string SortExpression(string order)
        {
            if (string.IsNullOrEmpty(order)) return "";
            // One item is a run of word characters, dots and square brackets, optionally followed
            // by whitespace and asc or desc. The full pattern accepts one or more items joined by
            // commas and is anchored at both ends.
            const string item = @"[\w\.\[\]]+(\s+(asc|desc))?";
            // " A.Name desc, [A].ID " matches and is returned unchanged, while "A.Name desc;"
            // fails on the semicolon and yields an empty string. IgnoreCase also lets ASC or Desc
            // through.
            if (Regex.IsMatch(order, @"^\s*" + item + @"(\s*,\s*" + item + @")*\s*$", RegexOptions.IgnoreCase))
                return order;
            return "";
        }
        #endregion

        #region 根据条件获取数据View列表
        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <param name="strWhere">条件字符之后的所有字符串</param>
        /// <returns>数据表</returns>
        public DataTable GetOfList(int Top, string strWhere,string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out the TOP clause and returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" from Ralnevik_RoomConsume ");
                // strWhere is the text after WHERE and is inserted as written. It must be non-null
                // because Trim is called on it, and blank text reads the whole table.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so filedOrder must be a non-empty sort
                // expression.
                strSql.Append(" order by " + filedOrder);
            return db.GetInstance().DataTable(strSql.ToString());
        }
        #endregion

        #region 根据条件获取数据列表，带分页支持
        /// <summary>
        /// 根据查询条件获取数据tablelist
        /// </summary>
        /// <param name="strWhere">条件字符之后的所有字符串</param>
        /// <returns>当前页的数据表</returns>
        public DataTable GetOfList(int pageSize,int pageIndex,string strWhere,string filedOrder,out int recordCount)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Ralnevik_RoomConsume");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The count query is built from the same unpaged SQL. It runs first because
                // CreatePagingSql takes recordCount as an argument.
                recordCount = Convert.ToInt32(db.GetInstance().Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
                return db.GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
            }
        #endregion
    }
}
