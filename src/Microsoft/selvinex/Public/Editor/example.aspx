<%@ Page Language="C#" %>
<%@ Register Src="Editor.ascx" TagPrefix="uc" TagName="Editor" %>
<%-- An example page for the editor control: it sets EditInfo on the first load and shows EditInfo after a postback. --%>
<script runat="server">
protected void Page_Load(object sender, EventArgs e)
{
    if (!IsPostBack)
    {
        Editor1.EditInfo = "<p>示例 <b>HTML</b></p>";
    }
    else
    {
        Result.Text = Server.HtmlEncode(Editor1.EditInfo);
    }
}
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑器示例</title></head>
<body>
<form id="form1" runat="server">
<uc:Editor ID="Editor1" runat="server" />
<asp:Button ID="Save" runat="server" Text="提交" />
<pre id="posted"><asp:Literal ID="Result" runat="server" /></pre>
</form>
</body>
</html>
