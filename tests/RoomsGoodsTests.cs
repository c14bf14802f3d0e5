/*
 * Drives the add, edit, view, search and delete pages for room types, rooms, goods types and
 * goods, and the billing rules page, as a signed-in admin. The helpers read the list grid's output
 * with regexes: Column reads labels by id, Cells reads plain cells by position, RowId finds a
 * row's record id by its text, and Checked turns record ids into the checkbox fields to post.
 * Search loads a list before posting btnSearch, so later posts act on that list. Names carry a
 * Uid, so each search shows only one test's rows. The billing test saves its changes and then
 * posts the page as first loaded, putting the rules back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static VelbeTix.Tests.Hotel;

namespace VelbeTix.Tests
{
    /// <summary>
    /// Room types, rooms, goods types, goods and billing rules, through their pages as a signed-in admin.
    /// </summary>
    public class RoomsGoodsTests
    {
        /// <summary>A list column: the texts of the grid's template labels (e.g. lblA_Name) or bound cells (n-th cell).</summary>
        static List<string> Column(Site s, string label)
        {
            // Label ids end in "_gv_" and a number, so lblA_Name matches lblA_Name_gv_0,
            // lblA_Name_gv_1 and so on. The text is read up to the next tag.
            return Regex.Matches(s.Html, label + "_gv_\\d+\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        static List<string> Cells(Site s, int n)
        {
            // Rows are the ones whose first cell holds the cboxSelect span. <td>([^<]*)</td>
            // matches only cells with no markup inside, so n counts those cells from 0. ElementAt
            // throws when a row has fewer.
            return Regex.Matches(s.Html, "<tr>\\s*<td><span name=\"cboxSelect\".*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(r => Regex.Matches(r.Value, "<td>([^<]*)</td>").Cast<Match>().ElementAt(n).Groups[1].Value).ToList();
        }

        /// <summary>The list row's record id by the text shown in the row.</summary>
        static string RowId(Site s, string text)
        {
            // The tempered (?:(?!</tr>).)* keeps the match inside one row. The text must be the
            // whole content of an element, between ">" and "<". Gives "" when no row matches.
            return Regex.Match(s.Html, "HFID\" value=\"(\\d+)\" /></td>(?:(?!</tr>).)*>" + Regex.Escape(text) + "<", RegexOptions.Singleline).Groups[1].Value;
        }

        /// <summary>The checked check boxes of the rows of these record ids.</summary>
        static Dictionary<string, string> Checked(Site s, params string[] ids)
        {
            // Each row's hidden field is named "prefix$HFID". Swapping the suffix for
            // "$cboxSelect" gives that row's checkbox, posted as "on". Passing one id twice
            // throws, because ToDictionary rejects duplicate keys.
            return ids.ToDictionary(id => Regex.Match(s.Html, "name=\"([^\"]*)\\$HFID\" value=\"" + id + "\"").Groups[1].Value + "$cboxSelect", id => "on");
        }

        static void Alerted(Site s, string msg)
        {
            // Matches on the start of the alert, so the message may continue after msg.
            Assert.Contains("alert(\"" + msg, s.Html);
        }

        static void AddRoomType(Site s, string name, string price)
        {
            s.Get("Index/Ralnevik_RoomType_Operate.aspx");
            // Unlike Hotel.Rooms, no sort value is sent.
            s.Post(V("txtName", name, "txtPrice", price, "txtHalfPrice", "60", "txtHourPrice", "20", "txtBadNumber", "2"), "btnInsert");
            Alerted(s, "添加成功!");
        }

        static void Search(Site s, string list, params string[] kv)
        {
            // Loads the list first so the search posts back from that page.
            s.Get("Index/" + list);
            s.Post(V(kv), "btnSearch");
        }

        [Fact]
        public void RoomTypesAreAddedEditedViewedAndDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            s.Get("Index/Ralnevik_RoomType_Manage.aspx");
            s.Post(V(), "btnInsert");
            Assert.EndsWith("/Ralnevik_RoomType_Operate.aspx", s.Path);
            s.Post(V("txtName", "大床房" + u, "txtPrice", "188", "txtHalfPrice", "100", "txtHourPrice", "30", "txtBadNumber", "1"), "btnInsert");
            Alerted(s, "添加成功!");
            Assert.Contains("location.href=\"Ralnevik_RoomType_Manage.aspx\"", s.Html);
            AddRoomType(s, "双人房" + u, "168");

            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // The list shows the newest first.
            Assert.Equal(new[] { "双人房" + u, "大床房" + u }, Column(s, "lblA_Name"));
            string id = RowId(s, "大床房" + u);
            s.Post(Checked(s, id), "btnUpdate");
            Assert.Contains("value=\"大床房" + u + "\"", s.Html);
            // The edit form shows prices with one decimal.
            Assert.Contains("value=\"188.0\"", s.Html);
            // Only the name and price are sent; the other fields keep their loaded values.
            s.Post(V("txtName", "大床房改" + u, "txtPrice", "288.8"), "btnUpdate");
            Alerted(s, "修改成功!");
            // a decimal price is kept as typed
            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // The list shows 168 without ".0" and keeps 288.8 as entered.
            Assert.Equal(new[] { "168", "288.8" }, Column(s, "lblA_Price"));

            // the list's View button opens the View page of the checked row
            Assert.Contains("View(&#39;Ralnevik_RoomType_View.aspx&#39;)", s.Get("Index/Ralnevik_RoomType_Manage.aspx"));
            // View is opened by id directly, with the id read from the list row.
            s.Get("Index/Ralnevik_RoomType_View.aspx?ID=" + id);
            Assert.Contains(">大床房改" + u + "<", s.Html);
            Assert.Contains(">288.8<", s.Html);
            // Closing returns to the list page.
            s.Post(V(), "btnClose");
            Assert.Contains("location.href=\"Ralnevik_RoomType_Manage.aspx\"", s.Html);

            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            s.Post(Checked(s, id), "btnDelete");
            Alerted(s, "删除成功!");
            Assert.Equal(new[] { "双人房" + u }, Column(s, "lblA_Name"));
        }

        [Fact]
        public void RoomTypeSaveShowsTheEmptyNameMessageAndRefusesNonNumbersAndDuplicates()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            s.Get("Index/Ralnevik_RoomType_Operate.aspx");
            // An empty post gives the missing-name message and also a not-a-number alert for the
            // price.
            s.Post(V(), "btnInsert");
            Assert.Contains("<li>请输入 类型名称!</li>", s.Html);
            Alerted(s, "很抱歉!您输入的 单价 非数字型");
            // A non-digit bed count is refused the same way.
            s.Post(V("txtName", "套房" + u, "txtPrice", "88", "txtHalfPrice", "50", "txtHourPrice", "20", "txtBadNumber", "两"), "btnInsert");
            Alerted(s, "很抱歉!您输入的 床位 非数字型");
            AddRoomType(s, "套房" + u, "88");
            s.Get("Index/Ralnevik_RoomType_Operate.aspx");
            s.Post(V("txtName", "套房" + u, "txtPrice", "99", "txtHalfPrice", "50", "txtHourPrice", "20", "txtBadNumber", "2"), "btnInsert");
            // A second type with the same name is refused.
            Alerted(s, "很抱歉！您所输入的记录已存在！");
            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // The refused post left the first price, 88, in place.
            Assert.Equal(new[] { "88" }, Column(s, "lblA_Price"));
        }

        [Fact]
        public void RoomTypeListSortsPagesAndMovesARowUpAndDown()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            // Eleven types, u-00 to u-10, priced 100 to 110, so there is one row more than a page.
            for (int i = 0; i <= 10; i++) AddRoomType(s, u + "-" + i.ToString("00"), (100 + i).ToString());

            // newest first, ten to a page
            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            Assert.Equal(10, Column(s, "lblA_Name").Count);
            Assert.Equal(u + "-10", Column(s, "lblA_Name")[0]);
            Assert.Contains("共11 条记录", s.Html);
            // The second page holds only the oldest row.
            s.PostBack("Pager1$Next");
            Assert.Equal(new[] { u + "-00" }, Column(s, "lblA_Name"));

            s.PostBack("Pager1$First");
            // The first sort by price is ascending, so u-00 (100) leads. Sorting the same column
            // again reverses the order.
            s.PostBack("GridView1", "Sort$A_Price");
            Assert.Equal(u + "-00", Column(s, "lblA_Name")[0]);
            s.PostBack("GridView1", "Sort$A_Price");
            Assert.Equal(u + "-10", Column(s, "lblA_Name")[0]);

            // up swaps the sort values of the checked row and the row above it
            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // Sort values of the first page, newest first: u-10, u-09, ...
            List<string> sort = Column(s, "lblA_Sort");
            // u-09 is second on the page, so moving it up swaps the first two sort values.
            s.Post(Checked(s, RowId(s, u + "-09")), "btnUp");
            Assert.Equal(new[] { sort[1], sort[0] }, Column(s, "lblA_Sort").Take(2));
            // The moved row stays checked after the swap.
            Assert.Contains("checked=\"checked\"", s.Html);
            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // down from the last row of a page swaps with the first row of the next page and shows that page
            s.Post(Checked(s, RowId(s, u + "-01")), "btnDown");
            // u-01 is tenth on the first page. Moving it down swaps it with u-00, and the list
            // shows page 2, where u-00 now carries u-01's old sort value, sort[9].
            Assert.Equal(new[] { u + "-00" }, Column(s, "lblA_Name"));
            Assert.Equal(sort[9], Column(s, "lblA_Sort")[0]);
        }

        [Fact]
        public void RoomsAreAddedAsARangeEditedViewedSetInBulkAndDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            AddRoomType(s, "标准间" + u, "128");
            s.Get("Index/Ralnevik_Room_Manage.aspx");
            s.Post(V(), "btnInsert");
            Assert.EndsWith("/Ralnevik_Room_Operate.aspx", s.Path);
            string type = Option(s, "标准间" + u);
            // the numbers keep the width of the start number
            s.Post(V("TextBox3", u + "-", "TextBox1", "08", "TextBox2", "12", "ddlRoomTypeID", type, "txtFloor", "3"), "btnInsert");
            Alerted(s, "添加成功!");

            Search(s, "Ralnevik_Room_Manage.aspx", "txtA_Code", u);
            // Cell 0 is the room code, newest first.
            Assert.Equal(new[] { "12", "11", "10", "09", "08" }.Select(n => u + "-" + n), Cells(s, 0));
            Assert.All(Cells(s, 1), t => Assert.Equal("标准间" + u, t));
            // Cell 7 is the state, which defaults to empty when none is sent.
            Assert.All(Cells(s, 7), t => Assert.Equal("空房", t));

            string id = RowId(s, u + "-09");
            s.Post(Checked(s, id), "btnUpdate");
            Assert.Contains("value=\"" + u + "-09\"", s.Html);
            // Renames the code to 09A and sets the room out of service.
            s.Post(V("txtCode", u + "-09A", "txtState", "停用房", "txtRemark", "靠电梯"), "btnUpdate");
            Alerted(s, "修改成功!");
            s.Get("Index/Ralnevik_Room_View.aspx?ID=" + id);
            Assert.Contains(">" + u + "-09A<", s.Html);
            Assert.Contains(">标准间" + u + "<", s.Html);
            Assert.Contains(">停用房<", s.Html);
            Assert.Contains(">靠电梯<", s.Html);

            Search(s, "Ralnevik_Room_Manage.aspx", "txtA_Code", u);
            // btnState5 sets both checked rooms to cleaning.
            s.Post(Checked(s, RowId(s, u + "-10"), RowId(s, u + "-11")), "btnState5");
            Alerted(s, "打扫房!操作成功!");
            // In list order 12, 11, 10, 09A, 08: only 11 and 10 changed, and 09A keeps its earlier
            // state.
            Assert.Equal(new[] { "空房", "打扫房", "打扫房", "停用房", "空房" }, Cells(s, 7));
            s.Post(Checked(s, RowId(s, u + "-12")), "btnDelete");
            Alerted(s, "删除成功!");
            // Room 12 is gone and the rest keep their order.
            Assert.Equal(new[] { "11", "10", "09A", "08" }.Select(n => u + "-" + n), Cells(s, 0));
        }

        [Fact]
        public void APagerKeepsNoPageCountFromAnEarlierSearch()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            // 25 rooms fill three pages of ten.
            Rooms(s, "页" + u, "P" + u + "-", 25);
            Search(s, "Ralnevik_Room_Manage.aspx", "txtA_Code", "P" + u + "-");
            s.PostBack("Pager1$Last");
            // The pager marks the current page in red.
            Assert.Contains("<font color=red>3</font>", s.Html);
            // a search of one page leaves one page to count, so the next list starts on page 1
            s.Post(V("txtA_Code", "P" + u + "-25"), "btnSearch");
            // After a one-page search, the broader search starts on page 1 again.
            s.Post(V("txtA_Code", "P" + u + "-"), "btnSearch");
            Assert.Contains("<font color=red>1</font>", s.Html);
        }

        [Fact]
        public void ARangeSkipsCodesThatExistAndATypeInUseIsNotDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            AddRoomType(s, "单人间" + u, "98");
            s.Get("Index/Ralnevik_Room_Operate.aspx");
            string type = Option(s, "单人间" + u);
            // Adds u1 and u2.
            s.Post(V("TextBox3", u, "TextBox1", "1", "TextBox2", "2", "ddlRoomTypeID", type), "btnInsert");
            s.Get("Index/Ralnevik_Room_Operate.aspx");
            s.Post(V("TextBox3", u, "TextBox1", "2", "TextBox2", "3", "ddlRoomTypeID", type), "btnInsert");
            // The second range, 2 to 3, still reports success but adds only u3.
            Alerted(s, "添加成功!");
            Search(s, "Ralnevik_Room_Manage.aspx", "txtA_Code", u);
            // u2 appears once, so the existing code was skipped.
            Assert.Equal(new[] { u + "3", u + "2", u + "1" }, Cells(s, 0));

            Search(s, "Ralnevik_RoomType_Manage.aspx", "txtA_Name", u);
            // The option value read earlier is the type's record id, so it also finds the row's
            // checkbox.
            s.Post(Checked(s, type), "btnDelete");
            // The type is refused for deletion because rooms still use it.
            Alerted(s, "很抱歉！当前操作的记录与【房间管理】存在关联数据！删除操作被撤消！");
            Assert.Equal(new[] { "单人间" + u }, Column(s, "lblA_Name"));
        }

        [Fact]
        public void GoodsTypesAndGoodsAreAddedEditedViewedSearchedAndDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            foreach (string name in new[] { "饮料" + u, "零食" + u })
            {
                s.Get("Index/Ralnevik_GoodsType_Manage.aspx");
                s.Post(V(), "btnInsert");
                s.Post(V("txtName", name), "btnInsert");
                Alerted(s, "添加成功!");
            }
            Search(s, "Ralnevik_GoodsType_Manage.aspx", "txtA_Name", "饮料" + u);
            string drinks = RowId(s, "饮料" + u);
            s.Post(Checked(s, drinks), "btnUpdate");
            s.Post(V("txtName", "饮品" + u), "btnUpdate");
            Alerted(s, "修改成功!");
            s.Get("Index/Ralnevik_GoodsType_View.aspx?ID=" + drinks);
            Assert.Contains(">饮品" + u + "<", s.Html);
            // The view shows a date matching the day the test runs.
            Assert.Contains(">" + DateTime.Now.ToString("yyyy-MM-dd"), s.Html);

            foreach (string[] g in new[] { new[] { "可乐" + u, "饮品" + u }, new[] { "薯片" + u, "零食" + u } })
            {
                s.Get("Index/Ralnevik_Goods_Manage.aspx");
                s.Post(V(), "btnInsert");
                // The sale price has two decimals.
                s.Post(V("txtName", g[0], "ddlTypeID", Option(s, g[1]), "txtCostPrice", "2", "txtSalePrice", "3.35", "txtNumber", "24", "txtPromptNumber", "5"), "btnInsert");
                Alerted(s, "添加成功!");
            }
            Search(s, "Ralnevik_Goods_Manage.aspx", "txtA_Name", u);
            Assert.Equal(new[] { "薯片" + u, "可乐" + u }, Column(s, "lblA_Name"));
            Assert.Equal(new[] { "3.35", "3.35" }, Column(s, "lblA_SalePrice"));
            // The type filter takes the goods type's record id, the same value its list row
            // carries.
            s.Post(V("ddlA_TypeID", drinks), "btnSearch");
            Assert.Equal(new[] { "可乐" + u }, Column(s, "lblA_Name"));
            // lblB_Name shows the type name beside each goods item.
            Assert.Equal(new[] { "饮品" + u }, Column(s, "lblB_Name"));

            string cola = RowId(s, "可乐" + u);
            s.Post(Checked(s, cola), "btnUpdate");
            // the edit form keeps both decimals, so saving it unchanged keeps the price
            Assert.Equal("3.35", s.Fields()["txtSalePrice"]);
            s.Post(V("txtSalePrice", "4"), "btnUpdate");
            Alerted(s, "修改成功!");
            s.Get("Index/Ralnevik_Goods_View.aspx?ID=" + cola);
            Assert.Contains(">可乐" + u + "<", s.Html);
            Assert.Contains(">饮品" + u + "<", s.Html);
            // A whole-number price is shown with one decimal.
            Assert.Contains(">4.0<", s.Html);

            Search(s, "Ralnevik_Goods_Manage.aspx", "txtA_Name", u);
            s.Post(Checked(s, RowId(s, "薯片" + u)), "btnDelete");
            Alerted(s, "删除成功!");
            Assert.Equal(new[] { "可乐" + u }, Column(s, "lblA_Name"));

            // a goods type still used by goods is not deleted
            Search(s, "Ralnevik_GoodsType_Manage.aspx", "txtA_Name", u);
            s.Post(Checked(s, drinks), "btnDelete");
            // The remaining cola still belongs to this type.
            Alerted(s, "很抱歉！当前操作的记录与【商品管理】存在关联数据！删除操作被撤消！");
        }

        [Fact]
        public void BillingRulesAreSavedAndShownWhenReopened()
        {
            Site s = Site.SignedIn();
            s.Get("Index/Ralnevik_billingConfig_Operate.aspx");
            // Keeps the page as first loaded so the original rules can be posted back at the end.
            string first = s.Html;
            // Fields leaves out an unticked box, so the rate input is disabled exactly when
            // chkIsFull is missing.
            Assert.Equal(!s.Fields().ContainsKey("chkIsFull"), Regex.Match(first, "<input[^>]*txtFullDiscount[^>]*>").Value.Contains("disabled"));
            // ticking the discount enables its rate; a grace of more than 60 minutes becomes 59
            s.PostBack("chkIsFull", "", V("chkIsFull", "on"));
            Assert.DoesNotContain("disabled", Regex.Match(s.Html, "<input[^>]*txtFullDiscount[^>]*>").Value);
            // The grace field posts back on change, and 90 comes back as 59.
            s.PostBack("txtDay_AllowMinute", "", V("txtDay_AllowMinute", "90"));
            Assert.Equal("59", s.Fields()["txtDay_AllowMinute"]);
            s.Post(V("txtFullDiscount", "0.8", "txtDay_QuitTime_1", "13:00", "txtBillingOpen", "20", "chkIsHourCycle", "on"), "btnUpdate");
            Alerted(s, "保存成功!");

            s.Get("Index/Ralnevik_billingConfig_Operate.aspx");
            Dictionary<string, string> f = s.Fields();
            Assert.Equal("0.8", f["txtFullDiscount"]);
            Assert.Equal("13:00", f["txtDay_QuitTime_1"]);
            Assert.Equal("20", f["txtBillingOpen"]);
            Assert.Equal("59", f["txtDay_AllowMinute"]);
            // Both boxes are present, so both were saved ticked.
            Assert.True(f.ContainsKey("chkIsFull") && f.ContainsKey("chkIsHourCycle"));

            // the other tests bill with the rules as they were
            s.Html = first;
            // With Html set back to the first page, this update sends that page's values and
            // restores the rules the other tests expect.
            s.Post(V(), "btnUpdate");
            Alerted(s, "保存成功!");
        }
    }
}
