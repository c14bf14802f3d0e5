/*
 * One form both adds and edits a user record. The first load checks the operator, fills the group
 * list and then decides the mode. In edit mode a record is loaded by the UserId_S parameter, its
 * id is kept in a hidden field and only the update button is shown. In add mode today's date is
 * prefilled and only the insert button is shown. Both handlers check the group and date, build a
 * User_SInfo from the form and pass it to DALUser_S, closing the window on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelbeTix.BLL;
using VelbeTix.DAL;
using VelbeTix.Utils;
using VelbeTix.Model;


namespace VelbeTix.Web
{
    public class _User_S_Operate : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HiddenField HFUserId_S;
        protected Label lblInsert;
        protected Label lblUpdate;
        protected TextBox txtUserNo_S;
        protected RequiredFieldValidator RequiredFieldValidatorUserNo_S1;
        protected TextBox txtUserPwd_S;
        protected TextBox txtUserName_S;
        protected RequiredFieldValidator RequiredFieldValidatorUserName_S1;
        protected TextBox txtUserShortName_S;
        protected HtmlTableRow UserType;
        protected DropDownList txtUserType_S;
        protected RequiredFieldValidator RequiredFieldValidatorUserType_S1;
        protected DropDownList ddlUserGroupId_S;
        protected RequiredFieldValidator RequiredFieldValidatorUserGroupId_S1;
        protected TextBox txtUserAddDate_S;
        protected RequiredFieldValidator RequiredFieldValidatorUserAddDate_S1;
        protected HtmlTable OperateButton;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnClose;
        protected ValidationSummary ValidationSummary1;

        DALUser_S obj=new DALUser_S();

        protected void Page_Load(object sender, EventArgs e)
       {

            if (!IsPostBack)
            {
                Safe.InitOperate();
                // The group list is filled before reqParam, so setting ddlUserGroupId_S.Text to
                // the stored group id can select a matching item.
                InitDropList();
                reqParam();
            }
        }


        //初始化SelectList

        void InitDropList()
        {

                // "=请选择=" is passed as the placeholder entry. The insert and update handlers
                // reject any non-integer group selection with the "no group chosen" alert.
                DALGroup_S.GetDropList(ddlUserGroupId_S, "=请选择=");
        }


  //绑定请求参数
private void reqParam()
        {
	                SafeInfo safe = Safe.ChkUserLogin();
            // For non-admins the user type row is hidden, but txtUserType_S still exists on the
            // server and its value is still read by both handlers.
            if (safe.UserType != "Admin")
            {
                UserType.Visible = false;
            }

            // Utils.Utils.IsRequestStr decides the mode: true loads a record for editing, false
            // sets up a blank add form.
            if (Utils.Utils .IsRequestStr()==true)
            {
                string id = Utils.Utils.Request("UserId_S");
                bool isValid = true;
                if (!Utils.Utils.IsInteger(id)) isValid = false;
                if (isValid)
                {
                    DataTable dt = obj.GetOfUpdate(Convert.ToInt32(id));
                    if (dt.Rows.Count > 0)
                    {

                        txtUserNo_S.Text = GetSafeData.String(dt.Rows[0]["UserNo_S"]);
                        // The password box starts empty in edit mode, and whatever it holds on
                        // update, empty included, is sent as UserPwd_S.
                        txtUserPwd_S.Text = string.Empty;
                        txtUserName_S.Text = GetSafeData.String(dt.Rows[0]["UserName_S"]);
                        txtUserShortName_S.Text = GetSafeData.String(dt.Rows[0]["UserShortName_S"]);
                        txtUserType_S.Text = GetSafeData.String(dt.Rows[0]["UserType_S"]);
                        ddlUserGroupId_S.Text = GetSafeData.String(dt.Rows[0]["UserGroupId_S"]);
                        txtUserAddDate_S.Text = GetSafeData.String(dt.Rows[0]["UserAddDate_S"]);
                        // The hidden field carries the id to btnUpdate_Click, which does not read
                        // the query string again.
                        HFUserId_S.Value = id;
                        BtnStatus(false);
                    }
                    else
                    {
                        Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
                    }
                }
                else
                {
                    Utils.Utils.SendPage("提示", "很抱歉!参数不正确!!");
                }
            }
            else
            {
                txtUserAddDate_S.Text = DateTime.Now.ToString("yyyy-MM-dd");
                BtnStatus(true);
            }
        }

        /// <summary>
        /// true shows the insert button and label and hides the update pair; false does the
        /// reverse.
        /// </summary>
        private void BtnStatus(bool flag)
        {
        
                btnInsert.Visible = flag;
                lblInsert.Visible = flag;
                btnUpdate.Visible = !flag;
                lblUpdate.Visible = !flag;
        }

        
        protected void btnInsert_Click(object sender, EventArgs e)
        {
                        string UserNo_S = txtUserNo_S.Text.Trim();
	string UserPwd_S = txtUserPwd_S.Text.Trim();
	string UserName_S = txtUserName_S.Text.Trim();
	string UserShortName_S = txtUserShortName_S.Text.Trim();
	string UserType_S = txtUserType_S.Text.Trim();
	string UserGroupId_S = ddlUserGroupId_S.Text.Trim();
	string UserAddDate_S = txtUserAddDate_S.Text.Trim();

	//判断UserGroupId_S是否是一个合法的整型数据类型

 	if (!Utils.Utils.IsInteger(UserGroupId_S))
	{
		Utils.Utils.Alert("很抱歉!您未选择 用户组 !");
	}
	else if (!Utils.Utils.IsDateTime(UserAddDate_S))
	{
		Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
	}
else
{
	
        User_SInfo User_Sinfo = new User_SInfo();
	User_Sinfo.UserNo_S=UserNo_S;
	User_Sinfo.UserPwd_S=UserPwd_S;
	User_Sinfo.UserName_S=UserName_S;
	User_Sinfo.UserShortName_S=UserShortName_S;
	User_Sinfo.UserType_S=UserType_S;
	User_Sinfo.UserGroupId_S= Convert.ToInt32(UserGroupId_S);
	User_Sinfo.UserAddDate_S= Convert.ToDateTime(UserAddDate_S);

                //插入操作
                bool flag = obj.Insert(User_Sinfo);
                if (flag)
                {
                    Utils.Utils.Alert("添加成功!");
                    // On success the alert is shown first, then the window is closed with
                    // "btnSearch" as the target.
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
               Utils.Utils.Alert("很抱歉!添加失败!");
                }
     }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string UserNo_S = txtUserNo_S.Text.Trim();
	string UserPwd_S = txtUserPwd_S.Text.Trim();
	string UserName_S = txtUserName_S.Text.Trim();
	string UserShortName_S = txtUserShortName_S.Text.Trim();
	string UserType_S = txtUserType_S.Text.Trim();
	string UserGroupId_S = ddlUserGroupId_S.Text.Trim();
	string UserAddDate_S = txtUserAddDate_S.Text.Trim();
	// The id comes only from the hidden field set in edit mode. It is checked first for a value
	// and then for an integer before the group and date checks run.
	string UserId_S = HFUserId_S.Value;

	//判断标识参数的整型数据类型

 	if (!Utils.Utils.HasValue(UserId_S))
	{
		Utils.Utils.Alert("很抱歉!标识参数 UserId_S 为空!");
	}
	else if (!Utils.Utils.IsInteger(UserId_S))
	{
		Utils.Utils.Alert("很抱歉!标识参数 UserId_S 不正确!");
	}

	//判断一个UserGroupId_S合法的整型数据类型
 	else if (!Utils.Utils.IsInteger(UserGroupId_S))
	{
		Utils.Utils.Alert("很抱歉!您未选择 用户组 !");
	}
	else if (!Utils.Utils.IsDateTime(UserAddDate_S))
	{
		Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
	}

else
{
	
        User_SInfo User_Sinfo = new User_SInfo();
	User_Sinfo.UserNo_S=UserNo_S;
	User_Sinfo.UserPwd_S=UserPwd_S;
	User_Sinfo.UserName_S=UserName_S;
	User_Sinfo.UserShortName_S=UserShortName_S;
	User_Sinfo.UserType_S=UserType_S;
	User_Sinfo.UserGroupId_S= Convert.ToInt32(UserGroupId_S);
	User_Sinfo.UserAddDate_S= Convert.ToDateTime(UserAddDate_S);
	// UserId_S picks which record Update changes; the other fields are taken from the form as
	// posted.
	User_Sinfo.UserId_S= Convert.ToInt32(UserId_S);

                //修改操作
                bool  flag = obj.Update(User_Sinfo);
                if (flag)
                {
                    Utils.Utils.Alert("修改成功!");
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                  Utils.Utils.Alert("很抱歉!修改失败!");
                }
         }
        }


        protected void btnClose_Click(object sender, EventArgs e)
        {
            //关闭当前窗体
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
