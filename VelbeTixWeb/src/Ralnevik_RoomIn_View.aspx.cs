/*
 * Shows one check-in record read-only. On first load it checks that the ID query value is an
 * integer and reads the record's view row through GetOfView. It then copies each A_ column into
 * its label as text through GetSafeData.String. A missing record shows a notice page instead, and
 * an ID that IsInteger rejects ends the response.
 */
using System;
using System.Data;
using VelbeTix.DAL;
using VelbeTix.Utils;


namespace VelbeTix.Web
{
  public class Ralnevik_RoomIn_View : DAL.PageHelper.BasePage
  {
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblView;
    protected System.Web.UI.WebControls.Label txtA_AccountNumber;
    protected System.Web.UI.WebControls.Label txtA_RoomCode;
    protected System.Web.UI.WebControls.Label txtA_RoomType;
    protected System.Web.UI.WebControls.Label txtA_RoomPrice;
    protected System.Web.UI.WebControls.Label txtA_InDay;
    protected System.Web.UI.WebControls.Label txtA_Deposit;
    protected System.Web.UI.WebControls.Label txtA_IsHour;
    protected System.Web.UI.WebControls.Label txtA_DiscountPercentage;
    protected System.Web.UI.WebControls.Label txtA_Price;
    protected System.Web.UI.WebControls.Label txtA_InNumber;
    protected System.Web.UI.WebControls.Label txtA_PayType;
    protected System.Web.UI.WebControls.Label txtA_IsDayPrompt;
    protected System.Web.UI.WebControls.Button btnClose;

    DAL.DALRalnevik_RoomIn obj = new DAL.DALRalnevik_RoomIn();

    protected void Page_Load(object sender, EventArgs e)
    {
      if (IsPostBack == false)
      {
        DAL.Safe.InitOperate();
        reqParam();
      }
    }

    private void reqParam()
    {

      string req_id = Utils.Utils.Request("ID");
      bool IsRight = true;
      //请求参数验证处理
      if (Utils.Utils.IsInteger(req_id) == false) IsRight = false;

      if (IsRight)
      {
        DataTable dt = obj.GetOfView(Convert.ToInt32(req_id));
        if (dt.Rows.Count > 0)
        {
          // Only the first row is used if the view returns more than one.
          DataRow row = dt.Rows[0];
          txtA_AccountNumber.Text = GetSafeData.String(row["A_AccountNumber"]);
          txtA_RoomCode.Text = GetSafeData.String(row["A_RoomCode"]);
          txtA_RoomType.Text = GetSafeData.String(row["A_RoomType"]);
          txtA_RoomPrice.Text = GetSafeData.String(row["A_RoomPrice"]);
          txtA_InDay.Text = GetSafeData.String(row["A_InDay"]);
          txtA_Deposit.Text = GetSafeData.String(row["A_Deposit"]);
          txtA_IsHour.Text = GetSafeData.String(row["A_IsHour"]);
          txtA_DiscountPercentage.Text = GetSafeData.String(row["A_DiscountPercentage"]);
          txtA_Price.Text = GetSafeData.String(row["A_Price"]);
          txtA_InNumber.Text = GetSafeData.String(row["A_InNumber"]);
          txtA_PayType.Text = GetSafeData.String(row["A_PayType"]);
          txtA_IsDayPrompt.Text = GetSafeData.String(row["A_IsDayPrompt"]);
        }
        else
        {
          Utils.Utils.SendPage("提示", "很抱歉!记录不存在!");
        }
      }
      else
      {
        // An ID that fails the integer check stops the request here.
        Response.End();
      }
    }

    /// <summary>
    /// Passes btnSearch to uiWindow_Close, as the save paths of the order page also do.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
      Utils.Utils.uiWindow_Close("btnSearch");
    }
  }
}
