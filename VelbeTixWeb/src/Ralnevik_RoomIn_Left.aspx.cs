/*
 * Shows a room's details and its current stay, and estimates the amount owed so far. On first
 * load, bind reads the room from the RoomID query value, its check-in in state 正在消费 (which may be
 * missing), its room type and billing configuration 1, and fills the labels. When a stay exists,
 * Sum picks hourly or daily billing from the stay and configuration. It rounds the elapsed time to
 * billable hours or half days and multiplies by the unit price. SubTimeHours and SubTimeDays are
 * thin wrappers over CompareTime, which returns a signed difference.
 */
using System;
using VelbeTix.Web.UI;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;
namespace VelbeTix.Web
{
    public class Ralnevik_RoomIn_Left : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Label lblRoomCode;
        protected System.Web.UI.WebControls.Label lblRoomType;
        protected System.Web.UI.WebControls.Label lblRoomPrice;
        protected System.Web.UI.WebControls.Label lblPrice;
        protected System.Web.UI.WebControls.Label lblTel;
        protected System.Web.UI.WebControls.Label lblBuilding;
        protected System.Web.UI.WebControls.Label lblInTime;
        protected System.Web.UI.WebControls.Label lblDeposit;
        protected System.Web.UI.WebControls.Label lblReceivableAmount;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind();
            }
        }
        #region 显示内容
        private void bind()
        {
            // With no RoomID in the request, no label is filled.
            if (Utils.Utils.Request("RoomID") != "")
            {
                int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
                //房间信息
                Model.Ralnevik_RoomInfo RoomInfo = new DAL.DALRalnevik_Room().GetOfObject(RoomID);
                //入住记录
                Model.Ralnevik_RoomInInfo RoomInInfo = new DAL.DALRalnevik_RoomIn().GetOfObject("RoomCode", RoomInfo.Code, "State", "正在消费");
                //房间类型
                Model.Ralnevik_RoomTypeInfo RoomTypeInfo = new DAL.DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(RoomInfo.RoomTypeID));
                //收费配置
                Model.Ralnevik_billingConfigInfo Ralnevik_billingConfig = new DAL.DALRalnevik_billingConfig().GetOfObject(1);
                lblRoomCode.Text = RoomInfo.Code;
                // When there is a stay, the type and room price come from it, because the stay
                // records its own values; otherwise the room type's name and price are shown.
                lblRoomType.Text = RoomInInfo == null ? RoomTypeInfo.Name : RoomInInfo.RoomType;
                lblBuilding.Text = RoomInfo.Building;
                lblRoomPrice.Text = RoomTypeInfo.Price.ToString("0.0");
                if (RoomInInfo != null)
                {
                    // An empty guest name is shown as 无.
                    lblName.Text = RoomInInfo.GuestName == "" ? "无" : RoomInInfo.GuestName;
                    lblDeposit.Text = RoomInInfo.Deposit.ToString("0.0");
                    lblInTime.Text = RoomInInfo.InTime.ToString("HH:mm");

                    lblRoomPrice.Text = RoomInInfo.RoomPrice.ToString("0.0");
                    //计算金额,当前时间-入住时间
                    Sum(RoomInfo, RoomTypeInfo, RoomInInfo, Ralnevik_billingConfig);
                }
            }
        }

        /// <summary>
        /// 计算金额
        /// </summary>
        private void Sum(Model.Ralnevik_RoomInfo room, Model.Ralnevik_RoomTypeInfo type, Model.Ralnevik_RoomInInfo roomIn, Model.Ralnevik_billingConfigInfo config)
        {
            // Records the billing mode in ViewState. ViewState IsDay is set only for stays that
            // are not hourly, while the local IsDay also becomes true when an hourly stay converts
            // to full days.
            ViewState["IsHour"] = false;
            ViewState["IsDay"] = false;
            bool IsDay = false;
            double day = 0;
            double ActualMoney = 0;
            if (roomIn.IsHour == true)
            {
                ViewState["IsHour"] = true;

                double TotalHour = SubTimeHours(roomIn.InTime, DateTime.Now); //消费小时
                // A setting of 00:00 turns this check off. Otherwise, once the current time is
                // past that clock time on the check-in date, the stay is billed by day. This
                // includes a check-in made after that time. CompareTime is positive only when now
                // is the later time.
                if (config.Hour_TimeTofullDay != "00:00") //超过入住当天的设定时间即按天计算
                {
                    double FullDayHour = SubTimeHours(Convert.ToDateTime(roomIn.InTime.ToString("yyyy-MM-dd " + config.Hour_TimeTofullDay + "")), DateTime.Now);
                    if (FullDayHour > 0)
                    {
                        IsDay = true;
                    }
                }
                if (!IsDay)//未转全天: 按整点计算不足按天
                {
                    // A short stay is billed as the minimum number of hours.
                    if (TotalHour <= config.Hour_Minimum)
                    {
                        day = config.Hour_Minimum;
                    }
                    else
                    {
                        // A nonzero Hour_MaxTofullDay converts long hourly stays to daily billing.
                        if (TotalHour > config.Hour_MaxTofullDay && config.Hour_MaxTofullDay != 0)
                        {
                            IsDay = true;
                        }
                        else
                        {
                            // Rounds the elapsed hours to one decimal, splits the whole hours from
                            // the tenths, and compares the tenths with two minute limits turned
                            // into hours. Example: 3.46 h gives 3 and 0.5. With Hour_than_1 = 40
                            // (0.667) and Hour_than_2 = 20 (0.333), 0.5 lies between the limits,
                            // so 3.5 hours are billed; 3.8 would give 4 and 3.2 would give 3.
                            string[] vs = TotalHour.ToString("0.0").Split('.');
                            double hour1 = Convert.ToDouble(vs[0]);
                            double hour2 = Convert.ToDouble("0." + vs[1]);
                            double more = (double)config.Hour_than_1 / 60;
                            double less = (double)config.Hour_than_2 / 60;
                            if (hour2 > more)
                            {
                                day = hour1 + 1;
                            }
                            if (hour2 <= more && hour2 > less)
                            {
                                day = hour1 + 0.5;
                            }
                            if (hour2 <= less)
                            {
                                day = hour1;
                            }
                        }
                    }
                    // This is the hourly rate; the daily-billing block below replaces it if the
                    // stay converted to days.
                    ActualMoney = type.HourPrice;
                }
            }
            else
            {
                ViewState["IsDay"] = true;
                IsDay = true;
            }
            if (IsDay == true)//是否满足按天计费
            {
                //入住时间<config.Day_StartTime  计费时间截至当前(取系统)，向前取前一个Day_QuitTime_1
                //入住时间>config.Day_StartTime  计费时间截至Day_QuitTime_1
                DateTime InDayMidnight = Convert.ToDateTime(roomIn.InTime.ToString("yyyy-MM-dd 00:00")); //入住当天零点
                DateTime EndTime = Convert.ToDateTime(roomIn.InTime.ToString("yyyy-MM-dd " + config.Day_StartTime + "")); //开盘值
                DateTime BillingEnd = Convert.ToDateTime(roomIn.InTime.ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + "")); //今天19前,昨天19后算昨天19
                // A check-in between midnight and Day_StartTime counts toward the previous day, so
                // the day count starts from the previous day's Day_QuitTime_1.
                if (roomIn.InTime >= InDayMidnight && roomIn.InTime <= EndTime)
                {
                    BillingEnd = Convert.ToDateTime(roomIn.InTime.AddDays(-1).ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + ""));
                }
                DateTime TodayQuitTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + ""));
                string[] ArrEndAllow = TimeArray(config.Day_QuitTime_1);

                string[] ArrQuitTime = TimeArray(config.Day_QuitTime_2);

                // Only the hour parts of Day_QuitTime_1 and Day_QuitTime_2 are kept;
                // Day_AllowMinute supplies the minutes of both limits.
                DateTime Allow = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd " + ArrEndAllow[0] + ":" + config.Day_AllowMinute + ""));
                DateTime QuitTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd " + ArrQuitTime[0] + ":" + config.Day_AllowMinute + ""));
                // Counts the days between the start point and today's Day_QuitTime_1. Example with
                // Day_StartTime 06:00 and Day_QuitTime_1 12:00: a check-in at 14:00 on day D, read
                // on day D+2, spans D 12:00 to D+2 12:00, which gives 2.
                day = SubTimeDays(BillingEnd, TodayQuitTime);

                // Zero means the stay is still within its first billing day, which is charged as
                // half a day. Otherwise half a day is added between Allow and QuitTime, and a full
                // day after QuitTime.
                if (day == 0)
                {
                    day = 0.5;
                }
                else
                {
                    if (Allow < DateTime.Now && DateTime.Now <= QuitTime)
                    {
                        day += 0.5;
                    }
                    if (DateTime.Now > QuitTime)
                    {
                        day += 1;
                    }
                }
                //单价
                if (roomIn.IsHour == true)
                {
                    // Hourly stays that converted use the room type's daily price; daily stays use
                    // the price stored on the stay.
                    ActualMoney = type.Price;
                }
                else
                {
                    ActualMoney = roomIn.Price;
                }
            }
            //小时数最少开钟,不满足则定0
            if (DateTime.Now < roomIn.InTime.AddMinutes(config.BillingOpen))
            {
                // Nothing is owed until BillingOpen minutes have passed since check-in, though the
                // unit price is still shown.
                day = 0;
            }




            // Example: 2.5 days at 200.0 gives 500.0.
            double money = day * ActualMoney;
            lblPrice.Text = ActualMoney.ToString("0.0");
            lblReceivableAmount.Text = money.ToString("0.0");
        }
        /// <summary>
        /// Splits an HH:mm setting into its hour and minute parts.
        /// </summary>
        private string[] TimeArray(string str)
        {
            return str.Split(':');
        }
        /// <summary>
        ///计算两个时间的小时差
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        private double SubTimeHours(DateTime dt1, DateTime dt2)
        {
            return CompareTime("Hours", dt1, dt2);
        }
        /// <summary>
        /// 计算二个时间的天数
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        private double SubTimeDays(DateTime dt1, DateTime dt2)
        {
            return CompareTime("Days", dt1, dt2);
        }
        /// <summary>
        /// Takes the absolute span between the two times in the unit named by str (Days, Hours,
        /// Minutes or Seconds; any other value gives 0), then makes it negative when dt2 is earlier
        /// than dt1. Example: dt1 10:00, dt2 08:30 and Hours gives -1.5.
        /// </summary>
        public static double CompareTime(string str, DateTime dt1, DateTime dt2)
        {
            double result = 0;
            TimeSpan st1 = new TimeSpan(dt1.Ticks);
            TimeSpan st2 = new TimeSpan(dt2.Ticks);
            TimeSpan ts = st1.Subtract(st2).Duration();

            switch (str)
            {
                case "Days":
                    result = ts.TotalDays;//相差总天数
                    break;

                case "Hours":
                    result = ts.TotalHours;//相差总小时

                    break;

                case "Minutes":
                    result = ts.TotalMinutes;//相差总分钟
                    break;

                case "Seconds":
                    result = ts.TotalSeconds;//相差总秒数
                    break;
                default:
                    break;
            }
            if (dt2 < dt1)
            {
                result = Convert.ToDouble("-" + result);
            }
            return result;
        }
        #endregion
    }
}
