/*
 * Declares the database operations that DbFactory hands out. They cover reads into tables, single
 * rows, scalars or typed lists with optional SubFields parameters, batch execution reported as a
 * bool, a maximum-ID lookup, and paged queries that return page and record counts through out
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace VelbeTix.DBUtility
{
    /// <summary>
    /// 数据库访问接口
    /// </summary>
    public interface IDb
    {
        string DbName { get; set; }
        DataTable DataTable(string sql);
        DataTable DataTable(string sql, SubFields f);
        DataRow DataRow(string sql);
        DataRow DataRow(string sql, SubFields f);
        object Scalar(string sql);
        object Scalar(string sql, SubFields f);
        bool ExecuteSql(SubTables t);
        bool ExecuteSql(List<string> sqls);
        int GetMaxID(string field, string table);
        List<T> DataTableList<T>(string sql, SubFields f);
        T DataTableObject<T>(string sql, SubFields f);
        DataTable ExecutePager(PagerType type, int pageIndex, int pageSize, string key, string fields, string tables, string order, string where, SubFields f,
            out int pageCount, out int recordCount, out int pageStart, out int pageEnd);
    }
}
