<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="welcome.aspx.cs" Inherits="Microsoft.root.welcome" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>欢迎</title></head>
<body>
<form id="form1" runat="server">
<h3>欢迎使用 <%=Application["appName"]%> 后台管理</h3>
</form>
</body>
</html>
