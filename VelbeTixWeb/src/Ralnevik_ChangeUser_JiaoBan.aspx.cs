/*
 * Shows the signed-in cashier's open shift and records its handover once the incoming staff member
 * signs in. On first load, Bind looks for this user's shift still in state 未交班. If found, it fills
 * the total labels, derives the amount due, saves two base values in ViewState and binds two day
 * tables; if not, it shows panel2. Edits to the up or down amount rerun one recalculation from
 * those ViewState bases, and the submit handler reruns it once more before checking the login and
 * calling Update2.
 */
using System;
using System.Data;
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
    public partial class Ralnevik_ChangeUser_JiaoBan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on first load keeps postbacks from overwriting edited amounts and the
            // ViewState bases.
            if (!this.IsPostBack)
            {
                Bind();
            }
        }
        /// <summary>
        /// 绑定
        /// </summary>
        private void Bind()
        {
            // The array pairs NowUserName with the current user number and State with 未交班. A null
            // result means this user has no open shift, so panel2 is shown instead.
            Ralnevik_ChangeUserInfo modelSelect = new DALRalnevik_ChangeUser().GetOfObject(new object[] { "NowUserName", DALRalnevik_ChangeUser.GetCurrUserNo(), "State", "未交班" });
            if (modelSelect != null)
            {
                panel1.Visible = true;
                lblAmount.Text = modelSelect.Amount.ToString("0.0");
                lblNowOpenNumber.Text = modelSelect.NowOpenNumber.ToString("0.0");
                lblNowCloseNumber.Text = modelSelect.NowCloseNumber.ToString("0.0");
                lblNowSumDeposit.Text = modelSelect.NowSumDeposit.ToString("0.0");
                lblNowBackSumDeposit.Text = modelSelect.NowBackSumDeposit.ToString("0.0");
                lblNowBalanceDeposit.Text = modelSelect.NowBalanceDeposit.ToString("0.0");
                lblNowReserveAmount.Text = modelSelect.NowReserveAmount.ToString("0.0");
                lblNowBusinessAmount.Text = modelSelect.NowBusinessAmount.ToString("0.0");

                lblOpinionAmount.Text = modelSelect.NowBusinessAmount.ToString("0.0");
                // Amount due is Amount + NowBalanceDeposit + NowReserveAmount, e.g. 100 + 50 + 20
                // = 170.0. The up amount then defaults to NowBusinessAmount and is subtracted, so
                // 30 leaves 140.0 in txtAmount.
                lblNowShouldAmount.Text = Convert.ToDouble(modelSelect.Amount + modelSelect.NowBalanceDeposit + modelSelect.NowReserveAmount).ToString("0.0");
                txtNowUpAmount.Text = modelSelect.NowBusinessAmount.ToString("0.0");
                txtNowDownAmount.Text = "0.0";
                txtAmount.Text = (Convert.ToDouble(lblNowShouldAmount.Text) - modelSelect.NowBusinessAmount).ToString("0.0");
                lblNowUserName.Text = modelSelect.NowUserName;
                txtAmount.Attributes["readonly"] = "readonly";
                // These saved strings are the base every later recalculation starts from, so
                // repeated edits don't build on already adjusted text.
                ViewState["NowShouldAmount"] = lblNowShouldAmount.Text;
                ViewState["Amount"] = txtAmount.Text;

                txtAmount.Attributes["readonly"] = "readonly";
                txtAmount.BorderStyle = BorderStyle.None;

                DataTable dtKD = DALRalnevik_RoomIn.GetDay_KD();
                DataTable dtJZ= DALRalnevik_RoomIn.GetDay_JZ();
                GridView1.DataSource = dtKD;
                GridView1.DataBind();
                GridView2.DataSource = dtJZ;
                GridView2.DataBind();
            }
            else
            {
                panel2.Visible = true;
            }
        }

        private void ReadOnly(WebControl ctl)
        {
            ctl.Attributes["readonly"] = "readonly";
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                float NowUpAmount = Convert.ToSingle(txtNowUpAmount.Text);
                float NowDownAmount = Convert.ToSingle(txtNowDownAmount.Text);
                // Recalculating here applies the same clamping and zeroing an edit would, and the
                // fields are read again afterwards so Update2 gets the corrected figures.
                txtNowDownAmount_TextChanged(sender, e);
                NowUpAmount = Convert.ToSingle(txtNowUpAmount.Text);
                NowDownAmount = Convert.ToSingle(txtNowDownAmount.Text);
                float Amount = Convert.ToSingle(txtAmount.Text);
                string NowUserName = txtUserName.Text.Trim();
                string UserPwd = txtUserPwd.Text.Trim();

                // Update2 runs only when Safe.UserLogin accepts the incoming user name and
                // password. The success script and page reload follow only if Safe.ChkUserLogin
                // also returns true.
                if (Safe.UserLogin(NowUserName, UserPwd))
                {
                    bool flag = new DALRalnevik_ChangeUser().Update2(Convert.ToSingle(lblNowShouldAmount.Text), NowUpAmount, NowDownAmount, Amount, NowUserName);
                    if (flag)
                    {
                        if (Safe.ChkUserLogin(NowUserName, UserPwd))
                        {
                            Response.Write("<script>window.alert('交班成功');window.parent.top.location.href=window.parent.top.location.href;</script>");
                            Response.End();
                        }
                    }
                    else
                    {
                        Utils.Utils.Alert("交班失败！请稍后再试！");
                    }
                }
                else
                {
                    Utils.Utils.Alert("接班员工用户或密码错误");
                }
            }
            catch(Exception ex)
            {
                Utils.Utils.Alert("交班失败！请稍后再试！");
            }           
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {

        }

        protected void txtNowDownAmount_TextChanged(object sender, EventArgs e)
        {
            double a = 0;
            try
            {
                // a is what remains of the saved amount due after the up amount. If the up amount
                // exceeds it, the up amount is cut back to the saved value and a becomes 0; e.g.
                // due 170 with up 200 gives -30, so up shows 170.0.
                a = Convert.ToDouble(ViewState["NowShouldAmount"]) - Convert.ToDouble(txtNowUpAmount.Text);
                if (a < 0)
                {
                    txtNowUpAmount.Text = Convert.ToDouble(ViewState["NowShouldAmount"]).ToString("0.0");
                    a = 0;
                }
            }
            catch (Exception ex)
            {
                // A non-numeric up amount is replaced with 0.0, and a stays 0.
                txtNowUpAmount.Text = "0.0";
            }
            try
            {
                // A zero or negative down amount is shown as 0.0 and adds nothing.
                if (Convert.ToDouble(txtNowDownAmount.Text) <= 0)
                {
                    txtNowDownAmount.Text = "0.0";
                }
                // Both results add the down amount: the due label to the saved due, txtAmount to a;
                // e.g. saved due 170 with down 10 gives 180.0.
                lblNowShouldAmount.Text = (Convert.ToDouble(ViewState["NowShouldAmount"]) + Convert.ToDouble(txtNowDownAmount.Text)).ToString("0.0");
                txtAmount.Text = (Convert.ToDouble(txtNowDownAmount.Text) + a).ToString("0.0");
            }
            catch (Exception ex)
            {
                // A non-numeric down amount resets the due label to the saved value and the down
                // amount to 0.0, leaving txtAmount equal to a.
                lblNowShouldAmount.Text = Convert.ToDouble(ViewState["NowShouldAmount"]).ToString("0.0");
                txtNowDownAmount.Text = "0.0";
                txtAmount.Text = a.ToString("0.0");
            }
        }

        protected void txtNowUpAmount_TextChanged(object sender, EventArgs e)
        {
            // Both amount fields go through the same recalculation.
            txtNowDownAmount_TextChanged(sender, e);
        }



    }
}
