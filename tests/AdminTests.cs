/*
 * Admin pages are tested through the admin sign-in form: sign-in and refusal, the guard on the
 * user list, stopping and starting a user, deleting ticked users and changing the admin password.
 */
using System.Collections.Generic;
using Xunit;

public class AdminTests : SiteTest
{
    public AdminTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Signs in as the admin with the given password; the caller reads Url or Page to see whether
    /// it worked.
    /// </summary>
    private Browser Admin(string pwd = "admin")
    {
        var b = new Browser(Site);
        b.Post("/admin/Default.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = "admin", ["TextBox2"] = pwd });
        return b;
    }

    [Fact]
    public void AdminSignsInAndAWrongPasswordIsRefused()
    {
        Assert.Equal("/admin/user_list.aspx", Admin().Url);
        var b = Admin("wrong");
        Assert.Contains("对不起，登陆失败！", b.Page);
        Assert.Equal("/admin/Default.aspx", b.Url);
    }

    [Fact]
    public void UserListWithoutAdminGoesToSignIn()
    {
        var b = new Browser(Site);
        b.Get("/admin/user_list.aspx");
        Assert.Equal("/login.aspx", b.Url);
    }

    [Fact]
    public void StoppedUserCannotSignInUntilStarted()
    {
        Register("alice");
        var b = Admin();
        // The lock request is a plain GET carrying the user id in the query string.
        b.Get("/admin/user_list.aspx?state=lock&user_id=alice");
        Assert.Contains("成功停用", b.Page);
        Assert.Contains("登陆失败", SignIn("alice").Page);
        // While a user is stopped, the list offers the matching unlock link.
        Assert.Contains("user_list.aspx?state=unlock&user_id=alice", b.Get("/admin/user_list.aspx"));
        b.Get("/admin/user_list.aspx?state=unlock&user_id=alice");
        Assert.Contains("parent.location.reload()", SignIn("alice").Page);
    }

    [Fact]
    public void TickedUserIsDeletedWithTheirFiles()
    {
        Register("alice");
        Register("bob");
        SignIn("bob").Post("/user/upload.aspx", "Button1", null, "a.txt", new byte[10]);
        // Row 1 is bob, as the assertion on the users table shows; his upload from the line above
        // must be gone as well.
        Admin().Post("/admin/user_list.aspx", "Button1", Ticked(1));
        Assert.Equal("alice", Site.Sql("select user_id from users"));
        Assert.Equal("0", Site.Sql("select count(*) from FileUpload"));
    }

    [Fact]
    public void AdminPasswordIsChanged()
    {
        // After this change the default password leaves the admin on Default.aspx and only newpass
        // reaches the user list.
        Admin().Post("/admin/user_list.aspx", "Button2", new Dictionary<string, string> { ["TextBox1"] = "newpass" });
        Assert.Equal("/admin/Default.aspx", Admin().Url);
        Assert.Equal("/admin/user_list.aspx", Admin("newpass").Url);
    }
}
