<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="product.aspx.cs" Inherits="Microsoft.product" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品中心</title></head>
<body>
<form id="form1" runat="server">
<h1>产品中心</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
