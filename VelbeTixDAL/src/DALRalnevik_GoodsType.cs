/*
 * Data access for the goods-type table. Name-uniqueness checks guard insert and update. Each write
 * is queued together with its log entry into one SubTables batch, which a single ExecuteSql call
 * runs. Reads come back as DataTables, typed entity lists, a bound grid page or a drop-down list.
 * GetOfObject supplies the stored row that Update and Delete log and that Sort uses to swap two
 * rows' Sort values. Delete checks every ID against the goods table and gives up the whole batch,
 * with an alert, at the first row that is still referenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

using VelbeTix.DBUtility;
using VelbeTix.Web.Controls;
using VelbeTix.Model;
using VelbeTix.Utils;
using DropDownList = System.Web.UI.WebControls.DropDownList;
using ListItem = System.Web.UI.WebControls.ListItem;

namespace VelbeTix.DAL
{
    /// <summary>
    /// 商品类别操作
    /// </summary>
    public class DALRalnevik_GoodsType
    {
        #region 判断记录是否存在
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool Exist(string Name)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();

            // Counts rows with exactly this name; any count above zero, e.g. 1, means the name is
            // already taken.
            strSql.Append(" Select Count(1) From Ralnevik_GoodsType ");
            strSql.Append(" Where ");
            strSql.Append(" Name=@Name ");

            strSql = db.dbo(strSql);

            sf = new SubFields();
            sf.Add("Name", Name, 50, SubFieldType.varchar);

            int count = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
            return count > 0 ? true : false;
        }
        #endregion

        #region 判断记录是否存在
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool Exist(int ID,string Name)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();

            strSql.Append(" Select Count(1) From Ralnevik_GoodsType ");
            strSql.Append(" Where ");
            // Leaves out the record being edited, so keeping its own name does not count as a
            // duplicate; e.g. ID 3 saved under its current name counts 0 rows.
            strSql.Append(" ID<>@ID ");
            strSql.Append(" And Name=@Name ");

            strSql = db.dbo(strSql);

            sf = new SubFields();
            sf.Add("ID", ID, 0, SubFieldType.Int);
            sf.Add("Name", Name, 50, SubFieldType.varchar);

            int count = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
            return count > 0 ? true : false;
        }
        #endregion

        #region 添加新记录
        /// <summary>
        /// 添加新记录
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Insert(Ralnevik_GoodsTypeInfo src)
        {
            // A duplicate name is rejected before any ID is allocated: the alert is raised and
            // nothing is written.
            if (Exist(src.Name)) { Utils.Utils.Alert("很抱歉！您所输入的记录已存在！"); return false; }

            SubTables sts = new SubTables();
            SubFields sf = null;

            sf = new SubFields();

            // The new ID is the current maximum plus one, e.g. max 7 gives 8. It is written back
            // to src, so the log entry and the caller both see it.
            src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_GoodsType")) + 1;

            sf.Add("ID", src.ID, 0, SubFieldType.Int);
            sf.Add("Name", src.Name, 50, SubFieldType.varchar);
            // A Sort of zero or less falls back to the ID, so new types default to insertion
            // order; e.g. Sort 0 with ID 8 stores 8.
            sf.Add("Sort", src.Sort <= 0 ? src.ID : src.Sort, 0, SubFieldType.Int);
            sf.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);

            sts.Add(SubDbType.Insert, "Ralnevik_GoodsType", sf, "");
            #region 添加日志处理
            {
                // The log insert is appended by ref to the same SubTables batch, so the row and
                // its log entry reach the database in the single ExecuteSql call below.
                DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue(src, "商品类别"), DALLogs.GetLogsUser(), DateTime.Now), ref sts);
            }
            #endregion
            return db.GetInstance().ExecuteSql(sts);
        }
        #endregion

        #region 修改指定记录
        /// <summary>
        /// 修改指定记录
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Update(Ralnevik_GoodsTypeInfo src)
        {
            // Uses the ID-excluding overload, so a record may keep its own name while other fields
            // change.
            if (Exist(src.ID, src.Name)) { Utils.Utils.Alert("很抱歉！您所输入的记录已存在！"); return false; }

            SubTables sts = new SubTables();
            SubFields sf = null;

            sf = new SubFields();

            // ID is left out of the field list: it only picks the row through the condition
            // string, so it never changes.
            sf.Add("Name", src.Name, 50, SubFieldType.varchar);
            sf.Add("Sort", src.Sort <= 0 ? src.ID : src.Sort, 0, SubFieldType.Int);
            sf.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);

            sts.Add(SubDbType.Update, "Ralnevik_GoodsType", sf, " ID=" + src.ID + " ");
            #region 添加日志处理
            {
                // GetOfObject reads the stored row before the batch runs, so the compare value
                // sets the new values against the old ones.
                DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue(src, GetOfObject(src.ID), "商品类别"), DALLogs.GetLogsUser(), DateTime.Now), ref sts);
            }
            #endregion
            return db.GetInstance().ExecuteSql(sts);
        }
        #endregion

        #region 删除指定记录
        /// <summary>
        /// 删除指定记录
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool Delete(List<Ralnevik_GoodsTypeInfo> src)
        {
            SubTables sts = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
            List<string[]> arr = new List<string[]>();
            List<LogsInfo> logs = new List<LogsInfo>();

            // For each item, queues a parameterised delete by ID, captures the current row for the
            // log and checks references. The batch is only executed after every item passes.
            foreach (Ralnevik_GoodsTypeInfo wt in src)
            {
                strSql = new StringBuilder();
                strSql.Append(" Delete From Ralnevik_GoodsType ");
                strSql.Append(" Where ");
                strSql.Append(" ID=@ID ");

                strSql = db.dbo(strSql);
                sf = new SubFields();
                sf.Add("ID", wt.ID, 0, SubFieldType.Int);
                sts.Add(SubDbType.Delete, strSql.ToString(), sf, "");
                #region 添加日志处理
                {
                    // The row is read now, while it still exists, because its values are what the
                    // delete log records.
                    logs.Add(new LogsInfo(CompareValue.GetCompareValue(GetOfObject(wt.ID), "商品类别")));
                }
                #endregion
                #region 判断是否与其它表存在关系
                {
                    //与【商品管理】判断关系
                    strSql = new StringBuilder();

                    // Any goods row whose TypeID points at this type cancels the entire delete.
                    // The method returns false before ExecuteSql, so the deletes already queued
                    // for earlier items never run either.
                    strSql.Append(" Select Count(1) From Ralnevik_Goods ");
                    strSql.Append(" Where ");
                    strSql.Append(" TypeID=@TypeID");

                    strSql = db.dbo(strSql);

                    sf = new SubFields();
                    sf.Add("TypeID", wt.ID, 0, SubFieldType.Int);

                    int count = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
                    if (count > 0)
                    {
                        Utils.Utils.Alert("很抱歉！当前操作的记录与【商品管理】存在关联数据！删除操作被撤消！");
                        return false;
                    }
                }
                #endregion
            }
            #region 添加日志处理
            {
                // All before-images collected in the loop are appended to the batch as delete log
                // entries, after the delete statements.
                DALLogs.WriteLog(logs, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref sts);
            }
            #endregion
            return db.GetInstance().ExecuteSql(sts);
        }
        #endregion

        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="ChangeId"></param>
        /// <param name="CurrentId"></param>
        /// <returns></returns>
        public bool Sort(int ChangeId, int CurrentId)
        {
            // Swaps the Sort values of two rows: ChangeId takes CurrentId's Sort and the reverse,
            // e.g. Sorts 5 and 9 become 9 and 5.
            Ralnevik_GoodsTypeInfo wt_Change = GetOfObject(ChangeId);
            Ralnevik_GoodsTypeInfo wt_Current = GetOfObject(CurrentId);
            // Both rows must be found; otherwise nothing is updated and false is returned.
            if (wt_Change != null && wt_Current != null)
            {
                string sqlChange, sqlCurrent;
                List<string> arr;

                // Both statements are built from Sort values read before either update, so the
                // second statement does not see the first one's change.
                sqlChange = db.dbo("Update Ralnevik_GoodsType Set Sort=" + wt_Current.Sort + " Where ID=" + ChangeId + "");
                sqlCurrent = db.dbo("Update Ralnevik_GoodsType Set Sort=" + wt_Change.Sort + " Where ID=" + CurrentId + "");

                arr = new List<string>();
                arr.Add(sqlChange);
                arr.Add(sqlCurrent);

                // The two updates are handed to ExecuteSql together as one list.
                return db.GetInstance().ExecuteSql(arr);
            }
            return false;
        }
        #endregion

        #region 读取指定记录
        /// <summary>
        /// 读取指定记录
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetOfUpdate(int ID)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();

            // Selects every column of at most one row matching the ID.
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Ralnevik_GoodsType ");
            strSql.Append(" Where ");
            strSql.Append(" ID=@ID ");

            strSql = db.dbo(strSql);

            sf = new SubFields();
            sf.Add("ID", ID, 0, SubFieldType.Int);

            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }
        #endregion

        #region 获取指定实体
        /// <summary>
        /// 获取指定实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Ralnevik_GoodsTypeInfo GetOfObject(int ID)
        {
            // Shorthand for the column/value form with the single pair ("ID", ID).
            return GetOfObject("ID", ID);
        }

        /// <summary>
        /// 获取指定实体
        /// </summary>
        /// <param name="Column">列名，条件值，依次类推</param>
        /// <returns></returns>
        public Ralnevik_GoodsTypeInfo GetOfObject(params object[] Column)
        {
            List<Ralnevik_GoodsTypeInfo> arr = GetOfObjectList(Column);
            // Takes the first row of the list. A null list, which GetOfObjectList returns for an
            // odd-length argument array, gives null.
            if (arr != null) return arr[0];
            return null;
        }
        #endregion

        #region 获取指定实体集
        /// <summary>
        /// 获取指定实体集
        /// </summary>
        /// <param name="Column">列名，条件值，依次类推</param>
        /// <returns></returns>
        public List<Ralnevik_GoodsTypeInfo> GetOfObjectList(params object[] Column)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();

            strSql.Append(" Select ");
            strSql.Append("  * ");
            strSql.Append(" From Ralnevik_GoodsType ");
            // "Where 1=1" lets each pair be appended with a leading And; with no pairs, every row
            // is selected.
            strSql.Append(" Where 1=1");

            strSql = db.dbo(strSql);

            // Arguments must come as column/value pairs; an odd count, e.g. three items, returns
            // null without querying.
            if (Column.Length % 2 != 0) return null;

            sf = new SubFields();
            for (int l = 0; l < Column.Length; l += 2)
            {
                // Each pair adds an And condition with a parameter named after the column; e.g.
                // ("ID", 4) adds " And ID=@ID " with value "4". Values are always passed as
                // varchar strings, and column names go into the text as given.
                strSql.AppendFormat(" And {0}=@{0} ", Column[l].ToString());
                sf.Add(Column[l].ToString(), Column[l + 1].ToString(), 0, SubFieldType.varchar);
            }
            return db.GetInstance().DataTableList<Ralnevik_GoodsTypeInfo>(strSql.ToString(), sf);
        }
        #endregion

        #region 列表查看
        /// <summary>
        /// 列表查看
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetOfView(int ID)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();

            strSql.Append(" Select Top 1 ");
            // Columns are aliased with the A_ prefix, the same names the paged list and the
            // drop-down read.
            strSql.Append(" A.ID As A_ID,A.Name As A_Name,A.Sort As A_Sort,A.AddDate As A_AddDate ");
            strSql.Append(" From Ralnevik_GoodsType A ");
            strSql.Append(" Where ");
            strSql.Append(" A.ID=@A_ID ");

            strSql = db.dbo(strSql);

            sf = new SubFields();
            sf.Add("A_ID", ID, 0, SubFieldType.Int);

            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }
        #endregion

        #region 获取数据列表(整合带查询)
        /// <summary>
        /// 获取数据列表(整合带查询)
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="pager"></param>
        /// <param name="A_Name"></param>
        public void GetOfList(GridView gv, Pager pager, string A_Name)
        {
            int recordCount = 0;

            string filedOrder = gv.GetSort != "" ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) + "." + gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : "";
            // Removes any "order by" from the grid's sort text, in any letter case.
            filedOrder = Regex.Replace(gv.GetSort, "order by", "", RegexOptions.IgnoreCase);
            // Only comma-separated names made of word characters, dots and brackets pass, each
            // optionally followed by asc or desc; e.g. "A_Name desc" passes, "A_Name)" does not.
            // An empty string also passes. Anything that fails clears the ordering.
            if (!Regex.IsMatch(filedOrder, @"^\s*(?:[\w.\[\]]+(?:\s+(?:asc|desc))?(?:\s*,\s*[\w.\[\]]+(?:\s+(?:asc|desc))?)*)?\s*$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant))
            {
                filedOrder = "";
            }

            // The search name goes to the paging overload as the column/value pair ("A.Name",
            // A_Name), and the out count becomes the pager's total.
            DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, filedOrder, out recordCount, new object[] { "A.Name", A_Name });
            pager.RecordCount = recordCount;

            // An empty result shows the no-records message; otherwise the message is cleared.
            gv.EmptyDataText = dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "";
            gv.DataSource = dt;
            gv.DataBind();
        }
        #endregion

        #region 分页列表
        /// <summary>
        /// 分页列表
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="filedOrder"></param>
        /// <param name="recordCount"></param>
        /// <param name="fieldQuery"></param>
        /// <returns></returns>
        public DataTable GetOfList(int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
        {
            // A.ID is the key column, and the alias A on the table matches the A. prefixes in
            // fieldShow and in the query pair. fieldWhere is passed empty.
            string fieldKey = "A.ID";
            string fieldTable = db.dbo("Ralnevik_GoodsType A");
            StringBuilder fieldShow = new StringBuilder();
            fieldShow.Append(" A.ID As A_ID,A.Name As A_Name,A.Sort As A_Sort ");
            StringBuilder fieldWhere = new StringBuilder();

            return db.GetOfList(fieldKey, fieldShow, fieldTable, fieldWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
        }
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="Top">获取行数</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序字段</param>
        /// <returns>数据集</returns>
        public DataTable GetOfList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less adds no row limit.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" from Ralnevik_GoodsType ");
            // strWhere must not be null, since Trim is called on it; a blank string adds no
            // condition. strWhere and filedOrder are both inserted as SQL text.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // "order by" is always appended, so filedOrder must name at least one column.
            strSql.Append(" order by " + filedOrder);
            return db.GetInstance().DataTable(strSql.ToString());
        }
        #endregion

        #region 分页获取数据列表
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序字段</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>数据集</returns>
        public DataTable GetOfList(int pageSize, int pageIndex, string strWhere, string filedOrder, out int recordCount)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Ralnevik_GoodsType");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The total comes from a counting query wrapped around the base select, and that same
            // count is passed on to build the page query.
            recordCount = Convert.ToInt32(db.GetInstance().Scalar(VelbeTix.Common.PagingHelper.CreateCountingSql(strSql.ToString())));
            return db.GetInstance().DataTable(VelbeTix.Common.PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
        }
        #endregion

        #region 下拉框
        /// <summary>
        /// 下拉框
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="text"></param>
        public static void GetDropList(DropDownList ddl, string text)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append(" A.ID As A_ID,A.Name As A_Name,A.Sort As A_Sort,A.AddDate As A_AddDate ");
            strSql.Append(" From Ralnevik_GoodsType A ");

            strSql = db.dbo(strSql);

            DataTable dt = db.GetInstance().DataTable(strSql.ToString());
            // The first item has a single-space value and is selected by default. Its text is
            // "=无数据=" when the table is empty, otherwise the caller's text.
            ListItem li = new ListItem();
            try
            {
                // Items are cleared first, so repeated calls do not pile up duplicates.
                ddl.Items.Clear();

                li.Value = " ";
                li.Text = dt.Rows.Count <= 0 ? "=无数据=" : text;
                li.Selected = true;
                ddl.Items.Add(li);

                // Each row adds one item with the name as text and the ID as value, in the order
                // the query returns them, since no ordering is given.
                foreach (DataRow dr in dt.Rows)
                {
                    li = new ListItem();
                    li.Text = dr["A_Name"].ToString();
                    li.Value = dr["A_ID"].ToString();
                    ddl.Items.Add(li);
                }
            }
            catch { }
        }
        #endregion
    }
}
