<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="solution.aspx.cs" Inherits="Microsoft.solution" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>解决方案</title></head>
<body>
<form id="form1" runat="server">
<h1>解决方案</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
