/*
 * Carries one shift-handover record. It covers the handing-over employee and time, the amounts
 * owed, sent up to finance and sent down from finance, rooms opened and checked out, and deposits
 * taken, returned and still held. It also holds the settlement top-up and business figures, the
 * employee taking over, and the sums carried in from the previous shift and on to the next. Hash
 * maps all seventeen property names to Chinese captions. No property computes one amount from
 * another; every value is stored exactly as set.
 */
namespace VelbeTix.Model
{
    /// <summary>
    /// 交接班
    /// </summary>
    public class Ralnevik_ChangeUserInfo
    {
        #region Model

        public System.Collections.Hashtable Hash
        {
            get
            {
                // A new table is built on every read. Hashtable enumeration does not follow the
                // order of the Add calls, so code that lists captions in this order must keep its
                // own key sequence.
                _Hash = new System.Collections.Hashtable();
                // Keys are the exact property names and string keys compare case-sensitively.
                // Renaming a property without renaming its key here makes lookups by the new name
                // find nothing.
                _Hash.Add("ID", "ID");
                _Hash.Add("NowUserName", "交班员工");
                _Hash.Add("NowDate", "交班时间");
                // The Now-prefixed keys describe the employee handing over: amount due, handed to
                // finance, handed down by finance, rooms opened, checkouts and deposit totals.
                _Hash.Add("NowShouldAmount", "本班应交接金额");
                _Hash.Add("NowUpAmount", "上交财务金额");
                _Hash.Add("NowDownAmount", "财务下放金额");
                _Hash.Add("NowOpenNumber", "本班开房数量");
                _Hash.Add("NowCloseNumber", "本班结账数量");
                _Hash.Add("NowSumDeposit", "本班收取押金总金额");
                _Hash.Add("NowBackSumDeposit", "本班退还押金总金额");
                _Hash.Add("NowBalanceDeposit", "本班当前押金余额");
                _Hash.Add("NowReserveAmount", "结账补差金额");
                _Hash.Add("NowBusinessAmount", "本班结算营业款金额");
                // UserName is captioned as the employee taking over the shift. Amount is captioned
                // as the sum carried in from the previous shift, and NextAmount as the sum passed
                // on to the next shift.
                _Hash.Add("UserName", "接班员工");
                _Hash.Add("Amount", "前班转到本班金额");
                _Hash.Add("NextAmount", "转到下班金额");
                _Hash.Add("State", "状态");
                return _Hash;
            }
        }
        System.Collections.Hashtable _Hash = null;

        public Ralnevik_ChangeUserInfo() { }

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

        public string NowUserName
        {
            get
            {
                return _NowUserName;
            }
            set
            {
                _NowUserName = value;
            }
        }

        public System.DateTime NowDate
        {
            get
            {
                return _NowDate;
            }
            set
            {
                _NowDate = value;
            }
        }

        public float NowShouldAmount
        {
            get
            {
                return _NowShouldAmount;
            }
            set
            {
                _NowShouldAmount = value;
            }
        }

        public float NowUpAmount
        {
            get
            {
                return _NowUpAmount;
            }
            set
            {
                _NowUpAmount = value;
            }
        }

        public float NowDownAmount
        {
            get
            {
                return _NowDownAmount;
            }
            set
            {
                _NowDownAmount = value;
            }
        }

        /// <summary>
        /// Room counts for the shift are held as int, while every money value in this class is a
        /// float.
        /// </summary>
        public int NowOpenNumber
        {
            get
            {
                return _NowOpenNumber;
            }
            set
            {
                _NowOpenNumber = value;
            }
        }

        public int NowCloseNumber
        {
            get
            {
                return _NowCloseNumber;
            }
            set
            {
                _NowCloseNumber = value;
            }
        }

        public float NowSumDeposit
        {
            get
            {
                return _NowSumDeposit;
            }
            set
            {
                _NowSumDeposit = value;
            }
        }

        public float NowBackSumDeposit
        {
            get
            {
                return _NowBackSumDeposit;
            }
            set
            {
                _NowBackSumDeposit = value;
            }
        }

        /// <summary>
        /// NowBalanceDeposit is stored on its own and is not recalculated from NowSumDeposit and
        /// NowBackSumDeposit. Setting either of those leaves it unchanged.
        /// </summary>
        public float NowBalanceDeposit
        {
            get
            {
                return _NowBalanceDeposit;
            }
            set
            {
                _NowBalanceDeposit = value;
            }
        }

        public float NowReserveAmount
        {
            get
            {
                return _NowReserveAmount;
            }
            set
            {
                _NowReserveAmount = value;
            }
        }

        public float NowBusinessAmount
        {
            get
            {
                return _NowBusinessAmount;
            }
            set
            {
                _NowBusinessAmount = value;
            }
        }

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

        public float Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        public float NextAmount
        {
            get
            {
                return _NextAmount;
            }
            set
            {
                _NextAmount = value;
            }
        }

        /// <summary>
        /// State is a free string; this class does not check it against any set of allowed values.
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
        /// Until set, ints and floats read 0, strings read null and NowDate reads
        /// DateTime.MinValue. A freshly constructed record therefore shows zero amounts and no
        /// names.
        /// </summary>
        int _ID;
        string _NowUserName;
        System.DateTime _NowDate;
        float _NowShouldAmount;
        float _NowUpAmount;
        float _NowDownAmount;
        int _NowOpenNumber;
        int _NowCloseNumber;
        float _NowSumDeposit;
        float _NowBackSumDeposit;
        float _NowBalanceDeposit;
        float _NowReserveAmount;
        float _NowBusinessAmount;
        string _UserName;
        float _Amount;
        float _NextAmount;
        string _State;
        #endregion
    }
}
