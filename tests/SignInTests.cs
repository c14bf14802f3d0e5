/*
 * Checks signing in and out, the captcha rule after a wrong password, and the menu tree of the
 * left frame, through a Site client that keeps its cookie between calls. The tree calls are Anthem
 * posts that set __AnthemTarget, __AnthemMethod and __AnthemArgs. Before each such call s.Html is
 * put back to a saved page, because Post takes the form and its action from the current Html,
 * which each response replaces.
 */
using System.Collections.Generic;
using Xunit;

namespace VelbeTix.Tests
{
    public class SignInTests
    {
        [Fact]
        public void AdminSignsInAndReachesTheMainFrame()
        {
            Site s = Site.SignedIn();
            // The main frame after sign-in shows the user name, a lunar-calendar date and a link
            // to the left frame.
            s.Get("Index/Index1.aspx");
            Assert.Contains("admin", s.Html);
            Assert.Contains("农历", s.Html);
            Assert.Contains("LeftFrame.aspx", s.Html);
        }

        [Fact]
        public void EmptyUserNameAndWrongPasswordAreRefusedAndWrongPasswordBringsTheCaptcha()
        {
            Site s = new Site();
            s.Get("Index/Login.aspx");
            // An empty user name is refused with its own message.
            s.Post(new Dictionary<string, string> { { "txtUserNo", "" }, { "txtUserPwd", "x" } }, "btnLogin");
            Assert.Contains("请输入用户名", s.Html);
            s.Post(new Dictionary<string, string> { { "txtUserNo", "admin" }, { "txtUserPwd", "wrong" } }, "btnLogin");
            Assert.Contains("用户或密码错误", s.Html);
            // The page script calls errorTip() right before its alert, which the test takes as the
            // captcha being shown.
            Assert.Matches("errorTip\\(\\);?\\s+alert\\(", s.Html);
            // the captcha is now required, even with the right password
            s.Post(new Dictionary<string, string> { { "txtUserNo", "admin" }, { "txtUserPwd", "admin" }, { "auth", "1" } }, "btnLogin");
            Assert.Contains("请输入验证码", s.Html);
            // the server remembers it: emptying the hidden field doesn't pass it, and a reload shows it
            s.Post(new Dictionary<string, string> { { "txtUserNo", "admin" }, { "txtUserPwd", "admin" }, { "auth", "" } }, "btnLogin");
            Assert.Contains("请输入验证码", s.Html);
            s.Get("Index/Login.aspx");
            // A fresh load of the login page comes back with the hidden auth field set to 1.
            Assert.Equal("1", s.Fields()["auth"]);
            // No sign-in succeeded, so the main frame points back to Login.
            s.Get("Index/Index1.aspx");
            Assert.Contains("Login.aspx", s.Html);
        }

        [Fact]
        public void ExitSignsOut()
        {
            Site s = Site.SignedIn();
            s.Get("Index/Exit.aspx");
            // Exit answers with a link to the login page.
            Assert.Contains("Login.aspx", s.Html);
            s.Get("Index/Index1.aspx");
            // After Exit the main frame no longer renders. Its response sets top.location.href,
            // which moves the whole window rather than one frame.
            Assert.DoesNotContain("农历", s.Html);
            Assert.Contains("top.location.href", s.Html);
        }

        [Fact]
        public void MenuTreeListsNodesExpandsOneAndItsPageOpensWithTheBreadcrumb()
        {
            Site s = Site.SignedIn();
            s.Get("Index/LeftFrame.aspx");
            // The tree is built by a TreeLower script object bound to TreeViewLvUpper1.
            Assert.Contains("new TreeLower('TreeViewLvUpper1'", s.Html);
            // The page is kept so that each Anthem call below can be posted from it.
            string tree = s.Html;
            s.Post(new Dictionary<string, string> { { "__AnthemTarget", "TreeViewLvUpper1" }, { "__AnthemMethod", "GetSubCategory" }, { "__AnthemArgs", "[0]" } });
            // GetSubCategory with argument 0 must return JSON that names the reception category
            // and marks a node as having children.
            Assert.Contains("\"CategoryName\":\"前台接待\"", s.Html);
            Assert.Contains("\"IsChild\":true", s.Html);
            s.Html = tree;
            // the menu tree is read-only: its delete call removes nothing
            s.Post(new Dictionary<string, string> { { "__AnthemTarget", "TreeViewLvUpper1" }, { "__AnthemMethod", "DelNode" }, { "__AnthemArgs", "[11]" } });
            s.Html = tree;
            s.Post(new Dictionary<string, string> { { "__AnthemTarget", "TreeViewLvUpper1" }, { "__AnthemMethod", "GetSubCategory" }, { "__AnthemArgs", "[2]" } });
            // Category 11 must still be among the children of node 2 after the DelNode call on it.
            Assert.Contains("\"CategoryID\":11", s.Html);
            // a click on a leaf: Index1 gives its page and the breadcrumb
            s.Get("Index/Index1.aspx");
            // The main frame's page is kept for the two calls that follow.
            string frame = s.Html;
            s.Post(new Dictionary<string, string> { { "__AnthemTarget", "" }, { "__AnthemMethod", "GetCategoryById" }, { "__AnthemArgs", "[11]" } });
            // GetCategoryById for 11 returns that leaf's page, the room type manage page.
            Assert.Contains("Ralnevik_RoomType_Manage.aspx", s.Html);
            s.Html = frame;
            s.Post(new Dictionary<string, string> { { "__AnthemTarget", "" }, { "__AnthemMethod", "GetNavigation" }, { "__AnthemArgs", "[11]" } });
            // GetNavigation for 11 returns script calling navigationcall(11), which builds the
            // breadcrumb.
            Assert.Contains("navigationcall(11)", s.Html);
        }
    }
}
