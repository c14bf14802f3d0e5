/*
 * Lets staff add consumption items to a room's current stay and save the full list. On first load,
 * req finds the room from the RoomID query value and looks up its check-in whose State is 正在消费. It
 * then fills a goods tree grouped by type, and bind copies the stay's existing consumption rows
 * into a working DataTable kept in ViewState["dd"]. Every later handler reads that table, changes
 * it, stores it back and rebinds GridView1, so grid rows and table rows stay in the same order.
 * btnInsert turns each row into a consumption record and hands the whole list to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using VelbeTix.Utils;
using VelbeTix.DAL;
using VelbeTix.Model;

namespace VelbeTix.Web.Manage
{
    public class Ralnevik_RoomConsume : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl error;
        protected System.Web.UI.HtmlControls.HtmlGenericControl show;
        protected System.Web.UI.HtmlControls.HtmlGenericControl inputPanel;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.TextBox txtAmount;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button3;
        /// <summary>
        /// Carries the active check-in ID from req to btnInsert across postbacks.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField RoomInID;
        protected System.Web.UI.WebControls.Label lblRoomCode;
        protected System.Web.UI.WebControls.TreeView TreeView1;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Button btnInsert;
        protected System.Web.UI.WebControls.Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The tree, grid and labels are filled only on the first request; postbacks work from
            // ViewState["dd"] instead of reloading from the database.
            if (!IsPostBack)
            {
                req();
            }
        }
        private void req()
        {
            //房间ID
            int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            //房间类
            Model.Ralnevik_RoomInfo model_Ralnevik_Room = new DAL.DALRalnevik_Room().GetOfObject(RoomID);
            //入住类
            Model.Ralnevik_RoomInInfo model_Ralnevik_RoomIn = new DAL.DALRalnevik_RoomIn().GetOfObject("RoomCode", model_Ralnevik_Room.Code, "State", "正在消费");
            // If the room has no stay in that state, only the error panel is shown and nothing
            // else is bound.
            if (model_Ralnevik_RoomIn == null)
            {
                error.Visible = true;
            }
            else
            {
                show.Visible = true;
                //商品类型
                DataTable dtGoodsType = new DALRalnevik_GoodsType().GetOfList(0, "", " Sort Asc");
                //商品
                if (dtGoodsType.Rows.Count > 0)
                {
                    TreeView1.Nodes.Clear();
                    // Adds one top-level node per goods type in Sort order, each starting
                    // collapsed, with its goods as checkbox children sorted by name.
                    foreach (DataRow row in dtGoodsType.Rows)
                    { 
                        TreeNode nodeGoodsType = new TreeNode();
                        nodeGoodsType.Value = row["Name"].ToString();
                        nodeGoodsType.Text = row["Name"].ToString();
                        nodeGoodsType.Collapse(); 

                        DataTable dtGoods = new DALRalnevik_Goods().GetOfList(0, "TypeID=" + row["ID"] + "", " Name Asc");
                        foreach (DataRow r in dtGoods.Rows)
                        {
                            TreeNode node = new TreeNode();
                            // Value holds only the price text, formatted "0.0#" (12 → "12.0", 8.5
                            // → "8.5"); btnAdd parses it back as the unit price, and a price of
                            // zero or less there means the amount must be typed in.
                            node.Value =Convert.ToSingle(r["SalePrice"]).ToString("0.0#");
                            // Text is the name, a space, ￥: and the price, e.g. "Tea ￥:12.0";
                            // btnAdd recovers the name by splitting on ￥.
                            node.Text =r["Name"].ToString() + " ￥:"+ Convert.ToSingle(r["SalePrice"]).ToString("0.0#");
                            node.ShowCheckBox =true;
                            nodeGoodsType.ChildNodes.Add(node);
                        }
                        TreeView1.Nodes.Add(nodeGoodsType);
                    }
                }
                
                RoomInID.Value = model_Ralnevik_RoomIn.ID.ToString();
                lblRoomCode.Text = model_Ralnevik_Room.Code;
                bind(model_Ralnevik_RoomIn.ID, model_Ralnevik_Room.Code);
            }

        }
        /// <summary>
        /// Builds the working table from the stay's saved consumption rows and adds the room code
        /// to each. The columns RoomCode, Name, Number and Price are the schema that btnAdd and
        /// Button2 fill and btnInsert reads. The list sent on save therefore includes items already
        /// recorded, not only new ones.
        /// </summary>
        private void bind(int RoomInID, string RoomCode)
        {
            System.Data.DataTable dt = new DAL.DALRalnevik_RoomConsume().GetOfList(0, "RoomInID=" + RoomInID + "", "Name Asc");
            System.Data.DataTable dt2 = new DataTable();
            dt2.Columns.Add("RoomCode", typeof(string));
            dt2.Columns.Add("Name", typeof(string));
            dt2.Columns.Add("Number", typeof(int));
            dt2.Columns.Add("Price", typeof(float));
            foreach (DataRow row in dt.Rows)
            {
                DataRow r = dt2.NewRow();
                r["RoomCode"] = RoomCode;
                r["Name"] = row["Name"];
                r["Number"] = row["Number"];
                r["Price"] = row["Price"];
                dt2.Rows.Add(r);
            }
            // Stored in ViewState so later postbacks can edit and rebind this same table.
            ViewState["dd"] = dt2;
            GridView1.DataSource = dt2;
            GridView1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            DataTable doneDataSource = (DataTable)ViewState["dd"];
            // Walks the grid backwards so that removing row i from the table does not shift the
            // indexes of rows still to be checked. Grid index i matches table index i because the
            // grid is always bound from this table.
            for (int i = GridView1.Rows.Count - 1; i >= 0; i--)
            {
                //当选中了CheckBox的时候进行删除操作
                if ((GridView1.Rows[i].FindControl("CheckBox1") as System.Web.UI.WebControls.CheckBox).Checked)
                {
                    doneDataSource.Rows.RemoveAt(i);
                }
            }
            ViewState["dd"] = doneDataSource;
            GridView1.DataSource = doneDataSource;
            GridView1.DataBind();
        }

        /// <summary>
        /// Saves every row of the working table, including rows loaded from earlier consumption, as
        /// one list keyed by the check-in ID held in the hidden field.
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(RoomInID.Value);
            DataTable doneDataSource = (DataTable)ViewState["dd"];

            List<VelbeTix.Model.Ralnevik_RoomConsumeInfo> list = new List<Model.Ralnevik_RoomConsumeInfo>();
            foreach (DataRow r in doneDataSource.Rows)
            {
                VelbeTix.Model.Ralnevik_RoomConsumeInfo model = new Model.Ralnevik_RoomConsumeInfo();
                model.RoomInID = id;
                model.Name = r["Name"].ToString();
                model.Number = Convert.ToInt32(r["Number"]);
                model.Price = Convert.ToSingle(r["Price"]);
                // The line amount is quantity times unit price, e.g. 2 × 15.5 = 31.
                model.Amount = model.Number * model.Price;
                model.UserName = DALRalnevik_ChangeUser.GetCurrUserNo();
                model.AddDate = DateTime.Now;
                list.Add(model);
            }

            // The data layer receives the whole list together with the check-in ID and reports
            // success as a bool.
            bool flag = new VelbeTix.DAL.DALRalnevik_RoomConsume().RoomConsume(list,id);
            if (!flag)
            {
                VelbeTix.Utils.Utils.Alert("增加消费失败，请稍后再试！");
            }
            // Runs whether or not the save succeeded, after any failure alert.
            VelbeTix.Utils.Utils.uiWindow_Close("btnBind");
        }

        /// <summary>
        /// Appends each checked goods item as a row with quantity 1 and the price taken from its
        /// tree node.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            DataTable doneDataSource = (DataTable)ViewState["dd"];
            foreach (TreeNode i in TreeView1.CheckedNodes)
            {
                if (i.Checked)
                {
                    DataRow r = doneDataSource.NewRow();
                    r["RoomCode"] = lblRoomCode.Text;
                    // "Tea ￥:12.0" splits into "Tea " and ":12.0", and trimming gives "Tea".
                    r["Name"] = i.Text.Split('￥')[0].Trim();
                    r["Number"] = 1;
                    r["Price"] = Convert.ToDouble(i.Value);
                    // A zero or negative price stops the loop. The item's name goes to the input
                    // panel so that Button2 can add it with a typed amount, and the grid is not
                    // rebound in this click. Checked items after this one are not processed.
                    if (Convert.ToDouble(i.Value) <= 0)
                    {
                        txtAmount.Text = "";
                        lblName.Text = r["Name"].ToString();
                        inputPanel.Visible = true;
                        return;
                    }
                    doneDataSource.Rows.Add(r);
                }
            }
            ViewState["dd"] = doneDataSource;
            GridView1.DataSource = doneDataSource;
            GridView1.DataBind();
        }
       

        /// <summary>
        /// Adds the item named on the input panel as one row with quantity 1, priced at the amount
        /// the user typed.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            float Amount = 0;
            try
            {
                // Empty, negative or unparsable input shows the same alert and leaves the panel
                // open.
                if (txtAmount.Text.Trim() == "")
                {
                    Utils.Utils.Alert("金额有错");
                    return;
                }
                Amount = Convert.ToSingle(txtAmount.Text);
                if (Amount < 0)
                {
                    Utils.Utils.Alert("金额有错");
                    Amount = 0;
                    return;
                }
            }
            catch (Exception)
            {
                Utils.Utils.Alert("金额有错");
                Amount = 0;
                return;
            }
            // Zero passes the checks above but adds nothing and gives no message; the panel stays
            // open.
            if (Amount == 0) return;
            DataTable doneDataSource = (DataTable)ViewState["dd"];
            DataRow r;
                  
                    r = doneDataSource.NewRow();
                    r["RoomCode"] = lblRoomCode.Text;
                    r["Name"] = lblName.Text;
                    r["Number"] = 1;
                    r["Price"] = Amount;
                    doneDataSource.Rows.Add(r);
                    txtAmount.Text = "";
                    inputPanel.Visible = false;
                
            ViewState["dd"] = doneDataSource;
            GridView1.DataSource = doneDataSource;
            GridView1.DataBind();
        }

        /// <summary>
        /// Closes the input panel without adding the item.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            inputPanel.Visible = false;
        }
    }
}
