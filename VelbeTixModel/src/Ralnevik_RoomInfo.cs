/*
 * Describes one room in the room setup: its number, a room-type reference, building, floor, phone,
 * door lock code, remark, state and sort order. Hash gives a Chinese caption for each of the ten
 * property names and is rebuilt on every read.
 */
namespace VelbeTix.Model
{

	/// <summary>
	/// 房间设置实体类
	/// </summary>
	public class Ralnevik_RoomInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // Each read returns a new table, so changes to a returned table do not carry over
                // to the next read.
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("Code", "房间号");
                // RoomTypeID is captioned room type and is held as a string. Ralnevik_RoomTypeInfo
                // keys its records by an int ID, so comparing the two needs a conversion on one
                // side.
                _Hash.Add("RoomTypeID", "房间类型");
                _Hash.Add("Building", "楼栋");
                _Hash.Add("Floor", "楼层");
                _Hash.Add("Tel", "电话");
                _Hash.Add("DoorLockCode", "门锁码");
                _Hash.Add("Remark", "备注");
                _Hash.Add("State", "状态");
                _Hash.Add("Sort", "排序");
                return _Hash;
            }
        }
        System.Collections.Hashtable _Hash = null;

        public Ralnevik_RoomInfo() { }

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

        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        public string RoomTypeID
        {
            get
            {
                return _RoomTypeID;
            }
            set
            {
                _RoomTypeID = value;
            }
        }

        public string Building
        {
            get
            {
                return _Building;
            }
            set
            {
                _Building = value;
            }
        }

        /// <summary>
        /// Building and Floor are strings, so they order as text: "10" sorts before "9".
        /// </summary>
        public string Floor
        {
            get
            {
                return _Floor;
            }
            set
            {
                _Floor = value;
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

        public string DoorLockCode
        {
            get
            {
                return _DoorLockCode;
            }
            set
            {
                _DoorLockCode = value;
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
        /// Sort is an int order key. This class enforces no uniqueness, so two rooms can share a
        /// value.
        /// </summary>
        public int Sort
        {
            get
            {
                return _Sort;
            }
            set
            {
                _Sort = value;
            }
        }


        #region Model
        /// <summary>
        /// Until set, _ID and _Sort read 0 and every string field reads null.
        /// </summary>
        int _ID;
        string _Code;
        string _RoomTypeID;
        string _Building;
        string _Floor;
        string _Tel;
        string _DoorLockCode;
        string _Remark;
        string _State;
        int _Sort;
        #endregion
    }
}
