/*
 * File handling is tested through a signed-in user's pages: upload and its limits, listing,
 * download, deleting, sharing, the file key and the office link. Files are posted as the
 * AttachFile part, and the database is read directly to find stored paths and keys.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class FileTests : SiteTest
{
    public FileTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Opens upload.aspx and posts it back with the file part and the description in TextBox1;
    /// returns the answer page.
    /// </summary>
    private static string Upload(Browser b, string name, byte[] content, string description = "")
    {
        return b.Post("/user/upload.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = description }, name, content);
    }

    private Browser WithFiles(params string[] names)
    {
        Register("alice");
        var b = SignIn("alice");
        foreach (string name in names) Upload(b, name, Encoding.UTF8.GetBytes("content of " + name));
        return b;
    }

    /// <summary>
    /// Returns the FileISN the site stored for a file name; it serves as the key in file_del,
    /// file_key and key query strings.
    /// </summary>
    private string Isn(string name) => Site.Sql("select FileISN from FileUpload where FileName='" + name + "'");

    [Fact]
    public void UploadedFileIsStoredListedAndDownloadable()
    {
        Register("alice");
        var b = SignIn("alice");
        // A 300000-byte file is listed as 0.3, and Label3 shows 4999.7 left, which is 5000 minus
        // that 0.3.
        Assert.Contains("文件上传成功！", Upload(b, "report.txt", new byte[300000], "季度报告"));
        Assert.Contains("文件上传成功！", Upload(b, "note.txt", new byte[10]));
        string url = Site.Sql("select FileUrl from FileUpload where FileName='report.txt'");
        Assert.Matches("^alice/[0-9]+\\.txt$", url);
        // The stored FileUrl is relative to the site's user folder: a folder named for the user, a
        // number, then the original extension.
        Assert.True(File.Exists(Path.Combine(Site.Site, "user", url)));
        string home = b.Get("/user/user.aspx");
        Assert.Contains("<td>report.txt</td><td>0.3</td><td>季度报告</td><td>未共享</td>", home);
        Assert.Contains("<span id=\"Label1\">2</span>", home);
        Assert.Contains("<span id=\"Label3\">4999.7</span>", home);
        // Singleline lets .*? run across the row's markup to the FileInfo link that follows the
        // report.txt cell.
        string info = b.Get("/user/" + Regex.Match(home, "report.txt</td>.*?href=(FileInfo.aspx[^ ]*)", RegexOptions.Singleline).Groups[1].Value);
        // Page is decoded text, and each zero byte becomes one character, so a length of 300000
        // shows the whole file was served.
        Assert.Equal(300000, b.Get("/user/" + Regex.Match(info, "id=\"HyperLink1\" href=\"([^\"]*)\"").Groups[1].Value).Length);
    }

    [Fact]
    public void UploadRefusesForbiddenTypesAndAsksForAFile()
    {
        Register("alice");
        var b = SignIn("alice");
        Assert.Contains("禁止上传类型", Upload(b, "page.aspx", new byte[10]));
        Assert.Contains("禁止上传类型", Upload(b, "handler.ashx", new byte[10]));
        // Posting without a file part gives the prompt, and none of the three attempts stores a
        // row.
        Assert.Contains("请选择您要上传的文件", b.Post("/user/upload.aspx", "Button1"));
        Assert.Equal("0", Site.Sql("select count(*) from FileUpload"));
    }

    [Fact]
    public void FilesAreDeletedByTheirLinkAndByTicks()
    {
        var b = WithFiles("a.txt", "b.txt", "c.txt");
        // The key is passed wrapped in single quotes, as the page's own links carry it.
        b.Get("/user/user.aspx?file_del='" + Isn("a.txt") + "'");
        Assert.Contains("文件已经被删除", b.Page);
        // With a.txt gone, rows 0 and 1 are the two remaining files, so ticking both empties the
        // table.
        b.Post("/user/user.aspx", "DelButton", Ticked(0, 1));
        Assert.Contains("文件删除成功", b.Page);
        Assert.Equal("0", Site.Sql("select count(*) from FileUpload"));
    }

    [Fact]
    public void TickedFilesAreSharedAndUnshared()
    {
        var b = WithFiles("a.txt", "b.txt");
        b.Post("/user/user.aspx", "FileShare", Ticked(0, 1));
        Assert.Contains("b.txt", b.Get("/user/MyShare.aspx"));
        b.Post("/user/MyShare.aspx", "CancleShare", Ticked(0));
        Assert.Equal("1", Site.Sql("select count(*) from FileUpload where FileShare=1"));
        // A Browser without a session sees alice's shared list, which must hold exactly one
        // download link after b.txt is unshared.
        string shared = new Browser(Site).Get("/user/ViewShare.aspx?id=alice");
        Assert.Single(Regex.Matches(shared, "点击下载"));
    }

    [Fact]
    public void FileKeyFindsTheFileAndAWrongKeyIsAnswered()
    {
        // A name holding markup checks that both FileInfo and FileDown show it HTML-encoded.
        var b = WithFiles("<i>a</i>.txt");
        string isn = Isn("<i>a</i>.txt");
        string info = b.Get("/user/FileInfo.aspx?file_key='" + isn + "'");
        Assert.Contains("/user/FileDown.aspx?key=" + isn, info);
        Assert.Contains("文件名：&lt;i&gt;a&lt;/i&gt;.txt", info);
        var stranger = new Browser(Site);
        Assert.Contains("文件名：&lt;i&gt;a&lt;/i&gt;.txt", stranger.Get("/user/FileDown.aspx?key=" + isn));
        Assert.Contains("您所输入的文件提取码有误", stranger.Get("/user/FileDown.aspx?key=nokey"));
    }

    [Fact]
    public void OfficeLinkOpensTheOfficePage()
    {
        // A .doc upload gets an EditOffice link, which names it Word and points at the stored file
        // under /user/.
        var b = WithFiles("letter.doc");
        string link = Regex.Match(b.Get("/user/user.aspx"), "href='(EditOffice.aspx[^']*)'").Groups[1].Value;
        string page = b.Get("/user/" + link);
        Assert.Contains("<span id=\"Label1\">Word</span>", page);
        Assert.Contains("/user/" + Site.Sql("select FileUrl from FileUpload"), page);
    }

    [Fact]
    public void UploadAnswersWithTheDemoMessageOnceTenMegabytesAreStored()
    {
        Register("alice");
        var b = SignIn("alice");
        // Each upload is 6,000,000 bytes; neither upload answer shows the message, but after the
        // second, 12,000,000 bytes in all, upload.aspx does.
        Assert.DoesNotContain("您是演示版用户", Upload(b, "a.bin", new byte[6000000]));
        Assert.DoesNotContain("您是演示版用户", Upload(b, "b.bin", new byte[6000000]));
        Assert.Contains("您是演示版用户", b.Get("/user/upload.aspx"));
    }
}
