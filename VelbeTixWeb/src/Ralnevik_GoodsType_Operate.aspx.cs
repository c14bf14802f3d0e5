/*
 * Add-or-edit form for a goods-type record with a name, a sort number and a date. On first load
 * reqParam picks the mode: with request parameters it loads the record named by ID into the text
 * boxes and keeps its ID in the hidden field HFID; without them it fills defaults. BtnStatus then
 * shows the matching button. The click handlers re-read the text boxes, validate sort and date,
 * build a model and call the data-access object obj, then call uiWindow_Close on success. Update
 * reads its ID back from HFID, which only an edit-mode load fills.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelbeTix.BLL;
using VelbeTix.Common;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    /// <summary>
    /// 用品类型 Operate
    /// </summary>
    public class Ralnevik_GoodsType_Operate : DAL.PageHelper.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected HiddenField HFID;
        protected Label lblInsert;
        protected Label lblUpdate;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidatorName1;
        protected TextBox txtSort;
        protected TextBox txtAddDate;
        protected RequiredFieldValidator RequiredFieldValidatorAddDate1;
        protected Button btnInsert;
        protected Button btnUpdate;
        protected Button btnClose;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// One data-access instance shared by the load and both click handlers of this page object.
        /// </summary>
        private DALRalnevik_GoodsType obj = new DALRalnevik_GoodsType();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }
        /// <summary>
        /// 初始化图形化下拉列表
        /// </summary>
        private void InitDropList()
        {

        }
        /// <summary>
        /// 赋值
        /// </summary>
        private void reqParam()
        {
            // When Utils.Utils.IsRequestStr() is true the page runs in edit mode and ID must be an
            // integer; otherwise it runs in insert mode.
            if (Utils.Utils.IsRequestStr())
            {
                string id = Utils.Utils.Request("ID");
                bool requestFlag = true;
                // A non-integer ID such as "abc" sends the error page instead of querying.
                if (!Utils.Utils.IsInteger(id)) requestFlag = false;

                if (requestFlag)
                {
                    Ralnevik_GoodsTypeInfo model = obj.GetOfObject(Convert.ToInt32(id));
                    if (model != null)
                    {

                        txtName.Text = model.Name;
                        txtSort.Text = model.Sort.ToString();
                        // The date is shown as yyyy-MM-dd so the same text passes IsDateTime and
                        // converts back when Update is clicked.
                        txtAddDate.Text = model.AddDate.ToString("yyyy-MM-dd");
                        // HFID carries the record ID across the postback to btnUpdate_Click.
                        HFID.Value = id;//唯一标识ID赋值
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
                // New records default to sort -1 and today's date.
                txtSort.Text = "-1";
                txtAddDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                BtnStatus(true);
            }
        }

        /// <summary>
        /// 初始化按钮显示状态
        /// </summary>
        /// <param name="flag"></param>
        private void BtnStatus(bool flag)
        {
            // true shows only the insert button and label, false only the update pair, so exactly
            // one action is offered.
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;
            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string Name = txtName.Text.Trim();
            string Sort = txtSort.Text.Trim();
            string AddDate = txtAddDate.Text.Trim();

            // The checks run in order and only the first failure is alerted, leaving the form as
            // it was.
            if (!Utils.Utils.IsInteger(Sort))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDateTime(AddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                Ralnevik_GoodsTypeInfo model = new Ralnevik_GoodsTypeInfo();

                model.Name = Name;
                model.Sort = Convert.ToInt32(Sort);
                model.AddDate = Convert.ToDateTime(AddDate);

                // On success the alert is followed by uiWindow_Close with "btnSearch"; on failure
                // the form stays open for another try.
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

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string Name = txtName.Text.Trim();
            string Sort = txtSort.Text.Trim();
            string AddDate = txtAddDate.Text.Trim();
            string ID = HFID.Value;//"唯一标识ID"

            // An empty HFID means the page was not loaded in edit mode, so there is no row to
            // update.
            if (!Utils.Utils.HasValue(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
            }
            else if (!Utils.Utils.IsInteger(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
            }
            else if (!Utils.Utils.IsInteger(Sort))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsDateTime(AddDate))
            {
                Utils.Utils.Alert("很抱歉!您输入的 操作日期 日期格式不正确!");
            }
            else
            {
                Ralnevik_GoodsTypeInfo model = new Ralnevik_GoodsTypeInfo();

                model.Name = Name;
                model.Sort = Convert.ToInt32(Sort);
                model.AddDate = Convert.ToDateTime(AddDate);
                // The ID from the hidden field, not anything typed, selects which row Update
                // changes.
                model.ID = Convert.ToInt32(ID);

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
        /// Leaves without saving, using the same uiWindow_Close call the save handlers make on
        /// success.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch");
        }
    }
}
