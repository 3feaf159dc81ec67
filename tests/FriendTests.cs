/*
 * Friend features are tested through alice's session: adding from the list and by search, deleting
 * by link and by tick, group add, rename and delete, moving friends between groups, viewing a
 * group, and seeing a friend's shared files. Setup rows are written straight into the database.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class FriendTests : SiteTest
{
    public FriendTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Registers alice and each friend, signs alice in, then writes each friendship into MyFriend
    /// in the group 默认分组 without going through the pages.
    /// </summary>
    private Browser WithFriends(params string[] friends)
    {
        Register("alice");
        foreach (string id in friends) Register(id);
        var b = SignIn("alice");
        foreach (string id in friends)
            Site.Sql("insert into MyFriend (FriendID, FriendGroup, UserID) values ('" + id + "', '默认分组', 'alice')");
        return b;
    }

    /// <summary>
    /// Gives one FriendID:FriendGroup line per row in FriendID order, or an empty string when there
    /// are none, since Sql trims the output.
    /// </summary>
    private string Friends() => Site.Sql("select FriendID || ':' || FriendGroup from MyFriend order by FriendID");

    [Fact]
    public void FriendIsAddedFromTheListOnlyOnce()
    {
        var b = WithFriends();
        Register("bob");
        // The assertion shows that row 1 of the add list is bob.
        b.Post("/user/AddFriend.aspx", "Button1", Ticked(1));
        Assert.Contains("添加完毕", b.Page);
        Assert.Equal("bob:默认分组", Friends());
        b.Post("/user/AddFriend.aspx", "Button1", Ticked(1));
        // A second add of the same user is refused by name and leaves a single row.
        Assert.Contains("bob该用户您已经是您的好友", b.Page);
        Assert.Equal("bob:默认分组", Friends());
    }

    [Fact]
    public void FriendIsFoundByIdAndAdded()
    {
        var b = WithFriends();
        Register("bob");
        b.Post("/user/AddFriend.aspx", "Button2", new Dictionary<string, string> { ["TextBox1"] = "bob" });
        // The search answers with FindFriend.aspx plus a query string; Submit posts back to that
        // same Url, and row 0 of its results is bob.
        Assert.StartsWith("/user/FindFriend.aspx", b.Url);
        b.Submit("Button1", Ticked(0));
        Assert.Equal("bob:默认分组", Friends());
    }

    [Fact]
    public void FriendsAreDeletedByTheirLinkAndByTicks()
    {
        var b = WithFriends("bob", "carol");
        // The first UserName link is bob's, since carol is the one left afterwards.
        string link = Regex.Match(b.Get("/user/MyFriend.aspx"), "href=(MyFriend.aspx\\?UserName=[^ ]*)").Groups[1].Value;
        Assert.Contains("用户已被删除", b.Get("/user/" + link));
        Assert.Equal("carol:默认分组", Friends());
        b.Post("/user/MyFriend.aspx", "Button1", Ticked(0));
        Assert.Equal("", Friends());
    }

    [Fact]
    public void GroupsAreAddedRenamedAndDeletedWithTheirFriends()
    {
        var b = WithFriends("bob");
        // The LinkButton1 postback returns the page with the new-group form, so Submit posts
        // Button3 from that returned page.
        b.Post("/user/MyFriend.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "LinkButton1" });
        b.Submit("Button3", new Dictionary<string, string> { ["TextBox1"] = "同学" });
        Assert.Contains("添加成功", b.Page);
        b.Post("/user/MyFriend.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "LinkButton1" });
        b.Submit("Button3", new Dictionary<string, string> { ["TextBox1"] = "同学" });
        Assert.Contains("该组已存在", b.Page);
        b.Post("/user/MyFriend.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "LinkButton2" });
        // Renaming 默认分组 to 朋友 also moves bob, whose row was in the old group.
        b.Submit("Button4", new Dictionary<string, string> { ["TextBox2"] = "默认分组", ["TextBox4"] = "朋友" });
        Assert.Equal("bob:朋友", Friends());
        // bob's own row for alice in 朋友 shows that deleting the group removes only alice's friends
        // from it.
        Site.Sql("insert into MyFriend (FriendID, FriendGroup, UserID) values ('alice', '朋友', 'bob')");
        b.Post("/user/MyFriend.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "LinkButton3" });
        b.Submit("Button5", new Dictionary<string, string> { ["TextBox3"] = "朋友" });
        // The group table then holds only 同学, so deleting 朋友 also removed its group row.
        Assert.Equal("同学", Site.Sql("select FriendGroup from FriendGroup"));
        Assert.Equal("alice:朋友", Friends());
    }

    [Fact]
    public void TickedFriendsMoveToAnotherGroup()
    {
        var b = WithFriends("bob", "carol");
        Site.Sql("insert into FriendGroup values ('同学')");
        // The fields are written by hand here: DropDownList1 picks the target group, and ctl03 is
        // row 1, carol.
        b.Post("/user/MyFriend.aspx", "Button2", new Dictionary<string, string> { ["DropDownList1"] = "同学", ["GridView1$ctl03$CheckBox1"] = "on" });
        Assert.Equal("bob:默认分组\ncarol:同学", Friends());
    }

    [Fact]
    public void GroupIsViewedAndAFriendDeletedFromIt()
    {
        var b = WithFriends("bob");
        // sqlite3 runs both statements from one input, so bob is placed in 同学 before the page is
        // opened.
        Site.Sql("insert into FriendGroup values ('同学'); update MyFriend set FriendGroup='同学'");
        // __EVENTTARGET set to DropDownList2 imitates the list's postback on change, which sends
        // the browser to ViewGroup.aspx.
        b.Post("/user/MyFriend.aspx", null, new Dictionary<string, string> { ["__EVENTTARGET"] = "DropDownList2", ["DropDownList2"] = "同学" });
        Assert.StartsWith("/user/ViewGroup.aspx", b.Url);
        string link = Regex.Match(b.Page, "href=(ViewGroup.aspx\\?UserName=[^ ]*)").Groups[1].Value;
        Assert.Contains("用户已被删除", b.Get("/user/" + link));
        Assert.Equal("", Friends());
        // Without a query string the page must still answer with a success status, because Read
        // throws on any other.
        b.Get("/user/ViewGroup.aspx");
    }

    [Fact]
    public void FriendsSharedFilesAreSeenThroughTheirLink()
    {
        var b = WithFriends("bob");
        var bob = SignIn("bob");
        // bob uploads a file and shares it himself; alice then finds his ViewShare link on her
        // friend list.
        bob.Post("/user/upload.aspx", "Button1", null, "notes.txt", Encoding.UTF8.GetBytes("notes"));
        bob.Post("/user/user.aspx", "FileShare", Ticked(0));
        string link = Regex.Match(b.Get("/user/MyFriend.aspx"), "href='(ViewShare.aspx[^']*)'").Groups[1].Value;
        Assert.Contains("notes.txt", b.Get("/user/" + link));
    }
}
