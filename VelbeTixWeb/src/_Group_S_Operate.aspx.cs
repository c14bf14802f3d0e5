/*
 * Add and edit form for Group_S records. On first load, reqParam picks the mode. If the request
 * carries parameters, GroupId_S must be an integer naming an existing record: its fields are
 * loaded, the ID is stored in HFGroupId_S, and the update button is shown. Otherwise the date
 * defaults to today and the insert button is shown. Both save handlers check the date, build a
 * Group_SInfo, call DALGroup_S, and close the window only on success.
 */
using System;
using System.Data;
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
    public partial class _Group_S_Operate : System.Web.UI.Page
    {
        DALGroup_S obj = new DALGroup_S();

        ///<summary>
        ///Page_Load
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on first load, so on postback the text boxes keep what the
            // user typed.
            if (!IsPostBack)
            {
                Safe.InitOperate();
                this.reqParam();
            }
        }

        ///<summary>
        ///InitDropList
        ///</summary>
        private void InitDropList()
        {
        }

        ///<summary>
        ///ReqParam
        ///</summary>
        private void reqParam()
        {
            // Any request parameters switch the page into edit mode, and GroupId_S must then be
            // valid. A missing or non-integer value leads to the error page.
            if (Utils.Utils.IsRequestStr())
            {
                string GroupId_S = Utils.Utils.Request("GroupId_S");

                bool Parflag = true;
                if (!Utils.Utils.IsInteger(GroupId_S))
                    Parflag = false;

                if (Parflag)
                {
                    DataTable dt = obj.GetOfUpdate(Convert.ToInt32(GroupId_S));
                    if (dt.Rows.Count > 0)
                    {
                        this.txtGroupName_S.Text = GetSafeData.String(dt.Rows[0]["GroupName_S"]);
                        this.txtGroupShortName_S.Text = GetSafeData.String(dt.Rows[0]["GroupShortName_S"]);
                        this.txtGroupAddDate_S.Text = GetSafeData.String(dt.Rows[0]["GroupAddDate_S"]);
                        // Keeping the ID in a hidden field lets btnUpdate_Click read it after
                        // postback without reading the query string again.
                        this.HFGroupId_S.Value = GroupId_S;
                        this.BtnStatus(false);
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
                // Defaults to today in yyyy-MM-dd form, so the date check passes unless the user
                // changes the field.
                this.txtGroupAddDate_S.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.BtnStatus(true);
            }
        }

        ///<summary>
        ///BtnStatus
        ///</summary>
        private void BtnStatus(bool flag)
        {
            // true means insert mode, false means update mode. Exactly one button and its label
            // are visible in either case.
            this.btnInsert.Visible = flag;
            this.lblInsert.Visible = flag;
            this.btnUpdate.Visible = !flag;
            this.lblUpdate.Visible = !flag;
        }

        ///<summary>
        ///btnInsert_Click
        ///</summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string GroupName_S = this.txtGroupName_S.Text.Trim();
            string GroupShortName_S = this.txtGroupShortName_S.Text.Trim();
            string GroupAddDate_S = this.txtGroupAddDate_S.Text.Trim();

            // The date is the only field checked here. It is parsed with Convert.ToDateTime only
            // after IsDateTime has accepted it.
            if (!Utils.Utils.IsDateTime(GroupAddDate_S))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                Group_SInfo model = new Group_SInfo();

                model.GroupName_S = GroupName_S;
                model.GroupShortName_S = GroupShortName_S;
                model.GroupAddDate_S = Convert.ToDateTime(GroupAddDate_S);

                bool flag = obj.Insert(model);
                if (flag)
                {
                    // On success the window is closed with "btnSearch". On failure it stays open
                    // so the user can try again.
                    Utils.Utils.Alert("添加成功!");
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!添加失败!");
                }
            }
        }

        ///<summary>
        ///btnUpdate_Click
        ///</summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string GroupName_S = this.txtGroupName_S.Text.Trim();
            string GroupShortName_S = this.txtGroupShortName_S.Text.Trim();
            string GroupAddDate_S = this.txtGroupAddDate_S.Text.Trim();

            string GroupId_S = this.HFGroupId_S.Value;

            // The checks run in order: missing ID, non-integer ID, bad date. The first that fails
            // shows its alert and stops the save.
            if (!Utils.Utils.HasValue(GroupId_S))
            {
                Utils.Utils.Alert("很抱歉!标识参数 GroupId_S 为空!");
            }
            else if (!Utils.Utils.IsInteger(GroupId_S))
            {
                Utils.Utils.Alert("很抱歉!标识参数 GroupId_S 不正确!");
            }
            else if (!Utils.Utils.IsDateTime(GroupAddDate_S))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                Group_SInfo model = new Group_SInfo();

                model.GroupName_S = GroupName_S;
                model.GroupShortName_S = GroupShortName_S;
                model.GroupAddDate_S = Convert.ToDateTime(GroupAddDate_S);

                // The ID comes from the hidden field set when the record was loaded, not from the
                // form inputs.
                model.GroupId_S = Convert.ToInt32(GroupId_S);

                bool flag = obj.Update(model);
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

        ///<summary>
        ///btnClose_Click
        ///</summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without saving, passing the same "btnSearch" argument used after a successful
            // save.
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
