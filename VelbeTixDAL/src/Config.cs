/*
 * Public static string keys for user and group entries, each set to the text of its own field
 * name. The fields are not readonly, so any code may reassign a key at run time, and every later
 * lookup would then use the new text.
 */
namespace VelbeTix.DAL
{
    /// <summary>
    /// 配置缓存类初始化
    /// </summary>
    public class Config
    {
        public Config() { }
        public static string User_S = "User_S";
        public static string UserId_S = "UserId_S";
        public static string UserNo_S = "UserNo_S";
        public static string UserName_S = "UserName_S";
        public static string UserShortName_S = "UserShortName_S";
        public static string UserPwd_S = "UserPwd_S";
        public static string UserType_S = "UserType_S";
        public static string UserGroupId_S = "UserGroupId_S";
        public static string Group_S = "Group_S";
        public static string GroupId_S = "GroupId_S";
        public static string GroupName_S = "GroupName_S";
        public static string GroupShortName_S = "GroupShortName_S";
    }
}
