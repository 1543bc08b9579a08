<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="emot.aspx.cs" Inherits="Editor.emot" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>插入表情</title></head>
<body>
<form id="Form1" runat="server">
<% for (int i = 1; i <= 4; i++) { %><img src="<%=path%><%=i%>.gif" onclick="opener.edInsert('<img src=&quot;' + this.src + '&quot; />');window.close();" />
<% } %>
</form>
</body>
</html>
