/*
 * Code-behind for a read-only page that shows one log entry in labels. On the first request,
 * reqParam takes LogId from the request, loads the row with GetOfView and fills the labels from
 * the A_-prefixed columns. The close button calls uiWindow_Close with the same argument as the
 * edit page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using VelbeTix.Common;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public partial class _Logs_View : System.Web.UI.Page
    {
        DALLogs obj=new DALLogs();
   
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }
        /// <summary>
        /// 初始化表单值
        /// </summary>
        private void reqParam()
        {
            string LogId = Utils.Utils.Request("LogId");
            bool IsRedirect = true;
            // A non-numeric LogId never reaches Convert.ToInt32. Instead it takes the Response.End
            // branch below.
            if (!Utils.Utils.IsInteger(LogId)) IsRedirect = false;
            if (IsRedirect)
            {
                DataTable dt = obj.GetOfView(Convert.ToInt32(LogId));
                if (dt.Rows.Count > 0)
                {
                       // The stored type value is passed through LogTypeOfStatus, so the label
                       // shows that method's result and not the raw value.
                       txtA_LogType.Text=obj.LogTypeOfStatus(GetSafeData.String(dt.Rows[0]["A_LogType"]));
                       txtA_LogContent.Text=GetSafeData.String(dt.Rows[0]["A_LogContent"]);
                       txtA_LogUser.Text=GetSafeData.String(dt.Rows[0]["A_LogUser"]);
                       txtA_LogAddDate.Text=GetSafeData.String(dt.Rows[0]["A_LogAddDate"]);
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                }
            }
            else
            {
                // Unlike the edit page, an invalid id gets no message page; Response.End stops the
                // response at this point.
                Response.End();
            }
        }


        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
