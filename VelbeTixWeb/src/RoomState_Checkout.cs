/*
 * Builds the checkout bill for a room as a DataTable of fee lines. bind finds the room's active
 * check-in. For every check-in still active under the same account number, it adds one room-fee
 * row from Sum and one row per consumed item from SumGoodConsume. Sum picks hourly or daily
 * charging from the check-in record and billing configuration 1, turning elapsed time into a
 * Number of hours or days and multiplying it by a price. CompareTime supplies signed time
 * differences for both modes. Without an active check-in, the table comes back with its columns
 * but no rows.
 */
using System;
using System.Data;
using VelbeTix.Model;
using VelbeTix.DAL;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.Utils;


namespace VelbeTix.Web
{
    public class RoomState_Checkout
    {
        public static DataTable bind(int RoomID)
        {
            DataTable dt = new DataTable();
            // Room-fee rows fill IsDay and IsHour, while goods rows leave them empty.
            dt.Columns.Add("RoomInID", typeof(Int32));
            dt.Columns.Add("RoomCode", typeof(String));
            dt.Columns.Add("Name", typeof(String));
            dt.Columns.Add("Number", typeof(double));
            dt.Columns.Add("Price", typeof(double));
            dt.Columns.Add("Deposit", typeof(double));
            dt.Columns.Add("ReceivableAmount", typeof(double));
            dt.Columns.Add("ActualAmount", typeof(double));
            dt.Columns.Add("IsDay", typeof(bool));
            dt.Columns.Add("IsHour", typeof(bool));





            Model.Ralnevik_RoomInfo roomInfo = new DAL.DALRalnevik_Room().GetOfObject(RoomID);
            // The room's current check-in is found by code and in-use state; its AccountNumber
            // then groups every room billed together.
            Model.Ralnevik_RoomInInfo roomInInfo = new DAL.DALRalnevik_RoomIn().GetOfObject("RoomCode", roomInfo.Code, "State", "正在消费");
            if (roomInInfo != null)
            {
                Model.Ralnevik_billingConfigInfo config = new DAL.DALRalnevik_billingConfig().GetOfObject(1);

                //本次消费的房间与商品
                DataTable dtRoomID = new DALRalnevik_RoomIn().GetOfList(0, " AccountNumber='" + (roomInInfo.AccountNumber ?? "").Replace("'", "''") + "' And State='正在消费'", " RoomCode Asc");
                // The account number has its quotes doubled in the filter. Rows come back ordered
                // by RoomCode, so the bill lists each room's fee row followed by its goods rows,
                // room by room.
                for (int i = 0; i < dtRoomID.Rows.Count; i++)
                {
                    string roomCode = dtRoomID.Rows[i]["RoomCode"].ToString();
                    // The ID column of the check-in row is what consumption records reference as
                    // RoomInID.
                    int roomId = Convert.ToInt32(dtRoomID.Rows[i]["ID"].ToString());
                    //算房间费
                    Sum(dt, roomCode, config);
                    //统计消费的商品
                    SumGoodConsume(dt, roomCode, roomId);
                }
            }



            return dt;

        }

        /// <summary>
        /// Adds one room-fee row for a room code, taking RoomInID and Deposit from that room's
        /// active check-in, looked up again by code. The price is the hourly rate, the room type's
        /// Price when an hourly stay becomes a day, or the check-in's own Price for a daily stay.
        /// </summary>
        private static void Sum(DataTable dt, string roomCode, Model.Ralnevik_billingConfigInfo config)
        {
            #region 计算房间费

            Model.Ralnevik_RoomInfo roomInfo = new DAL.DALRalnevik_Room().GetOfObject("Code", roomCode);
            Model.Ralnevik_RoomInInfo roomInInfo = new DAL.DALRalnevik_RoomIn().GetOfObject("RoomCode", roomCode, "State", "正在消费");
            Model.Ralnevik_RoomTypeInfo roomTypeInfo = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(roomInfo.RoomTypeID));

            DataRow drRoomRoom = dt.NewRow();
            drRoomRoom["RoomInID"] = roomInInfo.ID;
            drRoomRoom["Name"] = "房间费";
            drRoomRoom["RoomCode"] = roomInfo.Code;
            drRoomRoom["Deposit"] = roomInInfo.Deposit;

            bool IsDay = false;
            double Number = 0;
            double Price = 0;
            if (roomInInfo.IsHour)
            {
                //钟点房从消费<=收费钟点最小值。用收费钟点最小值
                //钟点房转全天后加到全天计价里。
                double a = SubTimeHours(roomInInfo.InTime, DateTime.Now);
                // a is the hours from check-in to now. A configured cut-over time turns an hourly
                // stay into a day once now is past that time on the check-in date, since b is
                // positive only then; "00:00" disables this.
                if (config.Hour_TimeTofullDay != "00:00")
                {
                    double b = SubTimeHours(Convert.ToDateTime(roomInInfo.InTime.ToString("yyyy-MM-dd " + config.Hour_TimeTofullDay + "")), DateTime.Now);
                    if (b > 0)
                    {
                        IsDay = true;
                    }
                }
                if (!IsDay)
                {
                    // Stays up to Hour_Minimum hours are charged the minimum. Longer stays become
                    // a day once they exceed Hour_MaxTofullDay, unless that value is 0.
                    if (a <= config.Hour_Minimum)
                    {
                        Number = config.Hour_Minimum;
                    }
                    else
                    {
                        if (a > config.Hour_MaxTofullDay && config.Hour_MaxTofullDay != 0)
                        {
                            IsDay = true;
                        }
                        else
                        {
                            //算时段
                            string[] a3 = a.ToString("0.0").Split('.');
                            // a is rounded to one decimal and split at the point: 2.73 hours gives
                            // a3Hour 2 and a3Min 0.7, while 2.97 rounds to 3.0 with a3Min 0.
                            double a3Hour = Convert.ToDouble(a3[0]);
                            double a3Min = Convert.ToDouble("0." + a3[1] + "");


                            //time1分钟
                            double m1 = config.Hour_than_1 / 60d;
                            double m2 = config.Hour_than_2 / 60d;


                            // The three tests run in turn without else, so the last one that
                            // matches sets Number.
                            if (a3Min > m1)
                            {
                                Number = a3Hour + 1;
                            }
                            if (a3Min <= m1 && a3Min > m2)
                            {
                                Number = a3Hour + 0.5;
                            }
                            if (a3Min <= m2)
                            {
                                Number = a3Hour;
                            }
                        }
                    }
                    Price = roomTypeInfo.HourPrice;
                }



            }
            else
            {
                // Stays not marked hourly are always charged by the day.
                IsDay = true;
            }



            if (IsDay)
            {

                DateTime NewDate = DateTime.Now;
                DateTime NewDate_1 = DateTime.Now;

                DateTime ChkDateOld = Convert.ToDateTime(roomInInfo.InTime.ToString("yyyy-MM-dd 00:00"));
                DateTime ChkDateNew = Convert.ToDateTime(roomInInfo.InTime.ToString("yyyy-MM-dd " + config.Day_StartTime + ""));

                //today
                DateTime T1 = Convert.ToDateTime(roomInInfo.InTime.ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + ""));


                // Check-ins between midnight and Day_StartTime count from the previous day's
                // Day_QuitTime_1.
                if (roomInInfo.InTime >= ChkDateOld && roomInInfo.InTime <= ChkDateNew)
                {
                    T1 = Convert.ToDateTime(roomInInfo.InTime.AddDays(-1).ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + ""));
                }


                NewDate = DateTime.Now;
                //tommorrow
                DateTime T2 = Convert.ToDateTime(NewDate.ToString("yyyy-MM-dd " + config.Day_QuitTime_1 + ""));
                // Only the hour of each quit time is used, with Day_AllowMinute as the minute, so
                // T21 and T31 are today's grace deadlines after the first and second quit hours.
                string[] T2Array = TimeArray(config.Day_QuitTime_1);
                string[] T3Array = TimeArray(config.Day_QuitTime_2);
                NewDate = DateTime.Now;
                DateTime T21 = Convert.ToDateTime(NewDate.ToString("yyyy-MM-dd "+T2Array[0]+":"+config.Day_AllowMinute+""));
                NewDate_1 = DateTime.Now;
                DateTime T31 = Convert.ToDateTime(NewDate_1.ToString("yyyy-MM-dd " + T3Array[0] + ":" + config.Day_AllowMinute + ""));



                // T1 and T2 share a time of day, so Number is the whole days between the check-in
                // date's quit time and today's. With quit times 12:00 and 18:00 and an allowance
                // of 30, a check-in yesterday at 14:00 gives 1. Checking out today at 13:00 makes
                // it 1.5, and after 18:30 it becomes 2.
                Number = SubTimeDays(T1, T2);

                // A stay whose first quit time is today's, such as a check-in at 10:00 today, is
                // charged half a day and gets none of the later additions.
                if (Number == 0)
                {
                    Number =0.5;
                }
                else
                {



                    if (T21 < DateTime.Now && DateTime.Now <= T31)
                    {
                        Number = Number + 0.5;
                    }

                    if (DateTime.Now > T31)
                    {
                        Number  = Number + 1;
                    }
                }

               


                if (roomInInfo.IsHour)
                {
                    Price = roomTypeInfo.Price;
                }
                else
                {

                    Price = roomInInfo.Price;
                }
            }


            // Within BillingOpen minutes of check-in Number is zeroed, so the room charge is 0 and
            // ActualAmount works out to minus the deposit.
            if (DateTime.Now < roomInInfo.InTime.AddMinutes(config.BillingOpen))
            {
                drRoomRoom["ActualAmount"] = 0;
                Number = 0;
            }

            // For example, 1.5 days at 200 with a deposit of 100 gives ReceivableAmount 300 and
            // ActualAmount 200; only room rows subtract a deposit.
            double ReceivableAmount = Number * Price;
            drRoomRoom["ReceivableAmount"] = ReceivableAmount;
            double ActualAmount = ReceivableAmount - roomInInfo.Deposit;
            drRoomRoom["ActualAmount"] = ActualAmount;


            drRoomRoom["Number"] = Number;
            drRoomRoom["Price"] = Price;
            drRoomRoom["IsHour"] = roomInInfo.IsHour;
            drRoomRoom["IsDay"] = IsDay;


            dt.Rows.Add(drRoomRoom);

            #endregion
        }

        private static string[] TimeArray(string str)
        {
            return str.Split(new Char[] { ':' });
        }

        private static double SubTimeHours(DateTime dt1, DateTime dt2)
        {
            return CompareTime("Hours", dt1, dt2);
        }

        private static double SubTimeDays(DateTime dt1, DateTime dt2)
        {
            return CompareTime("Days", dt1, dt2);
        }



        /// <summary>
        /// 比较两个日期大小
        /// </summary>
        /// <param name="str">方式：天，时，分，秒</param>
        /// <param name="dt1">第1个值</param>
        /// <param name="dt2">第2个值</param>
        /// <returns></returns>
        public static double CompareTime(string str, DateTime dt1, DateTime dt2)
        {
            double Value1 = 0;
            TimeSpan ts1 = new TimeSpan(dt1.Ticks);
            TimeSpan ts2 = new TimeSpan(dt2.Ticks);
            // Takes the absolute span in the requested unit, where any other unit name leaves 0,
            // and negates it when dt2 is earlier than dt1. So 10:00 to 13:30 in Hours is 3.5, and
            // the reverse is -3.5.
            TimeSpan ts = ts1.Subtract(ts2).Duration();

            switch (str)
            {
                case "Days": Value1 = ts.TotalDays; break;
                case "Hours": Value1 = ts.TotalHours; break;
                case "Minutes": Value1 = ts.TotalMinutes; break;
                case "Seconds": Value1 = ts.TotalSeconds; break;
                default: break;
            }
            if (dt2 < dt1)
            {
                // The sign is applied by prefixing a minus to the number's text and parsing it
                // back.
                Value1 = Convert.ToDouble("-" + Value1 + "");
            }
            return Value1;
        }




        /// <summary>
        /// 统计消费的商品
        /// </summary>
        /// <returns></returns>
        private static void SumGoodConsume(DataTable dt, string roomCode, int RoomInID)
        {
            // Each consumption record of the check-in becomes a row whose receivable and actual
            // amounts both equal its Amount, with deposit 0. The item name is wrapped in blue font
            // markup.
            DataTable dtRoomConsume = new DALRalnevik_RoomConsume().GetOfList(0, "RoomInID=" + RoomInID + "", "Name Asc");
            foreach (DataRow row in dtRoomConsume.Rows)
            {
                DataRow dr = dt.NewRow();
                dr["RoomInID"] = RoomInID;
                dr["RoomCode"] = roomCode;
                dr["Name"] = "<font color=blue>" + row["Name"].ToString() + "</font>";
                dr["Number"] = Convert.ToSingle(row["Number"]);
                dr["Price"] = Convert.ToSingle(row["Price"]);
                dr["Deposit"] = "0";
                dr["ReceivableAmount"] = Convert.ToSingle(row["Amount"]);
                dr["ActualAmount"] = Convert.ToSingle(row["Amount"]);
                dt.Rows.Add(dr);
            }
        }
    }
}
