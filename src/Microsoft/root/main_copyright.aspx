<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main_copyright.aspx.cs" Inherits="Microsoft.root.main_copyright" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>版权</title></head>
<body>Copyright &copy; <%=Application["appName"]%></body>
</html>
