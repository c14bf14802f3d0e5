/*
 * Plain data classes for logs, goods, goods categories, recycled files, room-bill consumption and
 * users each pair their fields with a Hash property that maps property names to display labels.
 * CompareValue reads any such object by reflection and renders its properties as an HTML table. It
 * uses the object's Hash table to turn property names into labels and leaves the Hash property
 * itself out of the output. Three overloads cover a before/after pair, a single added object, and
 * a list of objects. Each overload returns the markup as a string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VelbeTix.Model
{
    #region 系统日志
    /// <summary>
    /// 系统日志
    /// </summary>
    public class LogsInfo
    {
        /// <summary>
        /// Maps each property name to the display label that CompareValue.GetValue shows in the
        /// first column of the comparison tables; the key must match the property name exactly
        /// after trimming, or the raw property name is shown instead.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                // A new table is built and assigned on every get, so each caller receives its own
                // copy and changes made to a returned table never reach later reads; Add throws on
                // a repeated key, so every key listed here must stay distinct.
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("LogId", "LogId");
                _Hash.Add("LogType", "日志类型");
                _Hash.Add("LogContent", "日志内容");
                _Hash.Add("LogUser", "操作人");
                _Hash.Add("LogAddDate", "日志日期");
                return _Hash;
            }
        }
        /// <summary>
        /// Only the Hash getter writes this field, and it overwrites it on each read, so the field
        /// only keeps the table from the most recent access.
        /// </summary>
        private System.Collections.Hashtable _Hash = null;


        private int _LogId;
        private int _LogType;
        private string _LogContent;
        private string _LogUser;
        private DateTime _LogAddDate;

        /// <summary>
        /// Leaves every field at its default (0, null, DateTime.MinValue) so callers can fill
        /// properties one by one.
        /// </summary>
        public LogsInfo()
        { }
        /// <summary>
        /// Sets only the content; the id, type and user keep their defaults and the date stays
        /// DateTime.MinValue.
        /// </summary>
        public LogsInfo(string LogContent)
        {
            _LogContent = LogContent;
        }

        /// <summary>
        /// Fills every field in one call, in the same order as the properties are declared below.
        /// </summary>
        public LogsInfo(int LogId, int LogType, string LogContent, string LogUser, DateTime LogAddDate)
        {
            _LogId = LogId;
            _LogType = LogType;
            _LogContent = LogContent;
            _LogUser = LogUser;
            _LogAddDate = LogAddDate;
        }

        /// <summary>
        /// LogId
        /// </summary>
        public int LogId
        {
            get { return _LogId; }
            set { _LogId = value; }
        }
        /// <summary>
        /// 日志类型
        /// </summary>
        public int LogType
        {
            get { return _LogType; }
            set { _LogType = value; }
        }
        /// <summary>
        /// 日志内容
        /// </summary>
        public string LogContent
        {
            get { return _LogContent; }
            set { _LogContent = value; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string LogUser
        {
            get { return _LogUser; }
            set { _LogUser = value; }
        }
        /// <summary>
        /// 日志日期
        /// </summary>
        public DateTime LogAddDate
        {
            get { return _LogAddDate; }
            set { _LogAddDate = value; }
        }
    }
    #endregion

    #region 商品表
    /// <summary>
    /// 商品表
    /// </summary>
    public class Ralnevik_GoodsInfo
    {
        /// <summary>
        /// Provides the labels that CompareValue shows for goods rows; all eight data properties
        /// have an entry here, so none falls back to its bare property name.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("Name", "商品名称");
                _Hash.Add("TypeID", "商品类别");
                _Hash.Add("CostPrice", "成本价");
                _Hash.Add("SalePrice", "预售价");
                _Hash.Add("Number", "库存数量");
                _Hash.Add("PromptNumber", "报警数量");
                _Hash.Add("AddDate", "操作日期");
                return _Hash;
            }
        }
        private System.Collections.Hashtable _Hash = null;


        private int _ID;
        private string _Name;
        private int _TypeID;
        /// <summary>
        /// Prices are single-precision floats, so CompareValue prints them with float ToString
        /// formatting, e.g. a price of 12.5 becomes "12.5".
        /// </summary>
        private float _CostPrice;
        private float _SalePrice;
        private int _Number;
        /// <summary>
        /// Labelled as the alarm quantity in Hash; nothing in this class compares it with Number.
        /// </summary>
        private int _PromptNumber;
        private DateTime _AddDate;

        public Ralnevik_GoodsInfo()
        { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 商品类别
        /// </summary>
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        public float CostPrice
        {
            get { return _CostPrice; }
            set { _CostPrice = value; }
        }
        public float SalePrice
        {
            get { return _SalePrice; }
            set { _SalePrice = value; }
        }
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// 报警数量
        /// </summary>
        public int PromptNumber
        {
            get { return _PromptNumber; }
            set { _PromptNumber = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime AddDate
        {
            get { return _AddDate; }
            set { _AddDate = value; }
        }
    }
    #endregion

    #region 商品类别
    /// <summary>
    /// 商品类别
    /// </summary>
    public class Ralnevik_GoodsTypeInfo
    {
        /// <summary>
        /// Labels for the category record; Name is shown under the same label text that
        /// Ralnevik_GoodsInfo uses for TypeID.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("Name", "商品类别");
                _Hash.Add("Sort", "排序");
                _Hash.Add("AddDate", "操作日期");
                return _Hash;
            }
        }
        private System.Collections.Hashtable _Hash = null;


        private int _ID;
        private string _Name;
        private int _Sort;
        private DateTime _AddDate;

        public Ralnevik_GoodsTypeInfo()
        { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 商品类别
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime AddDate
        {
            get { return _AddDate; }
            set { _AddDate = value; }
        }
    }
    #endregion

    #region 文件回收站
    /// <summary>
    /// web_File_Recycle
    /// </summary>
    public class Web_File_RecycleInfo
    {
        /// <summary>
        /// Labels for a recycled-file record; FileAddDate is labelled as the recycle date.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("FileId", "FileId");
                _Hash.Add("FileName", "文件名称");
                _Hash.Add("FileSize", "文件大小");
                _Hash.Add("FilePath", "文件路径");
                _Hash.Add("FileAddDate", "回收日期");
                return _Hash;
            }
        }
        private System.Collections.Hashtable _Hash = null;


        private int _FileId;
        private string _FileName;
        /// <summary>
        /// FileSize is an int, so the size that can be stored is limited to int.MaxValue.
        /// </summary>
        private int _FileSize;
        private string _FilePath;
        private DateTime _FileAddDate;

        public Web_File_RecycleInfo()
        { }

        /// <summary>
        /// FileId
        /// </summary>
        public int FileId
        {
            get { return _FileId; }
            set { _FileId = value; }
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public int FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        /// <summary>
        /// 回收日期
        /// </summary>
        public DateTime FileAddDate
        {
            get { return _FileAddDate; }
            set { _FileAddDate = value; }
        }
    }
    #endregion

    #region 账单消费
    /// <summary>
    /// 账单消费
    /// </summary>
    public class Ralnevik_RoomConsumeInfo
    {
        /// <summary>
        /// Labels for a consumption line charged to a check-in bill identified by RoomInID.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("RoomInID", "入住账单号");
                _Hash.Add("Name", "商品名称");
                _Hash.Add("Number", "消费数量");
                _Hash.Add("Price", "消费单价");
                _Hash.Add("Amount", "应收金额");
                _Hash.Add("UserName", "登记人");
                _Hash.Add("AddDate", "操作日期");
                return _Hash;
            }
        }
        private System.Collections.Hashtable _Hash = null;


        private int _ID;
        private int _RoomInID;
        private string _Name;
        private int _Number;
        private float _Price;
        /// <summary>
        /// Amount is stored as given; this class never derives it from Number and Price.
        /// </summary>
        private float _Amount;
        private string _UserName;
        private DateTime _AddDate;

        public Ralnevik_RoomConsumeInfo()
        { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 入住账单号
        /// </summary>
        public int RoomInID
        {
            get { return _RoomInID; }
            set { _RoomInID = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// 消费单价
        /// </summary>
        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        /// <summary>
        /// 应收金额
        /// </summary>
        public float Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        /// <summary>
        /// 登记人
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime AddDate
        {
            get { return _AddDate; }
            set { _AddDate = value; }
        }
    }
    #endregion

    #region 对比值
    /// <summary>
    /// 对比值
    /// </summary>
    public class CompareValue
    {
        /// <summary>
        /// 利用Hash得到Key值
        /// </summary>
        /// <param name="Field"></param>
        /// <param name="Hash"></param>
        /// <returns></returns>
        private static string GetValue(string Field, System.Collections.Hashtable Hash)
        {
            // Scans the Hashtable entries one by one instead of using a key lookup, so that keys
            // are compared after trimming; the first matching entry wins.
            foreach (System.Collections.DictionaryEntry HashInfo in Hash)
            {
                if (HashInfo.Key.ToString().Trim() == Field)
                {
                    return HashInfo.Value.ToString();
                }
            }
            // A property with no entry falls back to its own name; for the Hash property this
            // yields the string "Hash", which is how the callers recognise and skip it.
            return Field;
        }
        /// <summary>
        /// 泛型对比值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="T1"></param>
        /// <param name="T2"></param>
        /// <param name="Table"></param>
        /// <returns></returns>
        public static string GetCompareValue<T>(T T1, T T2, string Table)
        {
            // Only both sides being null gives an empty string; if one side is null its column is
            // filled with empty strings, so every row is highlighted as changed.
            if (T1 == null && T2 == null)
                return "";
            // The property list comes from the static type T, not the runtime type, so properties
            // that exist only on a derived class are never shown.
            System.Reflection.PropertyInfo[] PI = typeof(T).GetProperties();
            System.Collections.Hashtable Hash = new System.Collections.Hashtable();
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                if (p.Name == "Hash")
                {
                    // The label table is read from T1 when present, else from T2; if T has no Hash
                    // property the table stays empty and every row is labelled with its raw
                    // property name.
                    Hash = (Hashtable)p.GetValue(T1 != null ? T1 : T2, null);
                }
            }
            // Table is placed into the title markup as given, without HTML encoding, unlike the
            // property values below.
            string Title = "&nbsp;<font color=green><b>" + Table + "</b></font>&nbsp：";
            System.Text.StringBuilder SB = new StringBuilder();
            SB.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"word-break:break-all;word-wrap:break-word;width:300px\">");
            SB.Append("  <tr>");
            SB.Append("    <td colspan=\"3\">" + Title + "</td>");
            SB.Append("  </tr>");
            // Becomes true as soon as one non-Hash property is written, so the "值没有改变" row appears
            // only when T has no property other than Hash.
            bool IsShow = false;
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                string Name = GetValue(p.Name, Hash);
                // Skips the row for the Hash property itself; see GetValue for why its label stays
                // "Hash".
                if (Name != "Hash")
                {
                    // A null object or null property value leaves the cell as an empty string
                    // rather than "&nbsp;".
                    object Old1 = "";
                    object Old2 = "";
                    if (T1 != null && p.GetValue(T1, null) != null)
                    {
                        Old1 = p.GetValue(T1, null);
                        // Whitespace-only values become "&nbsp;" so the cell keeps its height, and
                        // everything else is HTML-encoded; e.g. "a<b" is stored as "a&lt;b".
                        Old1 = Old1 == null ? "&nbsp;" : Old1.ToString().Trim() == "" ? "&nbsp;" : System.Net.WebUtility.HtmlEncode(Old1.ToString());
                    }
                    if (T2 != null && p.GetValue(T2, null) != null)
                    {
                        Old2 = p.GetValue(T2, null);
                        Old2 = Old2 == null ? "&nbsp;" : Old2.ToString().Trim() == "" ? "&nbsp;" : System.Net.WebUtility.HtmlEncode(Old2.ToString());
                    }
                    // Values are compared as encoded, trimmed strings, so a null string on one
                    // side and "" on the other differ ("" versus "&nbsp;") and the row is
                    // highlighted.
                    if (Old1.ToString().Trim() != Old2.ToString().Trim())
                    {
                        SB.Append("  <tr>");
                        // Changed rows get a coloured background; the second column shows T2 and
                        // the third shows T1, so T2 is the earlier value when T1 holds the new
                        // one.
                        SB.AppendFormat("    <td style=\"width:100px;background-color:#999966\"><b>{0}</b></td>", Name);
                        SB.AppendFormat("    <td style=\"width:100px;background-color:#999966\">{0}</td>", Old2);
                        SB.AppendFormat("    <td style=\"width:100px;background-color:#999966\">{0}</td>", Old1);
                        SB.Append("  </tr>");
                    }
                    else
                    {
                        SB.Append("  <tr>");
                        SB.AppendFormat("    <td style=\"width:100px\"><b>{0}</b></td>", Name);
                        SB.AppendFormat("    <td style=\"width:100px\">{0}</td>", Old2);
                        SB.AppendFormat("    <td style=\"width:100px\">{0}</td>", Old1);
                        SB.Append("  </tr>");
                    }
                    IsShow = true;
                }
            }
            if (!IsShow)
            {
                SB.Append("  <tr>");
                SB.Append("    <td colspan=\"3\">值没有改变</td>");
                SB.Append("  </tr>");
            }
            SB.Append("</table>");
            return SB.ToString();
        }
        /// <summary>
        /// 泛型对比值(添加)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="T1"></param>
        /// <param name="Table"></param>
        /// <returns></returns>
        public static string GetCompareValue<T>(T T1, string Table)
        {
            // Used when only one object exists, for example a newly added record, so the table has
            // two columns: label and value.
            if (T1 == null)
                return "";
            System.Reflection.PropertyInfo[] PI = typeof(T).GetProperties();
            System.Collections.Hashtable Hash = new System.Collections.Hashtable();
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                if (p.Name == "Hash")
                {
                    // As in the two-object overload, a missing Hash property leaves the table
                    // empty and labels fall back to property names.
                    Hash = (Hashtable)p.GetValue(T1, null);
                }
            }
            string Title = "&nbsp;<font color=green><b>" + Table + "</b></font>&nbsp：";
            System.Text.StringBuilder SB = new StringBuilder();
            SB.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"word-break:break-all;word-wrap:break-word;width:300px\">");
            SB.Append("  <tr>");
            SB.Append("    <td colspan=\"2\">" + Title + "</td>");
            SB.Append("  </tr>");
            bool IsShow = false;
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                string Name = GetValue(p.Name, Hash);
                if (Name != "Hash")
                {
                    object Old1 = "";
                    // A null property value leaves the cell empty; no row is highlighted because
                    // there is nothing to compare against.
                    if (p.GetValue(T1, null) != null)
                    {
                        Old1 = p.GetValue(T1, null);
                        Old1 = Old1 == null ? "&nbsp;" : Old1.ToString().Trim() == "" ? "&nbsp;" : System.Net.WebUtility.HtmlEncode(Old1.ToString());
                    }
                    SB.Append("  <tr>");
                    SB.AppendFormat("    <td style=\"width:100px\"><b>{0}</b></td>", Name);
                    SB.AppendFormat("    <td style=\"width:100px\">{0}</td>", Old1);
                    SB.Append("  </tr>");
                    // Set for every non-Hash property, so the "值没有改变" row again appears only for a
                    // type with no other properties.
                    IsShow = true;
                }
            }
            if (!IsShow)
            {
                SB.Append("  <tr>");
                SB.Append("    <td colspan=\"2\">值没有改变</td>");
                SB.Append("  </tr>");
            }
            SB.Append("</table>");
            return SB.ToString();
        }
        /// <summary>
        /// 泛型对比值(线面数据)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="T1"></param>
        /// <param name="Table"></param>
        /// <returns></returns>
        public static string GetCompareValue<T>(List<T> T1, string Table)
        {
            // A null list returns an empty string, but an empty list still returns the title row
            // followed by no value rows.
            if (T1 == null)
                return "";
            System.Reflection.PropertyInfo[] PI = typeof(T).GetProperties();
            System.Collections.Hashtable Hash = new System.Collections.Hashtable();
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                if (p.Name == "Hash")
                {
                    // Only the first element supplies the label table; the loop breaks after one
                    // pass, and an empty list leaves the table empty.
                    foreach (T E in T1)
                    {
                        Hash = (Hashtable)p.GetValue(E, null);
                        break;
                    }
                }
            }
            string Title = "&nbsp;<font color=green><b>" + Table + "</b></font>&nbsp：";
            System.Text.StringBuilder SB = new StringBuilder();
            SB.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"word-break:break-all;word-wrap:break-word;width:300px\">");
            SB.Append("  <tr>");
            SB.Append("    <td colspan=\"2\">" + Title + "</td>");
            SB.Append("  </tr>");
            bool IsShow = false;
            foreach (System.Reflection.PropertyInfo p in PI)
            {
                string Name = GetValue(p.Name, Hash);
                if (Name != "Hash")
                {
                    // Rows are grouped by property, not by element: with two LogsInfo items, the
                    // five non-Hash properties give 5 × 2 = 10 rows, with both LogId rows coming
                    // first.
                    foreach (T E in T1)
                    {
                        // Null elements are skipped here, so they add no row for any property.
                        if (E != null)
                        {
                            // Same cell formatting as the other overloads: null stays empty,
                            // whitespace becomes "&nbsp;", other values are HTML-encoded.
                            object Old = "";
                            if (p.GetValue(E, null) != null)
                            {
                                Old = p.GetValue(E, null);
                                Old = Old == null ? "&nbsp;" : Old.ToString().Trim() == "" ? "&nbsp;" : System.Net.WebUtility.HtmlEncode(Old.ToString());
                            }
                            SB.Append("  <tr>");
                            SB.AppendFormat("    <td style=\"width:100px\"><b>{0}</b></td>", Name);
                            SB.AppendFormat("    <td style=\"width:100px\">{0}</td>", Old);
                            SB.Append("  </tr>");
                        }
                    }
                    // Set even when every element was null or the list was empty, so the "值没有改变"
                    // row depends only on T having a property other than Hash.
                    IsShow = true;
                }
            }
            if (!IsShow)
            {
                SB.Append("  <tr>");
                SB.Append("    <td colspan=\"2\">值没有改变</td>");
                SB.Append("  </tr>");
            }
            SB.Append("</table>");
            return SB.ToString();
        }
    }
    #endregion

    #region 用户
	/// <summary>
    /// 用户
    /// </summary>
    public class User_SInfo
    {
        /// <summary>
        /// Labels for the user record; the key for UserPwd_S is listed like the others, so
        /// CompareValue writes the stored password text into its tables like any other value.
        /// </summary>
        public System.Collections.Hashtable Hash
        {
            get
            {
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("UserId_S", "UserId_S");
                _Hash.Add("UserNo_S", "用户帐号");
                _Hash.Add("UserPwd_S", "密码");
                _Hash.Add("UserName_S", "姓名");
                _Hash.Add("UserShortName_S", "缩写姓名");
                _Hash.Add("UserType_S", "用户类型");
                _Hash.Add("UserGroupId_S", "用户组");
                _Hash.Add("UserAddDate_S", "操作日期");
                return _Hash;
            }
        }
        /// <summary>
        /// Overwritten by each read of Hash, as in the other classes.
        /// </summary>
        private System.Collections.Hashtable _Hash = null;  
		

        /// <summary>
        /// Field names mirror the Hash keys minus the leading underscore; a property renamed
        /// without updating its Hash key is shown under its raw name.
        /// </summary>
        private int _UserId_S;
        private string _UserNo_S;
        private string _UserPwd_S;
        private string _UserName_S;
        private string _UserShortName_S;
        private string _UserType_S;
        /// <summary>
        /// UserGroupId_S is an int reference to a group; this class does not check it against any
        /// group list.
        /// </summary>
        private int _UserGroupId_S;
        private DateTime _UserAddDate_S;

        public User_SInfo()
        { }

        /// <summary>
        /// UserId_S is labelled with its own name in Hash, so in the output tables its label and
        /// property name read the same.
        /// </summary>
        public int UserId_S
        {
            get { return _UserId_S; }
            set { _UserId_S = value; }
        }
        /// <summary>
        /// 用户帐号
        /// </summary>
        public string UserNo_S
        {
            get { return _UserNo_S; }
            set { _UserNo_S = value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string UserPwd_S
        {
            get { return _UserPwd_S; }
            set { _UserPwd_S = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName_S
        {
            get { return _UserName_S; }
            set { _UserName_S = value; }
        }
        /// <summary>
        /// 缩写姓名
        /// </summary>
        public string UserShortName_S
        {
            get { return _UserShortName_S; }
            set { _UserShortName_S = value; }
        }
        /// <summary>
        /// 用户类型
        /// </summary>
        public string UserType_S
        {
            get { return _UserType_S; }
            set { _UserType_S = value; }
        }
        /// <summary>
        /// 用户组
        /// </summary>
        public int UserGroupId_S
        {
            get { return _UserGroupId_S; }
            set { _UserGroupId_S = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime UserAddDate_S
        {
            get { return _UserAddDate_S; }
            set { _UserAddDate_S = value; }
        }
    }
    #endregion
}
