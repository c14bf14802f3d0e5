/*
 * Static helpers for Web Forms pages, all of which read the current request through
 * HttpContext.Current. They cover request parameters, input checks, client-side alerts, HTML and
 * JSON output, closing popup windows, captcha images and file uploads. Alerts and popup closing go
 * through Script. A popup page closes by handing a value to the page that opened it and clicking
 * one of that page's buttons, and that page reads the value back with GetOfuiWindow on the
 * postback that follows. All uploads share NewFilePath for unique paths under UploadFolder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.Utils.ImageProcess;

namespace VelbeTix.Utils
{
    /// <summary>
    /// 页面常用方法
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 上传文件的目录(网站根目录下)
        /// </summary>
        public const string UploadFolder = "UpLoadFiles";

        /// <summary>
        /// Read on every access, so every method here works only while a request is being
        /// processed.
        /// </summary>
        private static HttpContext Context { get { return HttpContext.Current; } }

        #region 请求参数
        /// <summary>
        /// 取得请求参数(QueryString 或 Form), 没有时为 ""
        /// </summary>
        public static string Request(string name)
        {
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables in turn. A missing name gives "" instead of null.
            return Context.Request[name] ?? "";
        }

        /// <summary>
        /// 地址是否带有参数
        /// </summary>
        public static bool IsRequestStr()
        {
            // Any query string entry counts, whatever its name.
            return Context.Request.QueryString.Count > 0;
        }
        #endregion

        #region 验证
        public static bool IsInteger(string s)
        {
            int i;
            return int.TryParse(s, out i);
        }

        public static bool IsDouble(string s)
        {
            double d;
            return double.TryParse(s, out d);
        }

        public static bool IsDateTime(string s)
        {
            DateTime d;
            // Uses the current culture, the same one Convert.ToDateTime uses, so text that passes
            // here converts without error.
            return DateTime.TryParse(s, out d);
        }

        /// <summary>
        /// 有值时为 true
        /// </summary>
        public static bool HasValue(string s)
        {
            return !string.IsNullOrEmpty(s) && s.Trim() != "";
        }

        public static string GetMd5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // Returns the hash of the UTF-8 bytes as 32 uppercase hex digits.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(s))) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
        #endregion

        #region 提示及页面输出
        private static string Js(string s)
        {
            // Escapes quotes, backslashes and control characters and adds the surrounding double
            // quotes, giving a complete JavaScript literal.
            return HttpUtility.JavaScriptStringEncode(s, true);
        }

        private static void Script(string key, string script)
        {
            Page page = Context.Handler as Page;
            // RegisterStartupScript keeps only one script per type and key, so a second call with
            // the same key in one request is ignored. Alert and uiWindow_Close use different keys,
            // so both of their scripts are emitted.
            if (page != null) page.ClientScript.RegisterStartupScript(typeof(Utils), key, "\n" + script, true);//换行: 与页面前面的脚本分开
            else Context.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        public static void Alert(string msg)
        {
            Script("alert", "alert(" + Js(msg) + ");");
        }

        public static void Alert(string msg, string url)
        {
            Script("alert", "alert(" + Js(msg) + ");location.href=" + Js(url) + ";");
        }

        public static void AlertAnthem(string msg)
        {
            Alert(msg);
        }

        public static void AlertAnthem(string msg, string url)
        {
            Alert(msg, url);
        }

        /// <summary>
        /// 输出提示页并结束
        /// </summary>
        public static void SendPage(string title, string msg)
        {
            WritePage("<html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(title) + "</title></head><body><h3>"
                + HttpUtility.HtmlEncode(title) + "</h3><p>" + HttpUtility.HtmlEncode(msg) + "</p></body></html>");
        }

        public static void WritePage(string html)
        {
            Context.Response.Clear();
            Context.Response.Write(html);
            // Response.End stops the request by throwing ThreadAbortException, so code after a
            // WritePage or SendPage call does not run.
            Context.Response.End();
        }

        public static void WriteValue(StringBuilder sb, string value)
        {
            sb.Append(value);
        }

        /// <summary>
        /// DataTable 写为 JSON 数组
        /// </summary>
        public static void WriteValue(StringBuilder sb, DataTable dt)
        {
            // Writes one object per row, keyed by column name. A row with ID 1 and Name "a" gives
            // [{"ID":1,"Name":"a"}], and an empty table gives [].
            sb.Append("[");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append(i == 0 ? "{" : ",{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    object v = dt.Rows[i][j];
                    sb.Append(j == 0 ? "" : ",").Append(Js(dt.Columns[j].ColumnName)).Append(":");
                    // int, long, double, float and decimal are written bare in the invariant
                    // culture, so the decimal point is always '.'. Dates become quoted "yyyy-MM-dd
                    // HH:mm:ss" strings. Every other type, including short and byte, becomes its
                    // quoted ToString text.
                    if (v == DBNull.Value) sb.Append("null");
                    else if (v is bool) sb.Append((bool)v ? "true" : "false");
                    else if (v is int || v is long || v is double || v is float || v is decimal) sb.Append(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    else if (v is DateTime) sb.Append(Js(((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss")));
                    else sb.Append(Js(v.ToString()));
                }
                sb.Append("}");
            }
            sb.Append("]");
        }
        #endregion

        #region 弹出窗口
        /// <summary>
        /// 弹出窗口传回的值
        /// </summary>
        public const string uiWindowValue = "uiWindowValue";

        public static void uiWindow_Close(string button)
        {
            uiWindow_Close(button, "");
        }

        /// <summary>
        /// 关闭弹出窗口: 把值交给打开它的页面并点击其按钮; 由转向打开时回到列表页
        /// </summary>
        public static void uiWindow_Close(string button, string value)
        {
            string path = Context.Request.Path;
            // Derives the list page from this page's file name, so
            // "Ralnevik_ChangeUser_Operate.aspx" becomes "Ralnevik_ChangeUser_Manage.aspx". A name
            // without an _Operate or _View suffix stays unchanged.
            string list = System.Text.RegularExpressions.Regex.Replace(path.Substring(path.LastIndexOf('/') + 1), "_(Operate|View)\\.aspx$", "_Manage.aspx", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // The script uses the parent frame, or else the opener. If that window has the button,
            // the script puts value into a hidden uiWindowValue input in its first form (creating
            // the input if absent), clicks the button, and closes itself when it is a popup
            // window. If there is no such window or button, it navigates to the list page instead.
            Script("uiWindow", "var w=window.parent!=window?window.parent:window.opener;var d=w?w.document:null;"
                + "if(d&&d.getElementById(" + Js(button) + ")){var h=d.getElementById('" + uiWindowValue + "');"
                + "if(!h){h=d.createElement('input');h.type='hidden';h.id=h.name='" + uiWindowValue + "';d.forms[0].appendChild(h);}"
                + "h.value=" + Js(value) + ";d.getElementById(" + Js(button) + ").click();if(window.opener)window.close();}"
                + "else{location.href=" + Js(list) + ";}");
        }

        /// <summary>
        /// 取得弹出窗口关闭时传回的值, 没有时为 ""
        /// </summary>
        public static string GetOfuiWindow()
        {
            // Reads only the posted form, where the uiWindow_Close script placed the value before
            // clicking the button.
            return Context.Request.Form[uiWindowValue] ?? "";
        }
        #endregion

        #region 验证码
        /// <summary>
        /// 输出验证码图片, 验证码存入 Session["Code"]
        /// </summary>
        public static void ValidCode()
        {
            const string chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            Random rnd = new Random();
            string code = "";
            for (int i = 0; i < 4; i++) code += chars[rnd.Next(chars.Length)];
            // The code is kept only in session state, so session state must be enabled for the
            // page that serves this image.
            Context.Session["Code"] = code;
            using (Bitmap bmp = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 6; i++) g.DrawLine(Pens.Silver, rnd.Next(60), rnd.Next(22), rnd.Next(60), rnd.Next(22));
                g.DrawString(code, font, Brushes.DarkBlue, 2, 2);
                bmp.Save(ms, ImageFormat.Png);
                // Clears any content already buffered so the response holds only the PNG bytes.
                // The response is not ended here.
                Context.Response.ClearContent();
                Context.Response.ContentType = "image/png";
                Context.Response.BinaryWrite(ms.ToArray());
            }
        }
        #endregion

        #region 文件上传
        /// <summary>
        /// 图片尺寸
        /// </summary>
        public class ImageSize
        {
            public int Width;
            public int Height;
            public ImageSize(int width, int height)
            {
                Width = width;
                Height = height;
            }
        }

        /// <summary>
        /// 新文件的相对路径(UpLoadFiles/子目录/年月/唯一名.扩展名)
        /// </summary>
        private static string NewFilePath(string sub, string ext)
        {
            // For example, sub "u12" and ext ".JPG" give "UpLoadFiles/u12/yyyyMM/<32 hex
            // digits>.jpg". An empty sub leaves out that folder level.
            string dir = UploadFolder + "/" + (sub == "" ? "" : SafeFileName(sub) + "/") + DateTime.Now.ToString("yyyyMM");
            Directory.CreateDirectory(Context.Server.MapPath("~/" + dir));
            // The Guid "N" format gives 32 hex digits without hyphens. Both sub and ext pass
            // through SafeFileName.
            return dir + "/" + Guid.NewGuid().ToString("N") + SafeFileName(ext.ToLower());
        }

        /// <summary>
        /// 上传 FileUpload 的文件(最大 maxMB 兆), 未选择文件时 path 为 "", 超过大小时提示并返回 false
        /// </summary>
        public static bool FileUploadFiles(FileUpload fu, int maxMB, ref string path)
        {
            path = "";
            // Having no file is not an error: the result is true with path "".
            if (!fu.HasFile) return true;
            // The limit is in bytes, so maxMB 2 allows up to 2097152.
            if (fu.PostedFile.ContentLength > maxMB * 1024 * 1024)
            {
                Alert("很抱歉!文件不能大于" + maxMB + "M!");
                return false;
            }
            path = NewFilePath("", Path.GetExtension(fu.FileName));
            fu.SaveAs(Context.Server.MapPath("~/" + path));
            return true;
        }

        /// <summary>
        /// 按用户保存上传的文件, 超过大小时 path 为 ""
        /// </summary>
        public static void FileUploadFilesByUserSign_Swf(HttpPostedFile file, int maxMB, ref string path, string userSign)
        {
            path = "";
            // Unlike FileUploadFiles, no alert is shown here; a too-large file shows only as path
            // staying "".
            if (file.ContentLength > maxMB * 1024 * 1024) return;
            path = NewFilePath(userSign, Path.GetExtension(file.FileName));
            file.SaveAs(Context.Server.MapPath("~/" + path));
        }

        /// <summary>
        /// 按用户保存上传的图片, 每个尺寸一个文件(第 i 个见 GetFileUploadImagePath(path, i)), 并加水印
        /// </summary>
        public static void FileUploadImageByUserSign_Swf(HttpPostedFile file, int maxMB, List<ImageSize> sizes, Bitmap watermark, ImageWatermark.WatemarkPos pos, ref string path, string userSign)
        {
            path = "";
            if (file.ContentLength > maxMB * 1024 * 1024) return;
            string newPath = NewFilePath(userSign, Path.GetExtension(file.FileName));
            using (System.Drawing.Image src = System.Drawing.Image.FromStream(file.InputStream))
            {
                for (int i = 0; i < sizes.Count; i++)
                {
                    // Each size stretches the whole source to exactly Width x Height, without
                    // keeping the aspect ratio. Math.Max keeps both sides at least 1 because
                    // Bitmap rejects zero.
                    using (Bitmap bmp = new Bitmap(src, Math.Max(1, sizes[i].Width), Math.Max(1, sizes[i].Height)))
                    {
                        ImageWatermark.Draw(bmp, watermark, pos);
                        // Index 0 is saved at newPath and the others at names ending in _index.
                        // Images with no file format (MemoryBmp) are saved as PNG; all others keep
                        // their source format.
                        bmp.Save(Context.Server.MapPath("~/" + GetFileUploadImagePath(newPath, i)), src.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : src.RawFormat);
                    }
                }
            }
            // Set only after every size is saved, so an exception part way through leaves path as
            // "".
            path = newPath;
        }

        /// <summary>
        /// 第 index 个尺寸的图片路径: 0 为保存的路径, 其余为 名称_index.扩展名
        /// </summary>
        public static string GetFileUploadImagePath(string path, int index)
        {
            // For example, ("a/b.jpg", 2) gives "a/b_2.jpg", and a path with no dot gets the
            // suffix at its end.
            if (index == 0) return path;
            int dot = path.LastIndexOf('.');
            return dot == -1 ? path + "_" + index : path.Substring(0, dot) + "_" + index + path.Substring(dot);
        }

        /// <summary>
        /// 保存的路径值(以 | 或 , 分隔)拆为文件路径
        /// </summary>
        public static string[] GetFileUploadImagePath(object value)
        {
            if (value == null) return null;
            // For example, "a.jpg|b.jpg," gives two entries, because empty pieces are dropped.
            return value.ToString().Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string SafeFileName(string name)
        {
            // Removes the platform's invalid file-name characters, then < > & ' " % and ;.
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c.ToString(), "");
            foreach (char c in "<>&'\"%;") name = name.Replace(c.ToString(), "");
            return name;
        }

        public static void FileDelete(string file)
        {
            // Takes a physical path, not a site-relative one. A file that does not exist is
            // skipped.
            if (File.Exists(file)) File.Delete(file);
        }
        #endregion
    }
}
