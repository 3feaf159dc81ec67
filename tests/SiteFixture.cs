/*
 * Runs one copy of the site for the whole test collection and lets tests drive it over HTTP, read
 * and write its SQLite database, and read the mail it sent. The fixture copies src into a
 * temporary folder, points web.config's SMTP port at a free port and starts start.sh with the
 * folders and ports in environment variables. SiteTest resets the database before each test and
 * builds Browser sessions that post forms back with their hidden fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// Starts a copy of the site with start.sh on free ports, with its own database, uploads and maildir.
public class SiteFixture : IDisposable
{
    /// <summary>
    /// Each fixture gets a new folder, so runs do not share a database, uploads or maildir.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "site-tests-" + Guid.NewGuid().ToString("N"));
    public string Site => Path.Combine(Dir, "site");
    public readonly int Port = FreePort();
    private readonly Process server;

    public SiteFixture()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        // The copy leaves out .db files, so the database exists only after Reset builds it from
        // schema.sql.
        Copy(Path.Combine(root, "src"), Site);
        int smtp = FreePort();
        string config = Path.Combine(Site, "web.config");
        // Only the exact text port="2525" is replaced; mail then goes to the port given to
        // start.sh as SMTP_PORT.
        File.WriteAllText(config, File.ReadAllText(config).Replace("port=\"2525\"", "port=\"" + smtp + "\""));
        var start = new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { RedirectStandardOutput = true };
        start.Environment["SITE"] = Site;
        start.Environment["RUN"] = Path.Combine(Dir, "run");
        start.Environment["PORT"] = Port.ToString();
        start.Environment["FCGI_PORT"] = FreePort().ToString();
        start.Environment["SMTP_PORT"] = smtp.ToString();
        server = Process.Start(start);
        // Polls once a second, up to 120 times; Read also throws HttpRequestException on an error
        // status, so an error page keeps it waiting as well.
        for (int i = 0; i < 120; i++)
        {
            try { new Browser(this).Get("/login.aspx"); return; }
            catch (HttpRequestException) { Thread.Sleep(1000); }
        }
        // Kill(true) ends the whole process tree that start.sh started.
        server.Kill(true);
        throw new Exception("the site did not start");
    }

    /// <summary>
    /// Binding to port 0 makes the system pick a free port, which is read back and released for the
    /// site to use.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Copies recursively but skips .db files, obj folders and every subfolder of a folder named
    /// user, such as per-user upload folders.
    /// </summary>
    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from).Where(f => !f.EndsWith(".db")))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (string dir in Directory.GetDirectories(from))
        {
            string name = Path.GetFileName(dir);
            if (name != "obj" && Path.GetFileName(from) != "user")
                Copy(dir, Path.Combine(to, name));
        }
    }

    /// <summary>Runs SQL on the test site's database and returns what sqlite3 prints.</summary>
    public string Sql(string sql)
    {
        // sqlite3 reads the SQL from stdin, so closing the input ends the session; output is read
        // before WaitForExit so a full pipe cannot block it.
        var p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Site, "App_Data", "data.db") + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true });
        p.StandardInput.Write(sql);
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        return output;
    }

    /// <summary>
    /// Rebuilds only the database; uploaded files and mail from earlier tests stay in place.
    /// </summary>
    public void Reset()
    {
        File.Delete(Path.Combine(Site, "App_Data", "data.db"));
        Sql(File.ReadAllText(Path.Combine(Site, "App_Data", "schema.sql")));
    }

    /// <summary>The messages that reached the mail stand-in, each as its headers and its decoded body.</summary>
    public string Mail()
    {
        // Messages are never cleared, so Mail() also returns those from earlier tests and callers
        // check with Contains.
        string dir = Path.Combine(Dir, "run", "maildir", "new");
        return string.Join("\n", Directory.GetFiles(dir).Select(File.ReadAllText).Select(m =>
        {
            // The headers end at the first blank line, and the rest is taken as base64 UTF-8, so a
            // message with a different body encoding throws here.
            int body = m.IndexOf("\n\n");
            return m.Substring(0, body) + "\n" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(m.Substring(body).Trim()));
        }));
    }

    public void Dispose()
    {
        server.Kill(true);
        server.WaitForExit();
        Directory.Delete(Dir, true);
    }
}

/// <summary>
/// Classes in this collection share one SiteFixture, and xUnit runs them one after another, so
/// resets do not overlap.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

[Collection("site")]
public abstract class SiteTest
{
    protected readonly SiteFixture Site;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts on an empty database.
    /// </summary>
    protected SiteTest(SiteFixture site)
    {
        Site = site;
        site.Reset();
    }

    /// <summary>
    /// TextBox3 and TextBox4 are the password and its repeat; the other fields get fixed values.
    /// </summary>
    protected Browser Register(string id, string pwd = "pw", string mail = "a@example.com")
    {
        var b = new Browser(Site);
        b.Post("/reg.aspx", "Button1", new Dictionary<string, string> {
            ["TextBox1"] = id, ["TextBox2"] = "名字", ["TextBox3"] = pwd, ["TextBox4"] = pwd,
            ["TextBox5"] = mail, ["TextBox6"] = "123456", ["TextBox7"] = "签名" });
        return b;
    }

    protected Browser SignIn(string id, string pwd = "pw")
    {
        var b = new Browser(Site);
        b.Post("/login.aspx", "Button1", new Dictionary<string, string> { ["TextBox1"] = id, ["TextBox2"] = pwd });
        return b;
    }

    /// <summary>
    /// Row r maps to control ctl(r+2): Ticked(0, 1) gives GridView1$ctl02$CheckBox1 and
    /// GridView1$ctl03$CheckBox1, each set to on.
    /// </summary>
    protected static Dictionary<string, string> Ticked(params int[] rows) =>
        rows.ToDictionary(r => "GridView1$ctl" + (r + 2).ToString("00") + "$CheckBox1", r => "on");
}

/// <summary>A browser's side of a form: keeps cookies, posts back a page's hidden fields.</summary>
public class Browser
{
    private readonly HttpClient client;
    public string Url, Page;

    public Browser(SiteFixture site)
    {
        // The cookie container keeps this Browser's session cookie, so each Browser is one
        // separate visitor.
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://localhost:" + site.Port) };
    }

    private string Read(HttpResponseMessage response)
    {
        // RequestMessage is the last request after any redirects, so Url is where the browser
        // ended up.
        Url = response.RequestMessage.RequestUri.PathAndQuery;
        Page = response.Content.ReadAsStringAsync().Result;
        // Url and Page are set before throwing, so the exception carries the error page's text.
        if (!response.IsSuccessStatusCode) throw new HttpRequestException(response.StatusCode + " " + Url + "\n" + Page);
        return Page;
    }

    public string Get(string path) => Read(client.GetAsync(path).Result);

    /// <summary>Opens the page, then posts its form back.</summary>
    public string Post(string path, string clicked, Dictionary<string, string> fields = null, string file = null, byte[] content = null)
    {
        // The Get first loads the page so Submit can copy its hidden fields into the postback.
        Get(path);
        return Submit(clicked, fields, file, content);
    }

    /// <summary>Posts the page shown back with its hidden fields, the given fields and the clicked button, if any.</summary>
    public string Submit(string clicked, Dictionary<string, string> fields = null, string file = null, byte[] content = null)
    {
        // Posts back to the Url currently shown, including its query string.
        string path = Url;
        fields = fields ?? new Dictionary<string, string>();
        var form = new MultipartFormDataContent();
        // Matches only hidden inputs written with type before name and value; a field the caller
        // gives is left out here so the caller's value wins.
        foreach (Match m in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
            if (!fields.ContainsKey(m.Groups[1].Value))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
        // A button counts as clicked by its name appearing in the form, so any value will do.
        if (clicked != null) form.Add(new StringContent("x"), clicked);
        foreach (var field in fields)
            form.Add(new StringContent(field.Value), field.Key);
        // The file goes in the part named AttachFile, the name the upload page's file control
        // reads.
        if (file != null) form.Add(new ByteArrayContent(content), "AttachFile", file);
        return Read(client.PostAsync(path, form).Result);
    }
}
