using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class AdminTests
{
    [Fact]
    public void SectionPagesOpen()
    {
        Browser browser = new Browser();
        foreach (string page in new[] { "cloud", "center", "product", "solution", "school", "recruit" })
        {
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
        string page = browser.Post("root/login.aspx", browser.Get("root/login.aspx"), new Dictionary<string, string> { ["txtUserName"] = "admin", ["txtPassWord"] = "wrong", ["btnLogin"] = "登录" });
        Assert.Contains("用户名或密码错误", page);
    }
}
