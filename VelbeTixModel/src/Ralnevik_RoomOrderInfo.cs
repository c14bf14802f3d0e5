/*
 * Holds one room reservation: room number and type, guest name and phone, expected arrival and
 * departure, a hold-until time, state, registering operator and operation time. Hash maps the
 * eleven property names to Chinese captions on every read.
 */
namespace VelbeTix.Model
{
	/// <summary>
	/// 房间预订
	/// </summary>
	public class Ralnevik_RoomOrderInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // A fresh table is built on each read, and its iteration order does not follow
                // these Add calls.
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("RoomCode", "房间号");
                _Hash.Add("RoomType", "房间类型");
                _Hash.Add("Name", "姓名");
                _Hash.Add("Tel", "电话");
                // Here InTime and LeaveTime are captioned expected arrival and expected departure.
                // Ralnevik_RoomInInfo uses the same property names with captions for actual
                // arrival and departure, so captions belong to each class separately.
                _Hash.Add("InTime", "预抵时间");
                _Hash.Add("LeaveTime", "预离时间");
                // SaveTime is captioned hold time. Nothing here checks its order against InTime,
                // LeaveTime or AddDate.
                _Hash.Add("SaveTime", "保留时间");
                _Hash.Add("State", "状态");
                _Hash.Add("UserName", "登记人");
                _Hash.Add("AddDate", "操作时间");
                return _Hash;
            }
        }
        System.Collections.Hashtable _Hash = null;

        public Ralnevik_RoomOrderInfo() { }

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

        /// <summary>
        /// RoomCode and RoomType identify the room and its type by text rather than by numeric id.
        /// </summary>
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

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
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

        /// <summary>
        /// An unset DateTime reads as DateTime.MinValue, since DateTime cannot be null.
        /// </summary>
        public System.DateTime SaveTime
        {
            get
            {
                return _SaveTime;
            }
            set
            {
                _SaveTime = value;
            }
        }

        /// <summary>
        /// State is a free string with no validation here.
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
        /// <summary>
        /// Until set, strings read null, _ID reads 0 and every time reads DateTime.MinValue.
        /// </summary>
        int _ID;
        string _RoomCode;
        string _RoomType;
        string _Name;
        string _Tel;
        System.DateTime _InTime;
        System.DateTime _LeaveTime;
        System.DateTime _SaveTime;
        string _State;
        string _UserName;
        System.DateTime _AddDate;
        #endregion
    }
}
