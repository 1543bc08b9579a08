<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main_top.aspx.cs" Inherits="Microsoft.root.main_top" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<h2><%=Application["appName"]%> 后台管理</h2>
<asp:Literal ID="ltScript" runat="server" />
</body>
</html>
