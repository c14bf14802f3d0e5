/*
 * Exercises the shift pages end to end through a signed-in Site client. It covers a handover that
 * checks the incoming user's password and carries the balance into a new shift, the shift history
 * list with its edit, view and report pages, the revenue chart files, and the system-init page
 * that wipes data. AddShift creates a shift record through the operate page and returns its ID by
 * searching the manage list by user name, so a test can reach that exact record. Value reads a
 * form field or else a span's text. The tests share one site and one database, so user names made
 * with Unique keep each search to the records of the current run.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static VelbeTix.Tests.Hotel;

namespace VelbeTix.Tests
{
    public class ShiftReportTests
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID after a 't', e.g. 't3f9a0c12', so a search by this
        /// user name matches only the record made with it.
        /// </summary>
        static string Unique() { return "t" + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>A text box's value or a label's text</summary>
        static string Value(Site s, string id)
        {
            // A form field with this name wins over a label. Otherwise the text of the span with
            // that exact id is read up to its first tag. When neither exists, the result is an
            // empty string.
            Dictionary<string, string> f = s.Fields();
            return f.ContainsKey(id) ? f[id] : Regex.Match(s.Html, "<span id=\"" + id + "\">([^<]*)<").Groups[1].Value;
        }

        /// <summary>A shift record entered on the record page (Operate without ID), found by its unique user name in the list.</summary>
        static string AddShift(Site s, string user, string state)
        {
            // Opening the operate page without an ID gives the insert form, whose fields Post
            // sends back.
            s.Get("Index/Ralnevik_ChangeUser_Operate.aspx");
            var f = new Dictionary<string, string> { { "txtNowUserName", user }, { "txtUserName", "" }, { "txtState", state } };
            // Every amount and count field starts at 0. The business amount and the amount are
            // then set to 30 and 100 below.
            foreach (string n in new[] { "NowShouldAmount", "NowUpAmount", "NowDownAmount", "NowOpenNumber", "NowCloseNumber", "NowSumDeposit", "NowBackSumDeposit", "NowBalanceDeposit", "NowReserveAmount", "NowBusinessAmount", "Amount", "NextAmount" })
                f["txt" + n] = "0";
            f["txtNowBusinessAmount"] = "30";
            f["txtAmount"] = "100";
            s.Post(f, "btnInsert");
            // The insert must answer with its success text, or the helper and the calling test
            // fail here.
            Assert.Contains("添加成功", s.Html);
            s.Get("Index/Ralnevik_ChangeUser_Manage.aspx");
            // The first data row of the grid is named ctl02, so the returned value is the ID of
            // the first match. That is why callers pass a user name that no other record has.
            s.Post(new Dictionary<string, string> { { "txtA_NowUserName", user } }, "btnSearch");
            return s.Fields()["GridView1$ctl02$HFID"];
        }

        [Fact]
        public void HandoverShowsTheShiftRefusesAWrongPasswordThenClosesItAndOpensTheNext()
        {
            Site s = Site.SignedIn();
            // The handover page needs an open shift. When it reports none, one is made for admin
            // in the not-handed-over state and the page is reloaded.
            s.Get("Index/Ralnevik_ChangeUser_JiaoBan.aspx");
            if (s.Html.Contains("当前没有未交班的班次"))
            {
                AddShift(s, "admin", "未交班");
                s.Get("Index/Ralnevik_ChangeUser_JiaoBan.aspx");
            }
            string shift = Value(s, "lblNowUserName");
            // The amount due is read as the page shows it, before any change.
            double due = double.Parse(Value(s, "lblNowShouldAmount"));
            // carry-over = due - handed up + handed down
            s.Post(new Dictionary<string, string> { { "txtNowUpAmount", "0" }, { "txtNowDownAmount", "10" } });
            // With 0 handed up and 10 handed down, the carry-over is due + 10, shown with one
            // decimal; e.g. due 120 gives '130.0'. Posting without a button is enough for the page
            // to recompute txtAmount.
            Assert.Equal((due + 10).ToString("0.0"), Value(s, "txtAmount"));
            // A wrong password for the incoming user is refused first, so the correct post that
            // follows still acts on the same open shift.
            s.Post(new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtUserPwd", "wrong" } }, "btnInsert");
            Assert.Contains("接班员工用户或密码错误", s.Html);
            s.Post(new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtUserPwd", "admin" } }, "btnInsert");
            Assert.Contains("交班成功", s.Html);
            // the old shift is closed, the new one belongs to the incoming user and starts from the carry-over
            s.Get("Index/Ralnevik_ChangeUser_Manage.aspx");
            // The closed shift is found by the outgoing user's name and the handed-over state.
            // Only the first grid row, up to its closing tr, is checked for a cell holding the 10
            // handed down.
            s.Post(new Dictionary<string, string> { { "txtA_NowUserName", shift }, { "txtA_State", "已交班" } }, "btnSearch");
            Assert.Contains("<td>10</td>", Regex.Match(s.Html, "GridView1\\$ctl02\\$HFID.*?</tr>", RegexOptions.Singleline).Value);
            // the amount due that the page showed is stored
            s.Get("Index/Ralnevik_ChangeUser_View.aspx?ID=" + s.Fields()["GridView1$ctl02$HFID"]);
            // The stored amount due equals the carry-over computed above, compared as a number
            // rather than as text.
            Assert.Equal(due + 10, double.Parse(Value(s, "txtA_NowShouldAmount")));
            s.Get("Index/Ralnevik_ChangeUser_JiaoBan.aspx");
            // The new open shift belongs to admin, starts from the carry-over, and has 0.0 in its
            // opened count.
            Assert.Equal("admin", Value(s, "lblNowUserName"));
            Assert.Equal((due + 10).ToString("0.0"), Value(s, "lblAmount"));
            Assert.Equal("0.0", Value(s, "lblNowOpenNumber"));
        }

        [Fact]
        public void ShiftHistoryListsSearchesEditsAndViewsAShiftAndTheReportShowsIt()
        {
            Site s = Site.SignedIn();
            string user = Unique();
            string id = AddShift(s, user, "已交班");
            // AddShift left the manage list filtered to this user. Ticking the first row and
            // pressing update must move to the operate page with that record loaded.
            s.Post(new Dictionary<string, string> { { "GridView1$ctl02$cboxSelect", "on" } }, "btnUpdate");
            Assert.Contains("Ralnevik_ChangeUser_Operate.aspx", s.Path);
            Assert.Equal(user, Value(s, "txtNowUserName"));
            // Only the handed-up amount changes; every other field is posted back as it was
            // loaded.
            s.Post(new Dictionary<string, string> { { "txtNowUpAmount", "25.5" } }, "btnUpdate");
            Assert.Contains("修改成功", s.Html);
            // The success response also names the manage page.
            Assert.Contains("Ralnevik_ChangeUser_Manage.aspx", s.Html);
            s.Get("Index/Ralnevik_ChangeUser_View.aspx?ID=" + id);
            // The view shows the decimal as entered and keeps the state given at creation.
            Assert.Equal("25.5", Value(s, "txtA_NowUpAmount"));
            Assert.Equal("已交班", Value(s, "txtA_State"));
            // the shift report: all shifts, then one shift with its stays
            s.Get("Index/Ralnevik_ChangeUser_Report.aspx");
            Assert.Contains(user, s.Html);
            // The all-shifts report links each shift to the same page with that shift's ID.
            Assert.Contains("Ralnevik_ChangeUser_Report.aspx?ID=" + id, s.Html);
            s.Get("Index/Ralnevik_ChangeUser_Report.aspx?ID=" + id);
            Assert.Contains(user, s.Html);
            Assert.Contains("本班住宿明细", s.Html);
            // On the single-shift page exactly one link of the form ?ID= digits followed by the
            // detail text must appear.
            Assert.Single(Regex.Matches(s.Html, "\\?ID=\\d+\">明细"));
        }

        [Fact]
        public void RevenueReportWritesTheDayMonthAndYearChartsAndTheirViewers()
        {
            Site s = Site.SignedIn();
            var charts = new[] { new { Item = "本日营业额报表", N = "3", Sets = 24 }, new { Item = "本月营业额报表", N = "1", Sets = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month) }, new { Item = "本年营业额报表", N = "2", Sets = 12 } };
            foreach (var c in charts)
            {
                // The report page is reloaded for each chart, so every post starts from a fresh
                // form.
                s.Get("Index/Ralnevik_Reprot.aspx");
                // Choosing an item is sent as a postback of ListBox1 through __EVENTTARGET,
                // without a button.
                s.Post(new Dictionary<string, string> { { "ListBox1", c.Item }, { "__EVENTTARGET", "ListBox1" } });
                // The response points the report frame at the chart's html file.
                Assert.Contains("uiGet('reprot').src='/Report/" + c.N + ".html'", s.Html);
                s.Get("Report/" + c.N + ".xml");
                Assert.Contains("caption=\"" + c.Item + "\"", s.Html);
                // Only set elements with a numeric name and a decimal value are counted.
                MatchCollection sets = Regex.Matches(s.Html, "<set name=\"(\\d+)\" value=\"([0-9.]+)\"");
                Assert.Equal(c.Sets, sets.Count);
                s.Get("Report/" + c.N + ".html");
                // The html viewer draws from the xml file of the same number.
                Assert.Contains("drawChart('" + c.N + ".xml')", s.Html);
            }
        }

        [Fact]
        public void SystemInitWipesTheChosenDataOnlyWithTheAdminPassword()
        {
            Site s = Site.SignedIn();
            string user = Unique();
            AddShift(s, user, "已交班");
            s.Get("Index/Ralnevik_SystemInit.aspx");
            // chk3 is ticked with a wrong admin password. The refusal must leave the shift record
            // in place, which is checked by searching for it again.
            s.Post(new Dictionary<string, string> { { "chk3", "on" }, { "txtUser", "admin" }, { "txtUserPwd", "wrong" } }, "btnInsert");
            Assert.Contains("管理员帐号或密码错误", s.Html);
            s.Get("Index/Ralnevik_ChangeUser_Manage.aspx");
            s.Post(new Dictionary<string, string> { { "txtA_NowUserName", user } }, "btnSearch");
            // The first row's ID field exists only when the search found the record.
            Assert.True(s.Fields().ContainsKey("GridView1$ctl02$HFID"));
            s.Get("Index/Ralnevik_SystemInit.aspx");
            // With the right password, chk1 and chk3 are wiped. The same search then shows the
            // no-records text.
            s.Post(new Dictionary<string, string> { { "chk1", "on" }, { "chk3", "on" }, { "txtUser", "admin" }, { "txtUserPwd", "admin" } }, "btnInsert");
            Assert.Contains("清理成功", s.Html);
            s.Get("Index/Ralnevik_ChangeUser_Manage.aspx");
            s.Post(new Dictionary<string, string> { { "txtA_NowUserName", user } }, "btnSearch");
            Assert.Contains("很抱歉!暂时没有记录!", s.Html);

            // wiping stays wipes their goods: the next stay takes the same id and owes nothing for them
            string u = Uid();
            // Two rooms of a new type, named from a fresh Uid, so codes and names don't clash with
            // earlier data.
            string[] rooms = Rooms(s, "型I" + u, "I" + u, 2);
            Goods(s, "类" + u, "可乐" + u, "5");
            string stay = CheckIn(s, rooms[0], "客" + u, "100");
            s.Get("Manage/Ralnevik_RoomConsume.aspx?RoomID=" + rooms[0]);
            // The drink is ticked and added in the room's consumption window, then saved to the
            // stay.
            s.Post(V(GoodsBox(s, "可乐" + u), "on"), "btnAdd");
            s.Post(V(), "btnInsert");
            s.Get("Index/Ralnevik_SystemInit.aspx");
            // This time only chk1 is ticked.
            s.Post(V("chk1", "on", "txtUser", "admin", "txtUserPwd", "admin"), "btnInsert");
            Assert.Contains("清理成功", s.Html);
            // A check-in after the wipe returns the same stay ID as the wiped stay.
            Assert.Equal(stay, CheckIn(s, rooms[1], "客" + u, "100"));
            s.Get("Manage/Ralnevik_RoomState_page.aspx?RoomID=" + rooms[1]);
            // The second room's bill must not show the drink, although its stay has the old ID.
            Assert.DoesNotContain("可乐" + u, s.Html);
        }
    }
}
