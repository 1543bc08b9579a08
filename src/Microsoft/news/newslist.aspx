<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="newslist.aspx.cs" Inherits="Microsoft.news.newslist" %>
<%@ Register Src="~/userControl/newsListMore.ascx" TagPrefix="uc" TagName="newsListMore" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>公司新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../index.aspx"><%=Application["indexName"]%></a></p>
<h2>最新新闻</h2>
<ul>
<asp:Repeater ID="RPT_news" runat="server"><ItemTemplate>
<li><a href="newsdetail.aspx?id=<%#Eval("ID")%>" title="<%#Eval("Title2")%>"><%#Eval("Title")%></a> <%#Eval("time")%></li>
</ItemTemplate></asp:Repeater>
</ul>
<h2>公司新闻</h2>
<uc:newsListMore ID="listmore" runat="server" />
</form>
</body>
</html>
