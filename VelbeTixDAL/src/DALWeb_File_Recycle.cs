/*
 * Data access for the recycle-bin table of uploaded files: each write method builds parameterized
 * SQL into a SubTables batch, queues a log entry in the same batch, and sends it all in one
 * ExecuteSql call. Delete also reads each row's stored paths before the rows go, then removes
 * those files from disk only when the batch succeeds. Reads come as a single row (DataTable or
 * model), a list filtered on one checked column, or a filtered, paged grid page whose counts are
 * written back to the Pager.
 */
namespace VelbeTix.DAL
{

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using VelbeTix.Web.Controls;
	using VelbeTix.DBUtility;
	using VelbeTix.Common;
	using VelbeTix.Model;
	using VelbeTix.Utils;

	/// <summary>
	/// 数据访问类:DALWeb_File_Recycle
	/// </summary>
	public class DALWeb_File_Recycle
	{
		public DALWeb_File_Recycle()
		{}
		#region 文件删除成功
		/// <summary>
		/// Only queues delete statements on the caller's batch t and runs nothing itself, so the
		/// caller decides when they execute. input is a comma list of ids, and blank or non-integer
		/// pieces are skipped: "3,,x,7" queues deletes for 3 and 7.
		/// </summary>
		public void ReomveSuccess(ref SubTables t, string input)
		{
			SubFields sfds = null;
			StringBuilder strSql = null;
            if (input != null && input != "")
            {
                foreach (string id in input.Split(','))
                {
                    if (id.Trim() != "" && Utils.IsInteger(id))
                    {
                        strSql = new StringBuilder();
                        strSql.Append(" Delete From Web_File_Recycle ");
                        strSql.Append(" Where ");
                        strSql.Append(" FileId=@FileId ");
                        sfds = new SubFields();
                        sfds.Add("FileId", Convert.ToInt32(id), 0, SubFieldType.Int);
                        t.Add(SubDbType.Sql, strSql.ToString(), sfds, "");
                    }
                }
            }
		
		}
		#endregion

        #region ADD
		public bool Insert(Web_File_RecycleInfo src)
		{
			SubTables ts = new SubTables();
			SubFields sfds = null;
			StringBuilder strSql = null;
			
			
			strSql = new StringBuilder();
			strSql.Append(" Insert Into Web_File_Recycle(");
strSql.Append(" FileId,FileName,FileSize,FilePath,FileAddDate");
strSql.Append(" )");
strSql.Append(" Values(");
strSql.Append(" @FileId,@FileName,@FileSize,@FilePath,@FileAddDate");
strSql.Append(" )");
// The new id is one above the current largest FileId. It is set on src before the log call, so the
// logged values include it.
src.FileId=db.GetInstance().GetMaxID("FileId", "Web_File_Recycle")+1;
			sfds = new SubFields();
			sfds.Add("FileId",src.FileId,0, SubFieldType.Int);
sfds.Add("FileName",src.FileName,50, SubFieldType.Varchar);
sfds.Add("FileSize",src.FileSize,0, SubFieldType.Int);
sfds.Add("FilePath",src.FilePath,0, SubFieldType.Varchar);
sfds.Add("FileAddDate",src.FileAddDate,8, SubFieldType.Datetime);

			ts.Add(SubDbType.Sql, strSql.ToString(), sfds, "");

            // The log entry goes into the same batch ts as the insert, so both are sent by the
            // single ExecuteSql below.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Add,
             CompareValue.GetCompareValue<Web_File_RecycleInfo>(src, "文件回收管理"),
             DALLogs.GetLogsUser(), DateTime.Now), ref ts);

            return db.GetInstance().ExecuteSql(ts);
        }
		#endregion

        #region UPDATE
		public bool Update(Web_File_RecycleInfo src)
		{
			SubTables ts = new SubTables();
			SubFields sfds = null;
			StringBuilder strSql = null;
			
			
			strSql = new StringBuilder();
			strSql.Append(" Update Web_File_Recycle set ");
strSql.Append(" FileName=@FileName,FileSize=@FileSize,FilePath=@FilePath,FileAddDate=@FileAddDate");
strSql.Append(" Where ");
strSql.Append(" FileId=@FileId ");
			sfds = new SubFields();
			sfds.Add("FileName",src.FileName,50, SubFieldType.Varchar);
sfds.Add("FileSize",src.FileSize,0, SubFieldType.Int);
sfds.Add("FilePath",src.FilePath,0, SubFieldType.Varchar);
sfds.Add("FileAddDate",src.FileAddDate,8, SubFieldType.Datetime);
sfds.Add("FileId",src.FileId,0, SubFieldType.Int);

			ts.Add(SubDbType.Sql, strSql.ToString(), sfds, "");

            // GetOfObject reads the stored row while the update is still only queued, so the log
            // compares the new values with the old ones. Moving it after ExecuteSql would compare
            // the row with itself.
            DALLogs.WriteLog(new LogsInfo(0, (int)LogsMode.Update,
             CompareValue.GetCompareValue<Web_File_RecycleInfo>(src, GetOfObject(src.FileId),"文件回收管理"),
             DALLogs.GetLogsUser(), DateTime.Now), ref ts);

            return db.GetInstance().ExecuteSql(ts);
        }
		#endregion

		#region DELETE
		public bool Delete(List<Web_File_RecycleInfo> src)
		{
			SubTables ts = new SubTables();
			SubFields sfds = null;
			StringBuilder strSql = null;

            // Collects the split FilePath of each row now, because the rows no longer exist once
            // the batch has run.
            List<string[]> arr = new List<string[]>();
            List<LogsInfo> logs = new List<LogsInfo>();

            foreach (Web_File_RecycleInfo info in src)
            {
                strSql = new StringBuilder();
                strSql.Append(" Delete From Web_File_Recycle ");
                strSql.Append(" Where ");
                strSql.Append(" FileId=@FileId ");
                sfds = new SubFields();
                sfds.Add("FileId", info.FileId, 0, SubFieldType.Int);
                ts.Add(SubDbType.Sql, strSql.ToString(), sfds, "");

                // An id with no stored row adds no paths, but its delete statement and log entry
                // are still queued.
                Web_File_RecycleInfo m = GetOfObject(info.FileId);
                if (m != null)
                {
                    string[] temp = m.FilePath.Split('|');
                    if (temp != null)
                        arr.Add(temp);
                }

                logs.Add(new LogsInfo(CompareValue.GetCompareValue<Web_File_RecycleInfo>(
                     GetOfObject(info.FileId), "文件回收管理")));
                 
            }
            

            // All per-row log entries are queued on ts, so the deletes and their logs go in the
            // same ExecuteSql call.
            DALLogs.WriteLog(logs, (int)LogsMode.Delete,
            DALLogs.GetLogsUser(), DateTime.Now, ref ts);

            //删除物理文件
            bool result = db.GetInstance().ExecuteSql(ts);
            // Files are only removed after the database delete reports success. If it fails, both
            // the rows and the files stay.
            if (result)
            {
                if (arr.Count > 0)
                {
                    HttpContext context = HttpContext.Current;
                    foreach (string[] arrs in arr)
                    {
                        foreach (string arrt in arrs)
                        {
                            foreach (string item in arrt.Split('|'))
                            {
                                // Blank pieces, such as those left by a trailing '|', are skipped.
                                // Each path is taken relative to the site root through "~/".
                                if (item.Trim() != "")
                                    Utils.FileDelete(context.Server.MapPath("~/"+item));
                            }
                        }
                    }
                }

            }


            return result;
        }
		#endregion

		#region GETDataTable
		/// <summary>
		/// Returns the raw row with its own column names, or an empty table if the id has no row.
		/// </summary>
		public DataTable GetOfUpdate(int FileId)
		{
			SubFields sfds = null;
			StringBuilder strSql = null;
			
			
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
strSql.Append(" * ");
strSql.Append(" From Web_File_Recycle ");
strSql.Append(" Where ");
strSql.Append(" FileId=@FileId ");
			sfds = new SubFields();
			sfds.Add("FileId", FileId, 0, SubFieldType.Int);

			return db.GetInstance().DataTable(strSql.ToString(), sfds);
		}
		#endregion

        #region GETModel
        public Web_File_RecycleInfo GetOfObject(int FileId)
		{
			SubFields sfds = null;
			StringBuilder strSql = null;
			
			
			strSql = new StringBuilder();
			strSql.Append(" Select Top 1 ");
strSql.Append(" * ");
strSql.Append(" From Web_File_Recycle ");
strSql.Append(" Where ");
strSql.Append(" FileId=@FileId ");
			sfds = new SubFields();
			sfds.Add("FileId", FileId, 0, SubFieldType.Int);

			return db.GetInstance().DataTableObject<Web_File_RecycleInfo>(strSql.ToString(), sfds);
		}
        #endregion

        #region ObjectList
        /// <summary>
        /// The column name is written into the SQL text. For that reason it must match one of the
        /// table's columns, ignoring case. Any other name returns an empty list without querying.
        /// </summary>
        public List<Web_File_RecycleInfo> GetOfObject(string ColumnName, object ColumnValue)
        {
            SubFields sfds = null;
            StringBuilder strSql = null;

            string[] columns = new string[] { "FileId", "FileName", "FileSize", "FilePath", "FileAddDate" };
            if (!Array.Exists(columns, x => string.Equals(x, ColumnName, StringComparison.OrdinalIgnoreCase)))
            {
                return new List<Web_File_RecycleInfo>();
            }

            strSql = new StringBuilder();
            strSql.Append(" Select ");
            strSql.Append(" * ");
            strSql.Append(" From Web_File_Recycle ");
            strSql.Append(" Where ");
            strSql.AppendFormat(" {0}=@{0} ", ColumnName);
            sfds = new SubFields();
            // Only int and string values get a parameter. A value of any other type leaves @column
            // unbound.
            if (ColumnValue.GetType() == typeof(Int32))
            {
                sfds.Add(ColumnName, ColumnValue, 0, SubFieldType.Int);
            }
            if (ColumnValue.GetType() == typeof(string))
            {
                sfds.Add(ColumnName, ColumnValue, 0, SubFieldType.Varchar);
            }

            return db.GetInstance().DataTableList<Web_File_RecycleInfo>(strSql.ToString(), sfds);
        }
        #endregion

        #region VIEWDataTable
        /// <summary>
        /// Columns carry the A_ prefix so that a single-row view uses the same names as the rows in
        /// GetOfList.
        /// </summary>
        public DataTable GetOfView(int FileId)
        {
            SubFields sfds = null;
            StringBuilder strSql = null;


            strSql = new StringBuilder();
            strSql.Append(" Select Top 1 ");
            strSql.Append(" A.FileId As A_FileId,A.FileName As A_FileName,A.FileSize As A_FileSize,A.FilePath As A_FilePath,A.FileAddDate As A_FileAddDate ");
            strSql.Append(" From Web_File_Recycle A ");
            strSql.Append(" Where ");
            strSql.Append(" A.FileId=@A_FileId ");
            sfds = new SubFields();
            sfds.Add("A_FileId", FileId, 0, SubFieldType.Int);

            return db.GetInstance().DataTable(strSql.ToString(), sfds);
        }
        #endregion

        #region LIST
        /// <summary>
        /// Builds optional filters and runs a row-number paged query. It then copies the page
        /// counts into pager and binds the result to gv. Empty filter strings, and a date range
        /// missing either end, add no condition.
        /// </summary>
        public void GetOfList(GridView gv, Pager pager, 
            string A_FileName,string A_FilePath,DateTime A_FileAddDate_T1,DateTime A_FileAddDate_T2)
        {
            SubFields sfds = null;
            int PageCount, RecordCount, PageStart, PageEnd;
            PageCount = RecordCount = PageStart = PageEnd = 0;
			
			string PK = "A.FileId";    
			string TableName = "Web_File_Recycle A"; 
			 
			StringBuilder f = new StringBuilder();
			f.Append(" A.FileId As A_FileId,A.FileName As A_FileName,A.FileSize As A_FileSize,A.FilePath As A_FilePath,A.FileAddDate As A_FileAddDate ");			
			StringBuilder w = new StringBuilder();
			sfds = new SubFields();
			
 if (!string.IsNullOrEmpty(A_FileName))
 {
 	// The parameter is wrapped in % on both sides, so any substring of the name matches.
 	w.Append(" And A.FileName like '%'+@A_FileName+'%'");
 	sfds.Add("A_FileName", A_FileName, 50, SubFieldType.Varchar);
 }
 if (!string.IsNullOrEmpty(A_FilePath))
 {
 	w.Append(" And A.FilePath like '%'+@A_FilePath+'%'");
 	sfds.Add("A_FilePath", A_FilePath, 0, SubFieldType.Varchar);
 }
 // Both dates are compared as yyyyMMdd strings, which order the same way as the dates. This makes
 // the range whole days and inclusive at both ends, whatever time of day is stored.
 if (A_FileAddDate_T1 != System.DateTime.MinValue && A_FileAddDate_T2 != System.DateTime.MinValue) {
 	w.Append(" And Convert(varchar(20),A.FileAddDate, 112) >= @A_FileAddDate_T1 ");
 	w.Append(" And Convert(varchar(20),A.FileAddDate, 112) <= @A_FileAddDate_T2 ");	
 	sfds.Add("A_FileAddDate_T1", A_FileAddDate_T1.ToString("yyyyMMdd"), 50, SubFieldType.Varchar);
 	sfds.Add("A_FileAddDate_T2", A_FileAddDate_T2.ToString("yyyyMMdd"), 50, SubFieldType.Varchar);
 }
			
			
			// A grid sort key is turned from the alias form into the table form by changing its
			// first underscore to a dot, so "A_FileName Asc" becomes "A.FileName Asc". With no
			// sort set, the newest ids come first. "1=1" lets every filter start with And.
			DataTable dt = db.GetInstance().ExecutePager(PagerType.RowNumber, pager.PageIndex, pager.PageSize, PK, f.ToString(), TableName,
			 gv.GetSort != "" ? gv.GetSort.Substring(0, gv.GetSort.IndexOf("_")) +"."+ gv.GetSort.Substring(gv.GetSort.IndexOf("_") + 1) : " Order By " + PK + " Desc" ,
			 " 1=1 " + w.ToString(), sfds, out PageCount, out RecordCount, out PageStart, out PageEnd);
			pager.PageCount = PageCount;
			pager.PageStart = PageStart;
			pager.PageEnd = PageEnd;
			pager.RecordCount = RecordCount;
			gv.DataSource = dt;
			gv.DataBind();
        }
        #endregion
 
	}
}
