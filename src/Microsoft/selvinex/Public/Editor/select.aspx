<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="select.aspx.cs" Inherits="website.Public.Editor.select" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
