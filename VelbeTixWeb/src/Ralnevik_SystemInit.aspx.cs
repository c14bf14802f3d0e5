/*
 * Clears data groups chosen by checkbox after checking administrator credentials. Ticked boxes
 * chk1 to chk4 add 1 to 4 to a list, which goes to DALWeb.Clear only when Safe.IsAdmin accepts the
 * typed user name and password.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_SystemInit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            List<int> list = new List<int>();
            if (chk1.Checked)
                list.Add(1);
            if (chk2.Checked)
                list.Add(2);
            if (chk3.Checked)
                list.Add(3);
            if (chk4.Checked)
                list.Add(4);

            // The list is built before the credential check, and it is passed even when empty.
            if (Safe.IsAdmin(txtUser.Text, txtUserPwd.Text))
            {
                // Only success is reported; a false result from Clear shows no alert.
                bool flag = new DALWeb().Clear(list);
                if (flag)
                {
                    Utils.Utils.Alert("清理成功.");
                }
            }
            else {
                Utils.Utils.Alert("管理员帐号或密码错误.");
            }
        }
    }
}
