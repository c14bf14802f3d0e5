// Stand-in for SQL Server: no SQL Server is available here. These SQLite functions do what SQL Server's built-ins do
// for the forms TSql leaves to them: getdate(), DateDiff(unit,a,b), Convert(type,x[,style]), and a NOCASE collation
// that, like SQL Server's default collation, ignores case and trailing spaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Functions
    {
        public static void Register()
        {
            SqliteFunction.RegisterFunction(typeof(GetDate));
            SqliteFunction.RegisterFunction(typeof(DateDiff));
            SqliteFunction.RegisterFunction(typeof(ConvertTo));
            SqliteFunction.RegisterFunction(typeof(NoCase));
        }

        /// <summary>
        /// A date stored as ISO text (or given as a date string) as DateTime
        /// </summary>
        static bool ToDate(object v, out DateTime d)
        {
            d = DateTime.MinValue;
            if (v is DateTime) { d = (DateTime)v; return true; }
            string s = v as string;
            return s != null && (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d));
        }

        [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        sealed class GetDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return DateTime.Now.ToString(TSql.IsoFormat, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Number of unit boundaries crossed from a to b, as SQL Server counts them
        /// </summary>
        [SqliteFunction(Name = "datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime a, b;
                if (!ToDate(args[1], out a) || !ToDate(args[2], out b)) return DBNull.Value;
                long per;
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "yy": case "yyyy": case "year": return (long)(b.Year - a.Year);
                    case "qq": case "q": case "quarter": return (long)((b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3);
                    case "mm": case "m": case "month": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
                    case "hh": case "hour": per = TimeSpan.TicksPerHour; break;
                    case "mi": case "n": case "minute": per = TimeSpan.TicksPerMinute; break;
                    case "ss": case "s": case "second": per = TimeSpan.TicksPerSecond; break;
                    default: per = TimeSpan.TicksPerDay; break;//dd, d, day
                }
                return b.Ticks / per - a.Ticks / per;
            }
        }

        /// <summary>
        /// Convert('varchar(n)', x, style): TSql turns the type into a string argument
        /// </summary>
        [SqliteFunction(Name = "convert", Arguments = -1, FuncType = FunctionType.Scalar)]
        sealed class ConvertTo : SqliteFunction
        {
            static readonly Dictionary<long, string> Styles = new Dictionary<long, string>
            {
                { 23, "yyyy-MM-dd" }, { 101, "MM/dd/yyyy" }, { 102, "yyyy.MM.dd" }, { 103, "dd/MM/yyyy" }, { 108, "HH:mm:ss" },
                { 111, "yyyy/MM/dd" }, { 112, "yyyyMMdd" }, { 114, "HH:mm:ss:fff" }, { 120, "yyyy-MM-dd HH:mm:ss" },
                { 121, "yyyy-MM-dd HH:mm:ss.fff" }, { 126, "yyyy-MM-ddTHH:mm:ss.fff" }
            };

            public override object Invoke(object[] args)
            {
                string type = Convert.ToString(args[0]).ToLowerInvariant();
                object v = args[1];
                DateTime d;
                if (v == null || v is DBNull) return DBNull.Value;
                if (type.Contains("char") || type.Contains("text"))
                {
                    string s = Convert.ToString(v, CultureInfo.InvariantCulture);
                    string format;
                    if (args.Length > 2 && Styles.TryGetValue(Convert.ToInt64(args[2]), out format) && ToDate(v, out d))
                        s = d.ToString(format, CultureInfo.InvariantCulture);
                    Match m = Regex.Match(type, @"\((\d+)\)");
                    int n = m.Success ? int.Parse(m.Groups[1].Value) : 30;
                    return s.Length > n ? s.Substring(0, n) : s;
                }
                if (type.Contains("date")) return ToDate(v, out d) ? d.ToString(TSql.IsoFormat, CultureInfo.InvariantCulture) : (object)DBNull.Value;
                if (type.Contains("int") || type == "bit") return (long)Convert.ToDouble(v, CultureInfo.InvariantCulture);
                return Convert.ToDouble(v, CultureInfo.InvariantCulture);//float, real, decimal, numeric, money
            }
        }

        /// <summary>
        /// Replaces SQLite's NOCASE: case-insensitive beyond ASCII and blind to trailing spaces
        /// </summary>
        [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
        sealed class NoCase : SqliteFunction
        {
            public override int Compare(string param1, string param2)
            {
                return string.Compare(param1.TrimEnd(' '), param2.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
