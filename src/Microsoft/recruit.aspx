<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="recruit.aspx.cs" Inherits="Microsoft.recruit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>人才招聘</title></head>
<body>
<form id="form1" runat="server">
<h1>人才招聘</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
