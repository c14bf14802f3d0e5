/*
 * Exercises the users, groups, rights and log pages through Site sessions that get pages and post
 * forms, and checks the returned HTML or text with regular expressions. The static helpers read
 * ids out of the grids' chk.push scripts, tick a row's checkbox by id, add groups and users and
 * look up their new ids, load menu nodes, and list submit buttons. Each test signs in as the admin
 * to set up data. Some tests then sign in a second session as the created user to see what that
 * user's rights allow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static VelbeTix.Tests.Hotel;
using D = System.Collections.Generic.Dictionary<string, string>;

namespace VelbeTix.Tests
{
    public class UsersPermissionsTests
    {
        /// <summary>The row checkbox of a list's record (the grid pairs them in chk.push).</summary>
        static string Tick(Site s, string id)
        {
            // The checkbox name ends in $cboxSelect and is directly followed by its chk.push
            // script, whose second argument is the record id. If no row has that id,
            // Groups[1].Value is an empty string.
            return Regex.Match(s.Html, "name=\"([^\"]*\\$cboxSelect)\"[^>]*/><script>chk\\.push\\(new Array\\('[^']*','" + id + "'\\)\\)").Groups[1].Value;
        }

        static string[] Ids(Site s)
        {
            // The ids come back in the grid's row order, so the sorting asserts compare whole
            // arrays against this.
            return Regex.Matches(s.Html, "chk\\.push\\(new Array\\('[^']*','(\\d+)'\\)\\)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>Adds a group from its list and gives its id.</summary>
        static string AddGroup(Site s, string name)
        {
            s.Get("Index/Group_S_Manage.aspx");
            // An empty post of btnInsert on the list page goes to the add form, which the second
            // btnInsert post fills in.
            s.Post(new D(), "btnInsert");
            s.Post(new D { { "txtGroupName_S", name } }, "btnInsert");
            Assert.Contains("添加成功", s.Html);
            s.Get("Index/p_server.aspx?action=getgrouplist");
            // The id is read from the JSON group list. The name must be followed by a short name
            // and then GroupId_S for the match to succeed. The name goes into the pattern
            // unescaped.
            return Regex.Match(s.Html, "\"GroupName_S\":\"" + name + "\",\"GroupShortName_S\":\"[^\"]*\",\"GroupId_S\":(\\d+)").Groups[1].Value;
        }

        /// <summary>Adds a user (of type User, named as its number) in a group and gives its id.</summary>
        static string AddUser(Site s, string no, string pwd, string groupId)
        {
            s.Get("Index/User_S_Operate.aspx");
            // The user name is set to the number so that the UserName_S lookup below can find the
            // new row.
            s.Post(new D { { "txtUserNo_S", no }, { "txtUserPwd_S", pwd }, { "txtUserName_S", no }, { "txtUserType_S", "User" }, { "ddlUserGroupId_S", groupId } }, "btnInsert");
            Assert.Contains("添加成功", s.Html);
            s.Get("Index/p_server.aspx?action=getuserlist");
            return Regex.Match(s.Html, "\"UserName_S\":\"" + no + "\",\"UserShortName_S\":\"[^\"]*\",\"UserId_S\":(\\d+)").Groups[1].Value;
        }

        /// <summary>The menu nodes under a node, as the signed-in user's menu tree loads them.</summary>
        static string[] Menu(Site s, int parent)
        {
            // The frame page is loaded first, so that the Anthem callback posts to the signed-in
            // user's own tree. The callback then asks GetSubCategory for the children of the
            // parent node.
            s.Get("Index/LeftFrame.aspx");
            s.Post(new D { { "__AnthemTarget", "TreeViewLvUpper1" }, { "__AnthemMethod", "GetSubCategory" }, { "__AnthemArgs", "[" + parent + "]" } });
            return Regex.Matches(s.Html, "\"CategoryID\":(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        static string Buttons(Site s)
        {
            // Submit button names are joined in page order, so the asserts depend on both which
            // buttons appear and their order.
            return string.Join(",", Regex.Matches(s.Html, "type=\"submit\" name=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void UsersAreAddedEditedViewedSortedAndDeletedButNotTheAdmin()
        {
            Site s = Site.SignedIn();
            string group = "ug" + Uid(), no = "u" + Uid();
            string g = AddGroup(s, group);
            s.Get("Index/User_S_Manage.aspx");
            s.Post(new D(), "btnInsert");
            // Pressing insert on the list page redirects to the add form.
            Assert.EndsWith("/Index/User_S_Operate.aspx", s.Path);
            // No user type is posted here. The row asserted below still shows User.
            s.Post(new D { { "txtUserNo_S", no }, { "txtUserPwd_S", "p1" }, { "txtUserName_S", "张三" }, { "ddlUserGroupId_S", g } }, "btnInsert");
            Assert.Contains("添加成功", s.Html);
            Assert.Contains("User_S_Manage.aspx", s.Html);
            s.Get("Index/User_S_Manage.aspx");
            s.Post(new D { { "txtA_UserNo_S", no } }, "btnSearch");
            // The short name is the initials of the name, so 张三 gives ZS.
            Assert.Contains("<td>ZS</td><td>User</td><td>" + group + "</td>", s.Html);
            string id = Ids(s).Single();

            // edit without a new password: the old one still signs in; then with a new one
            s.Post(new D { { Tick(s, id), "on" } }, "btnUpdate");
            Assert.Contains("value=\"" + no + "\"", s.Html);
            // The password field is left empty, and the sign-in with p1 afterwards shows that the
            // old password is kept.
            s.Post(new D { { "txtUserName_S", "李四" } }, "btnUpdate");
            Assert.Contains("修改成功", s.Html);
            Site.SignedIn(no, "p1");
            s.Get("Index/User_S_Operate.aspx?UserId_S=" + id);
            s.Post(new D { { "txtUserPwd_S", "p2" } }, "btnUpdate");
            Assert.Contains("修改成功", s.Html);
            Site.SignedIn(no, "p2");

            s.Get("Index/User_S_View.aspx?UserId_S=" + id);
            Assert.Contains(">李四<", s.Html);
            // Renaming to 李四 also changes the short name, to LS.
            Assert.Contains(">LS<", s.Html);
            Assert.Contains(">" + group + "<", s.Html);

            // sorted by number, ascending then descending (newest first unsorted)
            string second = AddUser(s, no + "b", "p", g);
            s.Get("Index/User_S_Manage.aspx");
            s.Post(new D { { "txtA_UserNo_S", no } }, "btnSearch");
            // With no sort applied, the newer user comes first.
            Assert.Equal(new[] { second, id }, Ids(s));
            // The first sort is ascending, so the number without the b suffix comes first. A
            // second sort postback reverses the order.
            s.PostBack("GridView1", "Sort$A_UserNo_S");
            Assert.Equal(new[] { id, second }, Ids(s));
            s.PostBack("GridView1", "Sort$A_UserNo_S");
            Assert.Equal(new[] { second, id }, Ids(s));

            s.Post(new D { { Tick(s, id), "on" } }, "btnDelete");
            Assert.Contains("删除成功", s.Html);
            Assert.Equal(new[] { second }, Ids(s));
            s.Post(new D { { "txtA_UserNo_S", "admin" } }, "btnSearch");
            // The admin row has id 1. Deleting it is refused with a message, and the row stays in
            // the grid.
            s.Post(new D { { Tick(s, "1"), "on" } }, "btnDelete");
            Assert.Contains("不可以删除管理员", s.Html);
            Assert.Equal(new[] { "1" }, Ids(s));

            // an empty user number: the form's validator stops it in the browser with its message
            Site b = Site.SignedIn();
            b.AsBrowser();
            b.Get("Index/User_S_Operate.aspx");
            Assert.Contains("RequiredFieldValidatorUserNo_S1.controltovalidate = \"txtUserNo_S\"", b.Html);
            Assert.Contains("RequiredFieldValidatorUserNo_S1.errormessage = \"请输入用户编号!\"", b.Html);
        }

        [Fact]
        public void GroupsAreAddedEditedViewedAndDeletedUnlessUsersAreInThem()
        {
            Site s = Site.SignedIn();
            string name = "g" + Uid();
            string id = AddGroup(s, name);
            s.Get("Index/Group_S_Manage.aspx");
            s.Post(new D { { "txtA_GroupName_S", name } }, "btnSearch");
            s.Post(new D { { Tick(s, id), "on" } }, "btnUpdate");
            s.Post(new D { { "txtGroupName_S", name + "x" } }, "btnUpdate");
            Assert.Contains("修改成功", s.Html);
            s.Get("Index/Group_S_View.aspx?GroupId_S=" + id);
            Assert.Contains(">" + name + "x<", s.Html);
            // For a Latin name, the short name is the name in upper case, so g…x becomes G…X.
            Assert.Contains(">" + (name + "x").ToUpper() + "<", s.Html);

            AddUser(s, "m" + Uid(), "p", id);
            s.Get("Index/Group_S_Manage.aspx");
            s.Post(new D { { "txtA_GroupName_S", name } }, "btnSearch");
            s.Post(new D { { Tick(s, id), "on" } }, "btnDelete");
            // The delete is refused because a user belongs to the group, and the row is still
            // listed.
            Assert.Contains("存在关联数据", s.Html);
            Assert.Single(Ids(s));

            string empty = "g" + Uid();
            string eid = AddGroup(s, empty);
            s.Get("Index/Group_S_Manage.aspx");
            s.Post(new D { { "txtA_GroupName_S", empty } }, "btnSearch");
            // A group with no users deletes, and the search then finds nothing.
            s.Post(new D { { Tick(s, eid), "on" } }, "btnDelete");
            Assert.Contains("删除成功", s.Html);
            Assert.Empty(Ids(s));
        }

        [Fact]
        public void AUserSeesExactlyTheGroupsAndTheirOwnPagesAndAnotherPageIsRefused()
        {
            Site s = Site.SignedIn();
            string group = "pg" + Uid(), no = "pu" + Uid();
            string g = AddGroup(s, group);
            string u = AddUser(s, no, "pw", g);
            // what the scripts of p_group and p_personal send: the group gets 用户组管理 and 操作日志 (under 系统管理),
            // the user joins it and gets 用户管理 of their own
            s.Get("Index/p_group.aspx");
            Assert.Contains("p_server.aspx", s.Html);
            // Id lists end with a trailing comma. The text "success" is the whole reply.
            Assert.Equal("success", s.Get("Index/p_server.aspx?action=savegroup&info=modify&groupid=" + g + ",&data=5,18,22,"));
            // Asking for the group list with a group id returns checkbox markup, where the saved
            // right 18 is checked.
            Assert.Matches("id='P18'[^>]*checked='checked'", s.Get("Index/p_server.aspx?action=getgrouplist&groupid=" + g));
            Assert.Equal("success", s.Get("Index/p_server.aspx?action=saveusergroup&info=modify&userid=" + u + ",&groupid=" + g + ","));
            Assert.Equal("success", s.Get("Index/p_server.aspx?action=saveuser&info=modify&userid=" + u + ",&data=17,&admin="));
            // The user's group names each end with 、, so one group gives its name plus one 、.
            Assert.Equal(group + "、", s.Get("Index/p_server.aspx?action=getusergrouplist&userid=" + u));

            Site c = Site.SignedIn(no, "pw");
            // The signed-in user's tree has the union of the group's rights and the user's own
            // rights: one top node, and under it 17, 18 and 22.
            Assert.Equal(new[] { "5" }, Menu(c, 0));
            Assert.Equal(new[] { "17", "18", "22" }, Menu(c, 5));
            c.Get("Index/Logs_Manage.aspx");
            Assert.Contains("GridView1", c.Html);
            c.Get("Index/p_group.aspx");
            // The refused page also leaves out the p_server script, so the rights editor cannot be
            // reached from it.
            Assert.Contains("您的权限不能访问该页面", c.Html);
            Assert.DoesNotContain("p_server.aspx", c.Html);
        }

        [Fact]
        public void RightsAddUpFromGroupAndPersonAndDecideButtonsAndAddOrEditPages()
        {
            Site s = Site.SignedIn();
            string g = AddGroup(s, "rg" + Uid()), no = "ru" + Uid();
            string u = AddUser(s, no, "pw", g);
            // the group has the page 用户管理, the user its function 添加 (p_many: append to the chosen ones)
            s.Get("Index/p_server.aspx?action=saveusergroup&info=append&userid=" + u + ",&groupid=" + g + ",");
            s.Get("Index/p_server.aspx?action=savegroup&info=append&groupid=" + g + ",&data=5,17,");
            Assert.Equal("success", s.Get("Index/p_server.aspx?action=saveuser&info=append&userid=" + u + ",&data=56,&admin="));

            Site c = Site.SignedIn(no, "pw");
            c.Get("Index/User_S_Manage.aspx");
            // With only the add function, the grid shows insert but not update or delete.
            Assert.Equal("btnSearch,btnInsert", Buttons(c));
            c.Get("Index/User_S_Operate.aspx");
            Assert.Contains("txtUserNo_S", c.Html);
            // The operate page opened with an id is the edit form. This user's rights allow add
            // but not edit, so it is refused.
            c.Get("Index/User_S_Operate.aspx?UserId_S=" + u);
            Assert.Contains("您的权限不能访问该页面", c.Html);

            // 修改 added and 添加 taken away (p_many: cancel)
            s.Get("Index/p_server.aspx?action=saveuser&info=append&userid=" + u + ",&data=57,&admin=");
            // Cancel removes just the listed right, so 57 stays and 56 goes.
            Assert.Equal("success", s.Get("Index/p_server.aspx?action=saveuser&info=cancel&userid=" + u + ",&data=56,&admin="));
            c.Get("Index/User_S_Manage.aspx");
            Assert.Equal("btnSearch,btnUpdate", Buttons(c));
            c.Get("Index/User_S_Operate.aspx?UserId_S=" + u);
            // The edit form now opens with the user's number filled in, while the add form is
            // refused.
            Assert.Contains("value=\"" + no + "\"", c.Html);
            c.Get("Index/User_S_Operate.aspx");
            Assert.Contains("您的权限不能访问该页面", c.Html);

            // with no rights at all there is no menu (the group of the user form gives none: p_personal and p_many do)
            string bare = "nu" + Uid();
            AddUser(s, bare, "pw", g);
            Site n = Site.SignedIn(bare, "pw");
            n.Get("Index/LeftFrame.aspx");
            // A user with no rights gets a message and a link back to Login.aspx instead of a
            // menu.
            Assert.Contains("未被系统分配任何权限", n.Html);
            Assert.Contains("Login.aspx", n.Html);
        }

        [Fact]
        public void ChangesAreLoggedAndTheLogIsSearchedViewedEditedRetypedAndDeleted()
        {
            Site s = Site.SignedIn();
            string name = "lg" + Uid();
            AddGroup(s, name);
            s.Get("Index/Logs_Manage.aspx");
            // each log row names the signed-in user
            s.Post(new D { { "txtA_LogContent", name }, { "txtA_LogType", "1" }, { "txtA_LogUser", "admin" } }, "btnSearch");
            string id = Ids(s).Single();
            Assert.Contains("_lblA_LogType_gv_0\">添加<", s.Html);

            s.Get("Index/Logs_View.aspx?LogId=" + id);
            Assert.Contains(name, s.Html);

            s.Get("Index/Logs_Manage.aspx");
            s.Post(new D { { "txtA_LogContent", name }, { "txtA_LogType", "1" } }, "btnSearch");
            s.Post(new D { { Tick(s, id), "on" } }, "btnUpdate");
            // Both the content and the user of a log row can be edited.
            s.Post(new D { { "txtLogContent", "edited " + name }, { "txtLogUser", "auditor" } }, "btnUpdate");
            Assert.Contains("修改成功", s.Html);
            s.Get("Index/Logs_Manage.aspx");
            s.Post(new D { { "txtA_LogContent", "edited " + name }, { "txtA_LogUser", "auditor" } }, "btnSearch");
            // The edited row keeps its id.
            Assert.Equal(id, Ids(s).Single());

            // btnLogType5 sets the ticked row's type, which is then shown as 离开.
            s.Post(new D { { Tick(s, id), "on" } }, "btnLogType5");
            Assert.Contains("_lblA_LogType_gv_0\">离开<", s.Html);
            s.Post(new D { { Tick(s, id), "on" } }, "btnDelete");
            Assert.Contains("删除成功", s.Html);
            Assert.Empty(Ids(s));

            // an entry typed on the add page and the row that logs its adding get their own ids
            s.Get("Index/Logs_Operate.aspx");
            s.Post(new D { { "txtLogType", "4" }, { "txtLogContent", "typed " + name } }, "btnInsert");
            Assert.Contains("添加成功", s.Html);
            s.Get("Index/Logs_Manage.aspx");
            s.Post(new D { { "txtA_LogContent", "typed " + name } }, "btnSearch");
            // Both the typed entry and the row that logs its adding match the content search.
            Assert.Equal(2, Ids(s).Distinct().Count());
        }
    }
}
