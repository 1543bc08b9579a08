<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main_left.aspx.cs" Inherits="Microsoft.root.main_left" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单</title></head>
<body>
<p>用户：<asp:Label ID="yh" runat="server" /><br />
权限：<asp:Label ID="power" runat="server" Text="管理员" /><br />
登录时间：<asp:Label ID="sj" runat="server" /><br />
上次登录：<asp:Label ID="lsj" runat="server" /></p>
<asp:Panel ID="Panel1" runat="server">
<h4>用户管理</h4>
<a href="admintable.aspx" target="main">管理员列表</a><br />
<a href="adduser.aspx" target="main">添加管理员</a>
</asp:Panel>
<h4>新闻管理</h4>
<a href="manager.aspx" target="main">添加新闻</a><br />
<a href="newstable.aspx" target="main">新闻列表</a><br />
<a href="login.aspx" target="_top">退出</a>
</body>
</html>
