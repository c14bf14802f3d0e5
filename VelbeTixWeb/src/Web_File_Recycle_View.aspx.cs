/*
 * Shows one file record read-only. reqParam requires an integer FileId from the request and ends
 * the response otherwise. It loads the record through GetOfView and copies the first row's name,
 * size and date through GetSafeData.String. The path is not shown as text. A non-blank path
 * becomes an attachment icon and link, and a blank one leaves the label empty. No matching row
 * brings an Alert rather than SendPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;


namespace VelbeTix.Web
{
    public class _Web_File_Recycle_View : Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lblView;
        protected Label lblA_FileName;
        protected Label txtA_FileName;
        protected Label lblA_FileSize;
        protected Label txtA_FileSize;
        protected Label lblA_FilePath;
        protected Label txtA_FilePath;
        protected Label lblA_FileAddDate;
        protected Label txtA_FileAddDate;
        protected HtmlTable OperateButton;
        protected Button btnClose;

        DALWeb_File_Recycle obj = new DALWeb_File_Recycle();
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
            string FileId = Utils.Utils.Request("FileId");
            bool isValid = true;
            if (!Utils.Utils.IsInteger(FileId)) isValid = false;

            if (isValid)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(FileId));
                if (dt.Rows.Count > 0)
                {
                    txtA_FileName.Text = GetSafeData.String(dt.Rows[0]["A_FileName"]);
                    txtA_FileSize.Text = GetSafeData.String(dt.Rows[0]["A_FileSize"]);
                    // The link is relative to the parent folder and opens in a new window. For
                    // example, "upload/a.doc" gives href '../upload/a.doc' with green text 有附件.
                    txtA_FilePath.Text = dt.Rows[0]["A_FilePath"].ToString().Trim() != "" ? "<img src='images/attach.png'><a href='../" + dt.Rows[0]["A_FilePath"].ToString() + "'  target='_blank'><font color=green>有附件</font></a>" : "";
                    txtA_FileAddDate.Text = GetSafeData.String(dt.Rows[0]["A_FileAddDate"]);
                }
                else
                {
                    // The labels keep their markup defaults when the record is missing.
                    Utils.Utils.Alert("很抱歉!记录不存在!");
                }
            }
            else
            {
                Response.End();
            }
        }
        /// <summary>
        /// Closing uses the same uiWindow_Close("btnSearch") call as the other view pages.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
