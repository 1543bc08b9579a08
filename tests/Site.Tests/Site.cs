/*
 * Starts the site with start.sh against a throwaway SQLite file, and the constructor blocks until
 * index.aspx answers with success. Tests seed rows straight into that file through Sql and
 * AddNews, while xunit shares one Site across the "site" collection. Browser drives pages over
 * HTTP with a cookie jar, rebuilding each form from the inputs in HTML it fetched earlier, so a
 * page must be fetched before it is posted. LogIn posts the login form first, and the session
 * cookie it gets carries to later requests.
 */
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Site.Tests;

/// <summary>The whole site, started by ./start.sh on a fresh database, for every test; ready once the home page reads the database.</summary>
public sealed class Site : IDisposable
{
    public const string Root = "http://127.0.0.1:8080/";
    public static readonly string Repo = FindRepo();
    /// <summary>
    /// A fresh Guid per instance keeps runs from sharing a database; start.sh receives this path as
    /// SITE_DB.
    /// </summary>
    public readonly string Db = Path.Combine(Path.GetTempPath(), "site-tests-" + Guid.NewGuid() + ".db");
    private readonly Process process;

    public Site()
    {
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Repo, "start.sh")) { WorkingDirectory = Repo };
        start.Environment["SITE_DB"] = Db;
        process = Process.Start(start)!;
        using HttpClient http = new HttpClient();
        // A refused connection surfaces as an AggregateException from Result; it is swallowed and
        // retried every 500 ms until 90 seconds pass, after which it escapes the constructor.
        for (DateTime end = DateTime.Now.AddSeconds(90); ; Thread.Sleep(500))
        {
            try
            {
                if (http.GetAsync(Root + "index.aspx").Result.IsSuccessStatusCode) break;
            }
            catch (AggregateException) when (DateTime.Now < end)
            {
            }
        }
    }

    /// <summary>Runs SQL straight on the stand-in's database; returns the first column of the first row.</summary>
    public object? Sql(string sql, params object[] values)
    {
        using SqliteConnection db = new SqliteConnection("Data Source=" + Db);
        db.Open();
        using SqliteCommand cmd = db.CreateCommand();
        cmd.CommandText = sql;
        // Values bind by position, so values ("a", "b") become @p0 = "a" and @p1 = "b".
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        return cmd.ExecuteScalar();
    }

    public long AddNews(string title, string type, string time, string news = "", string path = "nopic", string tips = "")
    {
        // The insert yields no rows, so ExecuteScalar returns the select's new row id, which
        // SQLite gives as a 64-bit integer.
        return (long)Sql("insert into New(Title,Type,Time,News,Path,Tips) values(@p0,@p1,@p2,@p3,@p4,@p5); select last_insert_rowid()", title, type, time, news, path, tips)!;
    }

    public void Dispose()
    {
        // True kills the whole process tree, so whatever start.sh started ends with it.
        process.Kill(true);
        process.WaitForExit();
        File.Delete(Db);
    }

    private static string FindRepo()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir)!;
        return dir;
    }
}

/// <summary>
/// Tests marked with the "site" collection share one Site, created before the first and disposed
/// after the last.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site>
{
}

/// <summary>A browser: keeps its cookies, and posts a page's form with what the page holds and what the user did.</summary>
public sealed class Browser
{
    private readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Root) };

    public string Get(string url) => http.GetStringAsync(url).Result;

    /// <summary>Posts the form of page (its hidden, text and checked inputs) with fields over them, and a file if given.</summary>
    public string Post(string url, string page, IDictionary<string, string> fields, string? fileField = null, string? fileName = null, byte[]? file = null)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input[^>]*>"))
        {
            string type = Attribute(input.Value, "type") ?? "text", name = Attribute(input.Value, "name") ?? "";
            // && binds tighter than ||, so the checked test applies only to checkboxes and radios;
            // it is a substring match on the whole tag.
            bool posted = type == "hidden" || type == "text" || type == "password" || (type == "checkbox" || type == "radio") && input.Value.Contains("checked");
            // A checked box with no value posts "on", and unnamed inputs are dropped.
            if (posted && name != "") form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "on");
        }
        // Caller fields override scraped ones, e.g. a scraped empty txtUserName becomes "admin".
        foreach (KeyValuePair<string, string> field in fields) form[field.Key] = field.Value;
        HttpContent content = new FormUrlEncodedContent(form);
        if (file != null)
        {
            MultipartFormDataContent multipart = new MultipartFormDataContent();
            // Multipart must carry every form field as its own part; fileField and fileName are
            // then required.
            foreach (KeyValuePair<string, string> field in form) multipart.Add(new StringContent(field.Value), field.Key);
            multipart.Add(new ByteArrayContent(file), fileField!, fileName!);
            content = multipart;
        }
        HttpResponseMessage response = http.PostAsync(url, content).Result;
        // A failing status fails the test with the response body as its message.
        Assert.True(response.IsSuccessStatusCode, response.Content.ReadAsStringAsync().Result);
        return response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>Logs in to the admin and opens its shell's left menu, as main.aspx does.</summary>
    public string LogIn(string name = "admin", string password = "admin")
    {
        Post("root/login.aspx", Get("root/login.aspx"), new Dictionary<string, string> { ["txtUserName"] = name, ["txtPassWord"] = password, ["btnLogin"] = "登录" });
        return Get("root/main_left.aspx");
    }

    private static string? Attribute(string tag, string name)
    {
        // Only double-quoted attributes after whitespace match: in <input name="x" value="1">,
        // "value" gives "1".
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }
}
