/*
 * Reads and writes rows of Ralnevik_RoomOrder and, when a room is booked, the state of the
 * matching Ralnevik_Room row. Each write method puts its statements and a CompareValue log entry
 * into one SubTables batch. It then hands the batch to db.GetInstance().ExecuteSql. With the Db
 * implementation, that runs the whole batch in one transaction and either returns true or rethrows
 * after rolling back. Reads go through GetOfObjectList, the paged db.GetOfList or plain SQL text,
 * and several of them pass their text through db.dbo first. RoomState_AutoOrder is the only static
 * member and tidies expired bookings.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using VelbeTix.Web.Controls;
using VelbeTix.Model;
using VelbeTix.DBUtility;
using VelbeTix.Utils;
using VelbeTix.Common;
namespace VelbeTix.DAL
{
	/// <summary>
	/// Ralnevik_RoomOrder数据层
	/// </summary>
	public class DALRalnevik_RoomOrder
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Insert(Ralnevik_RoomOrderInfo src)
		{
			SubTables myST = new SubTables();
			Insert(src, ref myST);
			// WriteLog gets the same batch by ref, so whatever it adds commits or rolls back
			// together with the order row.
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_RoomOrderInfo>(src,"预订管理"), DALLogs.GetLogsUser(), DateTime.Now), ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 房态预订:增加一条数据,空房转为预订房
		/// </summary>
		public bool Insert2(Ralnevik_RoomOrderInfo src)
		{
			SubTables myST = new SubTables();
			Insert(src, ref myST);
			SubFields roomPar = new SubFields();
			roomPar.Add("Code",src.RoomCode,0,SubFieldType.varchar);
			// Only a room that is currently 空房 is switched; a room in any other state keeps it,
			// while the order row is still inserted.
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='预订房' where Code=@Code And State='空房'", roomPar, "");
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_RoomOrderInfo>(src,"预订管理"), DALLogs.GetLogsUser(), DateTime.Now), ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}

		private void Insert(Ralnevik_RoomOrderInfo src, ref SubTables myST)
		{
			SubFields strSqlPar = new SubFields();
			// The new ID is the current maximum plus one, read now rather than inside the batch.
			// An empty table gives 0, so the first ID is 1, and src.ID carries the new key back to
			// the caller.
			src.ID=db.GetInstance().GetMaxID("ID",db.dbo("Ralnevik_RoomOrder"))+1;
			strSqlPar.Add("ID",src.ID,0,SubFieldType.Int);
			strSqlPar.Add("RoomCode",src.RoomCode,50,SubFieldType.varchar);
			strSqlPar.Add("RoomType",src.RoomType,50,SubFieldType.varchar);
			strSqlPar.Add("Name",src.Name,50,SubFieldType.varchar);
			strSqlPar.Add("Tel",src.Tel,50,SubFieldType.varchar);
			strSqlPar.Add("InTime",src.InTime,8,SubFieldType.DateTime);
			strSqlPar.Add("LeaveTime",src.LeaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("SaveTime",src.SaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("State",src.State,50,SubFieldType.varchar);
			strSqlPar.Add("UserName",src.UserName,50,SubFieldType.varchar);
			strSqlPar.Add("AddDate",src.AddDate,8,SubFieldType.DateTime);
			myST.Add(SubDbType.Insert, @"Ralnevik_RoomOrder",strSqlPar, "");
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ralnevik_RoomOrderInfo src)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("RoomCode",src.RoomCode,50,SubFieldType.varchar);
			strSqlPar.Add("RoomType",src.RoomType,50,SubFieldType.varchar);
			strSqlPar.Add("Name",src.Name,50,SubFieldType.varchar);
			strSqlPar.Add("Tel",src.Tel,50,SubFieldType.varchar);
			strSqlPar.Add("InTime",src.InTime,8,SubFieldType.DateTime);
			strSqlPar.Add("LeaveTime",src.LeaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("SaveTime",src.SaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("State",src.State,50,SubFieldType.varchar);
			strSqlPar.Add("UserName",src.UserName,50,SubFieldType.varchar);
			strSqlPar.Add("AddDate",src.AddDate,8,SubFieldType.DateTime);
			// For src.ID 5 this becomes "update Ralnevik_RoomOrder set RoomCode=@RoomCode,...
			// where  ID=5 ". Every column is written, so values left unset on src replace the
			// stored ones.
			myST.Add(SubDbType.Update, @"Ralnevik_RoomOrder",strSqlPar, " ID=" +src.ID+" ");
			// GetOfObject runs while the batch is still being built, so it returns the stored row
			// from before the update for the comparison.
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<Ralnevik_RoomOrderInfo>(src,GetOfObject(src.ID),"预订管理"), DALLogs.GetLogsUser(), DateTime.Now), ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(List<Ralnevik_RoomOrderInfo> src)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			List<LogsInfo> lsLogs=new List<LogsInfo>();
			foreach(Ralnevik_RoomOrderInfo li in src)
			{
				strSql = new StringBuilder();
				strSql.Append(" Delete From Ralnevik_RoomOrder ");
				strSql.Append(" Where ");
				strSql.Append(" ID=@ID ");
				strSql = db.dbo(strSql);
				strSqlPar = new SubFields();
				strSqlPar.Add("ID",li.ID,0,SubFieldType.Int);
				myST.Add(SubDbType.NonQuery, strSql.ToString(), strSqlPar, "");
				// Each row is re-read before ExecuteSql runs the deletes, so the log holds the
				// values being removed; the entries are written once after the loop.
				lsLogs.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_RoomOrderInfo>(GetOfObject(li.ID),"预订管理")));
			}
			DALLogs.WriteLog(lsLogs, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 换状态
		/// </summary>
		public bool Status(List<Ralnevik_RoomOrderInfo> src, string ColumnName, object ColumnValue)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			foreach(Ralnevik_RoomOrderInfo li in src)
			{
				strSql = new StringBuilder();
				strSql.Append(" Update Ralnevik_RoomOrder set ");
				// ColumnName goes into the SQL text and also names the parameter: "State" gives "
				// Update Ralnevik_RoomOrder set  State=@State Where  ID=@ID ".
				strSql.AppendFormat(" {0}=@{0}", ColumnName);
				strSql.Append(" Where ");
				strSql.Append(" ID=@ID ");
				strSql = db.dbo(strSql);
				strSqlPar = new SubFields();
				// Only int and string values are bound, and ColumnValue must not be null because
				// GetType is called on it. Status adds no log entry.
				if (ColumnValue.GetType() == typeof(int))
				{
					strSqlPar.Add(ColumnName, ColumnValue, 0, SubFieldType.Int);
				}
				if (ColumnValue.GetType() == typeof(string))
				{
					strSqlPar.Add(ColumnName, ColumnValue, 0, SubFieldType.varchar);
				}
				strSqlPar.Add("ID",li.ID,0,SubFieldType.Int);
				myST.Add(SubDbType.NonQuery, strSql.ToString(), strSqlPar, "");
			}
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ralnevik_RoomOrderInfo GetOfObject(int ID)
		{
			return GetOfObject(new object[]{"ID",ID});
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ralnevik_RoomOrderInfo GetOfObject(params object[] Column)
		{
			List<Ralnevik_RoomOrderInfo> LstData = GetOfObjectList(Column);
			// Only the first match is returned. No match, or an odd argument count, gives null.
			if(LstData!=null)return LstData[0];
			return null;
		}

		/// <summary>
		/// 得到一个对象实体集合
		/// </summary>
		public List<Ralnevik_RoomOrderInfo> GetOfObjectList(params object[] Column)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select ");
			strSql.Append("  * ");
			strSql.Append(" From Ralnevik_RoomOrder ");
			strSql.Append(" Where 1=1");
			strSql = db.dbo(strSql);
			// Arguments are read as name/value pairs, so an odd count returns null. An empty array
			// adds no condition.
			if (Column.Length % 2 != 0)
			{
				return null;
			}
			else
			{
				strSqlPar = new SubFields();
				for (int i = 0; i < Column.Length; i = i + 2)
				{
					strSql.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
					// Every value is bound as varchar text, so GetOfObject(5) binds "5" to @ID.
					strSqlPar.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.varchar);
				}
				return db.GetInstance().DataTableList<Ralnevik_RoomOrderInfo>(strSql.ToString(), strSqlPar);
			}
		}

		/// <summary>
		/// 得到一个查看数据
		/// </summary>
		public DataTable GetOfView(int ID)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
			strSql.Append(" A.ID As A_ID,A.RoomCode As A_RoomCode,A.RoomType As A_RoomType,A.Name As A_Name,A.Tel As A_Tel,A.InTime As A_InTime,A.LeaveTime As A_LeaveTime,A.SaveTime As A_SaveTime,A.State As A_State,A.UserName As A_UserName,A.AddDate As A_AddDate ");
			strSql.Append(" From Ralnevik_RoomOrder A ");
			strSql.Append(" Where ");
			strSql.Append(" A.ID=@A_ID ");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("A_ID",ID,0,SubFieldType.Int);
			return db.GetInstance().DataTable(strSql.ToString(), strSqlPar);
		}

		/// <summary>
		/// 绑定列表
		/// </summary>
		public void GetOfList(GridView gv, Pager pager, string A_RoomCode, string A_Name, string A_Tel, DateTime A_InTime_T1, DateTime A_InTime_T2, string A_State, DateTime A_AddDate_T1, DateTime A_AddDate_T2)
		{
			int recordCount = 0;
			// The grid's sort text may begin with "order by". The keyword is removed because
			// CreatePagingSql writes its own inside ROW_NUMBER() OVER.
			string strOrder = System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			// BuildQuery skips empty strings, and it turns each DateTime pair into an inclusive
			// day range only when neither end is DateTime.MinValue.
			DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, strOrder, out recordCount, new object[]{"A.RoomCode",A_RoomCode,"A.Name",A_Name,"A.Tel",A_Tel,"A.InTime",new DateTime[]{A_InTime_T1,A_InTime_T2},"A.State",A_State,"A.AddDate",new DateTime[]{A_AddDate_T1,A_AddDate_T2}});
			pager.RecordCount = recordCount;
			gv.EmptyDataText=(dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "");
			gv.DataSource = dt;
			gv.DataBind();
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataTable GetOfList(int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
		{
			// With an empty filedOrder the sort is "A_ID Desc". Ordering happens outside the
			// aliased select, so any filedOrder must also use aliases such as A_InTime.
			string fieldKey = "A.ID";
			string table = db.dbo("Ralnevik_RoomOrder A");
			StringBuilder tableField = new StringBuilder();
			tableField.Append(" A.ID As A_ID,A.RoomCode As A_RoomCode,A.RoomType As A_RoomType,A.Name As A_Name,A.Tel As A_Tel,A.InTime As A_InTime,A.LeaveTime As A_LeaveTime,A.SaveTime As A_SaveTime,A.State As A_State,A.UserName As A_UserName,A.AddDate As A_AddDate ");
			StringBuilder conditionWhere = new StringBuilder();
			return db.GetOfList(fieldKey,tableField, table, conditionWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetOfList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" from Ralnevik_RoomOrder ");
			// strWhere must not be null; blank text leaves out the where clause. A Top of 0 or
			// less returns every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// "order by" is always appended, so filedOrder must not be empty.
			strSql.Append(" order by " + filedOrder);
			return db.GetInstance().DataTable(strSql.ToString());
		}

		/// <summary>
		/// 自动订单:过了保留时间的预订转为已过期,没有预订中订单的预订房转回空房
		/// </summary>
		public static void RoomState_AutoOrder()
		{
			SubTables myST = new SubTables();
			// Both statements run in one transaction and in this order. Overdue bookings are
			// marked 已过期 first, so the second statement already frees their rooms in the same run.
			myST.Add(SubDbType.NonQuery, "update Ralnevik_RoomOrder set State='已过期' where State='预订中' And SaveTime<getdate()", new SubFields(), "");
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='空房' where State='预订房' And Code not in (select RoomCode from Ralnevik_RoomOrder where State='预订中')", new SubFields(), "");
			db.GetInstance().ExecuteSql(myST);
		}
	}
}
