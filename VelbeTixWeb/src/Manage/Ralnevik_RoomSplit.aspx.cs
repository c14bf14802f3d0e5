/*
 * Lets the user pick rooms out of open bills and split them off. On the first load req builds a
 * tree with one parent node for each PID=3 record in state 正在消费, holding as checkable children the
 * PID=2 records that share its AccountNumber. btnAdd moves ticked children from the tree into
 * ListBox2, and btnInsert hands both the list and the remaining tree to the data object's
 * RoomSplit and then closes the dialog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using VelbeTix.Model;
using VelbeTix.DAL;
using VelbeTix.BLL;
using VelbeTix.Utils;


namespace VelbeTix.Web.Manage
{
    /// <summary>
    /// 房间拆分
    /// </summary>
    public partial class Ralnevik_RoomSplit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                req();
            }
        }

        void req()
        {
            int roomId=Convert.ToInt32(Utils.Utils.Request("RoomID"));
            Ralnevik_RoomInfo RoomModel = new DALRalnevik_Room().GetOfObject(roomId);
            Ralnevik_RoomInInfo model = new DALRalnevik_RoomIn().GetOfObject("RoomCode", RoomModel.Code, "State", "正在消费");
            // Parents are ordered by RoomCode; if none match, the tree is not touched.
            DataTable dtMain=new DALRalnevik_RoomIn().GetOfList(0, "(PID=3) And State='正在消费'", " RoomCode Asc");
            
            if (dtMain.Rows.Count > 0)
            {
                TreeView1.Nodes.Clear();
                foreach (DataRow dr in dtMain.Rows)
                {
                    TreeNode Tn = new TreeNode();
                    Tn.Value = dr["RoomCode"].ToString();
                    Tn.Text = dr["RoomCode"].ToString();
                    Tn.Collapse();
                    // Doubling single quotes keeps an AccountNumber that contains ' inside the SQL
                    // string literal.
                    DataTable TreeChild =new DALRalnevik_RoomIn().GetOfList(0,"(PID=2) And State='正在消费' And AccountNumber='"+dr["AccountNumber"].ToString().Replace("'", "''")+"'"," RoomCode Asc");
                    foreach(DataRow dr2 in TreeChild.Rows){
                        TreeNode TnChild = new TreeNode();
                        TnChild.Value = dr2["RoomCode"].ToString();
                        TnChild.Text = dr2["RoomCode"].ToString();
                        // Only children get checkboxes, so every checked node has a parent for
                        // btnAdd to remove it from.
                        TnChild.ShowCheckBox = true;
                        Tn.ChildNodes.Add(TnChild);
                    }
                    TreeView1.Nodes.Add(Tn);
                }
            }
        }

        protected void btnInsert_Click(object sender, EventArgs e)
        {
            if (ListBox2.Items.Count > 0)
            {
                bool result = new DALRalnevik_RoomIn().RoomSplit(ListBox2.Items,TreeView1.Nodes);
                if (!result)
                {
                    Utils.Utils.Alert("合并账单失败，请稍后再试！");
                }
            }
            else
            {
                Utils.Utils.Alert("拆分区无房间数据，请选择要拆分的账单房间后再进行拆分");
            }
            // Closes the dialog with "btnBind" whatever the outcome, including after either alert.
            Utils.Utils.uiWindow_Close("btnBind");
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Walks backwards so that removals do not shift positions still to be visited.
            // ListItem equality compares text and value, so a room already listed is neither added
            // again nor removed from the tree.
            for (int i = TreeView1.CheckedNodes.Count - 1; i >= 0; i--)
            {
                if(TreeView1.CheckedNodes[i].Checked==true){
                    ListItem temp = new ListItem();
                    temp.Text = TreeView1.CheckedNodes[i].Text;
                    temp.Value = TreeView1.CheckedNodes[i].Value;
                    if (!ListBox2.Items.Contains(temp))
                    {
                        ListBox2.Items.Add(temp);
                        TreeView1.CheckedNodes[i].Parent.ChildNodes.Remove(TreeView1.CheckedNodes[i]);
                    }
                }
            }
        }
    }
}
