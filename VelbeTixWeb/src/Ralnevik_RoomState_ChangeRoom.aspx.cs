/*
 * Dialog that moves the room given by RoomID to another room typed into txtNewRoomCode. bind shows
 * the current room's code read-only, keeps its room type ID in ViewState and runs the text-changed
 * handler once, so ViewState["flag"] is set before any click. That handler allows the change only
 * when the typed code names a room in state "空房" of the same type, storing that type's name in
 * ViewState["newType"]; otherwise it clears the code and switches the radio list and price box to
 * the other option. btnInsert_Click calls DALRalnevik_RoomIn.ChangeRoom only when flag is true.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelbeTix.DAL;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public class Ralnevik_RoomState_ChangeRoom : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField HFID;
        protected TextBox txtRoomCode;
        protected RequiredFieldValidator RequiredFieldValidatorRoomCode1;
        protected TextBox txtNewRoomCode;
        protected RequiredFieldValidator RequiredFieldValidatorRoomType1;
        protected RadioButtonList lbtnType;
        protected TextBox txtRoomPrice;
        protected CheckBox chkIsOldToNew;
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
            // The current room's type ID goes into ViewState because the comparison in
            // txtNewRoomCode_TextChanged runs again on later postbacks.
            int roomId = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            Ralnevik_RoomInfo roomInfo = new DALRalnevik_Room().GetOfObject(roomId);
            txtRoomCode.Text = roomInfo.Code;
            ViewState["RoomTypeID"] = roomInfo.RoomTypeID;
            txtRoomCode.Attributes["readonly"] = "readonly";

            // Called with no sender to set the radio list, the price box and ViewState["flag"] for
            // the initial empty new-room code.
            txtNewRoomCode_TextChanged(null, EventArgs.Empty);
        }

        protected void txtNewRoomCode_TextChanged(object sender, EventArgs e)
        {
            // Finds a room whose Code is the typed text and whose State is "空房"; null means no
            // room matches both.
            Ralnevik_RoomInfo roomInfo = new DALRalnevik_Room().GetOfObject("Code", txtNewRoomCode.Text, "State", "空房");
            if (roomInfo != null)
            {
                // Same type as the current room: option 0 is forced, the price box is cleared and
                // disabled, and flag becomes true so the change can be submitted.
                if (ViewState["RoomTypeID"].ToString() == roomInfo.RoomTypeID)
                {
                    lbtnType.SelectedIndex = 0;
                    lbtnType.Items[0].Enabled = true;
                    lbtnType.Items[1].Enabled = false;
                    txtRoomPrice.Text = "";
                    txtRoomPrice.Enabled = false;

                    ViewState["flag"] = true;
                    ViewState["newType"] = new DALRalnevik_RoomType().GetOfObject(Convert.ToInt32(roomInfo.RoomTypeID)).Name;
                }
                else
                {
                    // A different type clears the typed code and sets flag false, enabling only
                    // option 1 and the price box.
                    txtNewRoomCode.Text = "";
                    ViewState["flag"] = false;
                    lbtnType.SelectedIndex = 1;
                    lbtnType.Items[0].Enabled = false;
                    lbtnType.Items[1].Enabled = true;
                    txtRoomPrice.Text = "";
                    txtRoomPrice.Enabled = true;
                }
            }
            else
            {
                // No matching room gets the same reset as a room of a different type.
                txtNewRoomCode.Text = "";
                ViewState["flag"] = false;
                lbtnType.SelectedIndex = 1;
                lbtnType.Items[0].Enabled = false;
                lbtnType.Items[1].Enabled = true;
                txtRoomPrice.Text = "";
                txtRoomPrice.Enabled = true;
            }
        }

        protected void lbtnType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            // flag comes from the last text-changed run; when it is false the click does nothing
            // and the dialog stays open.
            bool flag = bool.Parse(ViewState["flag"].ToString());
            if (flag)
            {
                // -1 is passed when the price text does not convert, as happens when the same-type
                // branch left it empty.
                float price = -1;
                try
                {
                    price = Convert.ToSingle(txtRoomPrice.Text);
                }
                catch (Exception)
                {
                }

                flag = DALRalnevik_RoomIn.ChangeRoom(txtRoomCode.Text, txtNewRoomCode.Text, ViewState["newType"].ToString(), price);
                if (!flag)
                {
                    Utils.Utils.Alert("更换房间失败");
                }
                // The window is closed with "btnBind" whether or not ChangeRoom succeeded; a
                // failure only adds an alert first.
                Utils.Utils.uiWindow_Close("btnBind");
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");
        }
    }
}
