/*
 * Registration and sign-in are tested: stored columns and the welcome mail, a taken id, the
 * signed-in redirects, a wrong password, and the demo limit on the number of users.
 */
using Xunit;

public class SignInTests : SiteTest
{
    public SignInTests(SiteFixture site) : base(site) { }

    [Fact]
    public void RegisterStoresTheUserAndMailsTheUserId()
    {
        Assert.Contains("恭喜您，注册成功！", Register("newuser01", "pw", "new@example.com").Page);
        // sqlite3 separates columns with |; the row shows the password stored as typed and
        // user_lock set to 1 for a new user.
        Assert.Equal("newuser01|pw|new@example.com|1", Site.Sql("select user_id, user_pwd, user_mail, user_lock from users"));
        Assert.Contains("newuser01", Site.Mail());
    }

    [Fact]
    public void TakenUserIdIsRefused()
    {
        Register("alice");
        // The taken id is refused and no second row is written.
        Assert.Contains("您的用户名已经被人抢注了", Register("alice", "other").Page);
        Assert.Equal("1", Site.Sql("select count(*) from users"));
    }

    [Fact]
    public void SignInSendsTheBrowserToTheUserHome()
    {
        Register("alice");
        var b = SignIn("alice");
        Assert.Contains("parent.location.reload()", b.Page);
        b.Get("/main.aspx");
        // top.aspx shows the user id once main.aspx has been opened in the same session.
        Assert.Contains("alice", b.Get("/top.aspx"));
        b.Get("/login.aspx");
        // For a signed-in session, login.aspx redirects to the user home.
        Assert.Equal("/user/user.aspx", b.Url);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        Register("alice");
        var b = SignIn("alice", "wrong");
        Assert.Contains("对不起，登陆失败！", b.Page);
        b.Get("/login.aspx");
        Assert.Equal("/login.aspx", b.Url);
    }

    [Fact]
    public void SignInAnswersWithTheDemoMessageOnceFourUsersAreRegistered()
    {
        // With four users registered, even a correct sign-in gets the demo message and no session,
        // so login.aspx does not redirect.
        foreach (string id in new[] { "u1", "u2", "u3", "u4" }) Register(id);
        var b = SignIn("u1");
        Assert.Contains("此版本为演示版", b.Page);
        b.Get("/login.aspx");
        Assert.Equal("/login.aspx", b.Url);
    }
}
