<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="about.aspx.cs" Inherits="Microsoft.about" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>关于我们</title></head>
<body>
<form id="form1" runat="server">
<p><a href="index.aspx"><%=Application["indexName"]%></a></p>
<div id="NewsContent" runat="server"></div>
</form>
</body>
</html>
