using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VelbeTix.Tests
{
    /// <summary>
    /// What the hotel tests share: unique names, form values, and room types, rooms and check-ins made through the pages.
    /// </summary>
    public static class Hotel
    {
        public static string Uid() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        public static Dictionary<string, string> V(params string[] kv)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>The value of the option with this text in the page's lists.</summary>
        public static string Option(Site s, string text)
        {
            return Regex.Match(s.Html, "<option[^>]*value=\"(\\d+)\">" + Regex.Escape(text) + "</option>").Groups[1].Value;
        }

        /// <summary>The value a window hands back when it closes by clicking this board button ("" when none).</summary>
        public static string Closed(Site s, string button = "btnBind")
        {
            Match m = Regex.Match(s.Html, "h\\.value=\"([^\"]*)\";d\\.getElementById\\(\"" + button + "\"\\)");
            Assert.True(m.Success, "the window did not close");
            return m.Groups[1].Value;
        }

        /// <summary>A room type (day price, hour price) with the empty rooms prefix+1..count; returns their ids on the board.</summary>
        public static string[] Rooms(Site s, string type, string prefix, int count, string price = "200", string hourPrice = "30")
        {
            s.Get("Index/Ralnevik_RoomType_Operate.aspx");
            s.Post(V("txtName", type, "txtPrice", price, "txtHalfPrice", "100", "txtHourPrice", hourPrice, "txtBadNumber", "2", "txtSort", "-1"), "btnInsert");
            s.Get("Index/Ralnevik_Room_Operate.aspx");
            s.Post(V("TextBox3", prefix, "TextBox1", "1", "TextBox2", count.ToString(), "ddlRoomTypeID", Option(s, type), "txtState", "空房", "txtSort", "-1"), "btnInsert");
            s.Get("Manage/Ralnevik_RoomState.aspx");
            return Enumerable.Range(1, count).Select(i => Regex.Match(s.Html, "data-code=\"" + prefix + i + "\" onclick=\"room\\(this,(\\d+),").Groups[1].Value).ToArray();
        }

        /// <summary>A goods type holding goods of these names and sale prices (name, price, name, price, ...).</summary>
        public static void Goods(Site s, string type, params string[] namePrice)
        {
            s.Get("Index/Ralnevik_GoodsType_Operate.aspx");
            s.Post(V("txtName", type, "txtSort", "0"), "btnInsert");
            for (int i = 0; i < namePrice.Length; i += 2)
            {
                s.Get("Index/Ralnevik_Goods_Operate.aspx");
                s.Post(V("txtName", namePrice[i], "ddlTypeID", Option(s, type), "txtCostPrice", "0", "txtSalePrice", namePrice[i + 1], "txtNumber", "10", "txtPromptNumber", "1"), "btnInsert");
            }
        }

        /// <summary>The consumption window's checkbox of this goods item.</summary>
        public static string GoodsBox(Site s, string name)
        {
            return Regex.Match(s.Html, "name=\"(TreeView1_cs_[0-9_]+)\" type=\"checkbox\" /><a[^>]*>" + Regex.Escape(name) + " ").Groups[1].Value;
        }

        /// <summary>Opens the check-in window; its account number is "ZD" + the second it opens, so no two open in one second.</summary>
        public static void OpenCheckIn(Site s, string query)
        {
            System.Threading.Thread.Sleep(1000);
            s.Get("Manage/Ralnevik_RoomState_KD.aspx?" + query);
        }

        /// <summary>Checks a guest in through the check-in window; returns the stay id it closes with ("KD=" + id).</summary>
        public static string CheckIn(Site s, string roomId, string guest, string deposit, bool hourly = false)
        {
            OpenCheckIn(s, "RoomID=" + roomId);
            if (hourly) s.PostBack("chkIsHour", "", V("chkIsHour", "on"));
            s.Post(V("txtGuestName", guest, "txtDeposit", deposit), "btnInsert");
            string kd = Closed(s);
            Assert.StartsWith("KD=", kd);
            return kd.Substring(3);
        }
    }
}
