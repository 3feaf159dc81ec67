/*
 * Account flows are driven end to end: the forgotten-password mail, the password change, the
 * profile form with its panel, and sign-out. Each step uses a Browser that keeps its own cookies,
 * and the SiteTest constructor resets the database before every test.
 */
using System.Collections.Generic;
using Xunit;

public class AccountTests : SiteTest
{
    public AccountTests(SiteFixture site) : base(site) { }

    [Fact]
    public void ForgottenPasswordIsMailedOnlyToTheRegisteredMail()
    {
        Register("alice", "secret77", "alice@example.com");
        var b = new Browser(Site);
        // The mismatching mail must be refused before the matching one is tried, so both answers
        // of password_step1 are checked in one session.
        b.Post("/password_step1.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = "alice", ["TextBox2"] = "other@example.com" });
        Assert.Contains("您的用户名或者注册邮箱不一致", b.Page);
        b.Post("/password_step1.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = "alice", ["TextBox2"] = "alice@example.com" });
        Assert.Contains("您的密码已经发送至您的注册邮箱", b.Page);
        // Mail() returns the decoded bodies of the messages in the maildir, so the password
        // appears there as plain text.
        Assert.Contains("您的丢失密码：secret77", Site.Mail());
    }

    [Fact]
    public void ChangePasswordNeedsTheOldOne()
    {
        Register("alice", "old");
        var b = SignIn("alice", "old");
        // TextBox1 holds the current password, and TextBox2 and TextBox3 hold the new one twice.
        b.Post("/password_step2.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = "wrong", ["TextBox2"] = "new", ["TextBox3"] = "new" });
        Assert.Contains("您的原始密码有误", b.Page);
        b.Post("/password_step2.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = "old", ["TextBox2"] = "new", ["TextBox3"] = "new" });
        Assert.Contains("修改密码成功", b.Page);
        // A sign-in answer containing parent.location.reload() is the site's success page, so this
        // shows that only the new password works afterwards.
        Assert.Contains("登陆失败", SignIn("alice", "old").Page);
        Assert.Contains("parent.location.reload()", SignIn("alice", "new").Page);
    }

    [Fact]
    public void ProfileIsSavedAndShownByThePanel()
    {
        var stranger = new Browser(Site);
        stranger.Get("/profile.aspx");
        // Url comes from the last request HttpClient made, so it shows where the redirect for a
        // missing session ended.
        Assert.Equal("/login.aspx", stranger.Url);
        Register("alice");
        var b = SignIn("alice");
        b.Post("/profile.aspx", "Button1", new Dictionary<string, string> { ["TextBox2"] = "新名字", ["TextBox5"] = "n@example.com", ["TextBox6"] = "654321", ["TextBox7"] = "新签名" });
        Assert.Contains("修改成功！", b.Page);
        string panel = b.Get("/profile.aspx");
        // The User1_ prefix comes from the user control placed as User1 on the profile page;
        // Label2 and Label4 show the saved name and phone.
        Assert.Contains("<span id=\"User1_Label2\">新名字</span>", panel);
        Assert.Contains("<span id=\"User1_Label4\">654321</span>", panel);
        b.Submit("User1$Button2");
        Assert.Equal("/password_step2.aspx", b.Url);
    }

    [Fact]
    public void SignOutEndsTheSession()
    {
        Register("alice");
        var b = SignIn("alice");
        // A null button plus __EVENTTARGET imitates a LinkButton postback; the page's own hidden
        // __EVENTTARGET is skipped because the field is given here.
        b.Post("/user/user.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "UserInfo1$LinkButton1" });
        Assert.Contains("parent.location.reload()", b.Page);
        b.Get("/login.aspx");
        // Once signed out, login.aspx no longer redirects to the user home.
        Assert.Equal("/login.aspx", b.Url);
    }
}
