/*
 * Drives the file recycle pages, the upload handler, the download page and the custom not-found
 * page over HTTP, mostly as a signed-in Site session. PostFiles takes a map from form field to a
 * (file name, bytes) pair, which Upload and NoFile build. Attachment reads a stored file's
 * site-relative path out of a page so a fresh Site can fetch that file and compare its contents. A
 * deleted or replaced file is recognised when its old path returns the not-found page text.
 * Records get unique names, so a search by name finds only the test's own row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace VelbeTix.Tests
{
    public class FilesTests
    {
        /// <summary>
        /// Builds a map with one entry, from this form field to the file name and its content.
        /// </summary>
        static Dictionary<string, Tuple<string, byte[]>> Upload(string field, string name, byte[] data)
        {
            return new Dictionary<string, Tuple<string, byte[]>> { { field, Tuple.Create(name, data) } };
        }

        /// <summary>
        /// An empty file map, for posts that send form fields but no file.
        /// </summary>
        static readonly Dictionary<string, Tuple<string, byte[]>> NoFile = new Dictionary<string, Tuple<string, byte[]>>();

        static string Attachment(string html)
        {
            // Takes the link that starts with "../" and returns the path from UpLoadFiles/ onward,
            // so it can be fetched from the site root: href='../UpLoadFiles/x.txt' gives
            // "UpLoadFiles/x.txt", and a page with no such link gives "".
            return Regex.Match(html, "href='\\.\\./(UpLoadFiles/[^']*)'").Groups[1].Value;
        }

        [Fact]
        public void RecycleBinAddsEditsReplacingTheFileViewsAndDeletesWithItsFile()
        {
            // Eight hex characters of a new GUID, so the name search below matches only this run's
            // record.
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site s = Site.SignedIn();
            s.Get("Index/Web_File_Recycle_Manage.aspx");
            // The manage page's insert button is expected to move the session to the operate page.
            s.Post(new Dictionary<string, string>(), "btnInsert");
            Assert.EndsWith("Web_File_Recycle_Operate.aspx", s.Path);
            // a bad date and a file over 8M are refused
            s.PostFiles(new Dictionary<string, string> { { "txtFileName", name }, { "txtFileSize", "5" }, { "txtFileAddDate", "2026-13-45" }, { "btnInsert", "x" } }, NoFile);
            Assert.Contains("回收日期 日期格式不正确", s.Html);
            // 8 * 1024 * 1024 + 1 is 8,388,609 bytes, one byte over the limit, so the refusal is
            // checked right at the boundary.
            s.PostFiles(new Dictionary<string, string> { { "txtFileName", name }, { "txtFileSize", "5" }, { "txtFileAddDate", "2026-1-5" }, { "btnInsert", "x" } }, Upload("FileUpload_FilePath", "big.bin", new byte[8 * 1024 * 1024 + 1]));
            Assert.Contains("文件不能大于8M", s.Html);
            // A date written without leading zeros is accepted.
            s.PostFiles(new Dictionary<string, string> { { "txtFileName", name }, { "txtFileSize", "5" }, { "txtFileAddDate", "2026-1-5" }, { "btnInsert", "x" } }, Upload("FileUpload_FilePath", "a.txt", Encoding.ASCII.GetBytes("first")));
            Assert.Contains("添加成功", s.Html);

            s.Get("Index/Web_File_Recycle_Manage.aspx");
            s.Post(new Dictionary<string, string> { { "txtA_FileName", name } }, "btnSearch");
            // The id comes from the hidden HFFileId field of the first row, which is this record
            // because the search used its unique name.
            string id = Regex.Match(s.Html, "HFFileId\" value=\"(\\d+)\"").Groups[1].Value;
            s.Get("Index/Web_File_Recycle_Operate.aspx?FileId=" + id);
            string first = Attachment(s.Html);
            // The file is fetched with a new Site rather than the signed-in session, and must
            // return exactly the uploaded bytes as text.
            Assert.Equal("first", new Site().Get(first));

            // saving without a new file keeps the attachment; a new file replaces it and the old one is removed
            s.PostFiles(new Dictionary<string, string> { { "txtFileSize", "6" }, { "btnUpdate", "x" } }, NoFile);
            Assert.Contains("修改成功", s.Html);
            s.Get("Index/Web_File_Recycle_Operate.aspx?FileId=" + id);
            // Saving without a file leaves the stored path unchanged.
            Assert.Equal(first, Attachment(s.Html));
            s.PostFiles(new Dictionary<string, string> { { "btnUpdate", "x" } }, Upload("FileUpload_FilePath", "b.txt", Encoding.ASCII.GetBytes("second")));
            Assert.Contains("修改成功", s.Html);
            // The old path now returns the not-found page.
            Assert.Contains("页面不存在", new Site().Get(first));

            s.Get("Index/Web_File_Recycle_View.aspx?FileId=" + id);
            Assert.Contains(name, s.Html);
            // The size from the first update is still shown after the second update, which did not
            // send the size field.
            Assert.Contains(">6<", s.Html);
            string second = Attachment(s.Html);
            Assert.Equal("second", new Site().Get(second));

            s.Get("Index/Web_File_Recycle_Manage.aspx");
            s.Post(new Dictionary<string, string> { { "txtA_FileName", name } }, "btnSearch");
            // The checkbox name carries the grid's row prefix, so it is read from the page rather
            // than written out by hand.
            string box = Regex.Match(s.Html, "name=\"([^\"]*cboxSelect)\"").Groups[1].Value;
            s.Post(new Dictionary<string, string> { { box, "on" } }, "btnDelete");
            Assert.Contains("删除成功", s.Html);
            // With the record gone, the search finds no row and so no checkbox.
            Assert.DoesNotContain("cboxSelect", s.Html);
            Assert.Contains("页面不存在", new Site().Get(second));
        }

        [Fact]
        public void UploadStoresAndRecordsEachFileAndMakesTheImageSizesAsked()
        {
            Site s = Site.SignedIn();
            // Two files go in one post. The third argument sends the form to the upload handler
            // instead of the current page.
            s.PostFiles(new Dictionary<string, string> { { "FilesType", "files" } }, new Dictionary<string, Tuple<string, byte[]>> {
                { "f1", Tuple.Create("one.txt", Encoding.ASCII.GetBytes("111")) }, { "f2", Tuple.Create("Two.TXT", Encoding.ASCII.GetBytes("2222")) } }, "Index/VelbeTix_upload.aspx");
            // Each stored path is followed by "?" and the new record id. The loop below relies on
            // the matches coming in upload order.
            MatchCollection m = Regex.Matches(s.Html, "(UpLoadFiles/[^?]+)\\?(\\d+)");
            Assert.Equal(2, m.Count);
            // "Two.TXT" is expected back as "Two.txt": the extension is shown in lower case and
            // the base name keeps its case. Contains is case-sensitive.
            string[] names = { "one.txt", "Two.txt" }, data = { "111", "2222" };
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(data[i], new Site().Get(m[i].Groups[1].Value));
                s.Get("Index/Web_File_Recycle_View.aspx?FileId=" + m[i].Groups[2].Value);
                Assert.Contains(names[i], s.Html);
                Assert.Contains(m[i].Groups[1].Value, s.Html);
            }

            MemoryStream png = new MemoryStream();
            // A blank 40x30 bitmap is encoded as PNG in memory to serve as the upload.
            new Bitmap(40, 30).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            // ImageSize lists the wanted sizes as width x height, separated by "|".
            s.PostFiles(new Dictionary<string, string> { { "FilesType", "images" }, { "ImageSize", "20x15|10x10" } }, Upload("f1", "pic.png", png.ToArray()), "Index/VelbeTix_upload.aspx");
            string path = Regex.Match(s.Html, "(UpLoadFiles/[^?]+)\\?\\d+").Groups[1].Value;
            Size[] sizes = { new Size(20, 15), new Size(10, 10) };
            for (int i = 0; i < 2; i++)
            {
                // The first size is stored at the returned path and the second at the same path
                // with "_1" before ".png". The bytes are read with WebClient because the image is
                // binary.
                byte[] b = new System.Net.WebClient().DownloadData(Site.Url + "/" + (i == 0 ? path : path.Replace(".png", "_1.png")));
                // Both sizes are exact, so 40x30 becomes 20x15 and also 10x10, which does not keep
                // the aspect ratio.
                Assert.Equal(sizes[i], Image.FromStream(new MemoryStream(b)).Size);
            }
        }

        [Fact]
        public void DownloadSendsTheRecordedFileAndAnUnknownIdEndsEmpty()
        {
            Site s = Site.SignedIn();
            s.PostFiles(new Dictionary<string, string> { { "FilesType", "files" } }, Upload("f1", "d.txt", Encoding.ASCII.GetBytes("download me")), "Index/VelbeTix_upload.aspx");
            // The first "?digits" on the response page is the new record id.
            string id = Regex.Match(s.Html, "\\?(\\d+)").Groups[1].Value;
            Assert.Equal("download me", s.Get("Index/Download.aspx?action=N25_Files&id=" + id));
            // An id with no record is expected to give an empty body.
            Assert.Equal("", s.Get("Index/Download.aspx?action=N25_Files&id=999999"));
        }

        [Fact]
        public void MissingPageShowsThe404PageAndTheShortMessagePageOpens()
        {
            // A plain Site with no sign-in.
            Site s = new Site();
            s.Get("Index/NoSuchPage.aspx");
            // The request for an unknown page ends on the custom not-found page.
            Assert.EndsWith("Custom_FileNotFound.aspx", s.Path);
            Assert.Contains("页面不存在", s.Html);
            s.Get("Manage/Ralnevik_ShortMessage.aspx");
            // The short message page answers 200 OK without a sign-in.
            Assert.Equal(System.Net.HttpStatusCode.OK, s.Status);
            Assert.Contains("短消息", s.Html);
        }
    }
}
