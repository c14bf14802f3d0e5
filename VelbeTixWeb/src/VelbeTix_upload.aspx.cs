/*
 * Accepts files posted by a logged-in user. Each file is stored through the file or image upload
 * helper that the FilesType request value selects. Every stored file is recorded, and its path and
 * record ID are written back. Image uploads take their target sizes from the ImageSize value. An
 * exception becomes a 500 response carrying its message, and the finally block ends the response
 * on every path.
 */
using System;
using System.Collections.Generic;
using System.Web;
using VelbeTix.Utils.ImageProcess;
using System.Drawing;
using VelbeTix.DAL;
using VelbeTix.Model;

using VelbeTix.Utils;
namespace VelbeTix.Web
{
    /// <summary>
    ///FilesType： 类型   
    ///ImageSize： 图片大小  100x200|300x300 宽x高
    ///回发客户端格式： 文件路径?fid
    /// 文件类型    FilesType值
    /// 文件类型1   files
    /// 图片类型2   images
    /// </summary>
    public class VelbeTix_upload : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // With no logged-in user nothing is processed, and the finally block ends the
                // response with an empty reply.
                SafeInfo infoSafe = Safe.ChkUserLogin();
                if (infoSafe == null)
                {
                    return;
                }
                string CreaterUserId = infoSafe.UserId;
                string FilesType = Utils.Utils.Request("FilesType");
                string filepath = "";
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFile file = Request.Files[i];

                    // Empty slots in the posted file collection are skipped.
                    if (file == null || file.ContentLength == 0 || string.IsNullOrEmpty(file.FileName))
                    {
                        continue;
                    }

                    // A FilesType other than "files" or "images" stores nothing for this file.
                    switch (FilesType)
                    {
                        case "files":
                            Utils.Utils.FileUploadFilesByUserSign_Swf(file, 60, ref filepath, CreaterUserId);
                            break;
                        case "images":
                            {
                                string ImageSize0 = Utils.Utils.Request("ImageSize");
                                if (ImageSize0 != "")
                                {
                                    List<Utils.Utils.ImageSize> objImageSize = new List<Utils.Utils.ImageSize>();
                                    // Parses sizes such as "100x200|300x300" into width and height
                                    // pairs. Blank items and items that do not split into exactly
                                    // two parts are skipped, and a part that is not a number
                                    // becomes 0 because TryParse sets it to 0 on failure.
                                    foreach (string item in ImageSize0.Split('|'))
                                    {
                                        if (item.Trim() != "")
                                        {
                                            if (item.Split('x').Length == 2)
                                            {
                                                int _width = 0;
                                                int _height = 0;
                                                int.TryParse(item.Split('x')[0], out _width);
                                                int.TryParse(item.Split('x')[1], out _height);
                                                objImageSize.Add(new Utils.Utils.ImageSize(_width, _height));
                                            }
                                        }
                                    }
                                    // An image is stored only when at least one size was parsed.
                                    if (objImageSize.Count > 0)
                                    {
                                        // A 1x1 bitmap and the bottom-right position are passed to
                                        // the image helper as its background image and watermark
                                        // position.
                                        Bitmap backimage = new Bitmap(1, 1);
                                        ImageWatermark.WatemarkPos watemarkPos = ImageWatermark.WatemarkPos.RightBootom;
                                        Utils.Utils.FileUploadImageByUserSign_Swf(file, 60, objImageSize, backimage, watemarkPos, ref filepath, CreaterUserId);
                                        backimage.Dispose();


                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    #region 保存记录
                    string FileName = Utils.Utils.SafeFileName(System.IO.Path.GetFileNameWithoutExtension(file.FileName));
                    // The extension is lower-cased, so "Photo.JPG" is recorded with ".jpg"; the
                    // base name goes through SafeFileName.
                    string FileExt = System.IO.Path.GetExtension(file.FileName).ToLower();
                    if (filepath != "")
                    {
                        Model.Web_File_RecycleInfo objInfo = new Web_File_RecycleInfo();
                        objInfo.FileName = FileName + FileExt;
                        objInfo.FileSize = file.ContentLength;
                        objInfo.FilePath = filepath;
                        objInfo.FileAddDate = DateTime.Now;

                        DALWeb_File_Recycle objWeb_File_Recycle = new DALWeb_File_Recycle();
                        objWeb_File_Recycle.Insert(objInfo);


                        // Replies with filepath, "?" and the record's FileId. With several files
                        // these replies follow one another with no separator.
                        Response.Write(filepath + "?" + objInfo.FileId);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Response.StatusCode = 500;
                Response.Write(ex.Message);
                Response.End();
            }
            finally
            {
                Response.End();
            }
        }
    }
}
