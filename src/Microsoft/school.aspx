<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="school.aspx.cs" Inherits="Microsoft.school" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>培训学院</title></head>
<body>
<form id="form1" runat="server">
<h1>培训学院</h1>
<a href="index.aspx"><%=Application["indexName"]%></a>
</form>
</body>
</html>
