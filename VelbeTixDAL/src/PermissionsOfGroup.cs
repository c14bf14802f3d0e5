/*
 * Fills a drop-down with user groups. The table and column names come from Config. Items are
 * cleared, then a placeholder item with a single-space value goes first, followed by one item per
 * row with the group name as text and the ID as value.
 */
using System.Data;
using System.Web.UI.WebControls;

namespace VelbeTix.DAL
{
    /// <summary>
    /// 权限分配
    /// </summary>
    public class PermissionsOfGroup
    {
        #region 下拉框绑定
        /// <summary>
        /// 下拉框绑定
        /// </summary>
        /// <param name="ddl"></param>
        public static void InitDDListGroup(DropDownList ddl)
        {
            string gpTable = Config.Group_S;
            string gpId = Config.GroupId_S;
            string gpName = Config.GroupName_S;
            string strSql = "Select " + gpId + "," + gpName + " from " + gpTable + " ";
            DataTable dt = db.GetInstance().DataTable(strSql);

            ddl.Items.Clear();
            ListItem li = new ListItem();
            li.Text = "请选择用户组";
            li.Value = " ";
            ddl.Items.Add(li);

            foreach (DataRow dr in dt.Rows)
            {
                li = new ListItem();
                li.Text = dr[gpName].ToString();
                li.Value = dr[gpId].ToString();
                ddl.Items.Add(li);
            }
        }
        #endregion
    }
}
