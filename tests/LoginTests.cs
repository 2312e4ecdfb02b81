/*
 * Checks login and page access on the running site: the seeded admin account, refused credentials,
 * per-page permission for created users, and the redirect for a session that never logged in.
 */
using System.Collections.Generic;
using Xunit;

namespace FabricErp.Tests
{
    public class LoginTests
    {
        [Fact]
        public void SeededUserLogsInAndOpensAPage()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            Assert.Contains("欢迎，管理员", site.Html);
            site.Get("Module/BeginStocks/Default.aspx");
            Assert.Contains("新增期初入库单", site.Html);
        }

        [Fact]
        public void WrongPasswordAndEmptyFieldsAreRefused()
        {
            Site site = new Site();
            site.Login("admin", "wrong");
            Assert.Contains("用户名或密码错误", site.Html);
            // The same session is reused, so the empty-field message must come from this second
            // attempt.
            site.Login("", "");
            Assert.Contains("请输入用户名和密码", site.Html);
        }

        [Fact]
        public void UserWithoutThePagesPermissionSeesTheMenuAndIsSentToWrong()
        {
            Site site = new Site();
            // The user is created with only a different page's path, so the BeginStocks page must
            // be refused while the welcome text still shows.
            string user = Db.NewUser(false, "/Module/SysMaintenance/SystemState.aspx");
            site.Login(user, "pw");
            Assert.Contains("欢迎，" + user, site.Html);
            site.Get("Module/BeginStocks/Default.aspx");
            Assert.Contains("没有访问此页面的权限", site.Html);
            Assert.Contains("href=\"/Default.aspx\">返回首页", site.Html);
        }

        [Fact]
        public void UserWithThePagesPermissionOpensIt()
        {
            Site site = new Site();
            site.Login(Db.NewUser(false, "/Module/BeginStocks/Default.aspx"), "pw");
            site.Get("Module/BeginStocks/Default.aspx");
            Assert.Contains("新增期初入库单", site.Html);
        }

        [Fact]
        public void RequestWithoutLoginIsSentToLogin()
        {
            Site site = new Site();
            site.Get("Module/BeginStocks/Default.aspx");
            // Without a login the response must point to Login.aspx and show none of the page's
            // content.
            Assert.Contains("Login.aspx", site.Html);
            Assert.DoesNotContain("新增期初入库单", site.Html);
        }
    }
}
