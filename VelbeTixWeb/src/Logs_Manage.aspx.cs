/*
 * Lists operation log records in a filtered, paged, sortable grid and acts on the rows the user
 * ticks. Every listing goes through BindData, which re-reads the search boxes, so searching,
 * paging, sorting and each batch action reuse the current filters. GetSrc turns the ticked rows
 * into LogsInfo items that carry only LogId. Delete and the five log-type buttons send that list
 * to the DALLogs object, show a message and rebind, while editing passes the ticked IDs to
 * Logs_Operate.aspx in the query string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;

namespace VelbeTix.Web
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public partial class _Logs_Manage : System.Web.UI.Page
    {
        /// <summary>
        /// Data object used for listing, deleting, changing types and producing the row label text.
        /// </summary>
        DALLogs obj = new DALLogs();
        /// <summary>
        /// 页面初始化加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs only on the first request, before the first bind.
                Safe.InitManage();
                BindData();
            }
        }
        #region 数据绑定
        /// <summary>
        /// 绑定数据。
        /// </summary>
        private void BindData()
        {
            // Blank or non-numeric filters fall back to 0 for the type and DateTime.MinValue for
            // either date bound; an empty start date with type "2" gives MinValue and 2.
            int A_LogType = Utils.Utils.IsInteger(txtA_LogType.Text.Trim()) ? Convert.ToInt32(txtA_LogType.Text.Trim()) : 0;
            string A_LogContent = txtA_LogContent.Text.Trim();
            string A_LogUser = txtA_LogUser.Text.Trim();
            DateTime A_LogAddDate_T1 = Utils.Utils.IsDateTime(txtA_LogAddDate_T1.Text.Trim()) ? Convert.ToDateTime(txtA_LogAddDate_T1.Text.Trim()) : DateTime.MinValue;
            DateTime A_LogAddDate_T2 = Utils.Utils.IsDateTime(txtA_LogAddDate_T2.Text.Trim()) ? Convert.ToDateTime(txtA_LogAddDate_T2.Text.Trim()) : DateTime.MinValue;
			
            // Hands the grid and pager themselves to the data object, together with the five
            // filter values.
            obj.GetOfList(GridView1, Pager1, A_LogType, A_LogContent, A_LogUser, A_LogAddDate_T1, A_LogAddDate_T2);
        }
        /// <summary>
        /// 分页控件的子事件。
        /// </summary>
        /// <param name="sender">对象本身。</param>
        /// <param name="e"></param>
        protected void Pager1_SubPager(object sender, EventArgs e)
        {
            // Rebinding picks up the new page and keeps the filters still in the search boxes.
            BindData();
        }
        /// <summary>
        /// GridView 的子排序事件。
        /// </summary>
        /// <param name="sender">对象本身。</param>
        /// <param name="e"></param>
        protected void GridView1_SubSort(object sender, EventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// 返回数据集合。
        /// </summary>
        /// <returns></returns>
        private List<LogsInfo> GetSrc()
        {
            // Reads each row's checkbox and hidden LogId; Convert.ToInt32 throws if a ticked row's
            // hidden value is not an integer. An empty list means nothing was ticked, and the
            // callers test for that before acting.
            GridView gv = GridView1;
            List<LogsInfo> list = new List<LogsInfo>();
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool flag = ((CheckBox)gv.Rows[i].FindControl("cboxSelect")).Checked;
                string LogId = ((HiddenField)gv.Rows[i].FindControl("HFLogId")).Value;
                if (flag)
                {
                    LogsInfo info = new LogsInfo();
                    info.LogId = Convert.ToInt32(LogId);
                    list.Add(info);
                }
            }
            return list;
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 搜索按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// 添加按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            Response.Redirect("Logs_Operate.aspx");
        }
        /// <summary>
        /// 修改按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            GridView gv = GridView1;
            string url = "";
            // Appends one LogId pair per ticked row. Ticking IDs 5 and 9 redirects to
            // Logs_Operate.aspx?LogId=5&LogId=9 once the trailing & is trimmed, and with nothing
            // ticked no redirect happens.
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                bool flag = ((CheckBox)gv.Rows[i].FindControl("cboxSelect")).Checked;
                string LogId = ((HiddenField)gv.Rows[i].FindControl("HFLogId")).Value;
                if (flag)
                {
                    url += string.Format("LogId={0}&", LogId);
                }
            }
            if (url != "") Response.Redirect("Logs_Operate.aspx?" + url.TrimEnd('&'));
        }
        /// <summary>
        /// 删除按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<LogsInfo> list = GetSrc();
            // When no row is ticked nothing happens, not even a message.
            if (list.Count > 0)
            {
                bool flag = obj.Delete(list);
                if (flag)
                {
                    Utils.Utils.Alert("删除成功!");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!删除失败!");
                }
                // Rebinds after either outcome so the grid shows what the delete left.
                BindData();
            }
        }
        #endregion
        #region 绑定数据时，要执行相应的方法
        /// <summary>
        /// 行绑定时事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Emits one script per data row that pushes the checkbox's client ID and the row's
                // A_LogId onto a client-side chk array, such as chk.push(new Array('<checkbox
                // id>','42')); the row type test skips header and footer rows.
                CheckBox cboxSelect = (CheckBox)e.Row.FindControl("cboxSelect");
                DataRowView drv = (DataRowView)e.Row.DataItem;
                string ids = "";
				ids += string.Format(",'{0}'", drv["A_LogId"].ToString());
				
                string hjs = string.Format("<script>chk.push(new Array('{0}'{1}));</script>", cboxSelect.ClientID, ids);
                Literal cboxHelp = (Literal)e.Row.FindControl("cboxHelp");
                cboxHelp.Text = hjs;
				
                Label lblA_LogType_gv = (Label)e.Row.FindControl("lblA_LogType_gv");
                // Replaces the raw A_LogType code with the text the data object returns for it.
                lblA_LogType_gv.Text = obj.LogTypeOfStatus(drv["A_LogType"].ToString());
				
			}
        }
        #endregion
		protected void btnLogType1_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the action name in the result message; the five
            // handlers differ only in the value, 1 to 5, written to LogType.
            Status((sender as Button).Text, "LogType", 1);
        }
		protected void btnLogType2_Click(object sender, EventArgs e)
        {
            Status((sender as Button).Text, "LogType", 2);
        }
		protected void btnLogType3_Click(object sender, EventArgs e)
        {
            Status((sender as Button).Text, "LogType", 3);
        }
		protected void btnLogType4_Click(object sender, EventArgs e)
        {
            Status((sender as Button).Text, "LogType", 4);
        }
		protected void btnLogType5_Click(object sender, EventArgs e)
        {
            Status((sender as Button).Text, "LogType", 5);
        }
        /// <summary>
        /// Sets Field to Value on every ticked log through the data object, reports the result
        /// using Name, and rebinds; with no ticked rows it does nothing.
        /// </summary>
        private void Status(string Name, string Field, object Value)
        {
            List<LogsInfo> list = GetSrc();
            if (list.Count > 0)
            {
                bool flag = obj.Status(list, Field, Value);
                if (flag)
                {
                    Utils.Utils.Alert(string.Format("{0}!操作成功!", Name));
                }
                else
                {
                    Utils.Utils.Alert(string.Format("很抱歉!{0}失败!", Name));
                }
                BindData();
            }
        }
    }
}
