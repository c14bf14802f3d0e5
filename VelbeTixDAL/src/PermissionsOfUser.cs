/*
 * Fills a drop-down with every user whose type is not Admin, showing UserNo and using UserId as
 * the value. The table and column names come from Config.
 */
namespace VelbeTix.DAL
{
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using VelbeTix.DBUtility;

	public class PermissionsOfUser
	{
        public static void InitDDListUser(DropDownList ddl)
        {
            string UserName = Config.User_S;
            string UserId = Config.UserId_S;
            string UserNo = Config.UserNo_S;
            string UserType = Config.UserType_S;
            string strSql = "Select " + UserId + "," + UserNo + " from " + UserName
                + " where " + UserType + "<>'Admin'";
            DataTable dt = db.GetInstance().DataTable(strSql);
            // Clears the list first, so repeated calls don't duplicate items. The prompt item
            // stays at index 0 with value " ".
            ddl.Items.Clear();
            ListItem item = new ListItem();
            item.Text = "请选择用户";
            item.Value = " ";
            ddl.Items.Add(item);
            foreach (DataRow dr in dt.Rows)
            {
                item = new ListItem();
                item.Text = dr[UserNo].ToString();
                item.Value = dr[UserId].ToString();
                ddl.Items.Add(item);
            }
        }
	}
}
