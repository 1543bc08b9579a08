<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adduser.aspx.cs" Inherits="Microsoft.root.adduser" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加管理员</title></head>
<body>
<form id="form1" runat="server">
<h3>添加管理员</h3>
<p>用户名：<asp:TextBox ID="txtName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入用户名" /></p>
<p>密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPass" ErrorMessage="请输入密码" /></p>
<p>确认密码：<asp:TextBox ID="txtRPass" runat="server" TextMode="Password" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtRPass" ControlToCompare="txtPass" ErrorMessage="两次输入的密码不一致" /></p>
<p>权限：<asp:DropDownList ID="PList" runat="server"><asp:ListItem>管理员</asp:ListItem><asp:ListItem>超级管理员</asp:ListItem></asp:DropDownList></p>
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
</form>
</body>
</html>
