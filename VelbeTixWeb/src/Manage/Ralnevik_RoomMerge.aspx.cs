/*
 * Lets a user pick the rooms whose bills are merged into one. On first load, req fills ListBox1
 * with the codes of other rooms whose stay records are in the 正在消费 state with PID 1 or 3. It also
 * puts the current room into ListBox2 and txtCode when its own record qualifies. The add and
 * remove handlers move selected codes between the two lists, and txtCode holds the first code in
 * ListBox2. btnInsert hands the ListBox2 items and txtCode to RoomMerge; the handlers rely on the
 * list contents surviving postbacks, since req runs only on the first request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using VelbeTix.Common;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web.Manage
{
    public partial class Ralnevik_RoomMerge : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                req();
                // The box is read-only in the browser; its value is set only by the server-side
                // handlers.
                this.txtCode.Attributes.Add("readonly","readonly");
            }
        }
        private void req()
        {
            // The room record for RoomID supplies the Code used to find the active stay and to
            // leave this room out of the candidates.
            int RoomID = Convert.ToInt32(Utils.Utils.Request("RoomID"));
            Ralnevik_RoomInfo mod = new DALRalnevik_Room().GetOfObject(RoomID);
            // Finds the current room's stay record by RoomCode and the in-use state; its PID
            // decides below whether the room starts on the merge side.
            Ralnevik_RoomInInfo mod2 = new DALRalnevik_RoomIn().GetOfObject(new object[] { "RoomCode", mod.Code, "State", "正在消费" });
            //得到一个数据集合
            DataTable dt;
            ListItem list;
            // Candidates are all in-use records with PID 1 or 3, ordered by RoomCode ascending.
            dt = new DALRalnevik_RoomIn().GetOfList(0,"(PID=1 OR PID=3) And State='正在消费'", " RoomCode Asc");
            // ListBox1 is cleared only when at least one candidate row exists; with none, it keeps
            // whatever the markup declared.
            if (dt.Rows.Count > 0)
            {
                ListBox1.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    // The current room goes into ListBox2 instead; e.g. for Code A101, rows A101,
                    // A102 and B201 put only A102 and B201 in ListBox1.
                    if (dr["RoomCode"].ToString() != mod.Code)
                    {
                        //实例化一个ListItem
                        list = new ListItem();
                        //List选项的文字
                        list.Text = dr["RoomCode"].ToString();
                        //List选项的值
                        list.Value = dr["RoomCode"].ToString();
                        //将List添加到ListBox1上
                        ListBox1.Items.Add(list);
                    }
                }
            }
            // Uses the same PID rule as the candidate query, so the current room starts in
            // ListBox2 only when it would have been a candidate itself.
            if (mod2.PID == 1 || mod2.PID == 3)
            {
                this.txtCode.Text = mod.Code;
                this.ListBox2.Items.Add(new ListItem ( mod.Code , mod.Code));
            }

        }
        /// <summary>
        /// Walks ListBox1 from the last index down, so removing an item does not shift the indexes
        /// still to be visited.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            //当ListBox1控件含有选项时循环
            for (int i = this.ListBox1.Items.Count - 1; i >= 0; i--)
            {
                //如果控件的选项被选择
                if (this.ListBox1.Items[i].Selected == true)
                {
                    ListItem li = new ListItem();
                    li.Text = this.ListBox1.Items[i].Text;
                    li.Value = this.ListBox1.Items[i].Value;
                    // A new ListItem with the same Text and Value compares equal to an existing
                    // one, so a code already in ListBox2 is neither added again nor removed from
                    // ListBox1.
                    if (!this.ListBox2.Items.Contains(li))
                    {
                        //更新向 ListBox2控件移多少个选项
                        this.ListBox2.Items.Add(li);
                        this.ListBox1.Items.Remove(ListBox1.Items[i]);
                        // The first entry of ListBox2 becomes the merge code; e.g. if ListBox2
                        // holds A101 and B201 is added, txtCode stays A101.
                        this.txtCode.Text = ListBox2.Items[0].Text;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors btnAdd_Click in the other direction, iterating backward for the same index
        /// reason.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            for (int i = this.ListBox2.Items.Count - 1; i >= 0; i--)
            {
                //如果控件的选项被选择
                if (this.ListBox2.Items[i].Selected == true)
                {
                    ListItem li = new ListItem();
                    li.Text = this.ListBox2.Items[i].Text;
                    li.Value = this.ListBox2.Items[i].Value;
                    if (!this.ListBox1.Items.Contains(li))
                    {
                        //更新向 ListBox1控件移多少个选项
                        this.ListBox1.Items.Add(li);
                        this.ListBox2.Items.Remove(ListBox2.Items[i]);
                    }
                }
            }
            // txtCode is cleared only when no rooms remain on the merge side; otherwise it keeps
            // its previous value.
            if(ListBox2.Items.Count == 0)
            {
                this.txtCode.Text = "";
            }

        }

        /// <summary>
        /// Merges only two or more rooms; ListBox2 with A101 alone gets the warning and no merge
        /// call.
        /// </summary>
        protected void btnInsert_Click(object sender, EventArgs e)
        {
            if(ListBox2.Items.Count>1)
            {
                bool T = new DALRalnevik_RoomIn().RoomMerge(ListBox2.Items, this.txtCode.Text);
                if (!T)
                {
                    Utils.Utils.Alert("合并账单失败，请稍后再试！");
                }
            }
            else
            {
                Utils.Utils.Alert("合并账单，必须两个或者两个以上的房间才可以合并账单");
            }
            // Closes the dialog with "btnBind" on every path, including after the failure alert or
            // the too-few-rooms warning.
            Utils.Utils.uiWindow_Close("btnBind");
        }
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Utils.Utils.uiWindow_Close("btnBind");
        }
    }
}
