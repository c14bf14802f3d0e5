/*
 * Provides an add-or-edit form for a room order. On first load, reqParam picks the mode. When
 * IsRequestStr returns true, the record with the integer ID is loaded into the fields, its ID is
 * kept in HFID, and only the update controls are shown. Otherwise the form starts empty, with
 * today's date as the operation date, and only the insert controls are shown. btnInsert and
 * btnUpdate read the trimmed fields and stop with an alert at the first check that fails. If all
 * checks pass, they build a Ralnevik_RoomOrderInfo, pass it to the data layer and close the dialog
 * only on success.
 */
using System;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
  public class Ralnevik_RoomOrder_Operate : DAL.PageHelper.BasePage
  {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Holds the record ID in edit mode so that btnUpdate can read it on the postback; it stays
    /// empty in insert mode.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HFID;
    protected System.Web.UI.WebControls.Label lblInsert;
    protected System.Web.UI.WebControls.Label lblUpdate;
    protected System.Web.UI.WebControls.TextBox txtRoomCode;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomCode1;
    protected System.Web.UI.WebControls.TextBox txtRoomType;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorName1;
    protected System.Web.UI.WebControls.TextBox txtTel;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorTel1;
    protected System.Web.UI.WebControls.TextBox txtInTime;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorInTime1;
    protected System.Web.UI.WebControls.TextBox txtLeaveTime;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLeaveTime1;
    protected System.Web.UI.WebControls.TextBox txtSaveTime;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSaveTime1;
    protected System.Web.UI.WebControls.DropDownList txtState;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUserName1;
    protected System.Web.UI.WebControls.TextBox txtAddDate;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorAddDate1;
    protected System.Web.UI.WebControls.Button btnInsert;
    protected System.Web.UI.WebControls.Button btnUpdate;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

    /// <summary>
    /// The page's single data-access object, used for loading, inserting and updating.
    /// </summary>
    DAL.DALRalnevik_RoomOrder obj = new DAL.DALRalnevik_RoomOrder();

    protected void Page_Load(object sender, EventArgs e)
    {
      if (IsPostBack == false)
      {
        DAL.Safe.InitOperate();
        reqParam();
      }
    }
    private void InitDropList()
    {

    }

    private void reqParam()
    {
      if (Utils.Utils.IsRequestStr())
      {
        string req_id = Utils.Utils.Request("ID");
        bool IsRight = true;
        //请求参数验证处理
        if (Utils.Utils.IsInteger(req_id) == false) IsRight = false;

        if (IsRight)
        {
          Model.Ralnevik_RoomOrderInfo model = obj.GetOfObject(Convert.ToInt32(req_id));
          if (model != null)
          {
            txtRoomCode.Text =  model.RoomCode;
            txtRoomType.Text =  model.RoomType;
            txtName.Text =  model.Name;
            txtTel.Text =  model.Tel;
            // Dates are written as yyyy-MM-dd HH:mm:ss, and this text is what the date checks
            // parse if it is posted back unchanged.
            txtInTime.Text = model.InTime.ToString("yyyy-MM-dd HH:mm:ss" );
            txtLeaveTime.Text = model.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss" );
            txtSaveTime.Text = model.SaveTime.ToString("yyyy-MM-dd HH:mm:ss" );
            // Setting Text on the drop-down selects the item whose value equals the stored state.
            txtState.Text = model.State;
            txtUserName.Text = model.UserName;
            txtAddDate.Text = model.AddDate.ToString("yyyy-MM-dd HH:mm:ss" );
            HFID.Value = req_id;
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
        // Only the date part is filled in for a new order.
        txtAddDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
        BtnStatus(true);
      }
    }
    /// <summary>
    /// true shows the insert button and label, false shows the update ones, so exactly one pair is
    /// visible.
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
      string str_i_RoomCode = txtRoomCode.Text.Trim();
      string str_i_RoomType = txtRoomType.Text.Trim();
      string str_i_Name = txtName.Text.Trim();
      string str_i_Tel = txtTel.Text.Trim();
      string str_i_InTime = txtInTime.Text.Trim();
      string str_i_LeaveTime = txtLeaveTime.Text.Trim();
      string str_i_SaveTime = txtSaveTime.Text.Trim();
      string str_i_State = txtState.Text.Trim();
      string str_i_UserName = txtUserName.Text.Trim();
      string str_i_AddDate = txtAddDate.Text.Trim();
      
      // The four date fields are checked in this order, and only the first bad one is reported.
      // Nothing is saved until all four parse; the text fields get no checks here.
      if (Utils.Utils.IsDateTime(str_i_InTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 预抵时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_LeaveTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 预离时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_SaveTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 保留时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_AddDate) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 操作时间 日期格式不正确!");
      }
      else
      {
        Model.Ralnevik_RoomOrderInfo model = new Model.Ralnevik_RoomOrderInfo();
        model.RoomCode = str_i_RoomCode;
        model.RoomType = str_i_RoomType;
        model.Name = str_i_Name;
        model.Tel = str_i_Tel;
        model.InTime = Convert.ToDateTime(str_i_InTime );
        model.LeaveTime = Convert.ToDateTime(str_i_LeaveTime );
        model.SaveTime = Convert.ToDateTime(str_i_SaveTime );
        model.State = str_i_State;
        model.UserName = str_i_UserName;
        model.AddDate = Convert.ToDateTime(str_i_AddDate );
        //执行插入返回
        bool flag = obj.Insert(model);
        if (flag)
        {
          Utils.Utils.Alert("添加成功!");
          Utils.Utils.uiWindow_Close("btnSearch");
        }
        else
        {
          Utils.Utils.Alert("很抱歉!添加失败!");
        }
      }
    }
    //修改提交
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
      string str_i_RoomCode = txtRoomCode.Text.Trim();
      string str_i_RoomType = txtRoomType.Text.Trim();
      string str_i_Name = txtName.Text.Trim();
      string str_i_Tel = txtTel.Text.Trim();
      string str_i_InTime = txtInTime.Text.Trim();
      string str_i_LeaveTime = txtLeaveTime.Text.Trim();
      string str_i_SaveTime = txtSaveTime.Text.Trim();
      string str_i_State = txtState.Text.Trim();
      string str_i_UserName = txtUserName.Text.Trim();
      string str_i_AddDate = txtAddDate.Text.Trim();
      string req_id = HFID.Value;
      // The ID comes from HFID, not the query string, so it must be present and an integer before
      // any date is checked.
      if (Utils.Utils.HasValue(req_id) == false)
      {
        Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
      }
      else if (Utils.Utils.IsInteger(req_id) == false)
      {
        Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_InTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 预抵时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_LeaveTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 预离时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_SaveTime) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 保留时间 日期格式不正确!");
      }
      else if (Utils.Utils.IsDateTime(str_i_AddDate) == false)
      {
        Utils.Utils.Alert("很抱歉!您输入的 操作时间 日期格式不正确!");
      }
      else
      {
        Model.Ralnevik_RoomOrderInfo model = new Model.Ralnevik_RoomOrderInfo();
        model.RoomCode = str_i_RoomCode;
        model.RoomType = str_i_RoomType;
        model.Name = str_i_Name;
        model.Tel = str_i_Tel;
        model.InTime = Convert.ToDateTime(str_i_InTime );
        model.LeaveTime = Convert.ToDateTime(str_i_LeaveTime );
        model.SaveTime = Convert.ToDateTime(str_i_SaveTime );
        model.State = str_i_State;
        model.UserName = str_i_UserName;
        model.AddDate = Convert.ToDateTime(str_i_AddDate );
        // The ID tells Update which order record these form values belong to.
        model.ID = Convert.ToInt32(req_id);
        //执行修改返回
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

    /// <summary>
    /// Closes the dialog without saving.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
      Utils.Utils.uiWindow_Close("btnSearch");
    }
  }
}
