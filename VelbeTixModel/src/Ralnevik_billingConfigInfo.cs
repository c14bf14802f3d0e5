/*
 * Holds the site-wide billing configuration. It covers a global discount switch and rate, and
 * whether operators may edit discount and price when opening a bill. It also holds day-boundary
 * and checkout cut-off times that add half or a whole day, a grace period in minutes, rounding
 * rules for hourly rooms, and the points where hourly rooms switch to full-day billing. Hash
 * captions all seventeen properties in Chinese, and every caption except the one for ID contains
 * "(?)". No billing rule is computed in this class; it only stores the settings.
 */
namespace VelbeTix.Model
{
	/// <summary>
	/// 全场设置
	/// </summary>
	public class Ralnevik_billingConfigInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // A new table is built on each read, and its enumeration order does not match
                // these Add calls.
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                // In these captions "(?)" marks the spot in the sentence where the setting's value
                // belongs, for example "billing starts (?) minutes after opening".
                _Hash.Add("IsFull", "(?)启用全场打折");
                _Hash.Add("FullDiscount", "打折比率(?)");
                _Hash.Add("IsEditDiscount_Price", "(?)开单时允许手动更改房间费打折比例和单价");
                // By their captions, opening after Day_StartTime counts as a new day, and checkout
                // after Day_QuitTime_1 or Day_QuitTime_2 adds half a day or a whole day. All three
                // are strings, and this class fixes no time format for them.
                _Hash.Add("Day_StartTime", "客人开房时间在(?)之后按新的一天计算");
                _Hash.Add("Day_QuitTime_1", "客人退房时间在(?)之后计价天数追加半天");
                _Hash.Add("Day_QuitTime_2", "客人退房时间在(?)之后计价天数追加一天");
                // Day_AllowMinute is captioned as the grace in minutes allowed on the time limits
                // above.
                _Hash.Add("Day_AllowMinute", "以上时限可以宽限(?)分钟");
                _Hash.Add("IsDay_Discontent", "(?)住店时间不足一天的按一天计费");
                _Hash.Add("BillingOpen", "开房后(?)分钟开始计费");
                // By the captions, Hour_Minimum is the least number of hours billed. A leftover
                // part-hour longer than Hour_than_1 minutes bills as one hour, and one shorter
                // than that but longer than Hour_than_2 minutes bills as half an hour. With
                // Hour_than_1 = 40 and Hour_than_2 = 15, a 45-minute remainder reads as one hour
                // and a 20-minute remainder as half an hour.
                _Hash.Add("Hour_Minimum", "最少按(?)小时计费，小于这个时间的按此时间计算");
                _Hash.Add("Hour_than_1", "若不足一小时但超过(?)分钟的部分按1小时计费");
                _Hash.Add("Hour_than_2", "不足上面分钟数但超过(?)分钟的按半小时计费");
                // Hour_MaxTofullDay is an int count of hours, while Hour_TimeTofullDay is a string
                // clock time. Either one, per its caption, switches an hourly room to full-day
                // billing.
                _Hash.Add("Hour_MaxTofullDay", "钟点房超出(?)小时自动转全天房，并按全天房计费");
                _Hash.Add("Hour_TimeTofullDay", "钟点房在(?)点后自动转全天房,并按全天房计费");
                _Hash.Add("IsHourChangeTofullDayDiscount", "(?)钟点房自动转全天房后根据折扣情况享有折扣");
                _Hash.Add("IsHourCycle", "(?)启用循环钟点房计费");
                return _Hash;
            }
        }
        System.Collections.Hashtable _Hash = null;

        public Ralnevik_billingConfigInfo() { }

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public bool IsFull
        {
            get
            {
                return _IsFull;
            }
            set
            {
                _IsFull = value;
            }
        }

        /// <summary>
        /// FullDiscount is a float stored as given. This class fixes no scale for it and does not
        /// check IsFull before it is read.
        /// </summary>
        public float FullDiscount
        {
            get
            {
                return _FullDiscount;
            }
            set
            {
                _FullDiscount = value;
            }
        }

        public bool IsEditDiscount_Price
        {
            get
            {
                return _IsEditDiscount_Price;
            }
            set
            {
                _IsEditDiscount_Price = value;
            }
        }

        public string Day_StartTime
        {
            get
            {
                return _Day_StartTime;
            }
            set
            {
                _Day_StartTime = value;
            }
        }

        public string Day_QuitTime_1
        {
            get
            {
                return _Day_QuitTime_1;
            }
            set
            {
                _Day_QuitTime_1 = value;
            }
        }

        public string Day_QuitTime_2
        {
            get
            {
                return _Day_QuitTime_2;
            }
            set
            {
                _Day_QuitTime_2 = value;
            }
        }

        public int Day_AllowMinute
        {
            get
            {
                return _Day_AllowMinute;
            }
            set
            {
                _Day_AllowMinute = value;
            }
        }

        public bool IsDay_Discontent
        {
            get
            {
                return _IsDay_Discontent;
            }
            set
            {
                _IsDay_Discontent = value;
            }
        }

        /// <summary>
        /// BillingOpen is captioned as the number of minutes after opening before billing starts.
        /// </summary>
        public int BillingOpen
        {
            get
            {
                return _BillingOpen;
            }
            set
            {
                _BillingOpen = value;
            }
        }

        public int Hour_Minimum
        {
            get
            {
                return _Hour_Minimum;
            }
            set
            {
                _Hour_Minimum = value;
            }
        }

        public int Hour_than_1
        {
            get
            {
                return _Hour_than_1;
            }
            set
            {
                _Hour_than_1 = value;
            }
        }

        public int Hour_than_2
        {
            get
            {
                return _Hour_than_2;
            }
            set
            {
                _Hour_than_2 = value;
            }
        }

        public int Hour_MaxTofullDay
        {
            get
            {
                return _Hour_MaxTofullDay;
            }
            set
            {
                _Hour_MaxTofullDay = value;
            }
        }

        public string Hour_TimeTofullDay
        {
            get
            {
                return _Hour_TimeTofullDay;
            }
            set
            {
                _Hour_TimeTofullDay = value;
            }
        }

        public bool IsHourChangeTofullDayDiscount
        {
            get
            {
                return _IsHourChangeTofullDayDiscount;
            }
            set
            {
                _IsHourChangeTofullDayDiscount = value;
            }
        }

        public bool IsHourCycle
        {
            get
            {
                return _IsHourCycle;
            }
            set
            {
                _IsHourCycle = value;
            }
        }

		#region Model
		/// <summary>
		/// Until set, every bool reads false and every string reads null. An unset instance has all
		/// switches off and no cut-off times.
		/// </summary>
		int _ID;
		bool _IsFull;
		float _FullDiscount;
		bool _IsEditDiscount_Price;
		string _Day_StartTime;
		string _Day_QuitTime_1;
		string _Day_QuitTime_2;
		int _Day_AllowMinute;
		bool _IsDay_Discontent;
		int _BillingOpen;
		int _Hour_Minimum;
		int _Hour_than_1;
		int _Hour_than_2;
		int _Hour_MaxTofullDay;
		string _Hour_TimeTofullDay;
		bool _IsHourChangeTofullDayDiscount;
		bool _IsHourCycle;
		#endregion
	}
}
