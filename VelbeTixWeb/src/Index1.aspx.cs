/*
 * Builds the home page's header values and serves navigation data to client callbacks. On the
 * first request Page_Load checks the login, keeps the user number, and has SysTime fill the public
 * date strings from the server clock so the markup can read them as page fields. Two Anthem
 * methods pass a category ID to the DALIndex instance and return its result unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;


using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;
using VelbeTix.Utils.Helper;

namespace VelbeTix.Web
{
	/// <summary>
	/// 运行主页
	/// </summary>
    [Anthem.Namespace("Tree")]
	public partial class Index1 : DAL.PageHelper.BasePage
    {
        /// <summary>
        /// Shared by both callback methods; each page object creates its own instance.
        /// </summary>
        DAL.DALIndex bll = new DAL.DALIndex();
        public string lblUserNo = "";
        public string yyyyMMdd = "";
        public string MMdd = "";
        public string Week = "";
        public string CDate = "";
        public string HHmm = "";
        /// <summary>
        /// 页面初始化加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers on every request, postbacks included, so client callbacks to the
            // [Anthem.Method] members reach this page.
            Anthem.Manager.Register(this);
            if (!IsPostBack)
            {
                SafeInfo safe = Safe.ChkUserLogin();
                lblUserNo = safe.UserNo;
                // Runs only on the first load, so on postbacks and callbacks the date strings keep
                // their empty defaults.
                SysTime();
            }
        }
        /// <summary>
        /// 系统时间
        /// </summary>
        public void SysTime()
        {
            DateTime time = DateTime.Now;
            yyyyMMdd = time.ToString("yyyy年MM月dd日");
            MMdd = time.ToString("MM月dd日");
            // Maps the weekday to its Chinese name with a leading space; a Wednesday, for example,
            // gives " 星期三".
            switch (time.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    Week = " 星期一";
                    break;
                case DayOfWeek.Tuesday:
                    Week = " 星期二";
                    break;
                case DayOfWeek.Wednesday:
                    Week = " 星期三";
                    break;
                case DayOfWeek.Thursday:
                    Week = " 星期四";
                    break;
                case DayOfWeek.Friday:
                    Week = " 星期五";
                    break;
                case DayOfWeek.Saturday:
                    Week = " 星期六";
                    break;
                case DayOfWeek.Sunday:
                    Week = " 星期日";
                    break;
            }
            CNDate today = ChineseDate.getChinaDate(time);
            // Wraps the month and day text from the lunar conversion in fixed labels and spaces.
            CDate = " 农历" + today.cnStrMonth + "月" + today.cnStrDay + " ";
            HHmm = time.ToString("HH:mm");
        }
        /// <summary>
        /// 导航栏
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [Anthem.Method]
        public string GetNavigation(int CategoryID)
        {
            return bll.GetIdPositionStr(CategoryID);
        }
        /// <summary>
        /// 获取分类
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        [Anthem.Method]
        public DataTable GetCategoryById(int CategoryId)
        {
            return bll.GetCategoryById(CategoryId);
        }
    }
}
