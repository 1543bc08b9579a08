<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Microsoft.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%=Application["appName"]%></title></head>
<body>
<form id="form1" runat="server">
<h1><%=Application["appName"]%></h1>
<p><a href="index.aspx"><%=Application["indexName"]%></a> | <a href="about.aspx">关于我们</a> | <a href="news/newslist.aspx">公司新闻</a> |
<a href="cloud.aspx">云服务</a> | <a href="center.aspx">服务中心</a> | <a href="product.aspx">产品中心</a> |
<a href="solution.aspx">解决方案</a> | <a href="school.aspx">培训学院</a> | <a href="recruit.aspx">人才招聘</a></p>
<h2>公司新闻</h2>
<div id="newsImg1" runat="server"><%=adpic0%></div>
<div id="newsImg2" runat="server"><%=adpic1%></div>
<div id="newsImg3" runat="server"><%=adpic2%></div>
<ul>
<asp:Repeater ID="RPT_news" runat="server"><ItemTemplate>
<li><a href="news/newsdetail.aspx?id=<%#Eval("ID")%>" title="<%#Eval("Title2")%>"><%#Eval("Title")%></a>
<span><%#Eval("Tips")%></span> <span><%#Eval("time")%></span></li>
</ItemTemplate></asp:Repeater>
</ul>
</form>
</body>
</html>
