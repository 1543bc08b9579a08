/*
 * Checks of the public pages: the home page's latest company news, the about page, the paged news
 * list and the news detail page. Each is checked against rows the test adds through site.AddNews
 * and site.Sql.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class PublicTests(Site site)
{
    [Fact]
    public void HomeShowsThreeLatestCompanyNewsWithSubTypes()
    {
        // Category 00004 gets fid 00001, so its news counts with 00001's on the home page.
        site.Sql("insert into TB_Type(id,fid) values('00004','00001')");
        site.AddNews("home-oldest", "00001", "2099-01-01");
        site.AddNews("home-old", "00001", "2099-01-02");
        site.AddNews("home-long-" + new string('x', 60), "00001", "2099-01-03", tips: "home tips");
        site.AddNews("home-picture", "00001", "2099-01-04", path: "../Image/home.jpg");
        site.AddNews("home-sub-type", "00004", "2099-01-05");
        site.AddNews("home-latest-information", "00002", "2099-01-06");
        string page = new Browser().Get("index.aspx");
        // Only the three newest of 00001 and its sub-types show, newest first. home-long- plus 60
        // x's is 70 characters and is shown as its first 50 followed by ...
        int sub = page.IndexOf(">home-sub-type<"), picture = page.IndexOf(">home-picture<"), cut = page.IndexOf(">home-long-" + new string('x', 40) + "...<");
        Assert.True(sub > 0 && sub < picture && picture < cut, page);
        Assert.Contains("home tips", page);
        // The fourth newest, home-old, drops out, and news of 00002 never shows here.
        Assert.DoesNotContain("home-old<", page);
        Assert.DoesNotContain("home-latest-information", page);
        // Only home-picture shows its own path; the other two get Image/index_L/L3.jpg.
        Assert.Equal(new[] { "Image/index_L/L3.jpg", "../Image/home.jpg", "Image/index_L/L3.jpg" },
            Regex.Matches(page, "<img src=\"([^\"]+)\" width=\"70\"").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void AboutShowsOnlyItsOwnArticles()
    {
        long about = site.AddNews("about-us", "00003", "2020-01-01", "about text");
        long news = site.AddNews("about-not-this", "00001", "2020-01-01", "company news");
        Browser browser = new Browser();
        Assert.Contains("about text", browser.Get("about.aspx?id=" + about));
        Assert.DoesNotContain("company news", browser.Get("about.aspx?id=" + news));
    }

    [Fact]
    public void NewsListPagesToOlderNews()
    {
        // Eleven items on consecutive days. The first page shows list-11, and the oldest, list-01,
        // appears only on page 2, which is reached by posting Page$2 to the grid inside listmore.
        for (int i = 1; i <= 11; i++) site.AddNews("list-" + i.ToString("00"), "00001", "2098-01-" + i.ToString("00"));
        Browser browser = new Browser();
        string first = browser.Get("news/newslist.aspx");
        Assert.Contains("\" >list-11<", first);
        Assert.DoesNotContain("\" >list-01<", first);
        Assert.Matches("href=\"http://127.0.0.1:8080/news/newsdetail.aspx\\?id=\\d+\"", first);
        string second = browser.Post("news/newslist.aspx", first, new Dictionary<string, string> { ["__EVENTTARGET"] = "listmore$GridView1", ["__EVENTARGUMENT"] = "Page$2" });
        Assert.Contains("\" >list-01<", second);
        Assert.DoesNotContain("\" >list-11<", second);
    }

    [Fact]
    public void NewsDetailShowsArticleFirstPictureAndLatest()
    {
        long id = site.AddNews("detail-title", "00001", "2020-02-02", "<p>detail text</p>");
        // no-dot and a.doc are passed over, b.v2.jpeg must be shown, and c.gif after it must not.
        site.Sql("insert into New_Images(pid,imgPath) values(@p0,'no-dot'),(@p0,'a.doc'),(@p0,'b.v2.jpeg'),(@p0,'c.gif')", id);
        string page = new Browser().Get("news/newsdetail.aspx?id=" + id);
        Assert.Contains("<p>detail text</p>", page);
        Assert.Contains("<img src=/uploadFile/b.v2.jpeg", page);
        Assert.DoesNotContain("c.gif", page);
        // The page must hold exactly five links to news details in its latest list.
        Assert.Equal(5, Regex.Matches(page, "<li><a href=\"newsdetail.aspx\\?id=").Count);
    }
}
