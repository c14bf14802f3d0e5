/*
 * Adds a new stock-goods record or edits an existing one in an operate window. On the first
 * request the page runs Safe.InitOperate and fills the type list. Then reqParam picks the mode:
 * with a valid ID it loads the record into the form, stores the ID in HFID and shows the update
 * button; otherwise it presets the date and shows the insert button. The insert and update
 * handlers run the same checks and the same text-to-model conversions, and only update adds the ID
 * read back from HFID. Both close the window with the "btnSearch" id after a successful save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.Utils;
using VelbeTix.DAL.PageHelper;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL;

namespace VelbeTix.Web
{
    public class Ralnevik_Goods_Operate : BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        /// <summary>
        /// Carries the edited record's ID across postbacks. reqParam writes it only when a record
        /// is found, and btnUpdate_Click reads it back.
        /// </summary>
        protected HiddenField HFID;
        protected Label lblInsert;
        protected Label lblUpdate;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidatorName1;
        protected DropDownList ddlTypeID;
        protected RequiredFieldValidator RequiredFieldValidatorTypeID1;
        protected TextBox txtCostPrice;
        protected RequiredFieldValidator RequiredFieldValidatorCostPrice1;
        protected TextBox txtSalePrice;
        protected RequiredFieldValidator RequiredFieldValidatorSalePrice1;
        protected TextBox txtNumber;
        protected RequiredFieldValidator RequiredFieldValidatorNumber1;
        protected TextBox txtPromptNumber;
        protected RequiredFieldValidator RequiredFieldValidatorPromptNumber1;
        protected TextBox txtAddDate;
        protected RequiredFieldValidator RequiredFieldValidatorAddDate1;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnClose;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// One data-access instance per page request, shared by the load, insert and update paths.
        /// </summary>
        private DALRalnevik_Goods obj = new DALRalnevik_Goods();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                // The list is filled before reqParam runs because reqParam selects the stored type
                // by setting ddlTypeID.Text, which has to match an existing item.
                InitDropList();
                reqParam();
            }
        }

        #region 初始化页
        private void InitDropList()
        {
            // Adds a prompt entry as the first item. The save handlers reject any type value that
            // is not an integer.
            DALRalnevik_GoodsType.GetDropList(ddlTypeID, "=请选择=");
        }

        private void reqParam()
        {
            // Edit mode applies when IsRequestStr is true; otherwise the form opens blank for a
            // new record.
            if (Utils.Utils.IsRequestStr())
            {
                string id = Utils.Utils.Request("ID");
                bool bl = true;
                // The ID is checked as an integer before Convert.ToInt32 runs; a non-integer sends
                // the parameter error page instead.
                if (!Utils.Utils.IsInteger(id)) bl = false;
                if (bl)
                {
                    Ralnevik_GoodsInfo m = obj.GetOfObject(Convert.ToInt32(id));
                    if (m != null)
                    {
                        txtName.Text = m.Name;
                        ddlTypeID.Text = m.TypeID.ToString();
                        // Prices are shown with at least one decimal and at most two, so a stored
                        // cost of 5 appears as "5.0" and 12.35 as "12.35".
                        txtCostPrice.Text = m.CostPrice.ToString("0.0#");
                        txtSalePrice.Text = m.SalePrice.ToString("0.0#");
                        txtNumber.Text = m.Number.ToString();
                        txtPromptNumber.Text = m.PromptNumber.ToString();
                        // Only the date part is shown, so any time of day stored on the record is
                        // dropped from the text box.
                        txtAddDate.Text = m.AddDate.ToString("yyyy-MM-dd");
                        HFID.Value = id;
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
                // A new record defaults its operate date to the server's current day.
                txtAddDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                BtnStatus(true);
            }
        }

        /// <summary>
        /// Passing true shows the insert button and label and hides the update pair; false does the
        /// reverse, so only one save action is visible.
        /// </summary>
        private void BtnStatus(bool flag)
        {
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;

            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }
        #endregion

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string _A_Name            = txtName.Text.Trim();
            string _A_TypeID          = ddlTypeID.Text.Trim();
            string _A_CostPrice       = txtCostPrice.Text.Trim();
            string _A_SalePrice       = txtSalePrice.Text.Trim();
            string _A_Number          = txtNumber.Text.Trim();
            string _A_PromptNumber    = txtPromptNumber.Text.Trim();
            string _A_AddDate         = txtAddDate.Text.Trim();


            // Checks run in form order. The first failure alerts and returns, so nothing is saved.
            // The name is not checked here.
            if (!Utils.Utils.IsInteger(_A_TypeID))
            {
                Utils.Utils.Alert("很抱歉!您未选择 商品类别 !");
                return ;
            }
            if (!Utils.Utils.IsDouble(_A_CostPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 成本价 非数字型1234567890.0格式!");
                return ;
            }
            if (!Utils.Utils.IsDouble(_A_SalePrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预售价 非数字型1234567890.0格式!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_Number))
            {
                Utils.Utils.Alert("很抱歉!您输入的 库存数量 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_PromptNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 报警数量 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsDateTime(_A_AddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
                return ;
            }


            Ralnevik_GoodsInfo m = new Ralnevik_GoodsInfo();

            m.Name = _A_Name;
            m.TypeID = Convert.ToInt32(_A_TypeID);
            // Prices pass IsDouble but are stored as float, so "19.99" becomes the nearest
            // single-precision value.
            m.CostPrice = Convert.ToSingle(_A_CostPrice);
            m.SalePrice = Convert.ToSingle(_A_SalePrice);
            m.Number = Convert.ToInt32(_A_Number);
            m.PromptNumber = Convert.ToInt32(_A_PromptNumber);
            m.AddDate = Convert.ToDateTime(_A_AddDate);

            // Insert reports success as a bool. Only true closes the window; false leaves the form
            // open after the alert.
            bool bl = obj.Insert(m);

            if (bl)
            {
                Utils.Utils.Alert("添加成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!添加失败!");
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string _A_Name            = txtName.Text.Trim();
            string _A_TypeID          = ddlTypeID.Text.Trim();
            string _A_CostPrice       = txtCostPrice.Text.Trim();
            string _A_SalePrice       = txtSalePrice.Text.Trim();
            string _A_Number          = txtNumber.Text.Trim();
            string _A_PromptNumber    = txtPromptNumber.Text.Trim();
            string _A_AddDate         = txtAddDate.Text.Trim();
            // The ID comes from HFID because reqParam runs only on the first request and never on
            // this postback.
            string _A_ID = HFID.Value;


            // The ID checks come before the field checks, so an ID problem is reported first.
            if (!Utils.Utils.HasValue(_A_ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
                return;
            }
            if (!Utils.Utils.IsInteger(_A_TypeID))
            {
                Utils.Utils.Alert("很抱歉!您未选择 商品类别 !");
                return ;
            }
            if (!Utils.Utils.IsDouble(_A_CostPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 成本价 非数字型1234567890.0格式!");
                return ;
            }
            if (!Utils.Utils.IsDouble(_A_SalePrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 预售价 非数字型1234567890.0格式!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_Number))
            {
                Utils.Utils.Alert("很抱歉!您输入的 库存数量 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsInteger(_A_PromptNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 报警数量 非数字型1234567890格式!");
                return ;
            }
            if (!Utils.Utils.IsDateTime(_A_AddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
                return ;
            }


            Ralnevik_GoodsInfo m = new Ralnevik_GoodsInfo();

            m.Name = _A_Name;
            m.TypeID = Convert.ToInt32(_A_TypeID);
            m.CostPrice = Convert.ToSingle(_A_CostPrice);
            m.SalePrice = Convert.ToSingle(_A_SalePrice);
            m.Number = Convert.ToInt32(_A_Number);
            m.PromptNumber = Convert.ToInt32(_A_PromptNumber);
            m.AddDate = Convert.ToDateTime(_A_AddDate);
            // The ID selects the row that Update overwrites. Every other field is replaced from
            // the form.
            m.ID = Convert.ToInt32(_A_ID);

            bool bl = obj.Update(m);
            if (bl)
            {
                Utils.Utils.Alert("修改成功!");
                Utils.Utils.uiWindow_Close("btnSearch");
            }
            else
            {
                Utils.Utils.Alert("很抱歉!修改失败!");
            }
        }

        /// <summary>
        /// Closes the window with the same "btnSearch" id used after a save, without saving
        /// anything.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
