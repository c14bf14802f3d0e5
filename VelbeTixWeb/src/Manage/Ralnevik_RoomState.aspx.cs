/*
 * Room status board. It binds room types and rooms and counts rooms by state. Clicking a type
 * stores its ID in the hidden txtRoomType and rebinds the rooms filtered by it, and that field
 * keeps the filter across later postbacks. Two buttons act on the value from GetOfuiWindow: one
 * rebinds and may load a print page, the other opens Ralnevik_RoomState_KD.aspx for a room.
 */
using System;
using VelbeTix.DAL;

using System.Data;
using VelbeTix.Utils;
namespace VelbeTix.Web.Manage
{
    public class Ralnevik_RoomState : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label r_Total;
        protected System.Web.UI.WebControls.Label r_1;
        protected System.Web.UI.WebControls.Label r_2;
        protected System.Web.UI.WebControls.Label r_3;
        protected System.Web.UI.WebControls.Label r_4;
        protected System.Web.UI.WebControls.Label r_5;
        protected System.Web.UI.WebControls.LinkButton btnOrder;
        protected System.Web.UI.WebControls.LinkButton btnBind;
        protected System.Web.UI.WebControls.HiddenField txtRoomType;
        protected System.Web.UI.WebControls.LinkButton rptbtn;
        protected System.Web.UI.WebControls.Repeater rptRoomType;
        protected System.Web.UI.WebControls.Repeater rptRoom;
        protected System.Web.UI.WebControls.Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitRoomType(); 
                InitRoom();
            }
        } 
        //房间类型
        private void InitRoomType()
        {
            DALRalnevik_RoomType obj = new DALRalnevik_RoomType();
            DataTable dt = obj.GetOfList(0, "", "Sort Asc");
            rptRoomType.DataSource = dt;
            rptRoomType.DataBind();
        }
        //房间
        private void InitRoom()
        {
            // This runs before every room query, so first load, type clicks and btnBind all
            // trigger it.
            DALRalnevik_RoomOrder.RoomState_AutoOrder();//自动订单
            string strwhere = "";
            // Only an integer value is added to the where clause: "3" gives " RoomTypeID=3", and
            // anything else lists all rooms.
            if (txtRoomType.Value != "" && Utils.Utils.IsInteger(txtRoomType.Value)) strwhere += " RoomTypeID="+txtRoomType.Value+"";

            DALRalnevik_Room obj = new DALRalnevik_Room();
            DataTable dt = obj.GetOfList(0, strwhere, "Sort Asc");
            rptRoom.DataSource = dt;
            rptRoom.DataBind();

            InitCount(); //初始化统计
        }
        //统计
        private void InitCount()
        {
            // CountState takes no type argument, so the counts are not narrowed by the type
            // filter. r_Total gets CountState(""), and each r_ label gets the count for one state
            // name.
            r_Total.Text = DALRalnevik_Room.CountState("").ToString();
            r_1.Text = DALRalnevik_Room.CountState("空房").ToString();
            r_2.Text = DALRalnevik_Room.CountState("占用房").ToString();
            r_3.Text = DALRalnevik_Room.CountState("预订房").ToString();
            r_4.Text = DALRalnevik_Room.CountState("停用房").ToString();
            r_5.Text = DALRalnevik_Room.CountState("打扫房").ToString();
        }

        /// <summary>
        /// 房间超时计算方法
        /// </summary>
        /// <param name="code">房间编号</param>
        /// <returns>返回True 有超时; False 没有超时</returns>
        public bool RoomTime(string code)
        {
            return DALRalnevik_RoomIn.RoomTime(code);
        }

        /// <summary>
        /// 返回主房间号
        /// </summary>
        /// <param name="code">房间编号</param>
        /// <returns>主房间编号，没有返回null</returns>
        public string GetMainRoomCode(string code)
        {
            return DALRalnevik_RoomIn.GetMainRoomCode(code);
        }

        //房间类型单击事件
        protected void rptbtn_Click(object sender, EventArgs e)
        {

            Cancelsel();
            System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)sender;
            txtRoomType.Value = lb.CommandArgument;
            lb.CssClass = "sel";
            InitRoom();
        }
        private void Cancelsel()
        {
            // Clears the standalone rptbtn and the rptbtn in each repeater item, so that only the
            // clicked type keeps "sel".
            rptbtn.CssClass = "";
            for (int i = 0; i < this.rptRoomType.Items.Count; i++)//循环控件
            {
                System.Web.UI.WebControls.LinkButton btn = (System.Web.UI.WebControls.LinkButton)this.rptRoomType.Items[i].FindControl("rptbtn");
                btn.CssClass = "";
            }
        }

        /// <summary>
        /// Maps a state name to a digit string, from "空房" giving "1" to "打扫房" giving "6"; any other
        /// value gives "0". input must not be null, because ToString is called on it.
        /// </summary>
        public string getState(object input)
        {
            //空房
            //占用房
            //停用房
            //预订房
            //长包房
            //打扫房
            int state = 0;
            switch (input.ToString())
            {
                case "空房":
                    state = 1;
                    break;
                case "占用房":
                    state = 2;
                    break;
                case "停用房":
                    state = 3;
                    break;
                case "预订房":
                    state = 4;
                    break;
                case "长包房":
                    state = 5;
                    break;
                case "打扫房":
                    state = 6;
                    break;
                default:
                    break;
            }
            return state.ToString();
        }

        protected void btnBind_Click(object sender, EventArgs e)
        {
            InitRoom();
            // When the value contains "KD", everything from index 3 onward is the ID, so "KD$15"
            // gives "15".
            string op_open = Utils.Utils.GetOfuiWindow();
            if (op_open != "")
            {
                if (op_open.IndexOf("KD") != -1)
                {
                    // The ID is URL-encoded for the query string and then attribute-encoded for
                    // src, and the hidden iframe loads Ralnevik_KD_Print.aspx with it.
                    Literal1.Text = "<iframe src=\"Ralnevik_KD_Print.aspx?ID=" + System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.UrlEncode(op_open.Substring(3))) + "\" style=\"display:none\"></iframe>";
                }
                if (op_open.IndexOf("JD") != -1)//结帐: "JD=" + 入住ID, 打印结帐单
                {
                    Literal1.Text = "<iframe src=\"Ralnevik_JD_Print.aspx?RoomInID=" + System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.UrlEncode(op_open.Substring(3))) + "\" style=\"display:none\"></iframe>";
                }
            }
        }

        protected void btnOrder_Click(object sender, EventArgs e)
        {
            // Expects "OrderID$RoomID", so "12$34" gives OrderID 12 and RoomID 34. A non-integer
            // part throws FormatException, and fewer than two parts throws
            // IndexOutOfRangeException.
            string[] names0 = Utils.Utils.GetOfuiWindow().Split('$');
            int OrderID = Convert.ToInt32(names0[0]);
            int RoomID = Convert.ToInt32(names0[1]);

            // Both values are ints, so only integer text reaches the script. The script sets
            // RoomID and OrderID and then calls _open_ with a title, the page and a size of 700 by
            // 500.
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "Order", "RoomID=" + RoomID + ";OrderID=" + OrderID + ";_open_('散客开单','Ralnevik_RoomState_KD.aspx',700,500);", true);
        } 

    }
}
