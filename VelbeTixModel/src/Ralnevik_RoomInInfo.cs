/*
 * Models one room check-in bill. It holds the bill number, room code and type, the preset and
 * actual unit prices, planned days, arrival and departure times, and the deposit. It also holds
 * guest identity and contact details, option flags, the credit, free, returned, deposit-refund and
 * invoice flags, three money totals, and the registering operator and date. Hash pairs each of the
 * 41 property names with a Chinese caption. Nothing here derives one value from another, so
 * prices, totals, dates and flags agree only as far as the caller sets them.
 */
namespace VelbeTix.Model
{
	/// <summary>
	/// 实体类Web25_RoomInInfo
	/// </summary>
	public class Ralnevik_RoomInInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // The table is rebuilt on every read and its enumeration order is not the order of
                // these Add calls. Hashtable.Add throws on a repeated key, so each key added here
                // must stay distinct.
                _Hash = new System.Collections.Hashtable();
                // ID and PID are the only keys whose caption is the key itself, so a caption
                // lookup for them returns the raw property name.
                _Hash.Add("ID", "ID");
                _Hash.Add("PID", "PID");
                _Hash.Add("AccountNumber", "账单号");
                _Hash.Add("RoomCode", "客房号");
                _Hash.Add("RoomType", "房间类型");
                // RoomPrice is captioned preset unit price and Price is captioned actual unit
                // price. Both are stored independently, and neither is updated from the other or
                // from DiscountPercentage.
                _Hash.Add("RoomPrice", "预设单价");
                // InDay is captioned planned stay days and is a float, so a half day such as 1.5
                // can be held.
                _Hash.Add("InDay", "预住天数");
                _Hash.Add("InTime", "抵店时间");
                _Hash.Add("LeaveTime", "离店时间");
                _Hash.Add("Deposit", "押金");
                // The captions of IsHour, IsDayPrompt, IsSecret and IsPrint begin with the literal
                // text "(?)". That prefix is part of the string and appears in any display that
                // uses the caption unchanged.
                _Hash.Add("IsHour", "(?)是否钟点房");
                _Hash.Add("DiscountPercentage", "打折比例");
                // Number is captioned consumption quantity and is a float, so fractional
                // quantities are accepted.
                _Hash.Add("Number", "消费数量");
                _Hash.Add("Price", "实际单价");
                _Hash.Add("InNumber", "宾客人数");
                _Hash.Add("PayType", "付款方式");
                _Hash.Add("IsDayPrompt", "(?)到预住天数自动提示");
                _Hash.Add("IsSecret", "(?)保密房");
                _Hash.Add("IsPrint", "(?)打印开单信息");
                _Hash.Add("GuestType", "宾客类型");
                _Hash.Add("GuestName", "宾客姓名");
                _Hash.Add("GuestSex", "宾客性别");
                // IDCardType and IDCardNo are captioned certificate type and certificate number.
                // Both are plain strings with no format check in this class.
                _Hash.Add("IDCardType", "证件类型");
                _Hash.Add("IDCardNo", "证件号码");
                _Hash.Add("Tel", "联系电话");
                _Hash.Add("GuestFrom", "宾客来源");
                _Hash.Add("GuestCompany", "公司名称");
                _Hash.Add("Address", "地址信息");
                _Hash.Add("Remark", "备注信息");
                _Hash.Add("Other", "其他");
                // These five bool flags are captioned charge to account, free, bill returned,
                // deposit refunded and invoice issued. Each one reads false until set.
                _Hash.Add("IsCard", "挂账");
                _Hash.Add("IsFree", "免费");
                _Hash.Add("IsBack", "退单");
                _Hash.Add("IsRefund", "退押金");
                _Hash.Add("IsInvoice", "开发票");
                // ReceivableAmount, ActualAmount and PayAmount are captioned receivable, received
                // and paid. They are three separate stored values, and none is computed from
                // Price, Number or Deposit.
                _Hash.Add("ReceivableAmount", "应收金额");
                _Hash.Add("ActualAmount", "实收金额");
                _Hash.Add("PayAmount", "支付金额");
                _Hash.Add("State", "状态");
                _Hash.Add("UserName", "登记人");
                _Hash.Add("AddDate", "操作日期");
                return _Hash;
            }
        }
        /// <summary>
        /// Written only by the Hash getter; it is null before the first read.
        /// </summary>
        System.Collections.Hashtable _Hash = null;

        /// <summary>
        /// Leaves every field at its default: 0 for numbers, false for flags, null for strings and
        /// DateTime.MinValue for times.
        /// </summary>
        public Ralnevik_RoomInInfo() { }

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

        public int PID
        {
            get
            {
                return _PID;
            }
            set
            {
                _PID = value;
            }
        }

        public string AccountNumber
        {
            get
            {
                return _AccountNumber;
            }
            set
            {
                _AccountNumber = value;
            }
        }

        public string RoomCode
        {
            get
            {
                return _RoomCode;
            }
            set
            {
                _RoomCode = value;
            }
        }

        public string RoomType
        {
            get
            {
                return _RoomType;
            }
            set
            {
                _RoomType = value;
            }
        }

        public float RoomPrice
        {
            get
            {
                return _RoomPrice;
            }
            set
            {
                _RoomPrice = value;
            }
        }

        /// <summary>
        /// InDay is not tied to InTime or LeaveTime. Changing either time leaves the planned days
        /// unchanged.
        /// </summary>
        public float InDay
        {
            get
            {
                return _InDay;
            }
            set
            {
                _InDay = value;
            }
        }

        public System.DateTime InTime
        {
            get
            {
                return _InTime;
            }
            set
            {
                _InTime = value;
            }
        }

        /// <summary>
        /// DateTime cannot be null, so a departure time that was never set reads as
        /// DateTime.MinValue. Any test for a missing departure has to look for that value.
        /// </summary>
        public System.DateTime LeaveTime
        {
            get
            {
                return _LeaveTime;
            }
            set
            {
                _LeaveTime = value;
            }
        }

        public float Deposit
        {
            get
            {
                return _Deposit;
            }
            set
            {
                _Deposit = value;
            }
        }

        public bool IsHour
        {
            get
            {
                return _IsHour;
            }
            set
            {
                _IsHour = value;
            }
        }

        /// <summary>
        /// The value is stored exactly as given. This class fixes no scale for it, such as 0.9
        /// versus 90, and applies it to no price.
        /// </summary>
        public float DiscountPercentage
        {
            get
            {
                return _DiscountPercentage;
            }
            set
            {
                _DiscountPercentage = value;
            }
        }

        public float Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }

        public float Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }

        /// <summary>
        /// InNumber is captioned guest count and is an int. It starts at 0 and is not checked for
        /// being positive.
        /// </summary>
        public int InNumber
        {
            get
            {
                return _InNumber;
            }
            set
            {
                _InNumber = value;
            }
        }

        public string PayType
        {
            get
            {
                return _PayType;
            }
            set
            {
                _PayType = value;
            }
        }

        public bool IsDayPrompt
        {
            get
            {
                return _IsDayPrompt;
            }
            set
            {
                _IsDayPrompt = value;
            }
        }

        public bool IsSecret
        {
            get
            {
                return _IsSecret;
            }
            set
            {
                _IsSecret = value;
            }
        }

        public bool IsPrint
        {
            get
            {
                return _IsPrint;
            }
            set
            {
                _IsPrint = value;
            }
        }

        public string GuestType
        {
            get
            {
                return _GuestType;
            }
            set
            {
                _GuestType = value;
            }
        }

        public string GuestName
        {
            get
            {
                return _GuestName;
            }
            set
            {
                _GuestName = value;
            }
        }

        public string GuestSex
        {
            get
            {
                return _GuestSex;
            }
            set
            {
                _GuestSex = value;
            }
        }

        public string IDCardType
        {
            get
            {
                return _IDCardType;
            }
            set
            {
                _IDCardType = value;
            }
        }

        public string IDCardNo
        {
            get
            {
                return _IDCardNo;
            }
            set
            {
                _IDCardNo = value;
            }
        }

        public string Tel
        {
            get
            {
                return _Tel;
            }
            set
            {
                _Tel = value;
            }
        }

        public string GuestFrom
        {
            get
            {
                return _GuestFrom;
            }
            set
            {
                _GuestFrom = value;
            }
        }

        public string GuestCompany
        {
            get
            {
                return _GuestCompany;
            }
            set
            {
                _GuestCompany = value;
            }
        }

        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
            }
        }

        public string Other
        {
            get
            {
                return _Other;
            }
            set
            {
                _Other = value;
            }
        }

        public bool IsCard
        {
            get
            {
                return _IsCard;
            }
            set
            {
                _IsCard = value;
            }
        }

        public bool IsFree
        {
            get
            {
                return _IsFree;
            }
            set
            {
                _IsFree = value;
            }
        }

        public bool IsBack
        {
            get
            {
                return _IsBack;
            }
            set
            {
                _IsBack = value;
            }
        }

        public bool IsRefund
        {
            get
            {
                return _IsRefund;
            }
            set
            {
                _IsRefund = value;
            }
        }

        public bool IsInvoice
        {
            get
            {
                return _IsInvoice;
            }
            set
            {
                _IsInvoice = value;
            }
        }

        public float ReceivableAmount
        {
            get
            {
                return _ReceivableAmount;
            }
            set
            {
                _ReceivableAmount = value;
            }
        }

        public float ActualAmount
        {
            get
            {
                return _ActualAmount;
            }
            set
            {
                _ActualAmount = value;
            }
        }

        public float PayAmount
        {
            get
            {
                return _PayAmount;
            }
            set
            {
                _PayAmount = value;
            }
        }

        /// <summary>
        /// State is free text, and no allowed values are checked here.
        /// </summary>
        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }

        /// <summary>
        /// UserName is captioned as the person who registered the bill. AddDate is captioned
        /// operation date.
        /// </summary>
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        public System.DateTime AddDate
        {
            get
            {
                return _AddDate;
            }
            set
            {
                _AddDate = value;
            }
        }


        #region Model
        int _ID;
        int _PID;
        string _AccountNumber;
        string _RoomCode;
        string _RoomType;
        float _RoomPrice;
        float _InDay;
        System.DateTime _InTime;
        System.DateTime _LeaveTime;
        float _Deposit;
        bool _IsHour;
        float _DiscountPercentage;
        float _Number;
        float _Price;
        int _InNumber;
        string _PayType;
        bool _IsDayPrompt;
        bool _IsSecret;
        bool _IsPrint;
        string _GuestType;
        string _GuestName;
        string _GuestSex;
        string _IDCardType;
        string _IDCardNo;
        string _Tel;
        string _GuestFrom;
        string _GuestCompany;
        string _Address;
        string _Remark;
        string _Other;
        bool _IsCard;
        bool _IsFree;
        bool _IsBack;
        bool _IsRefund;
        bool _IsInvoice;
        float _ReceivableAmount;
        float _ActualAmount;
        float _PayAmount;
        string _State;
        string _UserName;
        System.DateTime _AddDate;
        #endregion
    }
}
