/*
 * Holds one user-group record: a numeric id, a full name, a short name and a date. Hash pairs each
 * property name with a Chinese caption, so display code can look up a label by property name.
 */
namespace VelbeTix.Model
{
	/// <summary>
	/// 用户组设置
	/// </summary>
	public class Group_SInfo
    {

        public System.Collections.Hashtable Hash
        {
            get
            {
                // Each read builds a new table and overwrites _Hash. Edits a caller makes to a
                // returned table are lost on the next read.
                _Hash = new System.Collections.Hashtable();
                // Only the id key maps to itself. The other three captions read user group, short
                // user group name and operation date.
                _Hash.Add("GroupId_S", "GroupId_S");
                _Hash.Add("GroupName_S", "用户组");
                _Hash.Add("GroupShortName_S", "缩写用户组");
                _Hash.Add("GroupAddDate_S", "操作日期");
                return _Hash;
            }
        }
        /// <summary>
        /// Only the Hash getter assigns this field, so it stays null until Hash is first read.
        /// </summary>
        System.Collections.Hashtable _Hash = null;

        public Group_SInfo() { }

        public int GroupId_S
        {
            get
            {
                return _GroupId_S;
            }
            set
            {
                _GroupId_S = value;
            }
        }

        public string GroupName_S
        {
            get
            {
                return _GroupName_S;
            }
            set
            {
                _GroupName_S = value;
            }
        }

        public string GroupShortName_S
        {
            get
            {
                return _GroupShortName_S;
            }
            set
            {
                _GroupShortName_S = value;
            }
        }

        public System.DateTime GroupAddDate_S
        {
            get
            {
                return _GroupAddDate_S;
            }
            set
            {
                _GroupAddDate_S = value;
            }
        }


        #region Model
        int _GroupId_S;
        string _GroupName_S;
        string _GroupShortName_S;
        /// <summary>
        /// DateTime is a value type, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        System.DateTime _GroupAddDate_S;
        #endregion
    }
}
