/*
 * Converts a Gregorian date to lunar month and day names using ChineseLunisolarCalendar and
 * returns both strings in a CNDate.
 */
using System;
using System.Globalization;

namespace VelbeTix.Utils.Helper
{
    /// <summary>
    /// 农历日期
    /// </summary>
    public class CNDate
    {
        public string cnStrMonth;
        public string cnStrDay;
    }

    /// <summary>
    /// 公历转农历
    /// </summary>
    public class ChineseDate
    {
        private static readonly string[] Months = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        private static readonly string[] Tens = { "初", "十", "廿", "三" };
        private static readonly string[] Digits = { "十", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        public static CNDate getChinaDate(DateTime date)
        {
            ChineseLunisolarCalendar cal = new ChineseLunisolarCalendar();
            int year = cal.GetYear(date);
            int month = cal.GetMonth(date);
            int day = cal.GetDayOfMonth(date);
            int leap = cal.GetLeapMonth(year);
            bool isLeap = leap > 0 && month == leap;
            // The calendar counts a leap month as a month of its own, so every month from the leap
            // one onward steps back by one. With leap 5, month 5 becomes "闰四" and month 6 becomes
            // "五".
            if (leap > 0 && month >= leap) month--;
            CNDate cn = new CNDate();
            cn.cnStrMonth = (isLeap ? "闰" : "") + Months[month - 1];
            // Other days join a tens prefix and a digit: 15 gives "十" + "五" and 21 gives "廿" +
            // "一". Days 10, 20 and 30 are named whole.
            cn.cnStrDay = day == 10 ? "初十" : day == 20 ? "二十" : day == 30 ? "三十" : Tens[day / 10] + Digits[day % 10];
            return cn;
        }
    }
}
