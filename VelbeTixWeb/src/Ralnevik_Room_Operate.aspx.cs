/*
 * Staff form for adding or editing rooms. On first load it fills the room-type list and then picks
 * a mode. With a valid ID in the request it loads that room into the fields, keeps the ID in HFID
 * and shows the update controls; otherwise it shows the insert controls. Insert builds one record
 * for each number in a range, with a code made of a prefix plus the zero-padded number, and saves
 * them all in one call. Update rebuilds a single record from the fields. Both close the dialog on
 * success.
 */
using System;
using System.Collections.Generic;
using VelbeTix.DAL;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public class Ralnevik_Room_Operate : VelbeTix.DAL.PageHelper.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Holds the ID of the room being edited; reqParam writes it and btnUpdate_Click reads it
        /// back, so the ID survives the postback.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField HFID;
        protected System.Web.UI.WebControls.Label lblInsert;
        protected System.Web.UI.WebControls.Label lblUpdate;
        /// <summary>
        /// t1 is shown only in edit mode and t2 only in add mode.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow t1;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorCode1;
        protected System.Web.UI.HtmlControls.HtmlTableRow t2;
        /// <summary>
        /// TextBox3 is the code prefix, TextBox1 the start number and TextBox2 the end number of
        /// the range used by btnInsert_Click.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.DropDownList ddlRoomTypeID;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorRoomTypeID1;
        protected System.Web.UI.WebControls.TextBox txtBuilding;
        protected System.Web.UI.WebControls.TextBox txtFloor;
        protected System.Web.UI.WebControls.TextBox txtTel;
        protected System.Web.UI.WebControls.TextBox txtDoorLockCode;
        protected System.Web.UI.WebControls.TextBox txtRemark;
        protected System.Web.UI.WebControls.DropDownList txtState;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorState1;
        protected System.Web.UI.WebControls.TextBox txtSort;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSort1;
        protected System.Web.UI.WebControls.Button btnInsert;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        /// <summary>
        /// Room data access shared by the load, insert and update paths.
        /// </summary>
        DALRalnevik_Room obj = new DALRalnevik_Room();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first request; on postbacks the fields hold what the user typed, and
            // reloading them would overwrite it before the click handlers read it.
            if (!IsPostBack)
            {
                Safe.InitOperate();
                // Must run before reqParam, so that setting ddlRoomTypeID.Text there selects an
                // item that already exists.
                InitDropList();
                reqParam();
            }
        }

        /// <summary>
        /// 初始化下拉菜单
        /// </summary>
        private void InitDropList()
        {

            DALRalnevik_RoomType.GetDropList(ddlRoomTypeID, "=请选择=");

        }

        /// <summary>
        /// 请求参数输入
        /// </summary>
        private void reqParam()
        {
            if (Utils.Utils.IsRequestStr())
            {
                string ID = Utils.Utils.Request("ID");
                bool IsRequest = true;
                // A missing or non-integer ID goes to the error page and never reaches
                // Convert.ToInt32.
                if (!Utils.Utils.IsInteger(ID)) IsRequest = false;
                if (IsRequest)
                {
                    Model.Ralnevik_RoomInfo objInfo = obj.GetOfObject(Convert.ToInt32(ID));
                    if (objInfo != null)
                    {

                        txtCode.Text = objInfo.Code;
                        ddlRoomTypeID.Text = objInfo.RoomTypeID;
                        txtBuilding.Text = objInfo.Building;
                        txtFloor.Text = objInfo.Floor;
                        txtTel.Text = objInfo.Tel;
                        txtDoorLockCode.Text = objInfo.DoorLockCode;
                        txtRemark.Text = objInfo.Remark;
                        txtState.Text = objInfo.State;
                        txtSort.Text = objInfo.Sort.ToString(); 
                        HFID.Value = ID;
                        BtnStatus(false);
                        t1.Visible = true;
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
                // Without request parameters the page is in add mode, with the insert controls and
                // the range row t2.
                BtnStatus(true);
                t2.Visible = true;
            }
        }

        /// <summary>
        /// true shows the insert button and label and false shows the update ones, so exactly one
        /// pair is visible.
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
            string txtCode0 = txtCode.Text.Trim();    
            string txtRoomTypeID0 = ddlRoomTypeID.Text.Trim(); 
            string txtBuilding0 = txtBuilding.Text.Trim(); 
            string txtFloor0 = txtFloor.Text.Trim(); 
            string txtTel0 = txtTel.Text.Trim(); 
            string txtDoorLockCode0 = txtDoorLockCode.Text.Trim(); 
            string txtRemark0 = txtRemark.Text.Trim(); 
            string txtState0 = txtState.Text.Trim(); 
            string txtSort0 = txtSort.Text.Trim();
            if (!Utils.Utils.IsInteger(txtSort0))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
                return;
            }
            // A non-numeric start or end number makes Convert.ToInt32 throw; the catch below ends
            // the click without any message.
            try
            {
                // The length of the start number sets the padding width: a start of "08" gives len
                // 2, so every code in the range has at least two digits.
                int len = TextBox1.Text.Length;

                // An empty end number makes the range a single room.
                if (TextBox2.Text == "") TextBox2.Text = TextBox1.Text;
                int _start = Convert.ToInt32(TextBox1.Text);
                int _end = Convert.ToInt32(TextBox2.Text);
                // The code prefix comes from TextBox3, replacing the value of txtCode.
                txtCode0 = TextBox3.Text;

                List<Model.Ralnevik_RoomInfo> objInfoList = new List<Model.Ralnevik_RoomInfo>();
                // Example: prefix "A", start "08", end "12" gives A08, A09, A10, A11 and A12. If
                // the end is below the start, the loop adds nothing and Insert gets an empty list.
                for (int i = _start; i <= _end; i++)
                {
                    Model.Ralnevik_RoomInfo objInfo = new Model.Ralnevik_RoomInfo();
                    objInfo.Code = txtCode0 + BZero(i.ToString(),len);
                    objInfo.RoomTypeID = txtRoomTypeID0;
                    objInfo.Building = txtBuilding0;
                    objInfo.Floor = txtFloor0;
                    objInfo.Tel = txtTel0;
                    objInfo.DoorLockCode = txtDoorLockCode0;
                    objInfo.Remark = txtRemark0;
                    objInfo.State = txtState0;
                    // Every room in the range gets Sort -1, whatever was typed in txtSort.
                    objInfo.Sort = -1;
                    objInfoList.Add(objInfo);
                }
                // All rooms go to Insert in one call, which returns one success flag for the whole
                // list.
                bool flag = obj.Insert(objInfoList);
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
            catch (Exception)
            {
                Utils.Utils.Alert("很抱歉!添加失败!");
            }
        }

        /// <summary>
        /// Left-pads input with zeros to len characters: BZero("7", 3) gives "007". An input of len
        /// or more characters, such as BZero("123", 2), comes back unchanged.
        /// </summary>
        private string BZero(string input, int len)
        {
            if (input.Length < len)
            {
                int zero = len - input.Length;
                string _zero = "";
                for(int i=0;i<zero;i++)
                {
                    _zero += "0";
                }
                return _zero + input;
            }
            else return input;
        }

        
        /// <summary>
        /// Saves the edited fields as one record keyed by the ID kept in HFID, after checking that
        /// ID and the sort value.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            string txtCode0 = txtCode.Text.Trim();    
            string txtRoomTypeID0 = ddlRoomTypeID.Text.Trim(); 
            string txtBuilding0 = txtBuilding.Text.Trim(); 
            string txtFloor0 = txtFloor.Text.Trim(); 
            string txtTel0 = txtTel.Text.Trim(); 
            string txtDoorLockCode0 = txtDoorLockCode.Text.Trim(); 
            string txtRemark0 = txtRemark.Text.Trim(); 
            string txtState0 = txtState.Text.Trim(); 
            string txtSort0 = txtSort.Text.Trim();
            string HFID0 = HFID.Value;
            if (!Utils.Utils.HasValue(HFID0))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 为空!");
                return;
            }
            if (!Utils.Utils.IsInteger(HFID0))
            {
                Utils.Utils.Alert("很抱歉!标识参数 ID 不正确!");
                return;
            }
             if (!Utils.Utils.IsInteger(txtSort0))
            {
                Utils.Utils.Alert("很抱歉!您输入的 排序 非数字型1234567890格式!");
                return;
            }
            Model.Ralnevik_RoomInfo objInfo = new Model.Ralnevik_RoomInfo(); 
            objInfo.Code = txtCode0;
            objInfo.RoomTypeID = txtRoomTypeID0;
            objInfo.Building = txtBuilding0;
            objInfo.Floor = txtFloor0;
            objInfo.Tel = txtTel0;
            objInfo.DoorLockCode = txtDoorLockCode0;
            objInfo.Remark = txtRemark0;
            objInfo.State = txtState0;
            // Unlike insert, this stores the sort value the user typed.
            objInfo.Sort = Convert.ToInt32(txtSort0); 
            objInfo.ID =  Convert.ToInt32(HFID0);
            bool flag=obj.Update(objInfo);
            if (flag)
            {
                Utils.Utils.Alert("修改成功!");
                // On success the dialog is closed through uiWindow_Close with "btnSearch"; on
                // failure it stays open and shows an alert.
                Utils.Utils.uiWindow_Close("btnSearch"); 
            }
            else
            {
                Utils.Utils.Alert("很抱歉!修改失败!");
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnSearch"); 
        }
    }
}
