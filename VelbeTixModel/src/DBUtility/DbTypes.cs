/*
 * Declares the values passed to IDb: parameter lists (SubFields of SubField), command batches run
 * in one transaction (SubTables of SubTable), the paging and command-kind enums, and the database
 * index constant. Each aliased enum member has the value of the first name in its group, so any
 * alias compares equal to that name.
 */
using System;
using System.Collections.Generic;

namespace VelbeTix.DBUtility
{
    /// <summary>
    /// 数据库编号(db.GetInstance(index) 的 index)
    /// </summary>
    public class DbName
    {
        public const int DbCode = 0;
    }

    /// <summary>
    /// 分页方式
    /// </summary>
    public enum PagerType
    {
        ROW_NUMBER,
        RowNumber = ROW_NUMBER,
        第1种方法 = ROW_NUMBER
    }

    /// <summary>
    /// 事务中每条命令的类型: 表名时生成 insert/update/delete, 否则执行SQL文本
    /// </summary>
    public enum SubDbType
    {
        Insert, Add = Insert, DbAdd = Insert, 增 = Insert,
        Update, Edit = Update, DbEdit = Update,
        Delete,
        Sql, SqlText = Sql, DbCommand = Sql, NonQuery = Sql, MsSql = Sql
    }

    /// <summary>
    /// 参数类型
    /// </summary>
    public enum SubFieldType
    {
        Int, AdoInt = Int, 数字 = Int, SByte = Int,
        Bit,
        Float,
        Decimal,
        DateTime, Datetime = DateTime, 日期时间 = DateTime,
        Char, Str = Char, String = Char, VarChar = Char, Varchar = Char, varChar = Char, varchar = Char, AdoString = Char, 短文本 = Char
    }

    /// <summary>
    /// 参数集合
    /// </summary>
    public class SubFields : List<SubField>
    {
        public void Add(string name, object value, int size, SubFieldType type)
        {
            // The leading @ is stripped, so "@ID" and "ID" both give the Name "ID".
            Add(new SubField { Name = name.TrimStart('@'), Value = value, Size = size, Type = type });
        }
        public void Add(string name, object value, SubFieldType type)
        {
            // Size is 0 when the caller gives none.
            Add(name, value, 0, type);
        }
    }

    public class SubField
    {
        public string Name;
        public object Value;
        public int Size;
        public SubFieldType Type;
    }

    /// <summary>
    /// 同一事务中执行的命令集合
    /// </summary>
    public class SubTables : List<SubTable>
    {
        public void Add(SubDbType kind, string sql, SubFields f, string where)
        {
            // A null field list is replaced by an empty SubFields, so entries added here never
            // have a null Fields.
            Add(new SubTable { Kind = kind, Sql = sql, Fields = f ?? new SubFields(), Where = where });
        }
        public void Add(SubDbType kind, string sql, SubFields f)
        {
            // Where defaults to the empty string, not null.
            Add(kind, sql, f, "");
        }
    }

    public class SubTable
    {
        public SubDbType Kind;
        public string Sql;
        public SubFields Fields;
        public string Where;
    }
}
