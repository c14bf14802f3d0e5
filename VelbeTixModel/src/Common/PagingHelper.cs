/*
 * Builds SQL Server text that wraps any select as a derived table T, once to count its rows and
 * once to number them with ROW_NUMBER and keep one page.
 */
using System;

namespace VelbeTix.Common
{
    /// <summary>
    /// 分页SQL
    /// </summary>
    public class PagingHelper
    {
        /// <summary>
        /// 取得记录数的SQL
        /// </summary>
        public static string CreateCountingSql(string sql)
        {
            return "select count(*) from (" + sql + ") as T";
        }

        /// <summary>
        /// 取得第 pageIndex 页的SQL(ROW_NUMBER 分页)
        /// </summary>
        public static string CreatePagingSql(long recordCount, int pageSize, int pageIndex, string sql, string order)
        {
            if (pageSize < 1) pageSize = 1;
            // Example: 23 rows with pageSize 10 give pageCount 3, so page 5 is clamped to rows
            // 21–30. With 0 rows there is still one page.
            long pageCount = Math.Max(1, (recordCount + pageSize - 1) / pageSize);
            if (pageIndex > pageCount) pageIndex = (int)pageCount;
            if (pageIndex < 1) pageIndex = 1;
            // ROW_NUMBER needs an order, so a missing one becomes the constant (select 0), which
            // leaves row order unspecified.
            if (string.IsNullOrEmpty(order) || order.Trim() == "") order = "(select 0)";
            return "select * from (select ROW_NUMBER() OVER (order by " + order + ") as RowNumber, T.* from (" + sql + ") as T) as TT where TT.RowNumber between "
                + ((pageIndex - 1) * pageSize + 1) + " and " + (pageIndex * pageSize) + " order by TT.RowNumber";
        }
    }
}
