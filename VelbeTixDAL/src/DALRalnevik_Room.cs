/*
 * Reads and writes rows of the Ralnevik_Room table. Code-existence checks guard the single-row
 * insert and update. Write methods queue parameterized commands into one SubTables set, and a
 * single ExecuteSql call runs that set. The single-row Insert, Update and Delete also append audit
 * log entries to the same set before running it. Reads return DataTables or entity lists, or bind
 * a GridView through a paged join with Ralnevik_RoomType. ChangeState and CountState are static
 * helpers that work by room Code and State.
 */
using System;
using System.Collections.Generic;
using System.Text;//加载StringBuilder对象类
using System.Data;//ADO数据对象引用命名空间
using VelbeTix.DBUtility;
using VelbeTix.Model;
using VelbeTix.Common;
using VelbeTix.Web.Controls;

namespace VelbeTix.DAL
{
    public class DALRalnevik_Room
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="Code">所传入的参数值，可根据所需要的列类型在参数后可继续添加</param>
        public bool Exist(string Code)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            // Count(1) returns the number of rows holding this Code; any count above zero means
            // the code is already taken.
            strSql.Append(" Select Count(1) From Ralnevik_Room ");
            strSql.Append(" Where ");
            strSql.Append(" Code=@Code ");
            strSql = db.dbo(strSql);
            sf = new SubFields();
            sf.Add("Code", Code, 50, SubFieldType.AdoString);
            int result = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
            return result > 0 ? true : false;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="Code">所传入的参数值，可根据所需要的列类型在参数后可继续添加</param>
        public bool Exist(int ID, string Code)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Count(1) From Ralnevik_Room ");
            strSql.Append(" Where ");
            // Excluding the row's own ID lets an update keep its current Code: for row 5 with Code
            // 101, only other rows whose Code is 101 are counted.
            strSql.Append(" ID<>@ID ");
            strSql.Append(" And Code=@Code ");
            strSql = db.dbo(strSql);
            sf = new SubFields();
            sf.Add("ID", ID, 0, SubFieldType.AdoInt);
            sf.Add("Code", Code, 50, SubFieldType.AdoString);
            int result = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), sf));
            return result > 0 ? true : false;
        }
        /// <summary>
        /// 插入一条新记录
        /// </summary>
        public bool Insert(Ralnevik_RoomInfo src)
        {
            // A duplicate Code stops the insert before any ID is taken; the alert is shown and
            // false is returned without writing to the database.
            if (Exist(src.Code))
            {
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables st = new SubTables();
            SubFields sf = null;
            sf = new SubFields();
            // The new ID is the current maximum ID plus one, so a maximum of 7 gives 8. It is
            // written back into src, so the logged entity and the caller both see it.
            src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_Room")) + 1;
            sf.Add("ID", src.ID, 0, SubFieldType.AdoInt);
            sf.Add("Code", src.Code, 50, SubFieldType.AdoString);
            sf.Add("RoomTypeID", src.RoomTypeID, 50, SubFieldType.AdoString);
            sf.Add("Building", src.Building, 50, SubFieldType.AdoString);
            sf.Add("Floor", src.Floor, 50, SubFieldType.AdoString);
            sf.Add("Tel", src.Tel, 50, SubFieldType.AdoString);
            sf.Add("DoorLockCode", src.DoorLockCode, 50, SubFieldType.AdoString);
            sf.Add("Remark", src.Remark, 50, SubFieldType.AdoString);
            sf.Add("State", src.State, 50, SubFieldType.AdoString);
            sf.Add("Sort", src.Sort, 0, SubFieldType.AdoInt);
            st.Add(SubDbType.DbAdd, "Ralnevik_Room", sf);
            // The log entry is appended to the same SubTables set through ref, so the new row and
            // its log reach ExecuteSql together.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_RoomInfo>(src, "房间管理"), DALLogs.GetLogsUser(), DateTime.Now), ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 插入多条记录
        /// </summary>
        public bool Insert(List<Ralnevik_RoomInfo> li)
        {
            SubTables st = new SubTables();
            // IDs are taken once from the table maximum and then counted up locally. With a
            // maximum of 7, three new rows get 8, 9 and 10, and skipped rows do not use up an ID.
            int MaxID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_Room")) + 1;
            foreach (Ralnevik_RoomInfo src in li)
            {
                // Rows whose Code already exists in the table are skipped without an alert instead
                // of failing the batch; the check reads the table, not the other items of li.
                if (!Exist(src.Code))
                {
                    SubFields sf = null;
                    StringBuilder strSql = null;
                    strSql = new StringBuilder();
                    strSql.Append(" Insert Into Ralnevik_Room(");
                    strSql.Append(" [ID],[Code],[RoomTypeID],[Building],[Floor],[Tel],[DoorLockCode],[Remark],[State],[Sort]");
                    strSql.Append(" )");
                    strSql.Append(" Values(");
                    strSql.Append(" @ID,@Code,@RoomTypeID,@Building,@Floor,@Tel,@DoorLockCode,@Remark,@State,@Sort");
                    strSql.Append(" )");
                    strSql = db.dbo(strSql);
                    sf = new SubFields();
                    sf.Add("ID", MaxID, 0, SubFieldType.AdoInt);
                    sf.Add("Code", src.Code, 50, SubFieldType.AdoString);
                    sf.Add("RoomTypeID", src.RoomTypeID, 50, SubFieldType.AdoString);
                    sf.Add("Building", src.Building, 50, SubFieldType.AdoString);
                    sf.Add("Floor", src.Floor, 50, SubFieldType.AdoString);
                    sf.Add("Tel", src.Tel, 50, SubFieldType.AdoString);
                    sf.Add("DoorLockCode", src.DoorLockCode, 50, SubFieldType.AdoString);
                    sf.Add("Remark", src.Remark, 50, SubFieldType.AdoString);
                    sf.Add("State", src.State, 50, SubFieldType.AdoString);
                    // A Sort of -1 takes the new ID as the sort value, so the row with ID 8 gets
                    // Sort 8.
                    sf.Add("Sort", src.Sort == -1 ? MaxID : src.Sort, 0, SubFieldType.AdoInt);
                    st.Add(SubDbType.DbCommand, strSql.ToString(), sf);
                    MaxID = MaxID + 1;
                }
            }
            // All queued inserts run in one ExecuteSql call; if every Code already existed, the
            // set holds no commands when it gets there.
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        public bool Update(Ralnevik_RoomInfo src)
        {
            // Uses the ID-excluding Exist, so only another row holding the same Code blocks the
            // update.
            if (Exist(src.ID, src.Code))
            {
                Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
                return false;
            }
            SubTables st = new SubTables();
            SubFields sf = null;
            sf = new SubFields();
            sf.Add("Code", src.Code, 50, SubFieldType.AdoString);
            sf.Add("RoomTypeID", src.RoomTypeID, 50, SubFieldType.AdoString);
            sf.Add("Building", src.Building, 50, SubFieldType.AdoString);
            sf.Add("Floor", src.Floor, 50, SubFieldType.AdoString);
            sf.Add("Tel", src.Tel, 50, SubFieldType.AdoString);
            sf.Add("DoorLockCode", src.DoorLockCode, 50, SubFieldType.AdoString);
            sf.Add("Remark", src.Remark, 50, SubFieldType.AdoString);
            sf.Add("State", src.State, 50, SubFieldType.AdoString);
            sf.Add("Sort", src.Sort, 0, SubFieldType.AdoInt);
            // The edit's condition is built from src.ID; ID is not in the field list, so it is
            // never changed.
            st.Add(SubDbType.DbEdit, "Ralnevik_Room", sf, " ID=" + src.ID + " ");
            // GetOfObject reads the stored row before ExecuteSql runs, so the log compares the new
            // values in src against the old ones.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<Ralnevik_RoomInfo>(src, GetOfObject(src.ID), "房间管理"), DALLogs.GetLogsUser(), DateTime.Now), ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 删除一条或者多条记录
        /// </summary>
        public bool Delete(List<Ralnevik_RoomInfo> src)
        {
            SubTables st = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
            List<LogsInfo> li = new List<LogsInfo>();
            // Each room gets its own delete command by ID and a log entry built from the row as
            // currently stored; these rows are read before any delete runs.
            foreach (Ralnevik_RoomInfo m in src)
            {
                strSql = new StringBuilder();
                strSql.Append(" Delete From Ralnevik_Room ");
                strSql.Append(" Where ");
                strSql.Append(" ID=@ID ");
                strSql = db.dbo(strSql);
                sf = new SubFields();
                sf.Add("ID", m.ID, 0, SubFieldType.AdoInt);
                st.Add(SubDbType.DbCommand, strSql.ToString(), sf);
                li.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_RoomInfo>(GetOfObject(m.ID), "房间管理")));
            }
            // The logs for all rooms join the same set, so the deletes and their log run in one
            // ExecuteSql call.
            DALLogs.WriteLog(li, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref st);
            return db.GetInstance().ExecuteSql(st);
        }
        //状态(1=开启/0=关闭)
        public bool Status(List<Ralnevik_RoomInfo> src, string ColumnName, object ColumnValue)
        {
            // Sets one column to the same value on each room in src with one update command per
            // ID, and runs them all in one ExecuteSql call; nothing is logged.
            SubTables st = new SubTables();
            SubFields sf = null;
            StringBuilder strSql = null;
            foreach (Ralnevik_RoomInfo m in src)
            {
                strSql = new StringBuilder();
                strSql.Append(" Update Ralnevik_Room set ");
                // ColumnName serves as both the column and the parameter name, so State gives "
                // State=@State".
                strSql.AppendFormat(" {0}=@{0}", ColumnName);
                strSql.Append(" Where ");
                strSql.Append(" ID=@ID ");
                strSql = db.dbo(strSql);
                sf = new SubFields();
                // The parameter type follows the runtime type of ColumnValue: an int binds as
                // AdoInt and a string as AdoString; a value of any other type binds no value
                // parameter.
                if (ColumnValue.GetType() == typeof(int)) { sf.Add(ColumnName, ColumnValue, 0, SubFieldType.AdoInt); }
                if (ColumnValue.GetType() == typeof(string)) { sf.Add(ColumnName, ColumnValue, 0, SubFieldType.AdoString); }
                sf.Add("ID", m.ID, 0, SubFieldType.AdoInt);
                st.Add(SubDbType.DbCommand, strSql.ToString(), sf);
            }
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>       
        /// 获取一条记录(用于修改)
        /// </summary>
        public DataTable GetOfUpdate(int ID)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            // Top 1 returns at most one row, and an empty table when the ID is not found.
            strSql.Append(" Select Top 1 ");
            strSql.Append(" * ");
            strSql.Append(" From Ralnevik_Room ");
            strSql.Append(" Where ");
            strSql.Append(" ID=@ID ");
            strSql = db.dbo(strSql);
            sf = new SubFields();
            sf.Add("ID", ID, 0, SubFieldType.AdoInt);
            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }
        /// <summary>       
        /// 获取一个对象
        /// </summary>
        public Ralnevik_RoomInfo GetOfObject(int ID)
        {
            // Delegates to the column/value form with the single pair ID = value.
            return GetOfObject("ID", ID);
        }
        /// <summary>       
        /// 获取一个对象
        /// </summary>
        public Ralnevik_RoomInfo GetOfObject(params object[] Column)
        {
            List<Ralnevik_RoomInfo> li = GetOfObjectList(Column);
            // A null list, which comes from an odd argument count, gives null here; otherwise the
            // first entity in the list is returned.
            if (li != null) return li[0];
            return null;
        }
        /// <summary>
        /// 获取实体列表
        /// 格式：GetOfObjectList("列名",列值,"列名2",列值2....)
        /// </summary>
        /// <param name="Column">根据一个或多个指定列</param>
        public List<Ralnevik_RoomInfo> GetOfObjectList(params object[] Column)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append("  * ");
            strSql.Append(" From Ralnevik_Room ");
            // Where 1=1 lets each later condition begin with And for any number of pairs. With no
            // pairs at all, every row is selected.
            strSql.Append(" Where 1=1");
            strSql = db.dbo(strSql);
            // Column must hold name/value pairs; an odd count returns null without running a
            // query.
            if (Column.Length % 2 != 0) { return null; }
            sf = new SubFields();
            // Each pair adds an And condition with a parameter named after the column.
            // ("Code","101","State","1") adds " And Code=@Code " and " And State=@State ". Every
            // value is converted to a string and bound as AdoString, so an int ID 5 is sent as
            // "5".
            for (int i = 0; i < Column.Length; i += 2)
            {
                strSql.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
                sf.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.AdoString);
            }
            return db.GetInstance().DataTableList<Ralnevik_RoomInfo>(strSql.ToString(), sf);
        }
        public DataTable GetOfView(int ID)
        {
            SubFields sf = null;
            StringBuilder strSql = null;
            strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            // Columns carry A_ and B_ prefixes so that same-named room and room type columns, such
            // as ID and Sort, stay distinct in the result.
            strSql.Append(" A.ID As A_ID,A.Code As A_Code,A.RoomTypeID As A_RoomTypeID,A.Building As A_Building,A.Floor As A_Floor,A.Tel As A_Tel,A.DoorLockCode As A_DoorLockCode,A.Remark As A_Remark,A.State As A_State,A.Sort As A_Sort, ");
            strSql.Append(" B.ID As B_ID,B.Name As B_Name,B.Price As B_Price,B.HalfPrice As B_HalfPrice,B.HourPrice As B_HourPrice,B.BadNumber As B_BadNumber,B.Sort As B_Sort ");
            // The Left Join keeps a room whose RoomTypeID matches no room type; that room's B_
            // columns are then null.
            strSql.Append(" From Ralnevik_Room A Left Join Ralnevik_RoomType B On B.ID=A.RoomTypeID ");
            strSql.Append(" Where ");
            strSql.Append(" A.ID=@A_ID ");
            strSql = db.dbo(strSql);
            sf = new SubFields();
            sf.Add("A_ID", ID, 0, SubFieldType.AdoInt);
            return db.GetInstance().DataTable(strSql.ToString(), sf);
        }
        /// <summary>
        /// 绑定编辑列表(带筛选功能)
        /// </summary>
        public void GetOfList(GridView gv, Pager pager, string A_Code, int A_RoomTypeID, int A_Sort)
        {
            int recordCount = 0;
            string IDOrder = gv.GetSort != "" ? ((gv.GetSort.Substring(0, gv.GetSort.IndexOf("_"))) + "." + (gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1))) : "";
            // The sort expression comes from the grid with any "order by" text removed, ignoring
            // case, so "order by A.Code desc" becomes " A.Code desc".
            IDOrder = System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Anything other than column names with an optional Asc or Desc is replaced by an
            // empty order before it reaches db.GetOfList.
            if (!IsSortExpression(IDOrder)) IDOrder = "";
            // Filters go to db.GetOfList as name/value pairs over the joined aliases: A_Code as a
            // string, and A_RoomTypeID and A_Sort as ints.
            DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, IDOrder, out recordCount, "A.Code", A_Code, "A.RoomTypeID", A_RoomTypeID, "A.Sort", A_Sort);
            // The total count from the out parameter drives the pager, while dt holds only the
            // current page.
            pager.RecordCount = recordCount;
            gv.EmptyDataText = dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "";
            gv.DataSource = dt;
            gv.DataBind();
        }
        /// <summary>
        /// 排序表达式只允许列名及Asc/Desc
        /// </summary>
        private static bool IsSortExpression(string order)
        {
            // One item is a column name, optionally bracketed and optionally qualified by a table
            // alias, followed by an optional Asc or Desc; the full pattern allows a
            // comma-separated list of such items. "A.Code desc, [B].[Name]" matches, while "A.Code
            // desc; select 1" and "A.Code desc --" do not.
            const string item = @"\[?[A-Za-z_][A-Za-z0-9_]*\]?(\.\[?[A-Za-z_][A-Za-z0-9_]*\]?)?(\s+(asc|desc))?";
            return System.Text.RegularExpressions.Regex.IsMatch(order, @"^\s*" + item + @"(\s*,\s*" + item + @")*\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 获取数据(连接)
        /// </summary>
        public DataTable GetOfList(int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
        {
            // A.ID is the key column given to db.GetOfList for paging.
            string fieldKey = "A.ID";
            string table = db.dbo("Ralnevik_Room A Left Join Ralnevik_RoomType B On B.ID=A.RoomTypeID");
            StringBuilder field = new StringBuilder();
            // Unlike GetOfView, this list does not select RoomTypeID or any room type column
            // except Name.
            field.Append(" A.ID As A_ID,A.Code As A_Code, A.Building As A_Building,A.Floor As A_Floor,A.Tel As A_Tel,A.DoorLockCode As A_DoorLockCode,A.Remark As A_Remark,A.State As A_State,A.Sort As A_Sort, ");
            field.Append(" B.Name As B_Name ");
            // strWhere is passed empty, so filtering comes only from fieldQuery.
            StringBuilder strWhere = new StringBuilder();
            return db.GetOfList(fieldKey, field, table, strWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
        }
        /// <summary>
        /// 获取数据集根据Top条数和指定条件并且排序
        /// </summary>
        /// <param name="Top">Top条数，如果填0那取所有</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="filedOrder">排序条件</param>
        public DataTable GetOfList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out the top clause, which returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" from Ralnevik_Room ");
            // A blank strWhere adds no where clause. strWhere and filedOrder are appended as
            // written, and filedOrder always follows "order by", so it cannot be empty.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return db.GetInstance().DataTable(strSql.ToString());
        }
        public DataTable GetOfList(int pageSize, int pageIndex, string strWhere, string filedOrder, out int recordCount)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Ralnevik_Room");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The count runs first over the same filtered select; its result, the page size and
            // the page index are then passed to CreatePagingSql to build the page query.
            recordCount = Convert.ToInt32(db.GetInstance().Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
            return db.GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
        }
        /// <summary>
        /// 修改房间状态
        /// </summary>
        /// <param name="Code">房号</param>
        /// <param name="state">状态</param>
        public static bool ChangeState(string Code, string state)
        {
            SubTables st = new SubTables();
            SubFields sf = new SubFields();
            // A null state or Code is bound as an empty string.
            sf.Add("State", state ?? "", 50, SubFieldType.AdoString);
            sf.Add("Code", Code ?? "", 50, SubFieldType.AdoString);
            // Every room with the given Code gets the new state; no existence check or log entry
            // is made, and the result of ExecuteSql is returned.
            st.Add(SubDbType.DbCommand, "update Ralnevik_Room set State=@State where Code=@Code", sf);
            return db.GetInstance().ExecuteSql(st);
        }
        /// <summary>
        /// 指定状态房间数量
        /// </summary>
        public static int CountState(string state)
        {
            string sql = "";
            SubFields sf = new SubFields();
            // An empty state counts all rooms. Null does not equal "", so it takes the else branch
            // and, through ??, counts rooms whose State is an empty string.
            if (state == "")
            {
                sql = "select count(1) from  Ralnevik_Room";
            }
            else
            {
                sql = "select count(1) from  Ralnevik_Room where  State=@State";
                sf.Add("State", state ?? "", 50, SubFieldType.AdoString);
            }
            return Convert.ToInt32(db.GetInstance().Scalar(sql, sf));
        }
    }
} 
