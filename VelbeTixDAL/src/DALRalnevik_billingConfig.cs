/*
 * Data access for Ralnevik_billingConfig rows: insert, update, delete, lookups by id or by
 * column/value pairs, and a single-row view with A_ prefixed aliases. Each write builds a
 * SubTables batch and adds its audit entry through DALLogs.WriteLog by ref. The batch then runs in
 * one ExecuteSql call. Unlike the goods access code, no duplicate check runs before a write.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using VelbeTix.DBUtility;
using VelbeTix.Utils;
using VelbeTix.Model;

namespace VelbeTix.DAL
{
public class DALRalnevik_billingConfig
{
	public bool Insert(Ralnevik_billingConfigInfo src)
	{
		SubTables tables = new SubTables();
		SubFields fields = null;
        fields = new SubFields();
        // The new id is the current maximum plus one, e.g. max 3 gives 4. It is stored back on
        // src, so the log and the caller see it.
        src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_billingConfig")) + 1;
        fields.Add("ID", src.ID, 0, SubFieldType.Int);
        // Flag fields are sent as SByte values with size 1.
        fields.Add("IsFull", src.IsFull, 1, SubFieldType.SByte);
        fields.Add("FullDiscount", src.FullDiscount, 0, SubFieldType.Float);
        fields.Add("IsEditDiscount_Price", src.IsEditDiscount_Price, 1, SubFieldType.SByte);
        // Times of day are stored as varchar text of up to 50 characters, not as DateTime.
        fields.Add("Day_StartTime", src.Day_StartTime, 50, SubFieldType.varChar);
        fields.Add("Day_QuitTime_1", src.Day_QuitTime_1, 50, SubFieldType.varChar);
        fields.Add("Day_QuitTime_2", src.Day_QuitTime_2, 50, SubFieldType.varChar);
        fields.Add("Day_AllowMinute", src.Day_AllowMinute, 0, SubFieldType.Int);
        fields.Add("IsDay_Discontent", src.IsDay_Discontent, 1, SubFieldType.SByte);
        fields.Add("BillingOpen", src.BillingOpen, 0, SubFieldType.Int);
        fields.Add("Hour_Minimum", src.Hour_Minimum, 0, SubFieldType.Int);
        fields.Add("Hour_than_1", src.Hour_than_1, 0, SubFieldType.Int);
        fields.Add("Hour_than_2", src.Hour_than_2, 0, SubFieldType.Int);
        fields.Add("Hour_MaxTofullDay", src.Hour_MaxTofullDay, 0, SubFieldType.Int);
        fields.Add("Hour_TimeTofullDay", src.Hour_TimeTofullDay, 50, SubFieldType.varChar);
        fields.Add("IsHourChangeTofullDayDiscount", src.IsHourChangeTofullDayDiscount, 1, SubFieldType.SByte);
        fields.Add("IsHourCycle", src.IsHourCycle, 1, SubFieldType.SByte);
		tables.Add(SubDbType.Insert, "Ralnevik_billingConfig", fields, "");
        // The log entry joins the same batch as the insert.
        DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue(src, "计费设置"), DALLogs.GetLogsUser(), System.DateTime.Now), ref tables);
		return db.GetInstance().ExecuteSql(tables);
	}
	
	/// <summary>
	/// Writes every column except ID. The target row is chosen by src.ID concatenated into the
	/// where text, and there is no existence or duplicate check.
	/// </summary>
	public bool Update(Ralnevik_billingConfigInfo src)
	{
        SubTables tables = new SubTables();
		SubFields fields = null;
        fields = new SubFields();
        fields.Add("IsFull", src.IsFull, 1, SubFieldType.SByte);
        fields.Add("FullDiscount", src.FullDiscount, 0, SubFieldType.Float);
        fields.Add("IsEditDiscount_Price", src.IsEditDiscount_Price, 1, SubFieldType.SByte);
        fields.Add("Day_StartTime", src.Day_StartTime, 50, SubFieldType.varChar);
        fields.Add("Day_QuitTime_1", src.Day_QuitTime_1, 50, SubFieldType.varChar);
        fields.Add("Day_QuitTime_2", src.Day_QuitTime_2, 50, SubFieldType.varChar);
        fields.Add("Day_AllowMinute", src.Day_AllowMinute, 0, SubFieldType.Int);
        fields.Add("IsDay_Discontent", src.IsDay_Discontent, 1, SubFieldType.SByte);
        fields.Add("BillingOpen", src.BillingOpen, 0, SubFieldType.Int);
        fields.Add("Hour_Minimum", src.Hour_Minimum, 0, SubFieldType.Int);
        fields.Add("Hour_than_1", src.Hour_than_1, 0, SubFieldType.Int);
        fields.Add("Hour_than_2", src.Hour_than_2, 0, SubFieldType.Int);
        fields.Add("Hour_MaxTofullDay", src.Hour_MaxTofullDay, 0, SubFieldType.Int);
        fields.Add("Hour_TimeTofullDay", src.Hour_TimeTofullDay, 50, SubFieldType.varChar);
        fields.Add("IsHourChangeTofullDayDiscount", src.IsHourChangeTofullDayDiscount, 1, SubFieldType.SByte);
        fields.Add("IsHourCycle", src.IsHourCycle, 1, SubFieldType.SByte);
		tables.Add(SubDbType.Update, "Ralnevik_billingConfig", fields, " ID=" + src.ID + " ");
        // The stored row is read before the batch runs, so the log compares the old and new
        // settings.
        DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue(src, GetOfObject(src.ID), "计费设置"), DALLogs.GetLogsUser(), System.DateTime.Now), ref tables);
		return db.GetInstance().ExecuteSql(tables);
	}
	
	/// <summary>
	/// Queues one parameterised delete per item and snapshots each row for the log before anything
	/// is removed.
	/// </summary>
	public bool Delete(List<Ralnevik_billingConfigInfo> src)
	{
		SubTables tables = new SubTables();
		SubFields fields = null;
		StringBuilder strSql = null;
        List<LogsInfo> logsColl = new List<LogsInfo>();
        foreach (Ralnevik_billingConfigInfo item in src)
        {
            strSql = new StringBuilder();
		    strSql.Append(" Delete From Ralnevik_billingConfig ");
		    strSql.Append(" Where ");
            strSql.Append(" ID=@ID ");
            strSql = db.dbo(strSql);
            fields = new SubFields();
            fields.Add("ID", item.ID, 0, SubFieldType.Int);
            tables.Add(SubDbType.Delete, strSql.ToString(), fields, "");
            // This read must happen before ExecuteSql, because afterwards the row is gone.
            logsColl.Add(new LogsInfo(CompareValue.GetCompareValue(GetOfObject(item.ID), "计费设置")));
        }
        DALLogs.WriteLog(logsColl, (int)LogsMode.Delete, DALLogs.GetLogsUser(), System.DateTime.Now, ref tables);
		return db.GetInstance().ExecuteSql(tables);
	}
	
	public DataTable GetOfUpdate(int ID)
	{
        SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
		strSql.Append(" Select Top 1 ");
		strSql.Append(" * ");
		strSql.Append(" From Ralnevik_billingConfig ");
		strSql.Append(" Where ");
        strSql.Append(" ID=@ID ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("ID", ID, 0, SubFieldType.Int);
        return db.GetInstance().DataTable(strSql.ToString(), fields);
	}
	
	public Ralnevik_billingConfigInfo GetOfObject(int ID)
    {
        return GetOfObject("ID", ID);
	}
	
	/// <summary>
	/// Returns the first match, or null when the argument list has an odd length.
	/// </summary>
	public Ralnevik_billingConfigInfo GetOfObject(params object[] Column)
    {
        List<Ralnevik_billingConfigInfo> result = GetOfObjectList(Column);
        if (result != null) return result[0];
        return null;
	}
	
	public List<Ralnevik_billingConfigInfo> GetOfObjectList(params object[] Column)
    {
        SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
        strSql.Append(" Select ");
        strSql.Append("  * ");
		strSql.Append(" From Ralnevik_billingConfig ");
        strSql.Append(" Where 1=1");
        strSql = db.dbo(strSql);
        // The check runs after the base query is built, so an odd list just returns null without
        // querying.
        if (Column.Length % 2 != 0) { return null; }
        fields = new SubFields();
        for (int i = 0; i < Column.Length; i = i + 2)
        {
            strSql.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
            fields.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.varChar);
        }
		return db.GetInstance().DataTableList<Ralnevik_billingConfigInfo>(strSql.ToString(), fields);
	}
	
	/// <summary>
	/// Single-table read that renames every column with an A_ prefix. The parameter is named A_ID
	/// to match.
	/// </summary>
	public DataTable GetOfView(int ID)
	{
        SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
		strSql.Append(" Select Top 1 ");
        strSql.Append(" A.ID As A_ID,A.IsFull As A_IsFull,A.FullDiscount As A_FullDiscount,A.IsEditDiscount_Price As A_IsEditDiscount_Price,A.Day_StartTime As A_Day_StartTime,A.Day_QuitTime_1 As A_Day_QuitTime_1,A.Day_QuitTime_2 As A_Day_QuitTime_2,A.Day_AllowMinute As A_Day_AllowMinute,A.IsDay_Discontent As A_IsDay_Discontent,A.BillingOpen As A_BillingOpen,A.Hour_Minimum As A_Hour_Minimum,A.Hour_than_1 As A_Hour_than_1,A.Hour_than_2 As A_Hour_than_2,A.Hour_MaxTofullDay As A_Hour_MaxTofullDay,A.Hour_TimeTofullDay As A_Hour_TimeTofullDay,A.IsHourChangeTofullDayDiscount As A_IsHourChangeTofullDayDiscount,A.IsHourCycle As A_IsHourCycle ");
		strSql.Append(" From Ralnevik_billingConfig A ");
		strSql.Append(" Where ");
        strSql.Append(" A.ID=@A_ID ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("A_ID", ID, 0, SubFieldType.Int);
        return db.GetInstance().DataTable(strSql.ToString(), fields);
	}
}
}
