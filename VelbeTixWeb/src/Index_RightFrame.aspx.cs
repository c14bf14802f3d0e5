/*
 * Shows a signed-in status screen. On the first load it checks the login, puts the user's number
 * and role text into labels, and then fills the remaining labels with figures about the host, the
 * runtime and the worker process. Those figures come from Environment, the registry, the request's
 * server variables, Process and ThreadPool. On a postback no code runs here, so the labels keep
 * the values they had before.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;
namespace VelbeTix.Web
{
    public class Index_RightFrame : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Label1;
        protected Label lbUserNo;
        protected Label lbUserStatus;
        protected Label lblManage;
        protected Label lbOperat;
        protected Label lbCpuNum;
        protected Label lbMemory;
        protected Label lbCpuType;
        protected Label lbIISVer;
        protected Label lbServerName;
        protected Label lbIp;
        protected Label lbAspnetVer;
        protected Label lbCurrentTime;
        protected Label lbTimeOut;
        protected Label lbServerLastStartToNow;
        protected Label lbMaxWorkerThreads;
        protected Label lbAvailableWorkerThreads;
        protected Label lbMemoryNet;
        protected Label lbCpuNet;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The login result is read before anything is bound, because BindUser needs its
                // UserNo and UserType.
                SafeInfo safe = Safe.ChkUserLogin();//检测用户是否已经登录

                BindUser(safe);
                BindOS();
            }

        }

        private void BindUser(SafeInfo safe)
        {
            lbUserNo.Text = safe.UserNo;
            // Only the values "Admin" and "User" set a status text; any other UserType leaves
            // lbUserStatus as the markup defines it.
            switch (safe.UserType)
            {
                case "Admin":
                    lbUserStatus.Text = "您是系统管理员，您拥有所有权限。";
                    break;
                case "User":
                    lbUserStatus.Text = "您是自定义用户，您拥有自定义权限。";
                    break;
            }
        }

        /// <summary>
        /// 显示操作系统信息、服务器信息、系统运行状况
        /// </summary>
        private void BindOS()
        {
            lbOperat.Text = Environment.OSVersion.ToString();
            lbCpuNum.Text = Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS").ToString();
            lbCpuType.Text = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER").ToString();
            // The IIS version is read from the SetupString value under
            // HKLM\software\microsoft\inetstp. If that key is absent, lbIISVer stays unset.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("software\\microsoft\\inetstp");
            if (key != null) { lbIISVer.Text = key.GetValue("SetupString").ToString(); key.Close(); }
            lbCurrentTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            lbServerName.Text = Environment.MachineName;
            // LOCAL_ADDR is the server-side address that this request arrived on.
            lbIp.Text = Request.ServerVariables["LOCAl_ADDR"];
            // Integer division twice truncates to whole megabytes, e.g. 157,286,400 bytes / 1024 /
            // 1024 = 150, shown as "150M".
            lbMemory.Text = (Environment.WorkingSet / 1024 / 1024).ToString() + "M";
            lbAspnetVer.Text = Environment.Version.Major + "." + Environment.Version.Minor + "." + Environment.Version.Build + "." + Environment.Version.Revision;
            lbTimeOut.Text = (this.Server.ScriptTimeout).ToString() + "秒";
            // TickCount is milliseconds since the system started, so /1000/60 gives whole minutes,
            // e.g. 7,200,000 ms becomes "120分钟".
            lbServerLastStartToNow.Text = (Environment.TickCount / 1000 / 60).ToString() + "分钟";
            // Multiplying by 1.0 makes the division floating-point so N2 can show two decimals,
            // e.g. 157,810,688 / 1,048,576 gives "150.50M".
            lbMemoryNet.Text = (Process.GetCurrentProcess().WorkingSet64 / (1024 * 1024 * 1.0)).ToString("N2") + "M";
            // Total CPU time used by the process, rounded to whole seconds by the N0 format.
            lbCpuNet.Text = (Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds).ToString("N0") + "秒";
            int MaxWorkerThreads;
            int MaxCompletionPortThreads;
            ThreadPool.GetMaxThreads(out MaxWorkerThreads, out MaxCompletionPortThreads);
            int WorkerThreads;
            int PortThreads;
            WorkerThreads = PortThreads = 0;
            // The available worker count is how many more pool threads can start now; set beside
            // the maximum, it shows how busy the pool is.
            ThreadPool.GetAvailableThreads(out WorkerThreads, out PortThreads);
            lbMaxWorkerThreads.Text = MaxWorkerThreads.ToString();
            lbAvailableWorkerThreads.Text = WorkerThreads.ToString();
           
        }
    }
}
