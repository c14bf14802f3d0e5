/*
 * Data access for Ralnevik_Goods: duplicate-name checks, inserts, updates and deletes, lookups by
 * id or by column/value pairs, and paged listing joined to Ralnevik_GoodsType. Each write builds a
 * SubTables batch and appends its audit entry through DALLogs.WriteLog by ref. The batch then runs
 * in a single ExecuteSql call, so the row change and its log travel together. Insert and Update
 * call Exist first and show an alert instead of writing when the name is taken. Update and Delete
 * read the stored row through GetOfObject before the batch runs, so the log can record the old
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using VelbeTix.DBUtility;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.Common;

namespace VelbeTix.DAL
{
public class DALRalnevik_Goods
{
	/// <summary>
	/// Counts rows with this exact name; any count above zero means the name is taken.
	/// </summary>
	public bool Exist(string Name)
	{
		SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
		strSql.Append(" Select Count(1) From Ralnevik_Goods ");
		strSql.Append(" Where ");
        strSql.Append(" Name=@Name ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("Name", Name, 50, SubFieldType.varChar);
        int result = System.Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), fields));
        return result > 0 ? true : false;
	}
	
	/// <summary>
	/// Excludes the row being edited, so saving a record under its own unchanged name is not
	/// reported as a clash.
	/// </summary>
	public bool Exist(int ID, string Name)
	{
		SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
		strSql.Append(" Select Count(1) From Ralnevik_Goods ");
		strSql.Append(" Where ");
        strSql.Append(" ID<>@ID ");
        strSql.Append(" And Name=@Name ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("ID", ID, 0, SubFieldType.Int);
        fields.Add("Name", Name, 50, SubFieldType.varChar);
        int result = System.Convert.ToInt32(db.GetInstance().Scalar(strSql.ToString(), fields));
        return result > 0 ? true : false;
	}
	
	public bool Insert(Ralnevik_GoodsInfo src)
	{
        if (Exist(src.Name))
        {
            Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
            return false;
        }
		SubTables tables = new SubTables();
		SubFields fields = null;
        fields = new SubFields();
        // The new id is the current maximum plus one, e.g. max 41 gives 42. It is written back
        // onto src, so the log entry and the caller both see it.
        src.ID = db.GetInstance().GetMaxID("ID", db.dbo("Ralnevik_Goods")) + 1;
        fields.Add("ID", src.ID, 0, SubFieldType.Int);
        fields.Add("Name", src.Name, 50, SubFieldType.varChar);
        fields.Add("TypeID", src.TypeID, 0, SubFieldType.Int);
        fields.Add("CostPrice", src.CostPrice, 0, SubFieldType.Float);
        fields.Add("SalePrice", src.SalePrice, 0, SubFieldType.Float);
        fields.Add("Number", src.Number, 0, SubFieldType.Int);
        fields.Add("PromptNumber", src.PromptNumber, 0, SubFieldType.Int);
        fields.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);
		tables.Add(SubDbType.Insert, "Ralnevik_Goods", fields, "");
        // The log entry is added to the same batch, so it is executed together with the insert.
        DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add, CompareValue.GetCompareValue(src, "商品管理"), DALLogs.GetLogsUser(), System.DateTime.Now), ref tables);
		return db.GetInstance().ExecuteSql(tables);
	}
	
	public bool Update(Ralnevik_GoodsInfo src)
	{
        if (Exist(src.ID, src.Name))
        {
            Utils.Utils.Alert("很抱歉！您所输入的记录已存在！");
            return false;
        }
        SubTables tables = new SubTables();
		SubFields fields = null;
        fields = new SubFields();
        fields.Add("Name", src.Name, 50, SubFieldType.varChar);
        fields.Add("TypeID", src.TypeID, 0, SubFieldType.Int);
        fields.Add("CostPrice", src.CostPrice, 0, SubFieldType.Float);
        fields.Add("SalePrice", src.SalePrice, 0, SubFieldType.Float);
        fields.Add("Number", src.Number, 0, SubFieldType.Int);
        fields.Add("PromptNumber", src.PromptNumber, 0, SubFieldType.Int);
        fields.Add("AddDate", src.AddDate, 8, SubFieldType.DateTime);
		// The id is an int, so it is concatenated directly into the where text.
		tables.Add(SubDbType.Update, "Ralnevik_Goods", fields, " ID=" + src.ID + " ");
        // GetOfObject reads the stored row before ExecuteSql, so the comparison is between the old
        // and the new values.
        DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update, CompareValue.GetCompareValue(src, GetOfObject(src.ID), "商品管理"), DALLogs.GetLogsUser(), System.DateTime.Now), ref tables);
		return db.GetInstance().ExecuteSql(tables);
	}
	
	/// <summary>
	/// Queues one parameterised delete per item. The log snapshot of each row is read now, while
	/// the row still exists, and all entries are written with one WriteLog call.
	/// </summary>
	public bool Delete(List<Ralnevik_GoodsInfo> src)
	{
		SubTables tables = new SubTables();
		SubFields fields = null;
		StringBuilder strSql = null;
        List<LogsInfo> logsColl = new List<LogsInfo>();
        foreach (Ralnevik_GoodsInfo item in src)
        {
            strSql = new StringBuilder();
		    strSql.Append(" Delete From Ralnevik_Goods ");
		    strSql.Append(" Where ");
            strSql.Append(" ID=@ID ");
            strSql = db.dbo(strSql);
            fields = new SubFields();
            fields.Add("ID", item.ID, 0, SubFieldType.Int);
            tables.Add(SubDbType.Delete, strSql.ToString(), fields, "");
            logsColl.Add(new LogsInfo(CompareValue.GetCompareValue(GetOfObject(item.ID), "商品管理")));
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
		strSql.Append(" From Ralnevik_Goods ");
		strSql.Append(" Where ");
        strSql.Append(" ID=@ID ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("ID", ID, 0, SubFieldType.Int);
        return db.GetInstance().DataTable(strSql.ToString(), fields);
	}
	
	public Ralnevik_GoodsInfo GetOfObject(int ID)
    {
        return GetOfObject("ID", ID);
	}
	
	/// <summary>
	/// Returns the first match for the column/value pairs, or null when GetOfObjectList rejects an
	/// odd-length argument list.
	/// </summary>
	public Ralnevik_GoodsInfo GetOfObject(params object[] Column)
    {
        List<Ralnevik_GoodsInfo> result = GetOfObjectList(Column);
        if (result != null) return result[0];
        return null;
	}
	
	public List<Ralnevik_GoodsInfo> GetOfObjectList(params object[] Column)
    {
        SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
        strSql.Append(" Select ");
        strSql.Append("  * ");
		strSql.Append(" From Ralnevik_Goods ");
        // "1=1" lets every added filter start with "And".
        strSql.Append(" Where 1=1");
        strSql = db.dbo(strSql);
        // An odd count means a name without a value, so nothing is queried.
        if (Column.Length % 2 != 0) { return null; }
        fields = new SubFields();
        for (int i = 0; i < Column.Length; i = i + 2)
        {
            strSql.AppendFormat(" And {0}=@{0} ", Column[i].ToString());
            fields.Add(Column[i].ToString(), Column[i + 1].ToString(), 0, SubFieldType.varChar);
        }
		return db.GetInstance().DataTableList<Ralnevik_GoodsInfo>(strSql.ToString(), fields);
	}
	
	/// <summary>
	/// Returns one joined row with A_ and B_ prefixed aliases. The left join keeps goods whose
	/// TypeID has no matching type, with the B_ columns null.
	/// </summary>
	public DataTable GetOfView(int ID)
	{
        SubFields fields = null;
		StringBuilder strSql = null;
		strSql = new StringBuilder();
		strSql.Append(" Select Top 1 ");
        strSql.Append(" A.ID As A_ID,A.Name As A_Name,A.TypeID As A_TypeID,A.CostPrice As A_CostPrice,A.SalePrice As A_SalePrice,A.Number As A_Number,A.PromptNumber As A_PromptNumber,A.AddDate As A_AddDate, ");
        strSql.Append(" B.ID As B_ID,B.Name As B_Name,B.Sort As B_Sort,B.AddDate As B_AddDate ");
		strSql.Append(" From Ralnevik_Goods A Left Join Ralnevik_GoodsType B On B.ID=A.TypeID ");
		strSql.Append(" Where ");
        strSql.Append(" A.ID=@A_ID ");
        strSql = db.dbo(strSql);
        fields = new SubFields();
        fields.Add("A_ID", ID, 0, SubFieldType.Int);
        return db.GetInstance().DataTable(strSql.ToString(), fields);
	}
	
    /// <summary>
    /// Binds one page of goods to the grid and sets the pager's total count from the same query.
    /// </summary>
    public void GetOfList(Web.Controls.GridView gv, Web.Controls.Pager pager, string A_Name, int A_TypeID, DateTime A_AddDate_T1, DateTime A_AddDate_T2)
    {
        int count = 0;
        string strOrder = gv.GetSort != "" ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) + "." + gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : "";
        // Strips "order by" in any case from the grid's sort, e.g. "ORDER BY A.Name desc" becomes
        // " A.Name desc".
        strOrder = System.Text.RegularExpressions.Regex.Replace(gv.GetSort, "order by", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // A sort that is not a plain column list is dropped rather than passed on.
        if (!IsSortExpression(strOrder))
        {
            strOrder = "";
        }
        // Filters go as alternating column/value arguments, with the date filter as a two-element
        // start/end array.
        DataTable dt = GetOfList(pager.PageSize, pager.PageIndex, strOrder, out count,
            "A.Name", A_Name,
            "A.TypeID", A_TypeID,
            "A.AddDate", new DateTime[] { A_AddDate_T1, A_AddDate_T2 }
            );
        pager.RecordCount = count;
        gv.EmptyDataText = dt.Rows.Count <= 0 ? "很抱歉!暂时没有记录!" : "";
        gv.DataSource = dt;
        gv.DataBind();
    }
	
    /// <summary>
    /// Accepts empty or whitespace text, or comma-separated names made of word characters, dots and
    /// brackets, each optionally followed by asc or desc. "A.Name desc, [B].Sort" matches, while
    /// "A.Name(1)" fails on the parentheses.
    /// </summary>
    private static bool IsSortExpression(string order)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(order,
            @"^\s*([\w\.\[\]]+(\s+(asc|desc))?(\s*,\s*[\w\.\[\]]+(\s+(asc|desc))?)*)?\s*$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }
	
	/// <summary>
	/// Fixes the key column, join and selected columns, and leaves filtering, ordering and paging
	/// to db.GetOfList with an empty where builder.
	/// </summary>
	public DataTable GetOfList(int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
	{
		string fieldKey = "A.ID";
		string tableJoin = db.dbo("Ralnevik_Goods A Left Join Ralnevik_GoodsType B On B.ID=A.TypeID");
		StringBuilder strColumns = new StringBuilder();
		strColumns.Append(" A.ID As A_ID,A.Name As A_Name,A.CostPrice As A_CostPrice,A.SalePrice As A_SalePrice,A.Number As A_Number,A.PromptNumber As A_PromptNumber,A.AddDate As A_AddDate, ");
		strColumns.Append(" B.Name As B_Name ");
		StringBuilder strWhere = new StringBuilder();
		return db.GetOfList(fieldKey, strColumns, tableJoin, strWhere, pageSize, pageIndex, filedOrder, out recordCount, fieldQuery);
	}
	
	#region PublicStatic
	/// <summary>
	/// Top of zero or less omits the top clause. A blank strWhere omits the where clause.
	/// filedOrder is always appended after "order by", so it must not be empty.
	/// </summary>
	public DataTable GetOfList(int Top, string strWhere, string filedOrder)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ");
        if (Top > 0)
        {
            strSql.Append(" top " + Top.ToString());
        }
        strSql.Append(" * ");
		strSql.Append(" from Ralnevik_Goods ");
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
		strSql.Append(" order by " + filedOrder);
        return db.GetInstance().DataTable(strSql.ToString());
	}
	
	public DataTable GetOfList(int pageSize,int pageIndex,string strWhere,string filedOrder,out int recordCount)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select * from Ralnevik_Goods");
		if(strWhere.Trim()!="")
		{
			strSql.Append(" where "+strWhere);
		}
        // The total count is taken first because CreatePagingSql needs it to build the page query.
        recordCount = System.Convert.ToInt32(db.GetInstance().Scalar(PagingHelper.CreateCountingSql(strSql.ToString())));
        return db.GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, strSql.ToString(), filedOrder));
	}
	#endregion
}
}
