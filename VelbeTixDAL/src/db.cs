/*
 * Static helpers shared by the data classes. GetInstance hands out a database object from
 * DbFactory, and BuildQuery turns name/value pairs into a WHERE fragment with parameters.
 * GetOfList combines the two with PagingHelper to count the matching rows and then fetch one page,
 * as two separate queries with the same parameters. The dbo overloads rewrite names in SQL text
 * using the public static fields of the dbo type.
 */
using System;
using System.Data;
using System.Text;
using VelbeTix.DBUtility;//数据库类型
using VelbeTix.Common;//附加功能

namespace VelbeTix.DAL
{
    public class db
    {
        /// <summary>
        /// 初始化数据库实例
        /// </summary>
        public static IDb GetInstance()
        {
            DbFactory df = new DbFactory();//声明类对象
            return df.DriverNewDb();//如有并发首选DriverNewDb
        }
        /// <summary>
        /// 初始化数据库实例
        /// </summary>
        public static IDb GetInstance(int index)
        {
            // Only DbName.DbCode is recognised; any other index returns null.
            switch (index)
            {
                case DbName.DbCode:
                    DbFactory df = new DbFactory();//声明类对象
                    return df.DriverNewDb();//如有并发首选DriverNewDb
            }
            return null;
        }
        /// <summary>
        /// 日期转换(仅可用年月日)
        /// </summary>
        public static string Date(string input)
        {
            string DbType = "";
            // DbType is empty, so the default case applies. The result is CONVERT style 112, which
            // renders the column as eight-digit yyyyMMdd text without the time.
            switch (DbType)
            {
                case "access":
                    return string.Format("Format({0},\"yyyyMMdd\")", input);
                case "sqlserver":
                    return string.Format("Convert(varchar(20),{0}, 112)", input);//112=yyyyMMdd
                default:
                    return string.Format("Convert(varchar(20),{0}, 112)", input);//112=yyyyMMdd
            }
        }

        #region 生成参数及SQL
        public static bool BuildQuery(ref SubFields f, StringBuilder strWhere, params object[] fieldQuery)
        {
            // f is replaced first, so on an odd pair count the caller gets an empty parameter set
            // together with false.
            f = new SubFields();
            if (fieldQuery.Length % 2 != 0) { return false; }
            for (int i = 0; i < fieldQuery.Length; i += 2)
            {
                string fieldParam = fieldQuery[i].ToString();
                // Parameter names cannot contain '.', so "A.RoomCode" is bound as @A_RoomCode
                // while the SQL keeps the dotted column name.
                string fieldParamKey = fieldParam.Replace(".", "_");
                // A null value becomes "" and is skipped like any empty string. Types other than
                // string, int and DateTime[] add nothing.
                object fieldParamValue = fieldQuery[i + 1] ?? "";
                //字符类型
                if (fieldParamValue.GetType() == typeof(string))
                {
                    string StringValue = fieldParamValue.ToString();
                    if (!string.IsNullOrEmpty(StringValue))
                    {
                        // Non-empty text gives a contains match: "12" finds any RoomCode holding
                        // 12.
                        strWhere.Append(" And " + fieldParam + " like '%'+@" + fieldParamKey + "+'%'");
                        f.Add(fieldParamKey, fieldParamValue.ToString(), 50, SubFieldType.AdoString);
                    }
                }
                //整数类型
                if (fieldParamValue.GetType() == typeof(int))
                {
                    int IntValue = Convert.ToInt32(fieldParamValue);
                    // Zero means no filter, so an int field cannot be filtered for 0.
                    if (IntValue != 0)
                    {
                        strWhere.Append(" And " + fieldParam + "=@" + fieldParamKey + " ");
                        f.Add(fieldParamKey, IntValue, 0, SubFieldType.AdoInt);
                    }
                }
                //日期类型
                if (fieldParamValue.GetType() == typeof(DateTime[]))
                {
                    DateTime[] dtim = (DateTime[])fieldParamValue;
                    DateTime startTime = dtim[0];
                    // A one-element array filters a single day.
                    DateTime endTime = dtim.Length > 1 ? dtim[1] : dtim[0];
                    if (startTime != DateTime.MinValue && endTime != DateTime.MinValue)
                    {
                        // Both sides are yyyyMMdd text, so the range is inclusive by whole days: a
                        // row timed late on the end day still matches.
                        strWhere.AppendFormat(" And {0}>= @{1}_T1 And {0}<= @{1}_T2 ", Date(fieldParam), fieldParamKey);
                        f.Add(fieldParamKey + "_T1", startTime.ToString("yyyyMMdd"), 50, SubFieldType.AdoString);
                        f.Add(fieldParamKey + "_T2", endTime.ToString("yyyyMMdd"), 50, SubFieldType.AdoString);
                    }
                }
            }
            return true;
        }

        public static DataTable GetOfList(string fieldKey, StringBuilder field, string table, StringBuilder strWhere, int pageSize, int pageIndex, string filedOrder, out int recordCount, params object[] fieldQuery)
        {
            string orderKey = fieldKey.Replace(".", "_");
            SubFields sf = new SubFields();
            StringBuilder strWhere2 = new StringBuilder();
            bool blBuildQuery = BuildQuery(ref sf, strWhere2, fieldQuery);
            if (!blBuildQuery) { recordCount = 0; return null; }
            StringBuilder sql = new StringBuilder();
            sql.Append("select " + field + " from " + table + "");
            // strWhere is appended as it is after the generated filters, so any text in it must
            // start with a connector such as " And".
            sql.Append(" where 1=1 " + strWhere2 + strWhere + "");
            // Paging sorts outside the aliased select, so the key "A.ID" is used as A_ID.
            if (filedOrder == "" || filedOrder == null) filedOrder = orderKey + " Desc";
            recordCount = Convert.ToInt32(GetInstance().Scalar(PagingHelper.CreateCountingSql(sql.ToString()), sf));
            return GetInstance().DataTable(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, sql.ToString(), filedOrder), sf);
        }
        #endregion
        #region SQL语句可指定dbo
        public static StringBuilder dbo(StringBuilder sql)
        {
            StringBuilder newSql = new StringBuilder();
            string text = sql.ToString();
            dbo instance = new dbo();
            // Each public static field declared on dbo is a replacement rule: its name is searched
            // case-insensitively and replaced by the field's value.
            System.Reflection.MemberInfo[] setA = typeof(dbo).GetMembers(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.MemberInfo memberInfoA in setA)
            {
                if (memberInfoA is System.Reflection.FieldInfo)
                {
                    System.Reflection.FieldInfo fieldInfoA = (System.Reflection.FieldInfo)(memberInfoA);
                    string name = memberInfoA.Name;
                    string value = fieldInfoA.GetValue(instance).ToString();
                    // A name is replaced only where it stands as a token: after whitespace and
                    // before whitespace, '(' or '.'; at the start before whitespace; after '('
                    // before whitespace; or as the whole text. For a field N with value V, " from
                    // N where" becomes " from V where".
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\s", " " + value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\(", " " + value + @"(", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\.", " " + value + ".", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"^" + name + @"\s", value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\(" + name + @"\s", "(" + value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"^" + name + @"$", value, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
            }
            newSql.Append(text);
            return newSql;
        }
        public static string dbo(string sql)
        {
            string text = sql.ToString();
            dbo instance = new dbo();
            System.Reflection.MemberInfo[] setA = typeof(dbo).GetMembers(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.MemberInfo memberInfoA in setA)
            {
                if (memberInfoA is System.Reflection.FieldInfo)
                {
                    System.Reflection.FieldInfo fieldInfoA = (System.Reflection.FieldInfo)(memberInfoA);
                    string name = memberInfoA.Name;
                    // Unlike the StringBuilder overload, this pads the value with spaces, so
                    // db.dbo("N") returns " V ". GetMaxID trims such names.
                    string value = " " + fieldInfoA.GetValue(instance).ToString() + " ";
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\s", " " + value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\(", " " + value + @"(", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s" + name + @"\.", " " + value + ".", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"^" + name + @"\s", value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\(" + name + @"\s", "(" + value + " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"^" + name + @"$", value, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
            }
            return text;
        }
        #endregion
    }
}
