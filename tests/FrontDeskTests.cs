/*
 * Reads the room-state board through regexes over its room tiles, which carry each room's code, id
 * and one-digit state. State and Order fetch their page again before reading, so each reading
 * reflects the latest change. A window signals that it closed through a script that sets a hidden
 * value and clicks a board button. The tests replay that click as a PostBack with uiWindowValue
 * set to the value Closed read. Each test builds its own room type and rooms under a Uid prefix,
 * so room codes and guest names are unique. Reservations are then found by searching the list for
 * part of the guest name.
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
    /// The front desk: the room-state board, walk-in check-in with its slip, and reservations, through their pages as the
    /// seeded admin. Room types and rooms are made through the room pages.
    /// </summary>
    public class FrontDeskTests
    {
        /// <summary>
        /// The page path of the room-state board.
        /// </summary>
        const string Board = "Manage/Ralnevik_RoomState.aspx";

        /// <summary>A room on the board: its id (1) and its state class (2): 1 empty, 2 occupied, 3 out of service, 4 reserved, 6 cleaning.</summary>
        static Match Room(Site s, string code)
        {
            // The code is placed into the pattern without escaping. The codes used here are only
            // letters, hex digits and "-".
            return Regex.Match(s.Html, "data-code=\"" + code + "\" onclick=\"room\\(this,(\\d+),'(\\d)'");
        }

        static string State(Site s, string code)
        {
            // Loads the board again so the state read is current.
            s.Get(Board);
            return Room(s, code).Groups[2].Value;
        }

        static List<string> Codes(Site s)
        {
            // Returns the codes in page order, which the filter checks compare exactly.
            return Regex.Matches(s.Html, "data-code=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        static void Reserve(Site s, string roomId, string name, string saveTime = null)
        {
            // Opens the reservation window for the room. A saveTime, when given, sets how long the
            // booking is held.
            s.Get("Index/Ralnevik_RoomState_YD.aspx?RoomID=" + roomId);
            Dictionary<string, string> v = V("txtName", name, "txtTel", "13800138000");
            if (saveTime != null) v["txtSaveTime"] = saveTime;
            s.Post(v, "btnInsert");
            // A saved reservation closes its window by clicking btnBind. A refused form does not
            // include that script.
            Assert.Contains("d.getElementById(\"btnBind\")", s.Html);
        }

        /// <summary>Searches the reservation list by guest name; returns the row's text and its record id.</summary>
        static string[] Order(Site s, string name)
        {
            s.Get("Index/Ralnevik_RoomOrder_Manage.aspx");
            s.Post(V("txtA_Name", name), "btnSearch");
            // Takes the first row after a hidden HFID field. Singleline lets .*? cross the line
            // breaks inside the row.
            Match row = Regex.Match(s.Html, "HFID\" value=\"(\\d+)\" /></td>(.*?)</tr>", RegexOptions.Singleline);
            // Each run of tags becomes "|", so cells read as "|R..1|T..|name|tel|...". When no row
            // matches, both the text and the id are "".
            return new[] { Regex.Replace(row.Groups[2].Value, "(<[^>]*>)+", "|"), row.Groups[1].Value };
        }

        [Fact]
        public void BoardShowsRoomsByTypeWithTheirStatesAndCountersAndFiltersByType()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            // Two empty rooms, so the type filter below should show exactly these two codes.
            Rooms(s, "T" + u, "R" + u, 2);
            s.Get(Board);
            Assert.Equal("1", Room(s, "R" + u + "1").Groups[2].Value);
            // count counts tiles by state class; counter reads the number a summary span shows.
            Func<string, string> count = c => Regex.Matches(s.Html, "class=\"room s" + c + "\"").Count.ToString();
            Func<string, string> counter = id => Regex.Match(s.Html, "<span id=\"" + id + "\">(\\d+)</span>").Groups[1].Value;
            Assert.Equal(Codes(s).Count.ToString(), counter("r_Total"));
            Assert.Equal(count("1"), counter("r_1"));
            Assert.Equal(count("2"), counter("r_2"));
            // The counters are not numbered like the state classes: r_3 counts reserved tiles
            // (s4), r_4 out-of-service ones (s3) and r_5 cleaning ones (s6).
            Assert.Equal(count("4"), counter("r_3"));
            Assert.Equal(count("3"), counter("r_4"));
            Assert.Equal(count("6"), counter("r_5"));
            // Takes the postback target of the filter link whose text is this type's name. &#39;
            // is the HTML-encoded apostrophe around the arguments.
            string type = Regex.Match(s.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">T" + u + "</a>").Groups[1].Value;
            s.PostBack(type);
            Assert.Equal(new[] { "R" + u + "1", "R" + u + "2" }, Codes(s));
            Assert.Contains("class=\"sel\" href=\"javascript:__doPostBack(&#39;" + type, s.Html);
            // the filter holds when the board is rebound after a window closes
            s.PostBack("btnBind");
            Assert.Equal(new[] { "R" + u + "1", "R" + u + "2" }, Codes(s));
            // rptbtn shows every room again, so the tile count equals the total counter.
            s.PostBack("rptbtn");
            Assert.Equal(counter("r_Total"), Codes(s).Count.ToString());
        }

        [Fact]
        public void WalkInChecksAGuestInWithADepositOccupiesTheRoomAndPrintsTheSlip()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string room = Rooms(s, "T" + u, "R" + u, 1)[0];
            // The window arrives with the room's code and type already filled in, and a generated
            // account number.
            OpenCheckIn(s, "RoomID=" + room);
            string account = s.Fields()["txtAccountNumber"];
            Assert.Equal("R" + u + "1", s.Fields()["txtRoomCode"]);
            Assert.Equal("T" + u, s.Fields()["txtRoomType"]);
            // With the name empty, the validator message appears and the window stays open.
            s.Post(V("txtGuestName", "", "txtDeposit", ""), "btnInsert");
            Assert.Contains("<li>请输入 宾客姓名!</li>", s.Html);
            Assert.DoesNotContain("d.getElementById(\"btnBind\")", s.Html);
            s.Post(V("txtGuestName", "客" + u, "txtDeposit", "500"), "btnInsert");
            // The closing script hands back "KD=" followed by the stay id.
            string kd = Closed(s);
            Assert.StartsWith("KD=", kd);
            Assert.Equal("2", State(s, "R" + u + "1"));
            // the board prints the slip of the stay the check-in window closed with, and only then
            s.PostBack("btnBind", "", V("uiWindowValue", kd));
            // Substring(3) drops "KD=" to leave the stay id that the print frame uses.
            Assert.Contains("<iframe src=\"Ralnevik_KD_Print.aspx?ID=" + kd.Substring(3) + "\"", s.Html);
            s.PostBack("btnBind", "", V("uiWindowValue", ""));
            Assert.DoesNotContain("KD_Print", s.Html);
            s.Get("Manage/Ralnevik_KD_Print.aspx?ID=" + kd.Substring(3));
            Assert.Contains(account, s.Html);
            Assert.Contains(">R" + u + "1<", s.Html);
            Assert.Contains(">500.0<", s.Html);
            // The slip also carries an amount written in Chinese capital numerals, which matches
            // the default 200 day price from Rooms.
            Assert.Contains("贰佰元整", s.Html);
            // the side panel shows the guest and the running charge (none in the first minutes)
            s.Get("Index/Ralnevik_RoomIn_Left.aspx?RoomID=" + room);
            Assert.Contains(">客" + u + "<", s.Html);
            Assert.Contains("<span id=\"lblDeposit\">500.0</span>", s.Html);
            Assert.Contains("<span id=\"lblReceivableAmount\">0.0</span>", s.Html);
        }

        [Fact]
        public void AReservationIsListedEditedViewedAndDeleted()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string room = Rooms(s, "T" + u, "R" + u, 1)[0];
            Reserve(s, room, "订" + u);
            // State 4 is reserved.
            Assert.Equal("4", State(s, "R" + u + "1"));
            s.Get("Index/Ralnevik_RoomState_YD.aspx?RoomID=" + room);
            Assert.Contains("订" + u, s.Html);
            // The search uses only the Uid, which matches the guest name by part.
            string[] order = Order(s, u);
            // The row cells start with room code, room type, guest name and phone, in that order.
            Assert.Contains("|R" + u + "1|T" + u + "|订" + u + "|13800138000|", order[0]);
            Assert.Contains("|预订中|admin|", order[0]);
            // The search leaves one row, and this is the name of its checkbox.
            s.Post(V("GridView1$ctl02$cboxSelect", "on"), "btnUpdate");
            // Update with a checked row goes to the operate page for that reservation.
            Assert.EndsWith("Ralnevik_RoomOrder_Operate.aspx", s.Path);
            s.Post(V("txtTel", "13900139000"), "btnUpdate");
            Assert.Contains("alert(\"修改成功!\")", s.Html);
            s.Get("Index/Ralnevik_RoomOrder_View.aspx?ID=" + order[1]);
            Assert.Contains("<span id=\"txtA_Tel\">13900139000</span>", s.Html);
            Assert.Contains("<span id=\"txtA_Name\">订" + u + "</span>", s.Html);
            // Runs the search again so the delete is posted from the list with the row on it.
            Order(s, u);
            s.Post(V("GridView1$ctl02$cboxSelect", "on"), "btnDelete");
            Assert.Contains("alert(\"删除成功!\")", s.Html);
            // No row is left, so Order returns an empty id.
            Assert.Equal("", Order(s, u)[1]);
            // with no reservation left, the board frees the room
            Assert.Equal("1", State(s, "R" + u + "1"));
        }

        [Fact]
        public void CheckingInFromAReservationMarksItCheckedIn()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string room = Rooms(s, "T" + u, "R" + u, 1)[0];
            Reserve(s, room, "订" + u);
            string id = Order(s, u)[1];
            // The picking window lists the reservations held for this room.
            s.Get("Index/Ralnevik_RoomState_YD_Window.aspx?RoomID=" + room);
            Assert.Contains("订" + u, s.Html);
            s.Post(V("rpt_order$ctl00$chk", "on"), "btnOK");
            // The picking window closes through btnOrder and hands back "orderId$roomId".
            string picked = Closed(s, "btnOrder");
            Assert.Equal(id + "$" + room, picked);
            s.Get(Board);
            // The board answers the handed-back pick by opening the check-in window with both the
            // room and the order in its script.
            s.PostBack("btnOrder", "", V("uiWindowValue", picked));
            Assert.Contains("RoomID=" + room + ";OrderID=" + id + ";_open_('散客开单','Ralnevik_RoomState_KD.aspx',700,500);", s.Html);
            OpenCheckIn(s, "RoomID=" + room + "&OrderID=" + id);
            // Guest name and phone come from the reservation.
            Assert.Equal("订" + u, s.Fields()["txtGuestName"]);
            Assert.Equal("13800138000", s.Fields()["txtTel"]);
            s.Post(V("txtDeposit", "100"), "btnInsert");
            Assert.StartsWith("KD=", Closed(s));
            // Checking in changes the reservation's status text in the list.
            Assert.Contains("|已入住|", Order(s, u)[0]);
            Assert.Equal("2", State(s, "R" + u + "1"));
        }

        [Fact]
        public void ReservingTurnsOnlyAnEmptyRoomReservedAndAnExpiredReservationFreesItsRoom()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string[] rooms = Rooms(s, "T" + u, "R" + u, 2);
            // held until a time already past: the board expires it and the room is empty again
            Reserve(s, rooms[0], "过" + u, "2001-01-01 00:00:00");
            // The expired booking leaves the room empty (state 1).
            Assert.Equal("1", State(s, "R" + u + "1"));
            // The list shows the booking as expired rather than removing it.
            Assert.Contains("|已过期|", Order(s, "过" + u)[0]);
            // an occupied room stays occupied when reserved
            CheckIn(s, rooms[1], "客" + u, "100");
            Reserve(s, rooms[1], "订" + u);
            // The room stays occupied (state 2) instead of turning reserved.
            Assert.Equal("2", State(s, "R" + u + "2"));
            Assert.Contains("|预订中|", Order(s, "订" + u)[0]);
        }

        [Fact]
        public void TheBillOfARoomPricesDayAndHourStaysAndChargesNothingInTheOpeningMinutes()
        {
            Site s = Site.SignedIn();
            string u = Uid();
            string[] rooms = Rooms(s, "T" + u, "R" + u, 3);
            CheckIn(s, rooms[0], "日" + u, "100");
            OpenCheckIn(s, "RoomID=" + rooms[1]);
            // Ticking hourly posts back and switches the price to the type's hour price, 30 by
            // default in Rooms, and the day count to 0.
            s.PostBack("chkIsHour", "", V("chkIsHour", "on"));
            Assert.Equal("30.0", s.Fields()["txtPrice"]);
            Assert.Equal("0", s.Fields()["txtInDay"]);
            s.Post(V("txtGuestName", "时" + u, "txtDeposit", "50"), "btnInsert");
            Assert.StartsWith("KD=", Closed(s));
            // the seeded rules start charging 15 minutes after check-in
            s.Get("Manage/Ralnevik_RoomState_page.aspx?RoomID=" + rooms[0]);
            // For the day stay, ActualAmount equals ReceivableAmount minus Deposit: 0 - 100 =
            // -100. The hourly stay below gives 0 - 50 = -50.
            Assert.Contains("\"RoomCode\":\"R" + u + "1\",\"Name\":\"房间费\",\"Number\":0,\"Price\":200,\"Deposit\":100,\"ReceivableAmount\":0,\"ActualAmount\":-100,\"IsDay\":true,\"IsHour\":false}", s.Html);
            s.Get("Manage/Ralnevik_RoomState_page.aspx?RoomID=" + rooms[1]);
            Assert.Contains("\"RoomCode\":\"R" + u + "2\",\"Name\":\"房间费\",\"Number\":0,\"Price\":30,\"Deposit\":50,\"ReceivableAmount\":0,\"ActualAmount\":-50,\"IsDay\":false,\"IsHour\":true}", s.Html);
            s.Get("Manage/Ralnevik_RoomState_page.aspx?RoomID=" + rooms[2]);
            // A room with no stay gives an empty JSON array.
            Assert.Equal("[]", s.Html);
            s.Get("Index/Ralnevik_RoomIn_Left.aspx?RoomID=" + rooms[1]);
            Assert.Contains("<span id=\"lblPrice\">30.0</span>", s.Html);
            Assert.Contains("<span id=\"lblReceivableAmount\">0.0</span>", s.Html);
            s.Get("Index/Ralnevik_RoomIn_Left.aspx?RoomID=" + rooms[2]);
            // An empty room still shows its type's day price, with no guest name.
            Assert.Contains("<span id=\"lblRoomPrice\">200.0</span>", s.Html);
            Assert.Contains("<span id=\"lblName\"></span>", s.Html);
        }
    }
}
