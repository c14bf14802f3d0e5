/*
 * Serves one form for both adding and editing a room type. On first load, when Utils.IsRequestStr
 * is true, an integer ID loads that record into the text boxes, stores the ID in HFID and shows
 * only the update button; otherwise sort defaults to -1 and only the insert button shows. On
 * postback, insert and update trim the same six fields and validate them in a fixed order. They
 * then build a Ralnevik_RoomTypeInfo and pass it to the shared DALRalnevik_RoomType instance. Update
 * takes its key from HFID, so it depends on the first load having filled it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.Utils;
using VelbeTix.BLL;
using VelbeTix.Model;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;

namespace VelbeTix.Web
{
    public partial class Ralnevik_RoomType_Operate : BasePage
    {
        /// <summary>
        /// One data-access instance serves the lookup, insert and update within a single request.
        /// </summary>
        private DALRalnevik_RoomType obj = new DALRalnevik_RoomType();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the form only on first load keeps posted edits and HFID intact across the
            // insert and update postbacks.
            if (!IsPostBack)
            {
                Safe.InitOperate();
                reqParam();
            }
        }

        private void InitDropList()
        {
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        private void reqParam()
        {
            // 表示从修改页面过来
            if (Utils.Utils.IsRequestStr())
            {
                // An ID that isn't an integer, or that matches no record, leads to a SendPage
                // message instead of a filled form.
                string ID = Utils.Utils.Request("ID");
                bool Digit = true;
                if (!Utils.Utils.IsInteger(ID)) Digit = false;
                if (Digit)
                {
                    Ralnevik_RoomTypeInfo modelSelect = obj.GetOfObject(Convert.ToInt32(ID));
                    if (modelSelect != null)
                    {
                        txtName.Text = modelSelect.Name;
                        txtPrice.Text = modelSelect.Price.ToString("0.0");
                        txtHalfPrice.Text = modelSelect.HalfPrice.ToString("0.0");
                        txtHourPrice.Text = modelSelect.HourPrice.ToString("0.0");
                        txtBadNumber.Text = modelSelect.BadNumber.ToString();
                        txtSort.Text = modelSelect.Sort.ToString();
                        // HFID carries the loaded ID to btnUpdate_Click, which has no other source
                        // for the key.
                        HFID.Value = ID;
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
                // 表示从添加页面过来
                txtSort.Text = "-1";
                // New records start with sort -1 and offer only the insert button.
                BtnStatus(true);
            }
        }

        /// <summary>
        /// 设置按钮可视状态
        /// </summary>        
        private void BtnStatus(bool flag)
        {
            // true shows only the insert button and label, and false only the update ones, so each
            // mode exposes a single save action.
            btnInsert.Visible = flag;
            lblInsert.Visible = flag;
            btnUpdate.Visible = !flag;
            lblUpdate.Visible = !flag;
        }

        /// <summary>
        /// 添加
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            //验证
            string Name = txtName.Text.Trim();
            // All six fields are trimmed first; Name is stored as typed and isn't checked by this
            // method.
            string Price = txtPrice.Text.Trim();
            string HalfPrice = txtHalfPrice.Text.Trim();
            string HourPrice = txtHourPrice.Text.Trim();
            string BadNumber = txtBadNumber.Text.Trim();
            string Sort = txtSort.Text.Trim();

            // Checks stop at the first failure with one alert. Conversion happens only after
            // IsDouble accepts every price and IsInteger accepts bed count and sort.
            if (!Utils.Utils.IsDouble(Price))
            {
                Utils.Utils.Alert("很抱歉!您输入的 单价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(HalfPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 半天价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(HourPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 钟点价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(BadNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 床位 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsInteger(Sort))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
            }
            else
            {
                Ralnevik_RoomTypeInfo modelInsert = new Ralnevik_RoomTypeInfo();
                modelInsert.Name = Name;
                // Prices are stored as float, e.g. "88.5" becomes 88.5f; bed count and sort are
                // stored as int.
                modelInsert.Price = System.Convert.ToSingle(Price);
                modelInsert.HalfPrice = System.Convert.ToSingle(HalfPrice);
                modelInsert.HourPrice = System.Convert.ToSingle(HourPrice);
                modelInsert.BadNumber = Convert.ToInt32(BadNumber);
                modelInsert.Sort = System.Convert.ToInt32(Sort);

                bool flag = obj.Insert(modelInsert);
                if (flag)
                {
                    Utils.Utils.Alert("添加成功!");
                    // The window is closed through uiWindow_Close with "btnSearch" only after a
                    // successful insert; on failure it stays open with the entered values.
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!添加失败!");
                }
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            //验证
            string Name = txtName.Text.Trim();
            string Price = txtPrice.Text.Trim();
            string HalfPrice = txtHalfPrice.Text.Trim();
            string HourPrice = txtHourPrice.Text.Trim();
            string BadNumber = txtBadNumber.Text.Trim();
            string Sort = txtSort.Text.Trim();
            // The key comes from HFID, which reqParam filled on first load.
            string ID = HFID.Value;

            if (!Utils.Utils.HasValue(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
            }
            else if (!Utils.Utils.IsInteger(ID))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
            }
            else if (!Utils.Utils.IsDouble(Price))
            {
                Utils.Utils.Alert("很抱歉!您输入的 单价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(HalfPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 半天价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsDouble(HourPrice))
            {
                Utils.Utils.Alert("很抱歉!您输入的 钟点价 非数字型1234567890.0格式!");
            }
            else if (!Utils.Utils.IsInteger(BadNumber))
            {
                Utils.Utils.Alert("很抱歉!您输入的 床位 非数字型1234567890格式!");
            }
            else if (!Utils.Utils.IsInteger(Sort))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
            }
            else
            {
                Ralnevik_RoomTypeInfo modelUpdate = new Ralnevik_RoomTypeInfo();
                modelUpdate.Name = Name;
                modelUpdate.Price = System.Convert.ToSingle(Price);
                modelUpdate.HalfPrice =System.Convert.ToSingle(HalfPrice);
                modelUpdate.HourPrice = System.Convert.ToSingle(HourPrice);
                modelUpdate.BadNumber = Convert.ToInt32(BadNumber);
                modelUpdate.Sort = Convert.ToInt32(Sort);
                modelUpdate.ID = Convert.ToInt32(ID);

                bool flag = obj.Update(modelUpdate);
                if (flag)
                {
                    Utils.Utils.Alert("修改成功!");
                    // As with insert, the window closes only after a successful update.
                    Utils.Utils.uiWindow_Close("btnSearch");
                }
                else
                {
                    Utils.Utils.Alert("很抱歉!修改失败!");
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Closing without saving uses the same uiWindow_Close call as after a save.
            Utils.Utils.uiWindow_Close("btnSearch");
        }

    }
}
