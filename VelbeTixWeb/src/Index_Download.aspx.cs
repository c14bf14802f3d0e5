/*
 * Serves a stored file as a throttled, chunked download. Page_Load reads an integer id and an
 * action from the request, and for the "N25_Files" action loads a record through the data layer
 * and passes its stored path to download. download maps that path under the site root, builds the
 * attachment name and calls ResponseFile, which streams the file in 10,240-byte pieces with a
 * pause after each, optionally starting at an offset read from a request header. Both the
 * invalid-parameter path and the handled action finish with Response.End, so no page markup
 * follows the file bytes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using VelbeTix.Utils;
using System.Threading;
using System.Data.SqlClient;
using System.IO;

namespace VelbeTix.Web
{
    public class Index_Download : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string ids = Utils.Utils.Request("id");
                string action = Utils.Utils.Request("action");
                // Requires a non-empty integer id and a non-empty action; anything else ends the
                // response with no output.
                if (ids != "" && Utils.Utils.IsInteger(ids) && action != "")
                {
                    switch (action)
                    {                        
                        case "N25_Files":
                            Model.Web_File_RecycleInfo m = new DAL.DALWeb_File_Recycle().GetOfObject(Convert.ToInt32(ids));
                            // A missing record skips the download, and the Response.End below
                            // still returns an empty response.
                            if (m != null) download(m.FilePath);
                            Response.End();
                            break;
                    }
                }
                else
                {
                    Response.End();
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="FilePath"></param>
        private void download(string FilePath)
        {
            // The stored path is taken as relative to the application root, so "files/a.zip"
            // becomes the physical path of "~/files/a.zip".
            FilePath = Server.MapPath("~/" + FilePath);
            if (!File.Exists(FilePath))
            {
                Response.Write("很抱歉！未找到文件！");
                // Response.End stops the request here, so the code below never runs for a missing
                // file.
                Response.End();
            }

            string fileName, fileExt;
            bool flag;

            // Only the base name is URL-encoded; the lower-cased extension is appended as is, so a
            // name ending in ".PDF" is sent ending in ".pdf".
            fileName = Path.GetFileNameWithoutExtension(FilePath);
            fileExt = Path.GetExtension(FilePath).ToLower();

            //准备好文件名后开始下载
            flag = ResponseFile(this.Page.Request, this.Page.Response, HttpUtility.UrlEncode(fileName) + fileExt, FilePath, 1024 * 10);
            // On failure the message is written to the same response before it is ended.
            if (!flag)
            {
                Response.Write("很抱歉！下载文件失败！");
            }
            Response.End();
        }
        #region 下载文件
        /// <summary>
        /// Streams _fullPath to the client and returns true once the loop finishes, including when
        /// it stops early because the client disconnected. It returns false if opening the file or
        /// any later step throws. _speed, in bytes per second, is used only to compute the pause
        /// between pieces.
        /// </summary>
        public static bool ResponseFile(HttpRequest _Request, HttpResponse _Response, String _fileName, String _fullPath, long _speed)
        {

            try
            {
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing.
                FileStream myFile = new FileStream(_fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(myFile);
                try
                {
                    //头信息，指定文件大小，让浏览器能够显示下载进度
                    _Response.AddHeader("Accept-Ranges", "bytes ");
                    // With buffering off, each BinaryWrite goes to the client as it is written
                    // instead of being held in memory.
                    _Response.Buffer = false;
                    //定义获取文件长度
                    long fileLength = myFile.Length;
                    // With the 10,240 passed by download and 10,240-byte packs, the pause is
                    // floor(1000*10240/10240)+1 = 1001 ms per pack, about 10 KB per second; a
                    // _speed of zero throws and the method returns false.
                    long startBytes = 0;

                    //定义每次传输的字节数
                    int pack = 10240;
                    //以10K的速度下载
                    int sleep = (int)Math.Floor(Convert.ToDouble(1000 * pack / _speed)) + 1;
                    String[] myRange;
                    if (_Request.Headers["Range "] != null)
                    {
                        _Response.StatusCode = 206;
                        // When that header is present the status becomes 206 and the start offset
                        // is the second '-'-separated piece of its value; text that does not
                        // convert to a number throws and gives false.
                        myRange = _Request.Headers["Range "].Split(new char[] { '-' });
                        startBytes = Convert.ToInt64(myRange[1]);
                    }
                    // Content-Length counts only the bytes from startBytes to the end, e.g. 25,000
                    // - 5,000 = 20,000.
                    _Response.AddHeader("Content-Length", (fileLength - startBytes).ToString());
                    if (startBytes != 0)
                    {
                        // For a 25,000-byte file starting at 5,000 this gives "bytes
                        // 5000-24999/25000".
                        _Response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2} ", startBytes, fileLength - 1, fileLength));
                    }
                    _Response.AddHeader("Connection", "Keep-Alive");
                    _Response.ContentType = "application/octet-stream";
                    _Response.AddHeader("Content-Disposition", "attachment;filename= " + _fileName);

                    //移动文件流中的当前指针
                    br.BaseStream.Seek(startBytes, SeekOrigin.Begin);
                    // Whole packs left plus one: 25,000 remaining bytes give 25000/10240 = 2, so 3
                    // reads of 10,240, 10,240 and 4,520 bytes; for an exact multiple such as
                    // 20,480 the last ReadBytes returns an empty array and writes nothing.
                    int maxCount = (int)Math.Floor(Convert.ToDouble((fileLength - startBytes) / pack)) + 1;

                    //从文件中读取字节并写入流
                    for (int i = 0; i < maxCount; i++)
                    {
                        if (_Response.IsClientConnected)
                        {
                            _Response.BinaryWrite(br.ReadBytes(pack));
                            Thread.Sleep(sleep);
                        }
                        else
                        {
                            // Setting i to maxCount ends the loop once the client has gone, and
                            // the method still returns true.
                            i = maxCount;
                        }
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    // Closing in finally releases the file handle whether the transfer finished or
                    // threw.
                    br.Close();
                    myFile.Close();
                }
            }
            catch
            {

                return false;
            }

        }
        #endregion
    }
}
