/*
 * Implements IDb over the ADO.NET provider named at construction. Each query method opens its own
 * connection and disposes it when done, so calls share no connection. ExecuteSql runs a SubTables
 * batch in one transaction: BuildSql turns each entry into SQL, and Command binds its SubFields.
 * Reads fill DataTables, which ToObject maps onto typed objects by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace VelbeTix.DBUtility
{
    /// <summary>
    /// ADO.NET 实现, 由 DbFactory 按 web.config 的 providerName 取得数据提供程序
    /// </summary>
    public class Db : IDb
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public Db(string name, string connectionString, string providerName)
        {
            DbName = name;
            this.connectionString = connectionString;
            // GetFactory throws for a provider name that is not registered, so a wrong provider
            // fails here.
            factory = DbProviderFactories.GetFactory(providerName);
        }

        public string DbName { get; set; }

        private DbConnection Open()
        {
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = connectionString;
            conn.Open();
            return conn;
        }

        private DbCommand Command(DbConnection conn, string sql, SubFields f)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (f != null)
            {
                foreach (SubField sf in f)
                {
                    DbParameter p = cmd.CreateParameter();
                    // SubFields names carry no '@'; it is added here to match the @Name
                    // placeholders in the SQL.
                    p.ParameterName = "@" + sf.Name;
                    // Only Int, Bit, Float, Decimal and DateTime get their own DbType; every other
                    // SubFieldType is sent as String.
                    p.DbType = sf.Type switch
                    {
                        SubFieldType.Int => DbType.Int32,
                        SubFieldType.Bit => DbType.Boolean,
                        SubFieldType.Float => DbType.Double,
                        SubFieldType.Decimal => DbType.Decimal,
                        SubFieldType.DateTime => DbType.DateTime,
                        _ => DbType.String
                    };
                    p.Value = sf.Value is float ? Convert.ToDecimal(sf.Value) : sf.Value ?? DBNull.Value;//float 经 decimal 取其7位有效数字, 即所输入的数
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public DataTable DataTable(string sql) { return DataTable(sql, null); }

        public DataTable DataTable(string sql, SubFields f)
        {
            using (DbConnection conn = Open())
            {
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = Command(conn, sql, f);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public DataRow DataRow(string sql) { return DataRow(sql, null); }

        public DataRow DataRow(string sql, SubFields f)
        {
            DataTable dt = DataTable(sql, f);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public object Scalar(string sql) { return Scalar(sql, null); }

        public object Scalar(string sql, SubFields f)
        {
            using (DbConnection conn = Open())
            {
                // ExecuteScalar gives null when no row comes back and DBNull.Value for a SQL NULL.
                return Command(conn, sql, f).ExecuteScalar();
            }
        }

        public bool ExecuteSql(List<string> sqls)
        {
            SubTables t = new SubTables();
            // Plain strings are wrapped as Sql entries, so BuildSql passes them through unchanged,
            // all inside one transaction.
            foreach (string sql in sqls) t.Add(SubDbType.Sql, sql, null);
            return ExecuteSql(t);
        }

        public bool ExecuteSql(SubTables t)
        {
            using (DbConnection conn = Open())
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    foreach (SubTable st in t)
                    {
                        DbCommand cmd = Command(conn, BuildSql(st), st.Fields);
                        cmd.Transaction = tran;
                        // Statements run in batch order on one transaction, so later entries see
                        // the effects of earlier ones.
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                    return true;
                }
                catch
                {
                    // Any failure undoes every statement already run and the exception is
                    // rethrown, so this never returns false. An empty batch commits and returns
                    // true.
                    tran.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 表名时按参数生成 insert/update/delete, 否则为SQL文本
        /// </summary>
        private static string BuildSql(SubTable st)
        {
            string table = st.Sql.Trim();
            // Text containing whitespace counts as complete SQL, such as " Delete From
            // Ralnevik_RoomOrder Where ID=@ID ". Only a bare table name gets generated SQL.
            if (table.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }) != -1 || st.Kind == SubDbType.Sql) return st.Sql;
            // A blank Where adds no clause, so a generated update or delete then covers every row.
            string where = string.IsNullOrEmpty(st.Where) || st.Where.Trim() == "" ? "" : " where " + st.Where;
            StringBuilder sb = new StringBuilder();
            switch (st.Kind)
            {
                case SubDbType.Insert:
                    StringBuilder values = new StringBuilder();
                    foreach (SubField f in st.Fields)
                    {
                        // The column list and the parameter list follow the same field order:
                        // fields ID and Name give "(ID,Name) values (@ID,@Name)".
                        sb.Append(sb.Length == 0 ? "" : ",").Append(f.Name);
                        values.Append(values.Length == 0 ? "@" : ",@").Append(f.Name);
                    }
                    return "insert into " + table + " (" + sb + ") values (" + values + ")";
                case SubDbType.Update:
                    foreach (SubField f in st.Fields) sb.Append(sb.Length == 0 ? "" : ",").Append(f.Name + "=@" + f.Name);
                    return "update " + table + " set " + sb + where;
                // Any kind other than Insert and Update, including NonQuery with a bare table
                // name, becomes a delete.
                default:
                    return "delete from " + table + where;
            }
        }

        public int GetMaxID(string field, string table)
        {
            object o = Scalar("select max(" + field.Trim() + ") from " + table.Trim());
            // max over an empty table is SQL NULL and is read as 0, so callers adding one start at
            // 1.
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        public List<T> DataTableList<T>(string sql, SubFields f)
        {
            List<T> list = new List<T>();
            foreach (DataRow dr in DataTable(sql, f).Rows) list.Add(ToObject<T>(dr));
            return list.Count > 0 ? list : null;//无记录时为 null: GetOfObject 在非 null 时取 [0]
        }

        public T DataTableObject<T>(string sql, SubFields f)
        {
            DataRow dr = DataRow(sql, f);
            return dr == null ? default(T) : ToObject<T>(dr);
        }

        private static T ToObject<T>(DataRow dr)
        {
            T obj = Activator.CreateInstance<T>();
            foreach (DataColumn dc in dr.Table.Columns)
            {
                PropertyInfo pi = typeof(T).GetProperty(dc.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // Columns match public writable properties by name, ignoring case. Unmatched
                // columns and DBNull values are skipped, so the property keeps its default.
                if (pi == null || !pi.CanWrite || dr[dc] == DBNull.Value) continue;
                // For a Nullable property the value is converted to the underlying type, so an int
                // column fills an int? property.
                Type type = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                pi.SetValue(obj, Convert.ChangeType(dr[dc], type), null);
            }
            return obj;
        }

        public DataTable ExecutePager(PagerType type, int pageIndex, int pageSize, string key, string fields, string tables, string order, string where, SubFields f,
            out int pageCount, out int recordCount, out int pageStart, out int pageEnd)
        {
            // Here order is a whole clause that includes "Order By" and goes inside OVER(...);
            // PagingHelper adds that keyword itself instead.
            if (string.IsNullOrEmpty(order) || order.Trim() == "") order = " Order By " + key + " Desc";
            if (string.IsNullOrEmpty(where) || where.Trim() == "") where = " 1=1 ";
            recordCount = Convert.ToInt32(Scalar("select count(*) from " + tables + " where " + where, f));
            if (pageSize < 1) pageSize = 1;
            pageCount = Math.Max(1, (recordCount + pageSize - 1) / pageSize);
            if (pageIndex > pageCount) pageIndex = pageCount;
            if (pageIndex < 1) pageIndex = 1;
            // Example: 23 records, pageSize 10 and pageIndex 3 give pageStart 21 and pageEnd 23.
            // With no records, pageStart is 1 and pageEnd 0.
            pageStart = (pageIndex - 1) * pageSize + 1;
            pageEnd = Math.Min(pageIndex * pageSize, recordCount);
            string sql = "select * from (select ROW_NUMBER() OVER (" + order + ") as RowNumber, " + fields + " from " + tables + " where " + where
                + ") as T where T.RowNumber between " + pageStart + " and " + (pageIndex * pageSize) + " order by T.RowNumber";
            return DataTable(sql, f);
        }
    }
}
