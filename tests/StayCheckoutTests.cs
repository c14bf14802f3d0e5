/*
 * Drives the in-stay and checkout pages of the hotel site through a signed-in Site and checks
 * their effect on bills, room states and stay records. Each test makes its own room type, rooms,
 * goods and guests with the Hotel helpers, named with a fresh Uid, so searches and regexes match
 * only its own data. EditStay rewrites a stay's check-in time or price to create billable days or
 * hours. Bill, Label and RoomState then read the checkout grid, a labelled value and the room
 * board. Several expected amounts depend on the time of day the test runs, which Extra computes
 * from the seeded billing rules.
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
    /// During the stay and at checkout: goods on the bill, change room, room state, merge/split, checkout with
    /// its bill print, stay records; the data is made through the pages (room type, rooms, goods, check-in).
    /// </summary>
    public class StayCheckoutTests
    {
        /// <summary>Edits a stay record: its form as loaded, with these values.</summary>
        static void EditStay(Site s, string stayId, Dictionary<string, string> values)
        {
            // Loading the operate page with the ID gives the stay's current form, so only the
            // given fields change. The success alert must follow, or the calling test fails here.
            s.Get("Index/Ralnevik_RoomIn_Operate.aspx?ID=" + stayId);
            s.Post(values, "btnUpdate");
            Assert.Contains("alert(\"修改成功!\")", s.Html);
        }

        /// <summary>The checkout bill's rows: room code, item, number, price, deposit, receivable, actual.</summary>
        static List<string[]> Bill(Site s, string roomId)
        {
            s.Get("Index/Ralnevik_RoomState_Checkout.aspx?RoomID=" + roomId);
            // Only the GridView1 table is parsed, up to its first closing table tag.
            string grid = Regex.Match(s.Html, "id=\"GridView1\".*?</table>", RegexOptions.Singleline).Value;
            // Only rows that open with a td right after the tr are taken. Their cells are split at
            // each td boundary and stripped of inner tags, so a row like
            // <tr><td>A1</td><td>房间费</td>… becomes {"A1", "房间费", …}.
            return Regex.Matches(grid, "<tr>\\s*<td>(.*?)</td>\\s*</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => Regex.Split(m.Groups[1].Value, "</td>\\s*<td>").Select(c => Regex.Replace(c, "<[^>]*>", "")).ToArray()).ToList();
        }

        static string Label(Site s, string id)
        {
            // Text of the element with this id up to its first tag. It is empty when nothing
            // matches, including when the element holds nested markup.
            return Regex.Match(s.Html, "id=\"" + id + "\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>A room's state as the board shows it.</summary>
        static string RoomState(Site s, string code)
        {
            s.Get("Manage/Ralnevik_RoomState.aspx");
            // On the board each room shows its code in bold, a line break and then its state. The
            // first run of non-space, non-tag characters after the break is returned.
            return Regex.Match(s.Html, "<b>" + code + "</b><br />\\s*([^<\\s]+)").Groups[1].Value;
        }

        [Fact]
        public void GoodsAreAddedToTheBillAndAZeroPricedItemAsksForItsPrice()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            // The tests use room codes of the form prefix plus 1, 2 and so on, e.g. "C" + u + "1"
            // for the first room.
            string room = Rooms(s, "型C" + u, "C" + u, 1)[0];
            // A drink priced 5 and a compensation item priced 0. The zero-priced item is the one
            // the page asks a price for.
            Goods(s, "类" + u, "可乐" + u, "5", "赔偿" + u, "0");
            CheckIn(s, room, "客" + u, "100");

            s.Get("Manage/Ralnevik_RoomConsume.aspx?RoomID=" + room);
            // Both goods are ticked. Adding them must bring up the price prompt labelled with the
            // zero-priced item's name.
            s.Post(V(GoodsBox(s, "可乐" + u), "on", GoodsBox(s, "赔偿" + u), "on"), "btnAdd");
            Assert.Contains("id=\"lblName\">赔偿" + u + "<", s.Html);
            // Button2 enters 20 as that item's price.
            s.Post(V("txtAmount", "20"), "Button2");
            // Saving must close the window, which Closed reports as an empty string here.
            s.Post(V(), "btnInsert");
            Assert.Equal("", Closed(s));

            List<string[]> bill = Bill(s, room);
            // Column 1 is the item, 2 the number and 5 the receivable: the drink at its own price,
            // and the compensation at the 20 entered.
            Assert.Contains(bill, r => r[1] == "可乐" + u && r[2] == "1" && r[5] == "5");
            Assert.Contains(bill, r => r[1] == "赔偿" + u && r[2] == "1" && r[5] == "20");
            // the board's bill of the room, and the consumption window, show them
            s.Get("Manage/Ralnevik_RoomState_page.aspx?RoomID=" + room);
            Assert.Contains("赔偿" + u + "\\u003c/font\\u003e\",\"Number\":1,\"Price\":20", s.Html);
            s.Get("Manage/Ralnevik_RoomConsume.aspx?RoomID=" + room);
            Assert.Contains("<td>赔偿" + u + "</td>", s.Html);
        }

        [Fact]
        public void AGuestMovesToAnEmptyRoomOfTheSameTypeAndTheOldRoomIsFreed()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            var rooms = Rooms(s, "型R" + u, "R" + u, 2);
            // A second type with other prices. Its room is not a valid target for a guest in a
            // room of the first type.
            Rooms(s, "型S" + u, "S" + u, 1, "300", "40");
            string stay = CheckIn(s, rooms[0], "客" + u, "100");

            s.Get("Index/Ralnevik_RoomState_ChangeRoom.aspx?RoomID=" + rooms[0]);
            // Posting the other type's room code without the insert button makes the page ask for
            // an empty room of the same type.
            s.Post(V("txtNewRoomCode", "S" + u + "1"));
            Assert.Contains("请输入一个同类型的空房", s.Html);
            s.Post(V("txtNewRoomCode", "R" + u + "2"), "btnInsert");
            Assert.Equal("", Closed(s));

            // After the move the first room is empty and the second one occupied, and the stay
            // record names the new room.
            Assert.Equal("空房", RoomState(s, "R" + u + "1"));
            Assert.Equal("占用房", RoomState(s, "R" + u + "2"));
            s.Get("Index/Ralnevik_RoomIn_View.aspx?ID=" + stay);
            Assert.Contains("id=\"txtA_RoomCode\">R" + u + "2<", s.Html);
        }

        [Fact]
        public void TheStateOfOneRoomOrOfSeveralIsSet()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            var rooms = Rooms(s, "型T" + u, "T" + u, 3);
            s.Get("Index/Ralnevik_RoomState_ChangeState.aspx?RoomID=" + rooms[0]);
            // Label3 shows the room's state before the change.
            Assert.Equal("空房", Label(s, "Label3"));
            s.Post(V("txtState", "停用房"), "btnInsert");
            Assert.Equal("", Closed(s));
            Assert.Equal("停用房", RoomState(s, "T" + u + "1"));

            // IDs takes a comma-separated list of room codes, not room IDs, and sets all of them
            // at once.
            s.Get("Index/Ralnevik_RoomState_ChangeState.aspx?IDs=T" + u + "2,T" + u + "3");
            s.Post(V("txtState", "打扫房"), "btnInsert");
            Assert.Equal("打扫房", RoomState(s, "T" + u + "2"));
            Assert.Equal("打扫房", RoomState(s, "T" + u + "3"));

            // an occupied room keeps its state
            CheckIn(s, rooms[0], "客" + u, "100");
            s.Get("Index/Ralnevik_RoomState_ChangeState.aspx?RoomID=" + rooms[0]);
            // Once checked in, Label2 shows the 100 given at check-in. Setting the room empty is
            // then ignored, and the board still shows it occupied.
            Assert.Equal("100.0", Label(s, "Label2"));
            s.Post(V("txtState", "空房"), "btnInsert");
            Assert.Equal("占用房", RoomState(s, "T" + u + "1"));
        }

        [Fact]
        public void TwoOccupiedRoomsShareOneBillAndAreSplitAgain()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            var rooms = Rooms(s, "型M" + u, "M" + u, 2);
            string a = "M" + u + "1", b = "M" + u + "2";
            CheckIn(s, rooms[0], "甲" + u, "100");
            CheckIn(s, rooms[1], "乙" + u, "50");

            s.Get("Manage/Ralnevik_RoomMerge.aspx?RoomID=" + rooms[0]);
            // Room b is chosen in ListBox1 by its code and added to the merge. The page then shows
            // room a in txtCode.
            s.Post(V("ListBox1", b), "btnAdd");
            Assert.Contains("value=\"" + a + "\" name=\"txtCode\"", s.Html);
            s.Post(V(), "btnInsert");
            Assert.Equal("", Closed(s));
            List<string[]> bill = Bill(s, rooms[0]);
            // The merged bill has one room-charge row per room, a then b.
            Assert.Equal(new[] { a, b }, bill.Where(r => r[1] == "房间费").Select(r => r[0]));
            // The deposits add up: 100 + 50 = 150.0.
            Assert.Equal("150.0", Label(s, "lblDeposit"));

            s.Get("Manage/Ralnevik_RoomSplit.aspx?RoomID=" + rooms[0]);
            // The split tree names each checkbox TreeView1_cs_ followed by digits. The one whose
            // link text is b's code is found so it can be ticked.
            string box = Regex.Match(s.Html, "name=\"(TreeView1_cs_[0-9_]+)\" type=\"checkbox\" /><a[^>]*>" + b + "<").Groups[1].Value;
            s.Post(V(box, "on"), "btnAdd");
            Assert.Contains("<option value=\"" + b + "\">", s.Html);
            s.Post(V(), "btnInsert");
            Assert.Equal("", Closed(s));
            // After the split each room's bill has only its own room charge.
            Assert.Equal(new[] { a }, Bill(s, rooms[0]).Where(r => r[1] == "房间费").Select(r => r[0]));
            Assert.Equal(new[] { b }, Bill(s, rooms[1]).Where(r => r[1] == "房间费").Select(r => r[0]));
        }

        [Fact]
        public void CheckoutTakesThePaymentFreesTheRoomClosesTheStayAndPrintsTheBill()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string room = Rooms(s, "型O" + u, "O" + u, 1)[0];
            string stay = CheckIn(s, room, "客" + u, "100");
            // two days in, at the stay's own price
            EditStay(s, stay, V("txtInTime", DateTime.Today.AddDays(-2).AddHours(14).ToString("yyyy-MM-dd HH:mm:ss"), "txtPrice", "150"));
            // A check-in two days ago at 14:00 gives 2 whole days plus today's part from Extra;
            // e.g. at 15:00 days = 2.5, and the receivable is 2.5 × 150 = 375.0.
            double days = 2 + Extra();

            // The room charge is the only bill row.
            Assert.Equal("房间费", Bill(s, room).Single()[1]);
            Assert.Equal((days * 150).ToString("0.0"), Label(s, "lblReceivableAmount"));
            Assert.Equal("100.0", Label(s, "lblDeposit"));

            // a payment that is not a number: the page's validator stops it in the browser with its message
            Site b = Site.SignedIn();
            b.AsBrowser();
            b.Get("Index/Ralnevik_RoomState_Checkout.aspx?RoomID=" + room);
            Assert.Contains("CompareValidatorPayAmount1.errormessage = \"客户付款必须是数字\"", b.Html);
            // The payment is sent as a postback of txtPayAmount, and the page computes the change.
            s.PostBack("txtPayAmount", "", V("txtPayAmount", "500"));
            // Change = payment − (receivable − deposit); with days 2.5: 500 − (375 − 100) = 225.0.
            Assert.Equal((500 - (days * 150 - 100)).ToString("0.0"), Label(s, "lblZero"));
            s.Post(V(), "btnInsert");
            // Closed now gives JD= followed by the stay ID.
            Assert.Equal("JD=" + stay, Closed(s));

            // After checkout the room is set to need cleaning, and the stay's selected state
            // becomes checkout.
            Assert.Equal("打扫房", RoomState(s, "O" + u + "1"));
            s.Get("Index/Ralnevik_RoomIn_Operate.aspx?ID=" + stay);
            Assert.Contains("<option selected=\"selected\" value=\"结帐\">", s.Html);
            s.Get("Manage/Ralnevik_JD_Print.aspx?RoomInID=" + stay);
            Assert.Equal("客" + u, Label(s, "lbGuestName"));
            Assert.Contains("<td>房间费</td>", s.Html);
            // The print shows two-decimal totals: the room charge as debits and the deposit as
            // credits.
            Assert.Equal((days * 150).ToString("0.00"), Label(s, "lbDebits"));
            Assert.Equal("100.00", Label(s, "lbCredits"));
        }

        /// <summary>The seeded rules: half a day more after 12:30, a whole day after 18:30.</summary>
        static double Extra()
        {
            DateTime now = DateTime.Now;
            // The value is taken at call time: e.g. at 13:00 it is 0.5, at 19:00 it is 1, and
            // before 12:30 it is 0.
            return now > DateTime.Today.AddHours(18.5) ? 1 : now > DateTime.Today.AddHours(12.5) ? 0.5 : 0;
        }

        [Fact]
        public void TheRoomChargeIsByTheHourByTheDayAndAnHourlyStayOverTheMaximumByTheDay()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            var rooms = Rooms(s, "型B" + u, "B" + u, 5);
            // true marks the hourly stays of this test: hour, over and late.
            string hour = CheckIn(s, rooms[0], "时" + u, "0", true);
            string day = CheckIn(s, rooms[1], "日" + u, "0");
            string over = CheckIn(s, rooms[2], "超" + u, "0", true);
            string fresh = CheckIn(s, rooms[3], "新" + u, "0");
            string late = CheckIn(s, rooms[4], "晚" + u, "0", true);
            // 3 hours and 2 minutes ago; the bill expects 3 hours.
            EditStay(s, hour, V("txtInTime", DateTime.Now.AddHours(-3).AddMinutes(-2).ToString("yyyy-MM-dd HH:mm:ss")));
            EditStay(s, day, V("txtInTime", DateTime.Today.AddDays(-2).AddHours(14).ToString("yyyy-MM-dd HH:mm:ss"), "txtPrice", "150"));
            // Two days ago at 20:00, past the 6-hour maximum for an hourly stay.
            EditStay(s, over, V("txtInTime", DateTime.Today.AddDays(-2).AddHours(20).ToString("yyyy-MM-dd HH:mm:ss")));
            // 20 minutes in, past the first 15 minutes.
            EditStay(s, late, V("txtInTime", DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss")));

            // hourly: 3 hours at the hour price (the minimum is 1, the maximum 6)
            string[] r = Bill(s, rooms[0]).Single();
            // Columns 2, 3 and 5 are number, price and receivable: 3 × 30 = 90.
            Assert.Equal(new[] { "3", "30", "90" }, new[] { r[2], r[3], r[5] });
            // by the day: whole days from noon to noon at the stay's price, plus the part of today
            r = Bill(s, rooms[1]).Single();
            // 2 + Extra days at 150, e.g. 2.5 and 375 after 12:30, in default number format.
            Assert.Equal(new[] { (2 + Extra()).ToString(), "150", ((2 + Extra()) * 150).ToString() }, new[] { r[2], r[3], r[5] });
            // an hourly stay over the maximum is billed by the day at the type's day price
            r = Bill(s, rooms[2]).Single();
            // 200 is the type's day price; the hourly price is not used once the stay is over the
            // maximum.
            Assert.Equal(new[] { (2 + Extra()).ToString(), "200", ((2 + Extra()) * 200).ToString() }, new[] { r[2], r[3], r[5] });
            // within the first 15 minutes nothing is charged
            r = Bill(s, rooms[3]).Single();
            // fresh was checked in just now and not edited, so 0 days at the day price.
            Assert.Equal(new[] { "0", "200", "0" }, new[] { r[2], r[3], r[5] });
            // a full-day time that the day of arrival hasn't reached leaves the stay billed by the hour
            s.Get("Index/Ralnevik_billingConfig_Operate.aspx");
            // With the full-day time at 23:59 the arrival day hasn't reached it, so late stays
            // hourly: 1 hour at 30.
            s.Post(V("txtHour_TimeTofullDay", "23:59"), "btnUpdate");
            r = Bill(s, rooms[4]).Single();
            Assert.Equal(new[] { "1", "30", "30" }, new[] { r[2], r[3], r[5] });
            s.Get("Index/Ralnevik_RoomIn_Left.aspx?RoomID=" + rooms[4]);
            // The room's left panel shows the same receivable as the bill.
            Assert.Equal("30.0", Label(s, "lblReceivableAmount"));
            s.Get("Index/Ralnevik_billingConfig_Operate.aspx");
            // The full-day time is set back to 00:00 after the check.
            s.Post(V("txtHour_TimeTofullDay", "00:00"), "btnUpdate");
        }

        [Fact]
        public void StayRecordsAreListedSearchedViewedEditedAndDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            var rooms = Rooms(s, "型L" + u, "L" + u, 1);
            string stay = CheckIn(s, rooms[0], "客" + u, "100");

            s.Get("Index/Ralnevik_RoomIn_Manage.aspx");
            Assert.Contains("<td>客" + u + "</td>", s.Html);
            s.Post(V("txtA_GuestName", "客" + u), "btnSearch");
            // The search by the unique guest name returns exactly one row with a hidden HFID
            // field.
            Assert.Single(Regex.Matches(s.Html, "\\$HFID\" value=\"").Cast<Match>());
            // The checkbox name is the prefix of the HFID field whose value is the stay ID,
            // followed by $cboxSelect.
            string box = Regex.Match(s.Html, "name=\"([^\"]*)\\$HFID\" value=\"" + stay + "\"").Groups[1].Value + "$cboxSelect";

            s.Get("Index/Ralnevik_RoomIn_View.aspx?ID=" + stay);
            Assert.Contains("id=\"txtA_RoomCode\">L" + u + "1<", s.Html);
            Assert.Contains("id=\"txtA_Deposit\">100.0<", s.Html);

            s.Get("Index/Ralnevik_RoomIn_Manage.aspx");
            s.Post(V("txtA_GuestName", "客" + u), "btnSearch");
            s.Post(V(box, "on"), "btnUpdate");
            // Update with the row ticked must open the operate page.
            Assert.EndsWith("/Ralnevik_RoomIn_Operate.aspx", s.Path);
            s.Post(V("txtTel", "139" + u), "btnUpdate");
            Assert.Contains("alert(\"修改成功!\")", s.Html);
            s.Get("Index/Ralnevik_RoomIn_Manage.aspx");
            // The new phone number must find the stay in a search by phone.
            s.Post(V("txtA_Tel", "139" + u), "btnSearch");
            Assert.Contains("<td>客" + u + "</td>", s.Html);

            // The delete acts on the list as filtered by phone, and the guest's row must be gone
            // from the response.
            s.Post(V(box, "on"), "btnDelete");
            Assert.Contains("alert(\"删除成功!\")", s.Html);
            Assert.DoesNotContain("<td>客" + u + "</td>", s.Html);
        }
    }
}
