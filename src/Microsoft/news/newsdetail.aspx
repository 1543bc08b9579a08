<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="newsdetail.aspx.cs" Inherits="Microsoft.news.newsdetail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../index.aspx"><%=Application["indexName"]%></a> | <a href="newslist.aspx">公司新闻</a></p>
<div id="NewsContent" runat="server"></div>
<h2>最新新闻</h2>
<ul>
<asp:Repeater ID="RPT_news" runat="server"><ItemTemplate>
<li><a href="newsdetail.aspx?id=<%#Eval("ID")%>" title="<%#Eval("Title2")%>"><%#Eval("Title")%></a> <%#Eval("time")%></li>
</ItemTemplate></asp:Repeater>
</ul>
</form>
</body>
</html>
