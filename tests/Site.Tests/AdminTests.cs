/*
 * End-to-end checks of the admin pages. Each test drives the site through Browser objects, reading
 * pages as HTML text and posting forms back along with the page fetched before. Outcomes are
 * checked both in the returned HTML and in the database through site.Sql. Grid row commands are
 * found by locating a row's text in the page and taking the next Delete$n or Edit$n argument after
 * it. That argument is then posted as an __EVENTTARGET/__EVENTARGUMENT postback.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class AdminTests(Site site)
{
    [Fact]
    public void SectionPagesOpen()
    {
        Browser browser = new Browser();
        foreach (string page in new[] { "cloud", "center", "product", "solution", "school", "recruit" })
        {
            // Each section page must carry a link back to index.aspx, and none of them needs a
            // sign-in.
            Assert.Contains("href=\"index.aspx\"", browser.Get(page + ".aspx"));
        }
    }

    [Fact]
    public void LoginReachesShellAndLeftMenuRecordsLastTime()
    {
        Browser browser = new Browser();
        string first = browser.LogIn();
        Assert.Contains("超级管理员", first);
        Assert.Contains("admintable.aspx", first);
        Assert.Contains("main_left.aspx", browser.Get("root/main.aspx"));
        // The sign-in time shown in span sj on the first login must reappear as the last time,
        // span lsj, on the next login. The 1.1 second sleep puts the second login into a later
        // second, so showing the current time instead of the stored one would fail.
        string loginTime = Regex.Match(first, "id=\"sj\">([^<]+)<").Groups[1].Value;
        Assert.NotEqual("", loginTime);
        Thread.Sleep(1100);
        string second = new Browser().LogIn();
        Assert.Contains("<span id=\"yh\">admin</span>", second);
        Assert.Contains("<span id=\"lsj\">" + loginTime + "</span>", second);
    }

    [Fact]
    public void LoginWithWrongPasswordIsRefused()
    {
        Browser browser = new Browser();
        // A wrong password must be answered with the 用户名或密码错误 message.
        string page = browser.Post("root/login.aspx", browser.Get("root/login.aspx"), new Dictionary<string, string> { ["txtUserName"] = "admin", ["txtPassWord"] = "wrong", ["btnLogin"] = "登录" });
        Assert.Contains("用户名或密码错误", page);
    }

    [Fact]
    public void VisitorWithoutSignInIsSentToLoginAndChangesNothing()
    {
        // The pages are fetched by a signed-in browser, then posted by a fresh one that never
        // signed in; each post must be refused with the 登陆超时 message or change nothing.
        long news = site.AddNews("guard-news", "00002", "2100-04-01");
        site.Sql("insert into TC_User(Name,Pass,Permission) values('guard-user','p','管理员')");
        Browser admin = new Browser();
        admin.LogIn();
        string newsTable = admin.Get("root/newstable.aspx"), userTable = admin.Get("root/admintable.aspx");
        Browser visitor = new Browser();
        Assert.Contains("登陆超时", visitor.Post("root/newstable.aspx", newsTable, PostBack("GridView1", RowCommand(newsTable, "guard-news", "Delete"))));
        visitor.Post("root/admintable.aspx", userTable, PostBack("GridView1", RowCommand(userTable, "guard-user", "Delete")));
        visitor.Post("root/manager.aspx", admin.Get("root/manager.aspx"), new Dictionary<string, string> { ["txtTitle"] = "guard-added", ["txtTime"] = "2100-04-02", ["TypeList"] = "00002", ["Button1"] = "添加" });
        visitor.Post("root/adduser.aspx", admin.Get("root/adduser.aspx"), new Dictionary<string, string> { ["txtName"] = "guard-added", ["txtPass"] = "p", ["txtRPass"] = "p", ["PList"] = "管理员", ["btnAdd"] = "添加" });
        // One query joins four facts with '|': the news title and the user are still there, and no
        // guard-added news or user was made.
        Assert.Equal("guard-news|guard-user|0|0", site.Sql("select (select Title from New where ID=@p0)||'|'||(select Name from TC_User where Name='guard-user')||'|'||(select count(*) from New where Title='guard-added')||'|'||(select count(*) from TC_User where Name='guard-added')", news));
        // Visiting the login page alone does not sign the visitor in, so main_left.aspx still
        // times out.
        visitor.Get("root/login.aspx");
        Assert.Contains("登陆超时", visitor.Get("root/main_left.aspx"));
    }

    [Fact]
    public void AddAdminThenSameNameIsRefused()
    {
        Browser browser = new Browser();
        browser.LogIn();
        Dictionary<string, string> fields = new Dictionary<string, string> { ["txtName"] = "added-admin", ["txtPass"] = "p", ["txtRPass"] = "p", ["PList"] = "管理员", ["btnAdd"] = "添加" };
        string list = browser.Post("root/adduser.aspx", browser.Get("root/adduser.aspx"), fields);
        Assert.Contains(">added-admin<", list);
        // Posting the same name again must give 用户已存在, and the count confirms that only one row
        // was stored.
        Assert.Contains("用户已存在", browser.Post("root/adduser.aspx", browser.Get("root/adduser.aspx"), fields));
        Assert.Equal(1L, site.Sql("select count(*) from TC_User where Name='added-admin'"));
    }

    [Fact]
    public void AdminTableShowsAllDeletesOneAndSelected()
    {
        site.Sql("insert into TC_User(Name,Pass,Permission) values('table-a','p','管理员'),('table-b','p','管理员'),('table-c','p','管理员')");
        Browser browser = new Browser();
        browser.LogIn();
        string page = browser.Get("root/admintable.aspx");
        Assert.Contains(">table-a<", page);
        // At first the table leaves out the admin account; the ShowAll button adds it or hides it
        // again, depending on the caption posted.
        Assert.DoesNotContain(">admin<", page);
        page = browser.Post("root/admintable.aspx", page, new Dictionary<string, string> { ["ShowAll"] = "显示所有用户" });
        Assert.Contains(">admin<", page);
        page = browser.Post("root/admintable.aspx", page, PostBack("GridView1", RowCommand(page, "table-a", "Delete")));
        Assert.DoesNotContain(">table-a<", page);
        Assert.Contains(">admin<", page);
        page = browser.Post("root/admintable.aspx", page, new Dictionary<string, string> { ["ShowAll"] = "不显示所有用户" });
        Assert.DoesNotContain(">admin<", page);
        // Posting CheckBox2 as the event target with the value on raises its postback before 删除所选
        // deletes what is selected. Afterwards no 管理员 rows remain, while admin itself stays.
        page = browser.Post("root/admintable.aspx", page, new Dictionary<string, string> { ["__EVENTTARGET"] = "CheckBox2", ["CheckBox2"] = "on" });
        browser.Post("root/admintable.aspx", page, new Dictionary<string, string> { ["btnAllDelete"] = "删除所选" });
        Assert.Equal(0L, site.Sql("select count(*) from TC_User where Permission='管理员'"));
        Assert.Equal(1L, site.Sql("select count(*) from TC_User where Name='admin'"));
    }

    [Fact]
    public void AddNewsWithPictureAndRefuseOtherFiles()
    {
        Browser browser = new Browser();
        browser.LogIn();
        // Over 5000 characters of HTML, which must be stored exactly as posted in News.
        string news = "<p>rich <b>text</b>" + new string('长', 5000) + "</p>";
        Dictionary<string, string> fields = new Dictionary<string, string> { ["txtTitle"] = "added-news", ["txtTime"] = "2100-01-01", ["TypeList"] = "00002", ["txtZY"] = "tips", ["UEditor1"] = news, ["Button1"] = "添加" };
        string table = browser.Post("root/manager.aspx", browser.Get("root/manager.aspx"), fields, "FileUpload1", "added.jpg", new byte[] { 1, 2, 3 });
        Assert.Contains("添加成功", table);
        Assert.Contains(">added-news<", table);
        // The picture keeps its own file name under src/Microsoft/Image and is stored as
        // ../Image/added.jpg; the file is deleted after the check.
        string picture = Path.Combine(Site.Repo, "src/Microsoft/Image/added.jpg");
        Assert.True(File.Exists(picture));
        File.Delete(picture);
        Assert.Equal(news + "|../Image/added.jpg", site.Sql("select News||'|'||Path from New where Title='added-news'"));
        fields["txtTitle"] = "added-no-picture";
        // A .txt upload is refused with the format message, yet the news is still added with Path
        // nopic.
        table = browser.Post("root/manager.aspx", browser.Get("root/manager.aspx"), fields, "FileUpload1", "added.txt", new byte[] { 1 });
        Assert.Contains("图片格式只能为jpg png gif bmp", table);
        Assert.Equal("nopic", site.Sql("select Path from New where Title='added-no-picture'"));
    }

    [Fact]
    public void NewsTableSearchesAndDeletes()
    {
        site.AddNews("table-keep", "00002", "2100-02-01", "a needle in the text");
        long gone = site.AddNews("table-gone", "00002", "2100-02-02");
        Browser browser = new Browser();
        browser.LogIn();
        string page = browser.Get("root/newstable.aspx");
        // table-keep has needle only in its text, not its title, so the search must look in
        // article text.
        string found = browser.Post("root/newstable.aspx", page, new Dictionary<string, string> { ["txtSearch"] = "needle", ["btnSearch"] = "搜索" });
        Assert.Contains(">table-keep<", found);
        Assert.DoesNotContain(">table-gone<", found);
        // A word found nowhere gives the 查无信息 message.
        Assert.Contains("查无信息", browser.Post("root/newstable.aspx", page, new Dictionary<string, string> { ["txtSearch"] = "no-such-word", ["btnSearch"] = "搜索" }));
        Assert.DoesNotContain(">table-gone<", browser.Post("root/newstable.aspx", page, PostBack("GridView1", RowCommand(page, "table-gone", "Delete"))));
        Assert.Null(site.Sql("select ID from New where ID=@p0", gone));
    }

    [Fact]
    public void EditPageOpensFromNewsTableAndSavesEveryField()
    {
        long id = site.AddNews("edit-before", "00002", "2100-03-01", "<p>before</p>", tips: "before");
        Browser browser = new Browser();
        browser.LogIn();
        string table = browser.Get("root/newstable.aspx");
        // The Edit command answers with script that opens editpage.aspx. Fetching that page must
        // then show the chosen article, its HTML encoded inside the editor's textarea.
        Assert.Contains("window.open('editpage.aspx'", browser.Post("root/newstable.aspx", table, PostBack("GridView1", RowCommand(table, "edit-before", "Edit"))));
        string page = browser.Get("root/editpage.aspx");
        Assert.Contains("&lt;p&gt;before&lt;/p&gt;", page);
        string saved = browser.Post("root/editpage.aspx", page, new Dictionary<string, string>
        {
            ["txtEditTitle"] = "edit-after", ["txtEditTime"] = "2100-03-02", ["EditTypeList"] = "00003", ["txtEditZY"] = "after", ["UEditor1"] = "<p>after</p>", ["ButtonXG"] = "修改"
        });
        Assert.Contains("修改成功", saved);
        // Every field of the row must hold the posted value; they are joined with '|' so a single
        // comparison checks them all.
        Assert.Equal("edit-after|2100-03-02|00003|after|<p>after</p>", site.Sql("select Title||'|'||Time||'|'||Type||'|'||Tips||'|'||News from New where ID=@p0", id));
    }

    /// <summary>The argument of a grid row's command link, for the row that shows text.</summary>
    private static string RowCommand(string page, string text, string command)
    {
        // Lazy .*? with Singleline takes the first matching command after the text, across lines;
        // for a row x followed by Edit$3 and Delete$3, Delete gives Delete$3. No match gives an
        // empty string.
        return Regex.Match(page, ">" + text + "<.*?(" + command + "\\$\\d+)", RegexOptions.Singleline).Groups[1].Value;
    }

    private static Dictionary<string, string> PostBack(string target, string argument)
    {
        // The two fields that a __doPostBack call posts: the control's name and its event
        // argument.
        return new Dictionary<string, string> { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument };
    }
}
