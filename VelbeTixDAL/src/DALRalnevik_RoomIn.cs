/*
 * Reads and writes Ralnevik_RoomIn stay records and keeps the related room, order and log rows in
 * step with them. Each write method queues its commands into one SubTables batch and submits the
 * batch with a single ExecuteSql call at the end, so anything read while building the batch, such
 * as log snapshots, reflects the table as it was before the change. Check-in inserts a stay and
 * marks its room '占用房', while Update2 settles stays and marks their rooms '打扫房'. RoomMerge and
 * RoomSplit regroup in-stay rows under shared account numbers, with PID 3 on the main room, which
 * GetMainRoomCode later looks up. The static methods report per-room flags and daily or monthly
 * totals of settled ('结帐') stays.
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
	/// Ralnevik_RoomIn数据层
	/// </summary>
	public class DALRalnevik_RoomIn
	{
		/// <summary>
		/// 是否已存在该记录
		/// </summary>
		/// <returns>存在：true 不存在：false</returns>
		public bool Exist(string AccountNumber)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Count(1) From Ralnevik_RoomIn ");
			strSql.Append(" Where ");
			strSql.Append(" AccountNumber=@AccountNumber ");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("AccountNumber",AccountNumber,50,SubFieldType.varchar);
			// Count(1) is never null, so the conversion yields 0 when no row has this account
			// number.
			int Total = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), strSqlPar));
			if(Total > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 是否已存在该记录
		/// </summary>
		/// <returns>存在：true 不存在：false</returns>
		public bool Exist(int ID,string AccountNumber)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Count(1) From Ralnevik_RoomIn ");
			strSql.Append(" Where ");
			// The ID<>@ID test leaves out the row being edited, so a record that keeps its own
			// account number is not reported as a duplicate of itself.
			strSql.AppendFormat(" {0}<>@{0} ","ID");
			strSql.Append(" And ");
			strSql.AppendFormat(" {0}=@{0} ","AccountNumber");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("ID",ID,0,SubFieldType.Int);
			strSqlPar.Add("AccountNumber",AccountNumber,50,SubFieldType.varchar);
			int Total = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), strSqlPar));
			if(Total > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 是否已存在该记录
		/// </summary>
		/// <returns>存在：true 不存在：false</returns>
		public bool IsExist(int ID,string AccountNumber)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Count(1) From Ralnevik_RoomIn ");
			strSql.Append(" Where ");
			// Unlike the overload above, this one needs an exact match on both ID and account
			// number; Update2 uses it to skip list entries that no longer match a stored row.
			strSql.AppendFormat(" {0}=@{0} ","ID");
			strSql.Append(" And ");
			strSql.AppendFormat(" {0}=@{0} ","AccountNumber");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("ID",ID,0,SubFieldType.Int);
			strSqlPar.Add("AccountNumber",AccountNumber,50,SubFieldType.varchar);
			int Total = Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), strSqlPar));
			if(Total > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Insert(Ralnevik_RoomInInfo src,int OrderID)
		{
			// A second stay with the same account number is refused: the user gets an alert and
			// nothing is queued or written.
			if(Exist(src.AccountNumber))
			{
				VelbeTix.Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
				return false;
			}
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			strSqlPar = new SubFields();
			// The new ID is the current maximum plus one, read when Insert runs, before the batch
			// is executed; on an empty table this relies on GetMaxID's own result for no rows.
			src.ID=db.GetInstance().GetMaxID("ID",db.dbo("Ralnevik_RoomIn"))+1;
			strSqlPar.Add("ID",src.ID,0,SubFieldType.Int);
			// New stays always start with PID 1; RoomMerge later raises this to 2 or 3 and
			// RoomSplit sets it back to 1.
			strSqlPar.Add("PID",1,0,SubFieldType.Int);
			strSqlPar.Add("AccountNumber",src.AccountNumber,50,SubFieldType.varchar);
			strSqlPar.Add("RoomCode",src.RoomCode,50,SubFieldType.varchar);
			strSqlPar.Add("RoomType",src.RoomType,50,SubFieldType.varchar);
			strSqlPar.Add("RoomPrice",src.RoomPrice,0,SubFieldType.Float);
			strSqlPar.Add("InDay",src.InDay,0,SubFieldType.Float);
			strSqlPar.Add("InTime",src.InTime,8,SubFieldType.DateTime);
			strSqlPar.Add("LeaveTime",src.LeaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("Deposit",src.Deposit,0,SubFieldType.Float);
			strSqlPar.Add("IsHour",src.IsHour,1,SubFieldType.Bit);
			strSqlPar.Add("DiscountPercentage",src.DiscountPercentage,0,SubFieldType.Float);
			strSqlPar.Add("Number",src.Number,0,SubFieldType.Float);
			strSqlPar.Add("Price",src.Price,0,SubFieldType.Float);
			strSqlPar.Add("InNumber",src.InNumber,0,SubFieldType.Int);
			strSqlPar.Add("PayType",src.PayType,50,SubFieldType.varchar);
			strSqlPar.Add("IsDayPrompt",src.IsDayPrompt,1,SubFieldType.Bit);
			strSqlPar.Add("IsSecret",src.IsSecret,1,SubFieldType.Bit);
			strSqlPar.Add("IsPrint",src.IsPrint,1,SubFieldType.Bit);
			strSqlPar.Add("GuestType",src.GuestType,50,SubFieldType.varchar);
			strSqlPar.Add("GuestName",src.GuestName,50,SubFieldType.varchar);
			strSqlPar.Add("GuestSex",src.GuestSex,50,SubFieldType.varchar);
			strSqlPar.Add("IDCardType",src.IDCardType,50,SubFieldType.varchar);
			strSqlPar.Add("IDCardNo",src.IDCardNo,50,SubFieldType.varchar);
			strSqlPar.Add("Tel",src.Tel,50,SubFieldType.varchar);
			strSqlPar.Add("GuestFrom",src.GuestFrom,50,SubFieldType.varchar);
			strSqlPar.Add("GuestCompany",src.GuestCompany,50,SubFieldType.varchar);
			strSqlPar.Add("Address",src.Address,200,SubFieldType.varchar);
			strSqlPar.Add("Remark",src.Remark,200,SubFieldType.varchar);
			strSqlPar.Add("Other",src.Other,200,SubFieldType.varchar);
			strSqlPar.Add("IsCard",src.IsCard,1,SubFieldType.Bit);
			strSqlPar.Add("IsFree",src.IsFree,1,SubFieldType.Bit);
			strSqlPar.Add("IsBack",src.IsBack,1,SubFieldType.Bit);
			strSqlPar.Add("IsRefund",src.IsRefund,1,SubFieldType.Bit);
			strSqlPar.Add("IsInvoice",src.IsInvoice,1,SubFieldType.Bit);
			strSqlPar.Add("ReceivableAmount",src.ReceivableAmount,0,SubFieldType.Float);
			strSqlPar.Add("ActualAmount",src.ActualAmount,0,SubFieldType.Float);
			strSqlPar.Add("PayAmount",src.PayAmount,0,SubFieldType.Float);
			strSqlPar.Add("State",src.State,50,SubFieldType.varchar);
			strSqlPar.Add("UserName",src.UserName,50,SubFieldType.varchar);
			strSqlPar.Add("AddDate",src.AddDate,8,SubFieldType.DateTime);
			// The insert and the updates after it go into the same batch, so the stay row, the
			// room state and the optional order state are all submitted together in the final
			// ExecuteSql call.
			myST.Add(SubDbType.Insert, @"Ralnevik_RoomIn",strSqlPar, "");
			SubFields roomPar = new SubFields();
			roomPar.Add("Code",src.RoomCode,0,SubFieldType.varchar);
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='占用房' where Code=@Code", roomPar, "");
			// An OrderID of 0 means the check-in has no prior booking; any other value marks that
			// Ralnevik_RoomOrder row '已入住' and records the operator on it.
			if(OrderID!=0)
			{
				SubFields orderPar = new SubFields();
				orderPar.Add("UserName",src.UserName,0,SubFieldType.varchar);
				orderPar.Add("ID",OrderID,0,SubFieldType.Int);
				myST.Add(SubDbType.NonQuery, "update Ralnevik_RoomOrder set State='已入住',UserName=@UserName where ID=@ID", orderPar, "");
			}
			
			// Adds the deposit to the batch through DALRalnevik_ChangeUser.Open, passing
			// src.Deposit twice among its arguments.
			DALRalnevik_ChangeUser.Open(ref myST, 1, 0, src.Deposit, 0, src.Deposit, 0, 0);
			
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue<Ralnevik_RoomInInfo>(src,"住宿管理"), DALLogs.GetLogsUser(), DateTime.Now), ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Ralnevik_RoomInInfo src)
		{
			// Refused only when another row, not this ID, already holds the same account number.
			if(Exist(src.ID,src.AccountNumber))
			{
				VelbeTix.Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
				return false;
			}
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			strSqlPar = new SubFields();
			strSqlPar.Add("AccountNumber",src.AccountNumber,50,SubFieldType.varchar);
			strSqlPar.Add("RoomCode",src.RoomCode,50,SubFieldType.varchar);
			strSqlPar.Add("RoomType",src.RoomType,50,SubFieldType.varchar);
			strSqlPar.Add("RoomPrice",src.RoomPrice,0,SubFieldType.Float);
			strSqlPar.Add("InDay",src.InDay,0,SubFieldType.Float);
			strSqlPar.Add("InTime",src.InTime,8,SubFieldType.DateTime);
			strSqlPar.Add("LeaveTime",src.LeaveTime,8,SubFieldType.DateTime);
			strSqlPar.Add("Deposit",src.Deposit,0,SubFieldType.Float);
			strSqlPar.Add("IsHour",src.IsHour,1,SubFieldType.Bit);
			strSqlPar.Add("DiscountPercentage",src.DiscountPercentage,0,SubFieldType.Float);
			strSqlPar.Add("Number",src.Number,0,SubFieldType.Float);
			strSqlPar.Add("Price",src.Price,0,SubFieldType.Float);
			strSqlPar.Add("InNumber",src.InNumber,0,SubFieldType.Int);
			strSqlPar.Add("PayType",src.PayType,50,SubFieldType.varchar);
			strSqlPar.Add("IsDayPrompt",src.IsDayPrompt,1,SubFieldType.Bit);
			strSqlPar.Add("IsSecret",src.IsSecret,1,SubFieldType.Bit);
			strSqlPar.Add("IsPrint",src.IsPrint,1,SubFieldType.Bit);
			strSqlPar.Add("GuestType",src.GuestType,50,SubFieldType.varchar);
			strSqlPar.Add("GuestName",src.GuestName,50,SubFieldType.varchar);
			strSqlPar.Add("GuestSex",src.GuestSex,50,SubFieldType.varchar);
			strSqlPar.Add("IDCardType",src.IDCardType,50,SubFieldType.varchar);
			strSqlPar.Add("IDCardNo",src.IDCardNo,50,SubFieldType.varchar);
			strSqlPar.Add("Tel",src.Tel,50,SubFieldType.varchar);
			strSqlPar.Add("GuestFrom",src.GuestFrom,50,SubFieldType.varchar);
			strSqlPar.Add("GuestCompany",src.GuestCompany,50,SubFieldType.varchar);
			strSqlPar.Add("Address",src.Address,200,SubFieldType.varchar);
			strSqlPar.Add("Remark",src.Remark,200,SubFieldType.varchar);
			strSqlPar.Add("Other",src.Other,200,SubFieldType.varchar);
			strSqlPar.Add("IsCard",src.IsCard,1,SubFieldType.Bit);
			strSqlPar.Add("IsFree",src.IsFree,1,SubFieldType.Bit);
			strSqlPar.Add("IsBack",src.IsBack,1,SubFieldType.Bit);
			strSqlPar.Add("IsRefund",src.IsRefund,1,SubFieldType.Bit);
			strSqlPar.Add("IsInvoice",src.IsInvoice,1,SubFieldType.Bit);
			strSqlPar.Add("ReceivableAmount",src.ReceivableAmount,0,SubFieldType.Float);
			strSqlPar.Add("ActualAmount",src.ActualAmount,0,SubFieldType.Float);
			strSqlPar.Add("PayAmount",src.PayAmount,0,SubFieldType.Float);
			strSqlPar.Add("State",src.State,50,SubFieldType.varchar);
			strSqlPar.Add("UserName",src.UserName,50,SubFieldType.varchar);
			strSqlPar.Add("AddDate",src.AddDate,8,SubFieldType.DateTime);
			// The WHERE text is built from the integer ID, so only the row with that ID is
			// updated; ID itself and PID are not in the column list and keep their stored values.
			myST.Add(SubDbType.Update, @"Ralnevik_RoomIn",strSqlPar, " ID=" +src.ID+" ");
			
			// GetOfObject(src.ID) runs while the batch is still being built, so the log compares
			// the incoming values with the row as stored before this update.
			DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue<Ralnevik_RoomInInfo>(src,GetOfObject(src.ID),"住宿管理"), DALLogs.GetLogsUser(), DateTime.Now), ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 更新一组表数据
		/// </summary>
		public bool Update2(List<Ralnevik_RoomInInfo> li)
		{
			SubTables myST = new SubTables();
			int i=0;
			foreach(Ralnevik_RoomInInfo src in li)
			{
				// Skipped entries jump past i++, so i counts only entries that were actually
				// queued.
				if (!IsExist(src.ID, src.AccountNumber)) continue;
				SubFields strSqlPar = null;
				strSqlPar = new SubFields();
				strSqlPar.Add("InDay",src.InDay,0,SubFieldType.Float);
				strSqlPar.Add("LeaveTime",src.LeaveTime,8,SubFieldType.DateTime);
				strSqlPar.Add("IsHour",src.IsHour,1,SubFieldType.Bit);
				strSqlPar.Add("Number",src.Number,0,SubFieldType.Float);
				strSqlPar.Add("Price",src.Price,0,SubFieldType.Float);
				strSqlPar.Add("IsCard",src.IsCard,1,SubFieldType.Bit);
				strSqlPar.Add("IsFree",src.IsFree,1,SubFieldType.Bit);
				strSqlPar.Add("IsBack",src.IsBack,1,SubFieldType.Bit);
				strSqlPar.Add("IsRefund",src.IsRefund,1,SubFieldType.Bit);
				strSqlPar.Add("IsInvoice",src.IsInvoice,1,SubFieldType.Bit);
				strSqlPar.Add("ReceivableAmount",src.ReceivableAmount,0,SubFieldType.Float);
				strSqlPar.Add("ActualAmount",src.ActualAmount,0,SubFieldType.Float);
				strSqlPar.Add("PayAmount",src.PayAmount,0,SubFieldType.Float);
				strSqlPar.Add("State",src.State,50,SubFieldType.varchar);
				strSqlPar.Add("UserName",src.UserName,50,SubFieldType.varchar);
				// Only these checkout-related columns are written; guest details, deposit and room
				// price keep their stored values.
				strSqlPar.Add("Remark",src.Remark,0,SubFieldType.varchar);
				strSqlPar.Add("AddDate",src.AddDate,8,SubFieldType.DateTime);
				myST.Add(SubDbType.Update, @"Ralnevik_RoomIn",strSqlPar, " ID=" +src.ID+" ");
				SubFields roomPar = new SubFields();
				roomPar.Add("Code",src.RoomCode,0,SubFieldType.varchar);
				myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='打扫房' where Code=@Code", roomPar, "");
				// The settlement call is queued only for the first entry that passes the IsExist
				// check, using that entry's amounts.
				if(i==0)
				{
					if(src.ReceivableAmount>src.Deposit)
					{
						// Example: Deposit 200, PayAmount 0, ReceivableAmount 300 gives SumAmount
						// 200+0-300 = -100 and PayAmount 300-(0+200) = 100.
						float SumAmount=src.Deposit + src.PayAmount - src.ReceivableAmount;
						float PayAmount=src.ReceivableAmount-(src.PayAmount+src.Deposit);
						DALRalnevik_ChangeUser.Open(ref myST, 0, 1, 0, SumAmount, PayAmount, src.PayAmount, src.ReceivableAmount);
					}
					// Example: Deposit 500, PayAmount 0, ReceivableAmount 300 gives SumAmount
					// 500+0-300 = 200 and BackAmount 300-(0+500) = -200, so the amount handed back
					// appears as a negative number.
					if(src.ReceivableAmount<=src.Deposit)
					{
						float SumAmount=src.Deposit + src.PayAmount - src.ReceivableAmount;
						float BackAmount=src.ReceivableAmount-(src.PayAmount+src.Deposit);
						DALRalnevik_ChangeUser.Open(ref myST, 0, 1, 0, SumAmount, BackAmount, src.PayAmount, src.ReceivableAmount);
					}
				}
				i++;
			}
			return db.GetInstance().ExecuteSql(myST);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(List<Ralnevik_RoomInInfo> src)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			List<LogsInfo> lsLogs=new List<LogsInfo>();
			foreach(Ralnevik_RoomInInfo li in src)
			{
				strSql = new StringBuilder();
				strSql.Append(" Delete From Ralnevik_RoomIn ");
				strSql.Append(" Where ");
				strSql.Append(" ID=@ID ");
				strSql = db.dbo(strSql);
				strSqlPar = new SubFields();
				strSqlPar.Add("ID",li.ID,0,SubFieldType.Int);
				myST.Add(SubDbType.NonQuery, strSql.ToString(), strSqlPar, "");
				// The log snapshot is read before ExecuteSql runs the queued deletes, so it still
				// captures each row's contents.
				lsLogs.Add(new LogsInfo(CompareValue.GetCompareValue<Ralnevik_RoomInInfo>(GetOfObject(li.ID),"住宿管理")));
			}
			// All delete log entries are written in one call and added to the same batch as the
			// deletes.
			DALLogs.WriteLog(lsLogs, (int)LogsMode.Delete, DALLogs.GetLogsUser(), DateTime.Now, ref myST);
			return db.GetInstance().ExecuteSql(myST);
		}
		
		/// <summary>
		/// 换状态
		/// </summary>
		public bool Status(List<Ralnevik_RoomInInfo> src, string ColumnName, object ColumnValue)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			foreach(Ralnevik_RoomInInfo li in src)
			{
				strSql = new StringBuilder();
				strSql.Append(" Update Ralnevik_RoomIn set ");
				// ColumnName is placed into the SQL text as both the column and the parameter
				// name, so it has to be a real column of Ralnevik_RoomIn.
				strSql.AppendFormat(" {0}=@{0}", ColumnName);
				strSql.Append(" Where ");
				strSql.Append(" ID=@ID ");
				strSql = db.dbo(strSql);
				strSqlPar = new SubFields();
				// The parameter type follows the runtime type of ColumnValue: int becomes Int and
				// string becomes varchar; a value of any other type adds no parameter for the
				// column.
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
		/// 得到一个数据
		/// </summary>
		public DataTable GetOfUpdate(int ID)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
			strSql.Append(" * ");
			strSql.Append(" From Ralnevik_RoomIn ");
			strSql.Append(" Where ");
			strSql.Append(" ID=@ID ");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("ID",ID,0,SubFieldType.Int);
			return db.GetInstance().DataTable(strSql.ToString(), strSqlPar);
		}			
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ralnevik_RoomInInfo GetOfObject(int ID)
		{
			// Wraps the ID in a name/value pair for the params overload below.
			return GetOfObject(new object[]{"ID",ID});
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Ralnevik_RoomInInfo GetOfObject(params object[] Column)
		{
			// GetOfObjectList returns null only when the argument count is odd; otherwise the
			// first matching record is returned.
			List<Ralnevik_RoomInInfo> LstData = GetOfObjectList(Column);
			if(LstData!=null)return LstData[0];
			return null;
		}

		/// <summary>
		/// 得到一个对象实体集合
		/// </summary>
		public List<Ralnevik_RoomInInfo> GetOfObjectList(params object[] Column)
		{
			SubFields strSqlPar = null;
			StringBuilder strSql = null;
			strSql = new StringBuilder();
			strSql.Append(" Select ");
			strSql.Append("  * ");
			strSql.Append(" From Ralnevik_RoomIn ");
			// "1=1" lets every filter pair be appended with a leading "And" whatever the number of
			// pairs; with no arguments every row is returned.
			strSql.Append(" Where 1=1");
			strSql = db.dbo(strSql);
			// Arguments must be column/value pairs, so an odd count returns null without running
			// any query.
			if (Column.Length % 2 != 0)
			{
				return null;
			}
			else
			{
				strSqlPar = new SubFields();
				for (int i = 0; i < Column.Length; i = i + 2)
				{
					// Example: ("RoomCode","101","State","正在消费") adds " And RoomCode=@RoomCode
					// And State=@State ", and both values are bound as varchar strings whatever
					// their original type.
					strSql.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
					strSqlPar.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.varchar);
				}
				return db.GetInstance().DataTableList<Ralnevik_RoomInInfo>(strSql.ToString(), strSqlPar);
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
			strSql.Append(" A.ID As A_ID,A.AccountNumber As A_AccountNumber,A.RoomCode As A_RoomCode,A.RoomType As A_RoomType,A.RoomPrice As A_RoomPrice,A.InDay As A_InDay,A.InTime As A_InTime,A.LeaveTime As A_LeaveTime,A.Deposit As A_Deposit,A.IsHour As A_IsHour,A.DiscountPercentage As A_DiscountPercentage,A.Number As A_Number,A.Price As A_Price,A.InNumber As A_InNumber,A.PayType As A_PayType,A.IsDayPrompt As A_IsDayPrompt,A.IsSecret As A_IsSecret,A.IsPrint As A_IsPrint,A.GuestType As A_GuestType,A.GuestName As A_GuestName,A.GuestSex As A_GuestSex,A.IDCardType As A_IDCardType,A.IDCardNo As A_IDCardNo,A.Tel As A_Tel,A.GuestFrom As A_GuestFrom,A.GuestCompany As A_GuestCompany,A.Address As A_Address,A.Remark As A_Remark,A.Other As A_Other,A.IsCard As A_IsCard,A.IsFree As A_IsFree,A.IsBack As A_IsBack,A.IsRefund As A_IsRefund,A.IsInvoice As A_IsInvoice,A.ReceivableAmount As A_ReceivableAmount,A.ActualAmount As A_ActualAmount,A.PayAmount As A_PayAmount,A.State As A_State,A.UserName As A_UserName,A.AddDate As A_AddDate ");
			strSql.Append(" From Ralnevik_RoomIn A ");
			strSql.Append(" Where ");
			// The parameter is named A_ID to match the A_ alias style used for the selected
			// columns.
			strSql.Append(" A.ID=@A_ID ");
			strSql = db.dbo(strSql);
			strSqlPar = new SubFields();
			strSqlPar.Add("A_ID",ID,0,SubFieldType.Int);
			return db.GetInstance().DataTable(strSql.ToString(), strSqlPar);
		}		
		
		/// <summary>
		/// 绑定列表
		/// </summary>
		public void GetOfList(GridView gv, Pager pager, string A_AccountNumber, string A_RoomCode, string A_PayType, string A_GuestName, string A_IDCardNo, string A_Tel)
		{
			int recordCount = 0;
			string strOrder =  gv.GetSort!="" ? gv.GetSort.Substring(0,gv.GetSort.IndexOf("_"))+"."+gv.GetSort.Substring(gv.GetSort.IndexOf("_")+1) : "";
			// Removes any "order by" text from the grid's sort expression, ignoring case, so only
			// the column list and directions are left.
			strOrder = System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			// A sort that fails validation becomes "", leaving the paged query to its own default
			// order.
			strOrder = SortOrderOrEmpty(strOrder);
			// Filters are passed as alias-qualified column/value pairs; how empty filter values
			// are handled is left to db.GetOfList.
			DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, strOrder, out recordCount, new object[]{"A.AccountNumber",A_AccountNumber,"A.RoomCode",A_RoomCode,"A.PayType",A_PayType,"A.GuestName",A_GuestName,"A.IDCardNo",A_IDCardNo,"A.Tel",A_Tel});
			pager.RecordCount = recordCount;
			// The empty-data message is set only when the page has no rows and cleared otherwise,
			// so a stale message does not stay after a later search.
			gv.EmptyDataText=(dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "");
			gv.DataSource = dt;
			gv.DataBind();
		}		

		/// <summary>
		/// Returns the order text unchanged when every comma-separated term is a name made of word
		/// characters, dots and square brackets, optionally followed by asc or desc; otherwise
		/// returns "".
		/// </summary>
		private static string SortOrderOrEmpty(string order)
		{
			if (order == null) return "";
			foreach (string term in order.Split(','))
			{
				// Example: "A.ID desc, A.Tel" passes because both trimmed terms match; an empty
				// string fails because the name part needs at least one character, and so does any
				// term with spaces inside the name or with other symbols.
				if (!System.Text.RegularExpressions.Regex.IsMatch(term.Trim(), @"^[\w.\[\]]+(\s+(asc|desc))?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
				{
					return "";
				}
			}
			return order;
		}
		
		/// <summary>
		/// 分页列表
		///  fieldOrder("sex desc,name asc,age asc") 
		///  fieldQuery(new object[]{"Age",65,"Name","张三","Sex","男",...) 
		/// </summary>
		public DataTable GetOfList(int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
		{
			// The key, the aliased table and the column list are handed to the shared paging
			// routine in db, which applies paging, sorting and the fieldQuery pairs.
			string fieldKey = "A.ID";
			string table = db.dbo("Ralnevik_RoomIn A");
			StringBuilder tableField = new StringBuilder();
			tableField.Append(" A.ID As A_ID,A.AccountNumber As A_AccountNumber,A.RoomCode As A_RoomCode,A.RoomType As A_RoomType,A.RoomPrice As A_RoomPrice,A.InDay As A_InDay,A.Deposit As A_Deposit,A.IsHour As A_IsHour,A.DiscountPercentage As A_DiscountPercentage,A.Price As A_Price,A.InNumber As A_InNumber,A.PayType As A_PayType,A.GuestType As A_GuestType,A.GuestName As A_GuestName,A.IDCardNo As A_IDCardNo,A.Tel As A_Tel ");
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
			// A Top of zero or less returns all matching rows instead of limiting the result.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" from Ralnevik_RoomIn ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// " order by " is always appended, so filedOrder must not be empty or the statement is
			// not valid.
			strSql.Append(" order by " + filedOrder);
			return db.GetInstance().DataTable(strSql.ToString());
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetOfList(int pageSize,int pageIndex,string strWhere,string filedOrder,out int recordCount)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from Ralnevik_RoomIn");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The total is counted first because the paging SQL is built from recordCount together
			// with the page size and index.
			recordCount=Convert.ToInt32(db.GetInstance().Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
			return db.GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount,pageSize,pageIndex,strSql.ToString(),filedOrder));
		}
		
		/// <summary>
		/// Moves the in-stay ('正在消费') records of oldCode to newCode, then sets the old room to '空房'
		/// and the new room to '占用房' in the same batch.
		/// </summary>
		public static bool ChangeRoom(string oldCode, string newCode, string newType, float price)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("NewCode", newCode, 0, SubFieldType.varchar);
			strSqlPar.Add("OldCode", oldCode, 0, SubFieldType.varchar);
			// A price of -1 means keep the current rate: only RoomCode changes. Any other value
			// also sets RoomType and writes the price into both RoomPrice and Price.
			if (price == -1)
			{
				myST.Add(SubDbType.NonQuery, "update Ralnevik_RoomIn set RoomCode=@NewCode where RoomCode=@OldCode And State='正在消费'", strSqlPar, "");
			}
			else
			{
				strSqlPar.Add("NewType", newType, 0, SubFieldType.varchar);
				strSqlPar.Add("Price", price, 0, SubFieldType.Float);
				myST.Add(SubDbType.NonQuery, "update Ralnevik_RoomIn set RoomCode=@NewCode,RoomType=@NewType,RoomPrice=@Price,Price=@Price where RoomCode=@OldCode And State='正在消费'", strSqlPar, "");
			}
			SubFields oldPar = new SubFields();
			oldPar.Add("Code", oldCode, 0, SubFieldType.varchar);
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='空房' where Code=@Code", oldPar, "");
			SubFields newPar = new SubFields();
			newPar.Add("Code", newCode, 0, SubFieldType.varchar);
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='占用房' where Code=@Code", newPar, "");
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// Sets one room to '空房' in its own single-command batch.
		/// </summary>
		public static bool RoomEmpty(string Code)
		{
			SubTables myST = new SubTables();
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("Code", Code, 0, SubFieldType.varchar);
			myST.Add(SubDbType.NonQuery, "update Ralnevik_Room set State='空房' where Code=@Code", strSqlPar, "");
			return db.GetInstance().ExecuteSql(myST);
		}

		/// <summary>
		/// 是否钟点房
		/// </summary>
		public static bool RoomTime(string Code)
		{
			// True when the room has at least one in-stay record flagged IsHour=1.
			string strSql = "select count(1) from Ralnevik_RoomIn Where State='正在消费' And RoomCode=@RoomCode And IsHour=1";
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("RoomCode", Code, 0, SubFieldType.varchar);
			return Convert.ToInt32(db.GetInstance().Scalar(strSql, strSqlPar)) > 0;
		}

		public static float GetCurrDay(string DateStr)
		{
			// Sums ReceivableAmount over settled stays whose InTime is on the same calendar day as
			// DateStr; isnull turns an empty sum into 0.
			string strSql = "select isnull(sum(ReceivableAmount),0) from dbo.Ralnevik_RoomIn where DateDiff(dd,InTime,@DateStr)=0 And State='结帐'";
			SubFields strSqlPar = new SubFields();
			// DateStr is bound as varchar, so the database has to convert it to a date for
			// DateDiff.
			strSqlPar.Add("DateStr", DateStr, 0, SubFieldType.varchar);
			return Convert.ToSingle(db.GetInstance().Scalar(strSql, strSqlPar));
		}

		public static DataTable GetCurrDayAmount()
		{
			// Selects today's settled stays by LeaveTime; style 108 formats the time as hh:mi:ss
			// and the substring keeps the hour, so a LeaveTime of 14:35:10 gives tt = "14".
			string strSql = "select ReceivableAmount,substring(Convert(varchar(10),LeaveTime,108),1,2) as tt from dbo.Ralnevik_RoomIn where DateDiff(dd,LeaveTime,'" + DateTime.Now.ToString("yyyy-MM-dd") + "')=0 And State='结帐'";
			return db.GetInstance().DataTable(strSql);
		}

		public static DataTable GetDay_JZ()
		{
			// Lists guest, room and receivable amount for stays settled today, judged by LeaveTime
			// and the application's clock.
			string strSql = "select GuestName,RoomCode,ReceivableAmount from dbo.Ralnevik_RoomIn where DateDiff(dd,LeaveTime,'" + DateTime.Now.ToString("yyyy-MM-dd") + "')=0 And State='结帐'";
			return db.GetInstance().DataTable(strSql);
		}

		public static DataTable GetDay_KD()
		{
			// Lists guest, room and deposit for stays that started today by InTime and are still
			// in the '正在消费' state.
			string strSql = "select GuestName,RoomCode,Deposit from dbo.Ralnevik_RoomIn where DateDiff(dd,InTime,'" + DateTime.Now.ToString("yyyy-MM-dd") + "')=0 And State='正在消费'";
			return db.GetInstance().DataTable(strSql);
		}

		public static float GetCurrMonth(string DateStr)
		{
			// Same as GetCurrDay but DateDiff counts months, so every settled stay whose InTime
			// falls in DateStr's month is summed.
			string strSql = "select isnull(sum(ReceivableAmount),0) from dbo.Ralnevik_RoomIn where DateDiff(MM,InTime,@DateStr)=0 And State='结帐'";
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("DateStr", DateStr, 0, SubFieldType.varchar);
			return Convert.ToSingle(db.GetInstance().Scalar(strSql, strSqlPar));
		}
		/// <summary>
		/// 房间合并
		/// </summary>
		public bool RoomMerge(System.Web.UI.WebControls.ListItemCollection codes, string mainCode)
		{
			SubTables myST = new SubTables();
			// One account number, "ZD" plus a 14-digit yyyyMMddHHmmss timestamp, is shared by
			// every room being merged.
			string pAccountNumber = "ZD" + DateTime.Now.ToString("yyyyMMddHHmmss");
			foreach (System.Web.UI.WebControls.ListItem li in codes)
			{
				// Each room's current in-stay record is found through its list item's Text and the
				// '正在消费' state.
				Ralnevik_RoomInInfo obj = GetOfObject("RoomCode", li.Text, "State", "正在消费");
				SubFields strSqlPar;
				// A PID of 3 marks a room that already heads a merged group; the other rooms still
				// on its old account are moved to the new account with PID 2, so the whole earlier
				// group joins the new one.
				if (obj.PID == 3)
				{
					strSqlPar = new SubFields();
					strSqlPar.Add("NewAccountNumber", pAccountNumber, 0, SubFieldType.varchar);
					strSqlPar.Add("AccountNumber", obj.AccountNumber, 0, SubFieldType.varchar);
					strSqlPar.Add("RoomCode", li.Text, 0, SubFieldType.varchar);
					// RoomCode<>@RoomCode leaves the head room's own row out here, since the
					// statements below set it explicitly.
					myST.Add(SubDbType.NonQuery, "update dbo.Ralnevik_RoomIn set PID=2,AccountNumber=@NewAccountNumber where  AccountNumber=@AccountNumber And State='正在消费' And RoomCode<>@RoomCode", strSqlPar, "");
				}
				strSqlPar = new SubFields();
				strSqlPar.Add("NewAccountNumber", pAccountNumber, 0, SubFieldType.varchar);
				// The main room is identified by comparing Text with mainCode, but the non-main
				// update matches RoomCode on the item's Value, so the two must hold the same code
				// for the row to change.
				if (li.Text != mainCode)
				{
					strSqlPar.Add("RoomCode", li.Value, 0, SubFieldType.varchar);
					myST.Add(SubDbType.NonQuery, "update dbo.Ralnevik_RoomIn set PID=2,AccountNumber=@NewAccountNumber where  RoomCode=@RoomCode And State='正在消费'", strSqlPar, "");
				}
				else
				{
					strSqlPar.Add("RoomCode", mainCode, 0, SubFieldType.varchar);
					// The main room gets PID 3, which GetMainRoomCode searches for to find a
					// group's head.
					myST.Add(SubDbType.NonQuery, "update dbo.Ralnevik_RoomIn set PID=3,AccountNumber=@NewAccountNumber where  RoomCode=@RoomCode And State='正在消费'", strSqlPar, "");
				}
			}
			return db.GetInstance().ExecuteSql(myST);
		}
		/// <summary>
		/// 房间拆分
		/// </summary>
		public bool RoomSplit(System.Web.UI.WebControls.ListItemCollection codes, System.Web.UI.WebControls.TreeNodeCollection tree)
		{
			SubTables myST = new SubTables();
			int i = 0;
			string pAccountNumber;
			SubFields strSqlPar;
			foreach (System.Web.UI.WebControls.ListItem li in codes)
			{
				// Each listed room gets its own account number: the loop index is appended to the
				// format string as two or more literal digits, so i = 3 gives the timestamp
				// followed by "03", and the clock is read again on every pass.
				pAccountNumber = "ZD" + DateTime.Now.ToString("yyyyMMddHHmmss" + (i < 10 ? "0" + i.ToString() : i.ToString() + ""));
				strSqlPar = new SubFields();
				strSqlPar.Add("NewAccountNumber", pAccountNumber, 0, SubFieldType.varchar);
				strSqlPar.Add("RoomCode", li.Value, 0, SubFieldType.varchar);
				// PID 1 detaches the room from any merged group while it keeps running on its new
				// account.
				myST.Add(SubDbType.NonQuery, "update dbo.Ralnevik_RoomIn set PID=1,AccountNumber=@NewAccountNumber where  RoomCode=@RoomCode And State='正在消费'", strSqlPar, "");
				i++;
			}
			// Only the nodes directly in the collection are visited, not their children.
			foreach (System.Web.UI.WebControls.TreeNode li in tree)
			{
				// A node without child nodes has its in-stay row reset to PID 1 but keeps its
				// current account number.
				if (li.ChildNodes.Count == 0)
				{
					strSqlPar = new SubFields();
					strSqlPar.Add("RoomCode", li.Value, 0, SubFieldType.varchar);
					myST.Add(SubDbType.NonQuery, "update dbo.Ralnevik_RoomIn set PID=1 where  RoomCode=@RoomCode And State='正在消费'", strSqlPar, "");
				}
			}
			return db.GetInstance().ExecuteSql(myST);
		}

		public static string GetMainRoomCode(string Code)
		{
			// The inner query finds the account number of the room's in-stay record; the outer
			// query then returns the PID 3 in-stay room on that same account, which is the merged
			// group's main room.
			string strSql = "select top 1 RoomCode from Ralnevik_RoomIn where  AccountNumber=(select top 1 AccountNumber from Ralnevik_RoomIn where RoomCode=@RoomCode And State='正在消费') And PID=3 And State='正在消费'";
			SubFields strSqlPar = new SubFields();
			strSqlPar.Add("RoomCode", Code, 0, SubFieldType.varchar);
			DataTable dt=db.GetInstance().DataTable(strSql, strSqlPar);
			// Returns "" when the room has no in-stay record or its account has no PID 3 row,
			// which is the case for rooms that were never merged.
			if(dt.Rows.Count>0)return dt.Rows[0][0].ToString();
			return "";
		}

	}
}
