/*
 * Creates or edits a recycled-file record and its attachment in an operate window. On the first
 * request Safe.InitOperate runs, then reqParam handles the mode. With a valid FileId it loads the
 * record, shows the attachment link, keeps the stored path in ViewState["FilePath"] and switches
 * to update mode; otherwise it shows the insert button. Both save handlers check size and date,
 * run the upload through FileUploadFiles, and choose between the new path and the stored one. On
 * update, a new upload also removes the files named by the stored path before the record is saved.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL;


namespace VelbeTix.Web
{
    public class Web_File_Recycle_Operate : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HiddenField HFFileId;
        protected Label lblInsert;
        protected Label lblUpdate;
        protected Label lblFileName;
        protected TextBox txtFileName;
        protected Label lblFileSize;
        protected TextBox txtFileSize;
        protected Label lblFilePath;
        protected Label lblFilePath_File;
        protected FileUpload FileUpload_FilePath;
        protected Label lblFileAddDate;
        protected TextBox txtFileAddDate;
        protected HtmlTable OperateButton;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnClose;

        /// <summary>
        /// One data-access instance per request, used by reqParam and by both save handlers.
        /// </summary>
        private DALWeb_File_Recycle obj = new DALWeb_File_Recycle();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }


        private void reqParam()
        {
            if (Utils.Utils.IsRequestStr())
            {
                string FileId = Utils.Utils.Request("FileId");
                bool bl = true;
                if (!Utils.Utils.IsInteger(FileId)) bl = false;
                if (bl)
                {
                    // GetOfUpdate returns a table and only its first row is used. An empty table
                    // means the record does not exist.
                    DataTable dt = obj.GetOfUpdate(Convert.ToInt32(FileId));
                    if (dt.Rows.Count > 0)
                    {
                        txtFileName.Text              = GetSafeData.String(dt.Rows[0]["FileName"]);
                        txtFileSize.Text              = GetSafeData.String(dt.Rows[0]["FileSize"]);
                        // A blank path gives an empty label. Otherwise the label shows an icon and
                        // a link one folder up, so a path of "upload/a.doc" links to
                        // "../upload/a.doc" in a new window.
                        lblFilePath_File.Text = dt.Rows[0]["FilePath"].ToString().Trim() != "" ? "<img style='border-width:0px;' src='images/attach.png'><a href='../" + dt.Rows[0]["FilePath"].ToString() + "' target='_blank'><font color=green>有附件</font></a>" : "";
                        // ViewState keeps the stored path across postbacks, because reqParam does
                        // not run again when a save button posts back.
                        ViewState["FilePath"] = dt.Rows[0]["FilePath"].ToString();//放附件
                        txtFileAddDate.Text           = GetSafeData.String(dt.Rows[0]["FileAddDate"]);
                        HFFileId.Value = FileId;

                        btnInsert.Visible = false;
                        lblInsert.Visible = false;

                        btnUpdate.Visible = true;
                        lblUpdate.Visible = true;
                    }
                    else
                    {
                        // A missing record is reported with Alert, while a non-integer FileId is
                        // reported with WritePage.
                        Utils.Utils.Alert("很抱歉!记录不存在!");
                    }
                }
                else
                {
                    Utils.Utils.WritePage("很抱歉!参数不正确!");
                }
            }
            else
            {
                btnInsert.Visible = true;
                lblInsert.Visible = true;

                btnUpdate.Visible = false;
                lblUpdate.Visible = false;
            }
        }


        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string _A_FileName = txtFileName.Text.Trim();
            string _A_FileSize = txtFileSize.Text.Trim();
            string FilePath=string.Empty;
            string _A_FileAddDate = txtFileAddDate.Text.Trim();


            // Only size and date are checked; the name is taken as typed. The size must be an
            // integer.
            if (!Utils.Utils.IsInteger(_A_FileSize))
            {
                Utils.Utils.Alert("很抱歉!您输入的 文件大小 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsDateTime(_A_FileAddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 回收日期 日期格式不正确!");
                return ;
            }


            Web_File_RecycleInfo m = new Web_File_RecycleInfo();

            m.FileName = _A_FileName;
            m.FileSize = Convert.ToInt32(_A_FileSize);
            // A false result stops the save with nothing written. On success FilePath holds the
            // uploaded path, or stays empty when no file was chosen.
            if (!Utils.Utils.FileUploadFiles(FileUpload_FilePath, 8, ref FilePath)) return ;
            if (!string.IsNullOrEmpty(FilePath))
            {
                m.FilePath = FilePath;
            }
            else
            {
                // With no upload the stored path is reused, and an empty string is saved when no
                // path was ever stored.
                if (ViewState["FilePath"] != null)
                {
                    m.FilePath = ViewState["FilePath"].ToString();
                }
                else
                {
                    m.FilePath = "";
                }
            }
            m.FileAddDate = Convert.ToDateTime(_A_FileAddDate);

            bool bl = obj.Insert(m);

            if (bl)
            {
                Utils.Utils.Alert("添加成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!添加失败!");
            }
        }


        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string _A_FileName = txtFileName.Text.Trim();
            string _A_FileSize = txtFileSize.Text.Trim();
            string FilePath=string.Empty;
            string _A_FileAddDate = txtFileAddDate.Text.Trim();
            string _A_FileId = HFFileId.Value;


            // The FileId checks run first, so an ID problem is reported before any field error.
            if (!Utils.Utils.HasValue(_A_FileId))
            {
                Utils.Utils.Alert("很抱歉!标识参数 FileId 为空!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_FileId))
            {
                Utils.Utils.Alert("很抱歉!标识参数 FileId 不正确!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_FileSize))
            {
                Utils.Utils.Alert("很抱歉!您输入的 文件大小 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsDateTime(_A_FileAddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 回收日期 日期格式不正确!");
                return ;
            }


            Web_File_RecycleInfo m = new Web_File_RecycleInfo();

            m.FileName = _A_FileName;
            m.FileSize = Convert.ToInt32(_A_FileSize);
            if (!Utils.Utils.FileUploadFiles(FileUpload_FilePath, 8, ref FilePath)) return;
            if (!string.IsNullOrEmpty(FilePath))
            {
                m.FilePath = FilePath;
                // A replacing upload removes the old files. GetFileUploadImagePath turns the
                // stored value into file names, and each name is mapped under the site root, so
                // "upload/a.doc" becomes Server.MapPath("~/upload/a.doc").
                if (ViewState["FilePath"] != null)
                {
                    string[] fileNames = Utils.Utils.GetFileUploadImagePath(ViewState["FilePath"]);
                    if (fileNames != null)
                    {
                        foreach (string n in fileNames)
                        {
                            Utils.Utils.FileDelete(Server.MapPath("~/" + n));
                        }
                    }
                }
            }
            else
            {
                // Without a new upload the old path is kept, so the attachment stays unchanged.
                if (ViewState["FilePath"] != null)
                {
                    m.FilePath = ViewState["FilePath"].ToString();
                }
                else
                {
                    m.FilePath = "";
                }
            }
            m.FileAddDate = Convert.ToDateTime(_A_FileAddDate);
            // FileId selects the row that Update overwrites.
            m.FileId = Convert.ToInt32(_A_FileId);

            bool bl = obj.Update(m);
            if (bl)
            {
                Utils.Utils.Alert("修改成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!修改失败!");
            }
        }


        /// <summary>
        /// Closes the window with the same "btnSearch" id used after a save, saving nothing.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
