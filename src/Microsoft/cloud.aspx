<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cloud.aspx.cs" Inherits="Microsoft.cloud" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>云服务</title></head>
<body>
<form id="form1" runat="server">
<h1>云服务</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
