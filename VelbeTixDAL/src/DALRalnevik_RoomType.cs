/*
 * Reads and writes room-type rows (name, full, half and hourly price, a count field and a sort
 * position) and binds them to grids and drop-down lists. Insert and Update first call the matching
 * Exist overload to refuse duplicate names, then queue the write and an audit-log entry into one
 * batch that runs in a single call at the end. Delete queues every row's delete and checks each
 * row for rooms that still use it; if any does, it returns before the batch runs. The
 * single-object lookups all go through GetOfObjectList. The paging overloads add sort checking and
 * a total row count for the pager.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using VelbeTix.Model;
using VelbeTix.Utils;
using VelbeTix.Common;
using VelbeTix.Web.Controls;
using VelbeTix.DBUtility;
namespace VelbeTix.DAL
{
    /// <summary>
    /// 数据处理类: Ralnevik_RoomType
    /// </summary>
	public class DALRalnevik_RoomType
	{
        #region -  判断当前插入或更新的数据是否已存在系统中  -

        /// <summary>
        /// 函数：判断当前插入的数据是否已存在系统中
        /// </summary>
        public bool Exist(string Name)
        {
            SubFields _subField = null;
            StringBuilder _sqlText = null;

            _sqlText=new StringBuilder();
            _sqlText.Append(" Select Count(1) From Ralnevik_RoomType ");
            _sqlText.Append(" Where ");
            _sqlText.Append(" Name=@Name ");
            _sqlText=db.dbo(_sqlText);

            _subField=new SubFields();
            _subField.Add("Name",Name,50,SubFieldType.Varchar);
            // Counts every row whose Name equals the given name, so any match, whatever its ID,
            // makes Insert refuse the new record.
            int Num=Convert.ToInt32(db.GetInstance(DbName.DbCode).Scalar(_sqlText.ToString(),_subField));
            return (Num>0);
        }

        /// <summary>
        /// 函数：判断当前更新的数据是否已存在于系统中
        /// </summary>
        /// <param name="ID">被检测数据的ID值</param>
        /// <returns>false代表未重复;true代表已重复</returns>
        public bool Exist(int ID,string Name)
        {
            SubFields _subField = null;
            StringBuilder _sqlText = null;

            _sqlText = new StringBuilder();
            _sqlText.Append(" Select Count(1) From Ralnevik_RoomType ");
            _sqlText.Append(" Where ");
            // Leaves the row being edited out of the count, so keeping its own name is allowed.
            // With row 3 named "Suite", saving row 3 as "Suite" counts 0 and passes; renaming row
            // 4 to "Suite" counts 1 and is refused.
            _sqlText.Append(" ID<>@ID ");
            _sqlText.Append(" And Name=@Name ");
            _sqlText = db.dbo(_sqlText);

            _subField = new SubFields();
            _subField.Add("ID", ID, 0, SubFieldType.Int);
            _subField.Add("Name",Name,50,SubFieldType.Varchar);
            int Num = Convert.ToInt32(db.GetInstance(DbName.DbCode).Scalar(_sqlText.ToString(), _subField));
            return (Num > 0);
        }

        #endregion

        #region -  添加、修改、删除处理函数  -

        /// <summary>
        /// 函数：添加数据
        /// </summary>
        /// <param name="src">被添加数据的实体对象</param>
        /// <returns>boolean型数据，true代表成功，false代表失败</returns>
        public bool Insert(Ralnevik_RoomTypeInfo src)
        {
            // On a duplicate name the user is shown an alert and nothing is written.
            if (this.Exist(src.Name))
            {
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables _subTables = new SubTables();
            SubFields _subField = null;
            _subField=new SubFields();
            // The new key is the table's current largest ID plus one, e.g. largest 7 gives 8. It
            // is stored back on src, so the caller can read it after the call.
            src.ID = db.GetInstance(DbName.DbCode).GetMaxID("ID", db.dbo("Ralnevik_RoomType")) + 1;
            _subField.Add("ID",src.ID,0,SubFieldType.Int);
            _subField.Add("Name",src.Name,50,SubFieldType.Varchar);
            _subField.Add("Price",src.Price,0,SubFieldType.Decimal);
            _subField.Add("HalfPrice",src.HalfPrice,0,SubFieldType.Decimal);
            _subField.Add("HourPrice",src.HourPrice,0,SubFieldType.Decimal);
            _subField.Add("BadNumber",src.BadNumber,0,SubFieldType.Int);
            // A Sort of zero or less falls back to the row's own ID, so a new row with ID 8 and
            // Sort 0 is saved with Sort 8 and lands after the rows already there.
            _subField.Add("Sort",src.Sort<=0?src.ID:src.Sort,0,SubFieldType.Int);
            _subTables.Add(SubDbType.Insert, "Ralnevik_RoomType", _subField,"");

            // WriteLog gets the batch by ref, so the log entry can be added to the same batch that
            // runs on the next line.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_RoomTypeInfo>(src, "房间类型"), DALLogs.GetLogsUser(), DateTime.Now), ref _subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(_subTables);
        }

        /// <summary>
        /// 函数：修改数据
        /// </summary>
        /// <param name="src">被修改数据的实体对象</param>
        /// <returns>boolean型数据，true代表成功，false代表失败</returns>
        public bool Update(Ralnevik_RoomTypeInfo src)
        {
            // Uses the ID-excluding Exist overload, so only a clash with some other row blocks the
            // update.
            if (this.Exist(src.ID,src.Name))
            {
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables _subTables = new SubTables();
            SubFields _subField = null;
            _subField=new SubFields();
            _subField.Add("Name",src.Name,50,SubFieldType.Varchar);
            _subField.Add("Price",src.Price,0,SubFieldType.Decimal);
            _subField.Add("HalfPrice",src.HalfPrice,0,SubFieldType.Decimal);
            _subField.Add("HourPrice",src.HourPrice,0,SubFieldType.Decimal);
            _subField.Add("BadNumber",src.BadNumber,0,SubFieldType.Int);
            _subField.Add("Sort",src.Sort<=0?src.ID:src.Sort,0,SubFieldType.Int);
            // The row to change is picked by its ID in the condition string. ID itself is not
            // among the updated fields.
            _subTables.Add(SubDbType.Update, "Ralnevik_RoomType", _subField," ID=" + src.ID + " ");

            // The stored row is read with GetOfObject before the batch runs, so the log compares
            // the new values against the values still in the table.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<Ralnevik_RoomTypeInfo>(src, this.GetOfObject(src.ID), "房间类型"), DALLogs.GetLogsUser(), DateTime.Now), ref _subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(_subTables);
        }

        /// <summary>
        /// 函数：删除数据
        /// </summary>
        /// <param name="src">被删除数据的实体对象</param>
        /// <returns>boolean型数据，true代表成功，false代表失败</returns>
        public bool Delete(List<Ralnevik_RoomTypeInfo> src)
        {
            SubTables _subTables = new SubTables();
            SubFields _subField = null;
            StringBuilder _sqlText = null;
            // Holds one snapshot per deleted row, read before anything is deleted, and written as
            // one group once every row has passed its check.
            List<LogsInfo> logslist = new List<LogsInfo>();
			int rowCount;
            // Each item only adds a statement to the batch here. Nothing is deleted until
            // ExecuteSql after the loop, so an early return leaves the table untouched.
            foreach (Ralnevik_RoomTypeInfo item in src)
            {
                _sqlText=new StringBuilder();
                _sqlText.Append(" Delete From Ralnevik_RoomType ");
                _sqlText.Append(" Where ");
                _sqlText.Append(" ID=@ID ");
                _sqlText=db.dbo(_sqlText);
                _subField=new SubFields();
                _subField.Add("ID",item.ID,0,SubFieldType.Int);
                _subTables.Add(SubDbType.Delete, _sqlText.ToString(), _subField, "");

                /* 初始：添加到日志中 */
                logslist.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_RoomTypeInfo>(this.GetOfObject(item.ID), "房间类型")));
                /* 检测：可能由其它表所引用的地方 */			

				/* 与表Web25_Room(房间管理)存在关联操作 */
                _sqlText=new StringBuilder();
                _sqlText.Append(" Select Count(1) From Ralnevik_Room ");
                _sqlText.Append(" Where ");
                _sqlText.Append(" RoomTypeID=@RoomTypeID");
                _sqlText=db.dbo(_sqlText);
                _subField=new SubFields();
                _subField.Add("RoomTypeID",item.ID,50,SubFieldType.Varchar);
                // Counts the rooms that still point at this room type.
                rowCount=Convert.ToInt32(db.GetInstance(DbName.DbCode).Scalar(_sqlText.ToString(),_subField));
                // One room type that is still in use cancels the whole list, including the items
                // already queued, and the user is shown an alert.
                if ( rowCount >0 ) {
                    Utils.Utils.Alert("很抱歉！当前操作的记录与【房间管理】存在关联数据！删除操作被撤消！");
                    return false;
                }
            }
            // The log entries for every item join the same batch as the deletes, so they run
            // together in one ExecuteSql call.
            DALLogs.WriteLog(logslist, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref _subTables);
            return db.GetInstance(DbName.DbCode).ExecuteSql(_subTables);
        }

        /// <summary>
        /// 函数:排序
        /// </summary>
        /// <param name="ChangeId">需要排序的记录ID</param>
        /// <param name="CurrentId">被修改的记录ID</param>
        /// <returns></returns>
        public bool Sort(int ChangeId, int CurrentId)
        {
            // Both rows must exist. If either ID finds nothing, no update is sent and the method
            // returns false.
            Ralnevik_RoomTypeInfo objChange = this.GetOfObject(ChangeId);
            Ralnevik_RoomTypeInfo objCurrent = this.GetOfObject(CurrentId);
            if (objChange != null && objCurrent != null)
            {
                // Swaps the two Sort values: if ChangeId has Sort 3 and CurrentId has Sort 5,
                // ChangeId gets 5 and CurrentId gets 3.
                string _sqlText1 = db.dbo("Update Ralnevik_RoomType Set Sort=" + objCurrent.Sort + " Where ID=" + ChangeId + "");
                string _sqlText2 = db.dbo("Update Ralnevik_RoomType Set Sort=" + objChange.Sort + " Where ID=" + CurrentId + "");
                List<string> list = new List<string>();
                list.Add(_sqlText1);
                list.Add(_sqlText2);
                // Both swap statements go to ExecuteSql together in one list.
                return db.GetInstance(DbName.DbCode).ExecuteSql(list);
            }
            return false;
        }

        #endregion

        #region -  读取实体对象方法  -

        /// <summary>
        /// 函数：返回被修改数据源
        /// </summary>
        /// <returns>DataTable型数据</returns>
        public DataTable GetOfUpdate(int ID)
        {
            SubFields _subField=null;
            StringBuilder _sqlText=null;
            _sqlText=new StringBuilder();
            _sqlText.Append(" Select Top 1 ");
            _sqlText.Append(" * ");
            _sqlText.Append(" From Ralnevik_RoomType ");
            _sqlText.Append(" Where ");
            _sqlText.Append(" ID=@ID ");
            _sqlText=db.dbo(_sqlText);
            _subField=new SubFields();
            _subField.Add("ID",ID,0,SubFieldType.Int);
            // Returns the full row as a DataTable for edit forms; an unknown ID gives a table with
            // no rows.
            return db.GetInstance(DbName.DbCode).DataTable(_sqlText.ToString(),_subField);
        }

        /// <summary>
        /// 函数：返回实体类
        /// </summary>
        /// <param name="ID">ID字段</param>
        /// <returns>实体类</returns>
        public Ralnevik_RoomTypeInfo GetOfObject(int ID)
        {
            // Shorthand for a lookup on the single pair ID = value.
            return this.GetOfObject(new object[] { "ID", ID });
        }

        /// <summary>
        /// 函数：返回实体类：允许根据传入的参数返回对象
        /// </summary>
        /// <param name="Column">字段名与参数值分步：ID,FullName,...</param>
        /// <returns>实体类</returns>
        public Ralnevik_RoomTypeInfo GetOfObject(params object[] Column)
        {
            List<Ralnevik_RoomTypeInfo> list = this.GetOfObjectList(Column);
            // Returns the first match, or null when nothing matches or the argument list was
            // rejected.
            if (list != null && list.Count > 0) return list[0]; else return null;
        }

        /// <summary>
        /// 函数：返回实体类
        /// </summary>
        /// <param name="Column">字段名与参数值分步：ID,FullName,...</param>
        /// <returns>List类</returns>
        public List<Ralnevik_RoomTypeInfo> GetOfObjectList(params object[] Column)
        {
            SubFields _subField = null;
            StringBuilder _sqlText = null;
            _sqlText = new StringBuilder();
            _sqlText.Append(" Select ");
            _sqlText.Append("  * ");
            _sqlText.Append(" From Ralnevik_RoomType ");
            // The always-true "1=1" lets every filter pair below start with "And", whether there
            // are no pairs or many.
            _sqlText.Append(" Where 1=1");
            _sqlText=db.dbo(_sqlText);
            // Arguments must come in name/value pairs. An odd count such as 3 returns null, which
            // GetOfObject turns into null as well.
            if (Column.Length % 2 != 0)
            {
                return null;
            }
            _subField = new SubFields();
            for (int i = 0; i < Column.Length; i += 2)
            {
                // Each pair adds one equality test: {"ID", 5} gives " And ID=@ID ". The column
                // name goes into the SQL text as given.
                _sqlText.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
                // Every value is sent as its string form with the Varchar type, so 5 is sent as
                // "5".
                _subField.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.Varchar);
            }
            return db.GetInstance(DbName.DbCode).DataTableList<Ralnevik_RoomTypeInfo>(_sqlText.ToString(), _subField);
        }

        #endregion

        #region -  查询数据操作  -

        /// <summary>
        /// 函数：返回与当前表有关联的数据：一条记录结果集
        /// 注意：基于多张关联表设计
        /// </summary>
        /// <returns>datatable数据记录集</returns>
        public DataTable GetOfView(int ID)
        {
            SubFields _subField = null;
            StringBuilder _sqlText = null;
            _sqlText=new StringBuilder();
            _sqlText.Append(" Select Top 1 ");
            _sqlText.Append(" A.ID As A_ID,A.Name As A_Name,A.Price As A_Price,A.HalfPrice As A_HalfPrice,A.HourPrice As A_HourPrice,A.BadNumber As A_BadNumber,A.Sort As A_Sort ");
            _sqlText.Append(" From Ralnevik_RoomType A ");
            _sqlText.Append(" Where ");
            _sqlText.Append(" A.ID=@A_ID ");
            _sqlText=db.dbo(_sqlText);
            _subField=new SubFields();
            _subField.Add("A_ID",ID,0,SubFieldType.Int);
            return db.GetInstance(DbName.DbCode).DataTable(_sqlText.ToString(), _subField);
        }

        /// <summary>
        /// 函数：返回分页数据表：与视图有关
        /// 参数：按序依次是:每页数量，当前页数(索引从0开始)，要搜索的列名,输出：记录总数,查询的字段名与值
        /// 注意：基于多张关联表设计
        /// </summary>
        public void GetOfList(VelbeTix.Web.Controls.GridView gv,Pager pager
				, string A_Name			)
        {
            int rowCount;
            string filedOrder=gv.GetSort!=""? gv.GetSort.Substring(0,gv.GetSort.IndexOf("_"))+"."+gv.GetSort.Substring(gv.GetSort.IndexOf("_") +1):"";
                   // Only column names with an optional asc or desc get through; anything else
                   // becomes an empty order.
                   filedOrder= GetSortExpression(gv.GetSort);
            // The filter goes in as a name/value pair, column "A.Name" with the value typed by the
            // user, and the total row count comes back through rowCount.
            DataTable dt = GetOfList(pager.PageSize, pager.PageIndex,filedOrder, out rowCount,"A.Name", A_Name);
            // The pager gets the total from the query, not the number of rows on the current page.
            pager.RecordCount = rowCount;
            // The empty-grid message is set only when this page has no rows, and cleared
            // otherwise.
            gv.EmptyDataText = (dt.Rows.Count <= 0) ? "很抱歉!暂时没有记录!" : "";
            gv.DataSource = dt;
            gv.DataBind();
        }

        /// <summary>
        /// 函数：取得排序表达式，仅允许由列名及asc/desc组成
        /// </summary>
        private static string GetSortExpression(string sort)
        {
            // Removes every "order by" in any case, so "ORDER BY A.Name desc" is left as " A.Name
            // desc".
            string order = System.Text.RegularExpressions.Regex.Replace(sort ?? "", "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // One sort item: a name made of word characters, optionally in brackets and optionally
            // dotted like A.Name or [A].[Name], and then an optional asc or desc.
            string item = @"\[?\w+\]?(\.\[?\w+\]?)*(\s+(asc|desc))?";
            // The whole string must be one or more items split by commas: "A.Name desc, A.ID"
            // passes, while "A.Name)" fails and becomes "". An empty string is returned as it is.
            if (order.Trim() != "" && !System.Text.RegularExpressions.Regex.IsMatch(order.Trim(), "^" + item + @"(\s*,\s*" + item + ")*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                order = "";
            }
            return order;
        }

        /// <summary>
        /// 函数：返回分页数据表：与视图有关
        /// 参数：按序依次是:每页数量，当前页数(索引从0开始)，要搜索的列名,输出：记录总数,查询的字段名与值
        /// 注意：基于多张关联表设计
        /// </summary>
        /// <returns>记录集datatable</returns>
        public DataTable GetOfList(int pageSize, int pageIndex,string filedOrder, out int recordCount, params object[] fieldQuery)
        {
            string table,fieldKey;
                   // A.ID is passed as the key column for paging, and the A_ prefixed aliases
                   // match the column names that GetOfView and GetDropList read.
                   fieldKey="A.ID";
                   table = db.dbo("Ralnevik_RoomType A");
            StringBuilder fieldView = new StringBuilder();
                          fieldView.Append(" A.ID As A_ID,A.Name As A_Name,A.Price As A_Price,A.HalfPrice As A_HalfPrice,A.HourPrice As A_HourPrice,A.BadNumber As A_BadNumber,A.Sort As A_Sort ");
            StringBuilder strWhere = new StringBuilder();
            // The where builder is passed in empty, so any filtering comes only from the
            // name/value pairs in fieldQuery.
            return db.GetOfList(fieldKey, fieldView, table,strWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
        }

        /// <summary>
        /// 返回datatable形式的数据表,仅限于Web25_RoomType表
        /// </summary>
        /// <param name="Top">满足条件的记录</param>
        /// <param name="strWhere">查询条件,不用写where</param>
        /// <param name="filedOrder">排序的字段名</param>
        /// <returns>记录集datatable</returns>
        public DataTable GetOfList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // A Top of zero or less drops the limit and returns every matching row.
            if(Top>0)
			{
			strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" from Ralnevik_RoomType ");
            // strWhere is added after "where" exactly as written; an empty or blank value adds no
            // where clause.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return db.GetInstance(DbName.DbCode).DataTable(strSql.ToString());
        }

        /// <summary>
        /// 函数：返回记录集，并返回分布数量
        /// </summary>
        /// <returns></returns>
        public DataTable GetOfList(int pageSize, int pageIndex, string strWhere, string filedOrder, out int recordCount)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * from Ralnevik_RoomType");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Runs a count query built from the same select first, because the paging query below
            // needs the total.
            recordCount = Convert.ToInt32(db.GetInstance(DbName.DbCode).Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
            // pageIndex, pageSize and the total go into the paged select, and the rows come back
            // sorted by filedOrder.
            return db.GetInstance(DbName.DbCode).DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
        }

        #endregion

        #region -  控件数据绑定  -

		/// <summary>
		/// 函数:填充下拉框
        /// 注意:ddl必须是控件，并且需要在外面Using ...{ }
		/// </summary>
        public static void GetDropList(DropDownList ddl, string text)
        {
            StringBuilder _sqlText = null;
            _sqlText = new StringBuilder();
            _sqlText.Append(" Select ");
            _sqlText.Append(" A.ID As A_ID,A.Name As A_Name,A.Price As A_Price,A.HalfPrice As A_HalfPrice,A.HourPrice As A_HourPrice,A.BadNumber As A_BadNumber,A.Sort As A_Sort ");
            _sqlText.Append(" From Ralnevik_RoomType A ");
            _sqlText = db.dbo(_sqlText);

            // The query runs outside the try, so an error here reaches the caller, while errors
            // while filling the list are ignored.
            DataTable dt = db.GetInstance(DbName.DbCode).DataTable(_sqlText.ToString());
            ListItem listItem = new ListItem();
            try
            {
                ddl.Items.Clear();
                // The first entry is a placeholder with the value " " and is selected. Its text is
                // the caller's prompt, or the no-data text when the table is empty.
                listItem.Value = " ";
                listItem.Text = (dt.Rows.Count <= 0) ? "=无数据=" : text;
                listItem.Selected = true;
                ddl.Items.Add(listItem);
                foreach (DataRow row in dt.Rows)
                {
                    listItem = new ListItem();
                    listItem.Text = row["A_Name"].ToString();
                    // Each entry shows the room-type name and carries its ID as the value.
                    listItem.Value = row["A_ID"].ToString();
                    ddl.Items.Add(listItem);
                }
            }
            catch { }
        }

        #endregion

	}
}
