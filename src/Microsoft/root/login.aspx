<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="Microsoft.root.login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
<form id="form2" runat="server">
<h1><%=Application["appName"]%> 后台登录</h1>
<p>用户名：<asp:TextBox ID="txtUserName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名" /></p>
<p>密　码：<asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassWord" ErrorMessage="请输入密码" /></p>
<asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
</form>
</body>
</html>
