<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="center.aspx.cs" Inherits="Microsoft.center" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>服务中心</title></head>
<body>
<form id="form1" runat="server">
<h1>服务中心</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
