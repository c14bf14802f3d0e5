/*
 * Holds table names as string constants, each value equal to its member name, so code can refer to
 * tables through compile-time constants.
 */
namespace VelbeTix.DAL
{
public class dbo
{

    public const string Group_S = "Group_S";
    public const string Logs = "Logs";
    public const string PermissionsOfBasic = "PermissionsOfBasic";
    public const string PermissionsOfGroupR2 = "PermissionsOfGroupR2";
    public const string PermissionsOfUserG2 = "PermissionsOfUserG2";
    public const string PermissionsOfUserR2 = "PermissionsOfUserR2";
    public const string User_S = "User_S";
    public const string Web_File_Recycle = "Web_File_Recycle";
    /// <summary>
    /// Renaming a table means changing the string value here, not the identifier.
    /// </summary>
    public const string Ralnevik_billingConfig = "Ralnevik_billingConfig";
    public const string Ralnevik_Room = "Ralnevik_Room";
    public const string Ralnevik_RoomIn = "Ralnevik_RoomIn";
    public const string Ralnevik_RoomType = "Ralnevik_RoomType";
}
}
