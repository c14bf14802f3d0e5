/*
 * Code-behind for a form that either adds a new log entry or edits an existing one, with the mode
 * chosen on first load from the request. On the first request, reqParam decides the mode. With a
 * valid LogId it loads that row into the controls, stores the id in HFLogId and shows only the
 * update button. Otherwise it prefills the current date and shows only the insert button. The
 * insert and update handlers read the posted controls, check the type and date, build a LogsInfo
 * and pass it to the shared DALLogs instance, closing the window through uiWindow_Close on
 * success.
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
    public partial class _Logs_Operate : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object shared by loading, inserting and updating. ASP.NET creates a new page
        /// instance for each request, so nothing in it carries over between requests.
        /// </summary>
        DALLogs obj = new DALLogs();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request. On postbacks the controls already hold the user's
            // edits, and running reqParam again would overwrite them before the button handler
            // reads them.
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        private void InitDropList()
        {
            
        }



        /// <summary>
        /// 初始化表单值
        /// </summary>
        private void reqParam()
        {
            if (Utils.Utils.IsRequestStr())//非回传 Update
            {
                string LogId = Utils.Utils.Request("LogId");
                bool IsRedirect = true;
                // A missing or non-numeric LogId leads to an error page instead of a lookup, so
                // Convert.ToInt32 below only receives values that IsInteger accepted.
                if (!Utils.Utils.IsInteger(LogId)) IsRedirect = false;
                if (IsRedirect)
                {
                    DataTable dt = obj.GetOfUpdate(Convert.ToInt32(LogId));
                    if (dt.Rows.Count > 0)
                    {        
                       
                      

                        // txtLogType is a DropDownList, so assigning Text selects the list item
                        // whose value equals the stored type.
                        txtLogType.Text=GetSafeData.String(dt.Rows[0]["LogType"]);
                        txtLogContent.Text=GetSafeData.String(dt.Rows[0]["LogContent"]);
                        txtLogUser.Text=GetSafeData.String(dt.Rows[0]["LogUser"]);
                        txtLogAddDate.Text=GetSafeData.String(dt.Rows[0]["LogAddDate"]);
                        
                        // The id is kept in the hidden field because btnUpdate_Click runs on a
                        // postback and reads it from there, not from the request.
                        HFLogId.Value = LogId;
                        BtnStatus(false);
                    }
                    else
                    {
                        Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                    }
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!参数不正确!!");
                }
            }
            else//回传 Insert
            {
                // New entries default to the current day in yyyy-MM-dd form, which the IsDateTime
                // check in btnInsert_Click then has to accept.
                txtLogAddDate.Text=DateTime.Now.ToString("yyyy-MM-dd");
                BtnStatus(true);
            }
        }
        /// <summary>
        /// 按钮执行状态
        /// </summary>
        /// <param name="flag"></param>
        private void BtnStatus(bool flag)
        {
            // Exactly one mode is visible at a time: true shows the insert button and label, false
            // shows the update button and label.
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;

            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }





        /// <summary>
        /// 添加
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string LogType=txtLogType.Text.Trim();
            string LogContent=txtLogContent.Text.Trim();
            string LogUser=txtLogUser.Text.Trim();
            string LogAddDate=txtLogAddDate.Text.Trim();


            // Checks stop at the first failure and only raise an alert, so nothing is written
            // unless both the type and the date pass; LogContent and LogUser are stored as typed.
            if (!Utils.Utils.IsInteger(LogType))
            {
                Utils.Utils.Alert("很抱歉!您输入的 类型 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDateTime(LogAddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                VelbeTix.Model.LogsInfo model = new VelbeTix.Model.LogsInfo();
                model.LogType=Convert.ToInt32(LogType);
                model.LogContent=LogContent;
                model.LogUser=LogUser;
                model.LogAddDate=Convert.ToDateTime(LogAddDate);
                bool flag = obj.Insert(model);
                if (flag)
                {
                    Utils.Utils.Alert("添加成功!");
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!添加失败!");
                }
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string LogType=txtLogType.Text.Trim();
            string LogContent=txtLogContent.Text.Trim();
            string LogUser=txtLogUser.Text.Trim();
            string LogAddDate=txtLogAddDate.Text.Trim();
            string LogId=HFLogId.Value;

            // The id comes from HFLogId, which reqParam fills only in update mode. It is checked
            // for presence, then integer form, before the type and date are checked in the same
            // order as in insert.
            if (!Utils.Utils.HasValue(LogId))
            {
                Utils.Utils.Alert("很抱歉!标识参数 LogId 为空!");
            }
            else if (!Utils.Utils.IsInteger(LogId))
            {
                Utils.Utils.Alert("很抱歉!标识参数 LogId 不正确!");
            }
            else if (!Utils.Utils.IsInteger(LogType))
            {
                Utils.Utils.Alert("很抱歉!您输入的 类型 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDateTime(LogAddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                VelbeTix.Model.LogsInfo model = new VelbeTix.Model.LogsInfo();
                model.LogType=Convert.ToInt32(LogType);
                model.LogContent=LogContent;
                model.LogUser=LogUser;
                model.LogAddDate=Convert.ToDateTime(LogAddDate);
                // LogId is the only field the update model sets that the insert model does not.
                model.LogId=Convert.ToInt32(LogId);
                bool flag = obj.Update(model);
                if (flag)
                {
                    Utils.Utils.Alert("修改成功!");
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!修改失败!");
                }
            }
        }


        /// <summary>
        /// Closes without saving, passing the same argument to uiWindow_Close as the successful
        /// insert and update paths.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
