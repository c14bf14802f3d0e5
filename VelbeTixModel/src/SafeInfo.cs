/*
 * Carries a user's id, number, password and type as four strings, each null until set. Unlike the
 * neighbouring model classes, it has no Hash of captions.
 */
namespace VelbeTix.Model
{
    /// <summary>
    /// <para>Class    : 供系统分析使用的类。</para>
    /// </summary>
    public class SafeInfo
    {
        #region 属性

        /// <summary>
        /// UserId is a string, whereas the other classes in this namespace use int ID properties.
        /// </summary>
        public string UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }

        public string UserNo
        {
            get
            {
                return _UserNo;
            }
            set
            {
                _UserNo = value;
            }
        }

        public string UserPwd
        {
            get
            {
                return _UserPwd;
            }
            set
            {
                _UserPwd = value;
            }
        }

        public string UserType
        {
            get
            {
                return _UserType;
            }
            set
            {
                _UserType = value;
            }
        }

        string _UserId;
        string _UserNo;
        string _UserPwd;
        string _UserType;

        #endregion
    }

}
