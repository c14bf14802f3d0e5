/*
 * Lets a user change the state of one room or of a comma-separated batch of rooms. On first load,
 * bind reads either the IDs request value (batch) or RoomID (single), fills the labels and leaves
 * a ViewState marker for the mode. btnInsert_Click reads that marker to decide which rooms get the
 * state chosen in txtState. In single mode, an open stay record for the room disables the list and
 * blocks the change unless the room's current state is one of two literals. Both buttons end by
 * calling uiWindow_Close with "btnBind".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VelbeTix.DAL;
using VelbeTix.Model;

namespace VelbeTix.Web
{
    public class Ralnevik_RoomState_ChangeState : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField HFID;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected DropDownList txtState;
        protected Button btnInsert;
        protected Button btnClose;
        protected ValidationSummary ValidationSummary1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind();
            }
        }
        private void bind()
        {
            string All = Utils.Utils.Request("IDs");
            if (All != "")
            {
                string State = "";
                // Each id is looked up by Code, and ids with no matching room add nothing, so
                // Label3 can list fewer states than there are ids.
                string[] Ids = All.Split(',');
                foreach (string id in Ids)
                {
                    VelbeTix.Model.Ralnevik_RoomInfo dInfo = new DALRalnevik_Room().GetOfObject("Code", id);
                    if (null != dInfo) State = State + dInfo.State + ",";
                }
                // Storing IDs here is what marks batch mode for btnInsert_Click.
                this.ViewState["IDs"] = All;
                Label1.Text = HttpUtility.HtmlEncode(All);
                this.Label2.Text = "0.0";
                this.Label3.Text = State;
            }
            else
            {
                // Single mode: RoomID must parse as an int, or Convert.ToInt32 throws.
                int ID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
                Ralnevik_RoomInfo dInfo = new DALRalnevik_Room().GetOfObject(ID);
                Label1.Text = dInfo.Code;
                Label2.Text = "0.0";
                Label3.Text = dInfo.State;

                // A stay record for this room code carrying the given state literal sets flag and
                // shows its deposit to one decimal, e.g. 150 becomes "150.0".
                Ralnevik_RoomInInfo riInfo = new DALRalnevik_RoomIn().GetOfObject("RoomCode", dInfo.Code, "State", "正在消费");
                if (null == riInfo)
                {
                    // With no such record, btnInsert_Click updates the room whatever its current
                    // state.
                    this.ViewState["flag"] = false;
                    this.Label2.Text = "";
                }
                else
                {
                    this.Label2.Text = riInfo.Deposit.ToString("0.0");
                    this.ViewState["flag"] = true;
                    txtState.Enabled = false;
                }
            }
        }
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            string IDs;
            if (this.ViewState["IDs"] != null)
            {
                IDs = this.ViewState["IDs"].ToString();
                string[] sIDs = IDs.Split(',');
                foreach (string s in sIDs)
                {
                    // Trimming skips blank entries, e.g. "A1, A2," updates only "A1" and "A2".
                    if (s.Trim() != "") DALRalnevik_Room.ChangeState(s.Trim(), this.txtState.Text);
                }
            }
            else
            {
                // Uses the flag stored by bind; Label1 and Label3 still hold the code and state
                // read at that time.
                bool flag=bool.Parse(this.ViewState["flag"].ToString());
                if (this.Label3.Text == "空房" || this.Label3.Text == "打扫房" || !flag)
                {
                    DALRalnevik_Room.ChangeState(Label1.Text, this.txtState.Text);
                }
            }
            // Closes the window whether or not any room was updated.
            Utils.Utils.uiWindow_Close("btnBind");
        }
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");
        }
    }
}
