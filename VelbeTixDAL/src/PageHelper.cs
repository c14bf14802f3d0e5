/*
 * Provides display helpers for web pages and user controls. BasePage derives from Page and
 * BasePageControl from UserControl, and both carry identical copies of the same helper methods, so
 * a change to one must be repeated in the other. The helpers turn stored values into HTML or short
 * strings: color-wrapped text, paths taken from semicolon-separated upload lists, attachment and
 * image blocks with an optional delete button, cleaned path lists, and dates split by slashes.
 * None of them reads or changes page state; only the path helpers call GetFileUploadImagePath.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using VelbeTix.Common; 
using VelbeTix.DAL;
using VelbeTix.Model;

namespace VelbeTix.DAL
{
    namespace PageHelper
    {
        /// <summary>
        /// Besides the helpers, it holds product and title constants that BasePageControl does not
        /// have.
        /// </summary>
        public class BasePage : System.Web.UI.Page
        {
            #region 版本常量
            /// <summary>
            /// 后台网址
            /// </summary>
            public const string PageURL = "";
            /// <summary>
            /// 服务器网址
            /// </summary>
            public const string PageServerURL = "";
            /// <summary>
            /// 服务器公司名称
            /// </summary>
            public const string PageServerCompanyName = "";
            /// <summary>
            /// 服务器公司简称
            /// </summary>
            public const string PageServerCompanyNameShort = "";
            /// <summary>
            /// 应用程序名称
            /// </summary>
            public const string PageProductName ="酒店管理系统";
            /// <summary>
            /// 当前版本
            /// </summary>
            public const string PageProductVersion =" v1.0";
            /// <summary>
            /// 浏览器标题
            /// </summary>
            public const string PageTitle ="酒店管理系统";
            /// <summary>
            /// 浏览器底部版权
            /// </summary>
            public const string PageBottomTitle = "酒店管理系统";

            #endregion
            /// <summary>
            /// value must be non-null because ToString is called on it. Its text is inserted as is,
            /// so any markup in it is kept.
            /// </summary>
            public string Red(object value)
            {
            return "<font color=red>" + value.ToString() + "</font>";
            }
            public string Blue(object value)
            {
                 return "<font color=Blue>" + value.ToString() + "</font>";
            }
            public string Green(object value)
            {
                 return "<font color=Green>" + value.ToString() + "</font>";
            }
            /// <summary>
            /// Returns GetFileUploadImagePath in mode 0 for the first non-blank entry of a ';'
            /// list, so ";a.jpg;b.jpg" gives the result for "a.jpg". The loop returns on its first
            /// pass, so later entries are ignored, entries are passed untrimmed, and an empty or
            /// all-blank list gives an empty string.
            /// </summary>
            public string FilesURL(object value)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    string[] strarry = value.ToString().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        return VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0);
                    }
                }
                return "";
            }
            /// <summary>
            /// Builds one dashed box per non-blank entry, with the text after the last '/' as the
            /// link label. For example, "up/doc/a.pdf" shows "a.pdf" and links to FilePath +
            /// "up/doc/a.pdf". An entry without '/' is shown whole, because LastIndexOf gives -1
            /// and Substring(0) keeps everything.
            /// </summary>
            public string FilesURL(object value, string name, string IcoPath, string FilePath, bool IsDelete)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    StringBuilder sb = new StringBuilder();
                    string[] strarry = value.ToString().Trim().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        string name2 = s.Substring(s.LastIndexOf('/') + 1);
                        sb.Append("<div style='float:left; padding:2px; border:1px #cccccc dashed; margin:2px; width:98%; height:20px;'>");
                        // With IsDelete, the icon calls fileRemove(this, name, entry): format slot
                        // 2 is name and slot 1 is the stored entry, so the string lists slot 2
                        // before slot 1.
                        if (IsDelete) sb.AppendFormat("  <div style='width:100%; height:20px;'><img style='border-width:0px;' src='" + IcoPath + "images/attach.png'><a href='{0}' target='_blank'><font color=green>{3}</font></a>&nbsp;<img src='" + IcoPath + "images/delete.png' style='border-width:0px;vertical-align:bottom' onclick='fileRemove(this,\"{2}\",\"{1}\")'></div>", FilePath + s, s, name, name2);
                        if (!IsDelete) sb.AppendFormat("  <div style='width:100%; height:20px;'><img style='border-width:0px;' src='" + IcoPath + "images/attach.png'><a href='{0}' target='_blank'><font color=green>{2}</font></a>&nbsp;</div>", FilePath + s, s, name2);
                        sb.Append("</div>");
                    }
                    // The clearing div ends the floated boxes and is added only when at least one
                    // box was written. For example, "  " passes the empty check, trims to "",
                    // yields no boxes and returns an empty string.
                    if (sb.ToString() != "") sb.Append("<div style='clear:both'></div>");
                    return sb.ToString();
                }
                else
                    return "";
            }
            /// <summary>
            /// Works like the one-argument FilesURL: the mode 0 path of the first non-blank entry,
            /// or an empty string.
            /// </summary>
            public string ImagesURL(object value)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    string[] strarry = value.ToString().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        return VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0);
                    }
                }
                return "";
            }
            public string ImagesURL(object value, string name, string IcoPath, string ImgPath, bool IsDelete)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    StringBuilder sb = new StringBuilder();
                    string[] strarry = value.ToString().Trim().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        sb.Append("<div style='float:left; padding:2px; border:1px #cccccc dashed; margin:2px; width:100px; height:120px;'>");
                        // The img source is the mode 0 path and the link target is the mode 1
                        // path, both prefixed with ImgPath.
                        sb.AppendFormat("  <div style='width:100px; height:100px;'><a  href='{1}' target=\"_blank\"><img src='{0}' style='border-width:0px;'></a></div>", ImgPath + VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0), ImgPath + VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 1));
                        // fileRemove receives name, then the entry, in the same order as in
                        // FilesURL. Without IsDelete, an empty 20px row still follows the 100px
                        // image row, so every box fills its 120px height.
                        if (IsDelete) sb.AppendFormat("  <div style='width:100px; height:20px;text-align:center'><img src='" + IcoPath + "images/delete.png' style='border-width:0px;' onclick='fileRemove(this,\"{1}\",\"{0}\")'></div>", s, name);
                        if (!IsDelete) sb.AppendFormat("  <div style='width:100px; height:20px;text-align:center'></div>", s);
                        sb.Append("</div>");
                    }
                    if (sb.ToString() != "") sb.Append("<div style='clear:both'></div>");
                    return sb.ToString();
                }
                else
                    return "";
            }
            /// <summary>
            /// Drops blank entries and rejoins the rest with ';'. For example, "a;;b; " splits into
            /// "a", "", "b" and " ", keeps "a" and "b", builds "a;b;" and trims the last ';' to
            /// give "a;b". Kept entries are not trimmed, empty or all-blank input gives an empty
            /// string, and null input throws on Split.
            /// </summary>
            public string TrueURL(string Array)
            {
                StringBuilder sb = new StringBuilder();
                string[] strarry = Array.Split(';');
                foreach (string s in strarry.Where(T => T.Trim() != ""))
                {
                    sb.Append(s + ";");
                }
                if (sb.ToString() != "")
                    return sb.ToString().TrimEnd(';');
                return "";
            }
            /// <summary>
            /// Produces a four-digit year, two-digit month and two-digit day joined by '/'. If
            /// Convert.ToDateTime throws, nothing has been appended yet and an empty string is
            /// returned; null converts to DateTime.MinValue instead of throwing.
            /// </summary>
            public string URLDate(object obj)
            {
                string result = "";
                try
                { 
                    DateTime DateTime_Convert = Convert.ToDateTime(obj);
                    result += DateTime_Convert.ToString("yyyy") + "/";
                    result+= DateTime_Convert.ToString("MM") + "/";
                    result+= DateTime_Convert.ToString("dd");
                }
                catch (Exception ex)
                { }
                return result;
            }
        }
        /// <summary>
        /// Has the same helpers as BasePage for user controls, without the title constants; each
        /// method matches its BasePage counterpart line for line.
        /// </summary>
        public class BasePageControl : System.Web.UI.UserControl
        {
            public string Red(object value)
            {
            return "<font color=red>" + value.ToString() + "</font>";
            }
            public string Blue(object value)
            {
                 return "<font color=Blue>" + value.ToString() + "</font>";
            }
            public string Green(object value)
            {
                 return "<font color=Green>" + value.ToString() + "</font>";
            }
            /// <summary>
            /// As in BasePage, only the first non-blank entry counts; the loop never reaches a
            /// second one.
            /// </summary>
            public string FilesURL(object value)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    string[] strarry = value.ToString().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        return VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0);
                    }
                }
                return "";
            }
            public string FilesURL(object value, string name, string IcoPath, string FilePath, bool IsDelete)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    StringBuilder sb = new StringBuilder();
                    string[] strarry = value.ToString().Trim().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        string name2 = s.Substring(s.LastIndexOf('/') + 1);
                        sb.Append("<div style='float:left; padding:2px; border:1px #cccccc dashed; margin:2px; width:98%; height:20px;'>");
                        // fileRemove gets name first, then the stored entry, matching BasePage and
                        // ImagesURL.
                        if (IsDelete) sb.AppendFormat("  <div style='width:100%; height:20px;'><img style='border-width:0px;' src='" + IcoPath + "images/attach.png'><a href='{0}' target='_blank'><font color=green>{3}</font></a>&nbsp;<img src='" + IcoPath + "images/delete.png' style='border-width:0px;vertical-align:bottom' onclick='fileRemove(this,\"{2}\",\"{1}\")'></div>", FilePath + s, s, name, name2);
                        if (!IsDelete) sb.AppendFormat("  <div style='width:100%; height:20px;'><img style='border-width:0px;' src='" + IcoPath + "images/attach.png'><a href='{0}' target='_blank'><font color=green>{2}</font></a>&nbsp;</div>", FilePath + s, s, name2);
                        sb.Append("</div>");
                    }
                    if (sb.ToString() != "") sb.Append("<div style='clear:both'></div>");
                    return sb.ToString();
                }
                else
                    return "";
            }
            public string ImagesURL(object value)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    string[] strarry = value.ToString().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        return VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0);
                    }
                }
                return "";
            }
            public string ImagesURL(object value, string name, string IcoPath, string ImgPath, bool IsDelete)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    StringBuilder sb = new StringBuilder();
                    string[] strarry = value.ToString().Trim().Split(';');
                    foreach (string s in strarry.Where(T => T.Trim() != ""))
                    {
                        sb.Append("<div style='float:left; padding:2px; border:1px #cccccc dashed; margin:2px; width:100px; height:120px;'>");
                        sb.AppendFormat("  <div style='width:100px; height:100px;'><a  href='{1}' target=\"_blank\"><img src='{0}' style='border-width:0px;'></a></div>", ImgPath + VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 0), ImgPath + VelbeTix.Utils.Utils.GetFileUploadImagePath(s, 1));
                        if (IsDelete) sb.AppendFormat("  <div style='width:100px; height:20px;text-align:center'><img src='" + IcoPath + "images/delete.png' style='border-width:0px;' onclick='fileRemove(this,\"{1}\",\"{0}\")'></div>", s, name);
                        if (!IsDelete) sb.AppendFormat("  <div style='width:100px; height:20px;text-align:center'></div>", s);
                        sb.Append("</div>");
                    }
                    if (sb.ToString() != "") sb.Append("<div style='clear:both'></div>");
                    return sb.ToString();
                }
                else
                    return "";
            }
            /// <summary>
            /// For example, ";x;;" keeps only "x" and returns "x" with no separator.
            /// </summary>
            public string TrueURL(string Array)
            {
                StringBuilder sb = new StringBuilder();
                string[] strarry = Array.Split(';');
                foreach (string s in strarry.Where(T => T.Trim() != ""))
                {
                    sb.Append(s + ";");
                }
                if (sb.ToString() != "")
                    return sb.ToString().TrimEnd(';');
                return "";
            }
            /// <summary>
            /// A value that cannot be converted to a date gives an empty string instead of an
            /// exception.
            /// </summary>
            public string URLDate(object obj)
            {
                string result = "";
                try
                { 
                    DateTime DateTime_Convert = Convert.ToDateTime(obj);
                    result += DateTime_Convert.ToString("yyyy") + "/";
                    result+= DateTime_Convert.ToString("MM") + "/";
                    result+= DateTime_Convert.ToString("dd");
                }
                catch (Exception ex)
                { }
                return result;
            }
        }
    }
}
