/*
 * Checks of the editor's pages under selvinex/Public/Editor. Picture and file uploads must be
 * saved under src/Microsoft/uploadFile with a new 36-character name of hex digits and hyphens that
 * keeps the extension. They are answered with an OK(...) script call that holds the address. The
 * example page must show its sample HTML and decode what is posted back, and the emoticon and
 * select pages must open. Each uploaded file is deleted after its check.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class EditorTests
{
    private const string Editor = "selvinex/Public/Editor/";
    private static readonly string Uploads = Path.Combine(Site.Repo, "src/Microsoft/uploadFile/");

    [Fact]
    public void FileUploadSavesPictureUnderNewNameOrTakesAddress()
    {
        Browser browser = new Browser();
        string page = browser.Get(Editor + "fileUpload.aspx?type=img");
        Dictionary<string, string> fields = new Dictionary<string, string> { ["TB_width"] = "100", ["TB_height"] = "50", ["BTN_OK"] = "确定" };
        string answer = browser.Post(Editor + "fileUpload.aspx?type=img", page, fields, "imgFile", "picture.png", new byte[] { 1, 2 });
        Match ok = Regex.Match(answer, "OK\\('http://127.0.0.1:8080/uploadFile/([0-9a-f-]{36}\\.png)','img','100','50','png'\\)");
        Assert.True(ok.Success, answer);
        Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Uploads + ok.Groups[1].Value));
        File.Delete(Uploads + ok.Groups[1].Value);
        fields["source"] = "Radio2";
        fields["TB_Intel"] = "/Image/it's.jpg";
        Assert.Contains("OK('/Image/it\\u0027s.jpg','img','100','50')", browser.Post(Editor + "fileUpload.aspx?type=img", page, fields));
    }

    [Fact]
    public void UploadFileSavesAttachmentAndHandsBackLinkWithTitle()
    {
        Browser browser = new Browser();
        string answer = browser.Post(Editor + "uploadFile.aspx", browser.Get(Editor + "uploadFile.aspx"),
            new Dictionary<string, string> { ["TB_title"] = "Tom's 附件", ["BTN_Insert"] = "插入" }, "file1", "report.doc", new byte[] { 3 });
        Match ok = Regex.Match(answer, "OK\\('http://127.0.0.1:8080/uploadFile/([0-9a-f-]{36}\\.doc)','Tom\\\\u0027s 附件'\\)");
        Assert.True(ok.Success, answer);
        Assert.True(File.Exists(Uploads + ok.Groups[1].Value));
        File.Delete(Uploads + ok.Groups[1].Value);
        // Fetching the uploaded .aspx must return its source text rather than 42, so it is served
        // as a file and not run as a page.
        string source = "<%@ Page Language=\"C#\" %><%= 6 * 7 %>";
        answer = browser.Post(Editor + "uploadFile.aspx", browser.Get(Editor + "uploadFile.aspx"),
            new Dictionary<string, string> { ["TB_title"] = "page", ["BTN_Insert"] = "插入" }, "file1", "page.aspx", System.Text.Encoding.UTF8.GetBytes(source));
        string url = Regex.Match(answer, "OK\\('([^']+)'").Groups[1].Value;
        Assert.Equal(source, browser.Get(url));
        File.Delete(Uploads + Path.GetFileName(url));
    }

    [Fact]
    public void EditorShowsEditInfoAndDecodesWhatIsPosted()
    {
        Browser browser = new Browser();
        string page = browser.Get(Editor + "example.aspx");
        // The sample HTML sits in an attribute value with < encoded, and the page also calls
        // myLoad().
        Assert.Contains("value=\"&lt;p>示例 &lt;b>HTML&lt;/b>&lt;/p>\"", page);
        Assert.Contains("<script>myLoad();</script>", page);
        // The hidden field holds HTML encoded one level further; the page must decode one level,
        // so &amp;amp; comes out as &amp;.
        string posted = browser.Post(Editor + "example.aspx", page, new Dictionary<string, string> { ["Editor1$Hidden1"] = "&lt;p&gt;a &amp;amp; b&lt;/p&gt;", ["Save"] = "提交" });
        Assert.Contains("<pre id=\"posted\">" + WebUtility.HtmlEncode("<p>a &amp; b</p>") + "</pre>", posted);
    }

    [Fact]
    public void EmoticonsAndSelectOpen()
    {
        Browser browser = new Browser();
        browser.Get(Editor + "select.aspx");
        // Face addresses are absolute; each one found is then fetched.
        MatchCollection faces = Regex.Matches(browser.Get(Editor + "emot.aspx"), "<img src=\"(http://127.0.0.1:8080/" + Editor + "face/\\d+.gif)\"");
        Assert.NotEmpty(faces);
        foreach (Match face in faces) browser.Get(face.Groups[1].Value);
    }
}
