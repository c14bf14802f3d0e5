// Stand-in for SQL Server: no SQL Server is available here. This turns the T-SQL forms the code sends into SQLite
// text: TOP n -> LIMIT n, isnull -> ifnull, len -> length, dbo. dropped, N'..' -> '..', string '+' -> '||',
// Convert(varchar(n),x,style) and DateDiff(unit,a,b) -> registered functions (see Functions), date literals -> ISO,
// statements without ';' split, INSERT without INTO, DELETE without FROM, and text columns of CREATE TABLE made
// case-insensitive (SQL Server's default collation compares text ignoring case and trailing spaces).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class TSql
    {
        /// <summary>
        /// The text form Mono.Data.Sqlite writes for a DateTime parameter
        /// </summary>
        public const string IsoFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        static readonly Regex DateShape = new Regex(@"^\s*(\d{4}[-/.]\d{1,2}[-/.]\d{1,2}|\d{1,2}[-/.]\d{1,2}[-/.]\d{4})([ T]\d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?(\s?[AaPp][Mm])?)?\s*$");
        static readonly string[] StatementStarts = { "create", "insert", "update", "delete", "drop", "alter" };
        static readonly string[] TextTypes = { "nvarchar", "varchar", "nchar", "char", "ntext", "text" };

        sealed class Tok
        {
            public string T;//text
            public char K;//w space/comment, s string, i name, p parameter, n number, o other
            public string Add = "";//text appended after T
            public string L { get { return T.Trim('[', ']', '"').ToLowerInvariant(); } }
        }

        /// <summary>
        /// A date written as SQL Server would take it ('2026-12-3', DateTime.ToString() of this culture), in the stored ISO form; null when not a date
        /// </summary>
        public static string IsoDate(string s)
        {
            DateTime d;
            if (s == null || !DateShape.IsMatch(s)) return null;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToString(IsoFormat, CultureInfo.InvariantCulture);
            return null;
        }

        public static string Rewrite(string sql, Func<string, SqliteParameter> param)
        {
            List<Tok> t = Lex(sql ?? "");
            List<int> starts = new List<int>();
            int depth = 0;
            bool createTable = false;
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.T == "(") depth++;
                else if (k.T == ")") depth--;
                else if (k.K == 's')
                {
                    string d = IsoDate(k.T.Substring(1, k.T.Length - 2));
                    if (d != null) k.T = "'" + d + "'";
                }
                if (k.K != 'i') continue;
                int n = Next(t, i), p = Prev(t, i);
                string l = k.L, nt = n < t.Count ? t[n].T : "";
                if (l == "dbo" && nt == ".") { k.T = ""; t[n].T = ""; }
                else if (depth == 0 && Array.IndexOf(StatementStarts, l) >= 0 && p >= 0 && t[p].T != ";" && t[p].L != "on")
                    starts.Add(i);
                if (depth == 0 && Array.IndexOf(StatementStarts, l) >= 0) createTable = l == "create" && n < t.Count && t[n].L == "table";
                // A COLLATE name without _cs becomes NOCASE, so a binary SQL Server collation such
                // as one ending in _BIN compares ignoring case here, unlike SQL Server.
                if (l == "insert" && n < t.Count && t[n].L != "into") k.Add = " INTO";
                else if (l == "delete" && n < t.Count && t[n].L != "from") k.Add = " FROM";
                else if (l == "clustered" || l == "nonclustered") k.T = "";
                else if (l == "collate" && n < t.Count && t[n].L != "nocase" && t[n].L != "binary" && t[n].L != "rtrim")
                    t[n].T = t[n].L.Contains("_cs") ? "BINARY" : "NOCASE";
                else if (createTable && depth == 1 && Array.IndexOf(TextTypes, l) >= 0 && p >= 0 && t[p].K == 'i' && Prev(t, p) >= 0 && (t[Prev(t, p)].T == "(" || t[Prev(t, p)].T == ","))
                {
                    int end = i;
                    if (nt == "(")
                    {
                        end = Close(t, n);
                        if (t[Next(t, n)].L == "max") for (int j = n; j <= end; j++) t[j].T = "";
                    }
                    int after = Next(t, end);
                    if (after >= t.Count || t[after].L != "collate") t[end].Add = " COLLATE NOCASE";
                }
                if (nt != "(") continue;
                // len becomes SQLite's length, which counts trailing spaces, unlike SQL Server's
                // LEN, which leaves them out.
                if (l == "isnull") k.T = "ifnull";
                else if (l == "len") k.T = "length";
                else if ((l == "datediff" || l == "datepart" || l == "dateadd") && t[Next(t, n)].K == 'i')
                    t[Next(t, n)].T = "'" + t[Next(t, n)].T + "'";
                else if (l == "convert")
                {
                    //the target type becomes a string argument: Convert('varchar(20)',x,112)
                    StringBuilder type = new StringBuilder();
                    int j = n + 1, d = 0;
                    for (; j < t.Count && !(d == 0 && (t[j].T == "," || t[j].T == ")")); j++)
                    {
                        if (t[j].T == "(") d++;
                        else if (t[j].T == ")") d--;
                        type.Append(t[j].T);
                        t[j].T = "";
                    }
                    t[n + 1].T = "'" + type.ToString().Trim() + "'";
                    t[n + 1].K = 's';
                }
            }
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].L == "select") Top(t, i, starts);
                else if (t[i].T == "+")
                {
                    int a = Prev(t, i), b = Next(t, i);
                    // '+' becomes '||' only when one side is a string literal, a parameter holding
                    // or typed as text, or a Convert to a character type, so two text columns keep
                    // '+'. SQLite adds those as numbers, while SQL Server joins them.
                    if (a >= 0 && b < t.Count && t[a].K != 'n' && t[b].K != 'n' && (IsText(t, a, true, param) || IsText(t, b, false, param))) t[i].T = "||";
                }
            }
            foreach (int i in starts) t[Prev(t, i)].Add += ";";
            StringBuilder sb = new StringBuilder();
            foreach (Tok k in t) sb.Append(k.T).Append(k.Add);
            return sb.ToString();
        }

        /// <summary>
        /// select [distinct] top N|(N) ... : drop the TOP and put LIMIT N at the end of this select (its parentheses or statement)
        /// </summary>
        static void Top(List<Tok> t, int i, List<int> starts)
        {
            int j = Next(t, i);
            if (j < t.Count && (t[j].L == "distinct" || t[j].L == "all")) j = Next(t, j);
            if (j >= t.Count || t[j].L != "top") return;
            int n = Next(t, j), last = n;
            if (n >= t.Count) return;
            // With TOP n PERCENT, the word PERCENT stays in the text and LIMIT takes n as a row
            // count, where SQL Server takes n percent of the rows.
            string limit = t[n].T;
            if (limit == "(")
            {
                last = Close(t, n);
                limit = "";
                for (int m = n; m <= last; m++) limit += t[m].T;
            }
            for (int m = j; m <= last; m++) t[m].T = "";
            int depth = 0, end = last;
            for (int m = last + 1; m < t.Count; m++)
            {
                if (t[m].T == "(") depth++;
                else if (t[m].T == ")" && --depth < 0) break;
                if (depth == 0 && (t[m].T == ";" || starts.Contains(m))) break;
                if (t[m].K != 'w' && t[m].T != "") end = m;
            }
            t[end].Add += " LIMIT " + limit;
        }

        /// <summary>
        /// Is the operand of '+' at i a string: a literal, a parameter holding a string, or Convert to a character type
        /// </summary>
        static bool IsText(List<Tok> t, int i, bool left, Func<string, SqliteParameter> param)
        {
            if (t[i].K == 's') return true;
            if (t[i].K == 'p')
            {
                SqliteParameter p = param(t[i].T);
                return p != null && (p.Value is string || p.DbType == System.Data.DbType.String || p.DbType == System.Data.DbType.AnsiString
                    || p.DbType == System.Data.DbType.StringFixedLength || p.DbType == System.Data.DbType.AnsiStringFixedLength);
            }
            int open = -1;
            if (left && t[i].T == ")")
            {
                for (int m = i, d = 0; m >= 0; m--)
                {
                    if (t[m].T == ")") d++;
                    else if (t[m].T == "(" && --d == 0) { open = m; break; }
                }
                i = Prev(t, open);
            }
            else if (!left && t[i].K == 'i') open = Next(t, i);
            if (i < 0 || open < 0 || open >= t.Count || t[i].L != "convert" || t[open].T != "(") return false;
            string type = t[Next(t, open)].T.ToLowerInvariant();
            return type.StartsWith("'n") || type.StartsWith("'var") || type.StartsWith("'char");
        }

        static int Next(List<Tok> t, int i)
        {
            for (i++; i < t.Count && (t[i].K == 'w' || t[i].T == ""); i++) { }
            return i;
        }

        static int Prev(List<Tok> t, int i)
        {
            for (i--; i >= 0 && (t[i].K == 'w' || t[i].T == ""); i--) { }
            return i;
        }

        /// <summary>
        /// Index of the ')' that closes the '(' at i
        /// </summary>
        static int Close(List<Tok> t, int i)
        {
            for (int d = 0; i < t.Count; i++)
            {
                if (t[i].T == "(") d++;
                else if (t[i].T == ")" && --d == 0) return i;
            }
            return t.Count - 1;
        }

        static List<Tok> Lex(string s)
        {
            List<Tok> r = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i], k = 'o';
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    while (j < s.Length && char.IsWhiteSpace(s[j])) j++;
                    k = 'w';
                }
                else if (c == '-' && j < s.Length && s[j] == '-')
                {
                    while (j < s.Length && s[j] != '\n') j++;
                    k = 'w';
                }
                else if (c == '/' && j < s.Length && s[j] == '*')
                {
                    j = s.IndexOf("*/", j + 1, StringComparison.Ordinal);
                    j = j < 0 ? s.Length : j + 2;
                    k = 'w';
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && j < s.Length && s[j] == '\''))
                {
                    if (c != '\'') { i++; j++; }//N'..' is plain text in SQLite
                    while (true)
                    {
                        j = s.IndexOf('\'', j);
                        if (j < 0) { j = s.Length; break; }
                        j++;
                        if (j < s.Length && s[j] == '\'') j++;
                        else break;
                    }
                    k = 's';
                }
                else if (c == '[' || c == '"')
                {
                    // A bracketed name ends at the first ], unlike SQL Server, where ]] inside
                    // brackets stands for one ].
                    j = s.IndexOf(c == '[' ? ']' : '"', j);
                    j = j < 0 ? s.Length : j + 1;
                    k = 'i';
                }
                else if (c == '@' || c == '_' || char.IsLetter(c))
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || s[j] == '$' || s[j] == '#')) j++;
                    k = c == '@' ? 'p' : 'i';
                }
                else if (char.IsDigit(c))
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '.')) j++;
                    k = 'n';
                }
                r.Add(new Tok { T = s.Substring(i, j - i), K = k });
                i = j;
            }
            return r;
        }
    }
}
