/*
 * Defines one room type with a full-day price, a half-day price, an hourly price, a bed count and
 * a sort order. Hash captions its seven property names in Chinese.
 */
namespace VelbeTix.Model
{
	/// <summary>
	/// 房间类型
	/// </summary>
	public class Ralnevik_RoomTypeInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // Rebuilt on every read, so a caller gets a fresh table each time.
                _Hash = new System.Collections.Hashtable();
                _Hash.Add("ID", "ID");
                _Hash.Add("Name", "房间类型");
                _Hash.Add("Price", "单价");
                // HalfPrice and HourPrice are stored separately and are not derived from Price. A
                // Price of 200 does not set HalfPrice to 100.
                _Hash.Add("HalfPrice", "半天价");
                _Hash.Add("HourPrice", "钟点价");
                _Hash.Add("BadNumber", "床位");
                _Hash.Add("Sort", "排序");
                return _Hash;
            }
        }
        System.Collections.Hashtable _Hash = null;

        public Ralnevik_RoomTypeInfo() { }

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

        public float HalfPrice
        {
            get
            {
                return _HalfPrice;
            }
            set
            {
                _HalfPrice = value;
            }
        }

        public float HourPrice
        {
            get
            {
                return _HourPrice;
            }
            set
            {
                _HourPrice = value;
            }
        }

        /// <summary>
        /// BadNumber is captioned as the number of beds and is an int starting at 0.
        /// </summary>
        public int BadNumber
        {
            get
            {
                return _BadNumber;
            }
            set
            {
                _BadNumber = value;
            }
        }

        /// <summary>
        /// Sort is an int ordering key with no uniqueness check here.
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
        int _ID;
        string _Name;
        float _Price;
        float _HalfPrice;
        float _HourPrice;
        int _BadNumber;
        int _Sort;
        #endregion
    }
}
