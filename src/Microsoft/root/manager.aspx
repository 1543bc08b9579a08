<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="manager.aspx.cs" Inherits="Microsoft.root.manager" ValidateRequest="false" %>
<%@ Register Assembly="UEditorControl" Namespace="UEditorControl" TagPrefix="ed" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加新闻</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>添加新闻</h3>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" Width="400" /></p>
<p>时间：<asp:TextBox ID="txtTime" runat="server" /></p>
<p>类别：<asp:DropDownList ID="TypeList" runat="server">
<asp:ListItem Value="00001">公司新闻</asp:ListItem><asp:ListItem Value="00002">最新信息</asp:ListItem><asp:ListItem Value="00003">关于我们</asp:ListItem>
</asp:DropDownList></p>
<p>图片：<asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p>摘要：<asp:TextBox ID="txtZY" runat="server" TextMode="MultiLine" Width="400" /></p>
<ed:UEditor ID="UEditor1" runat="server" />
<p><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></p>
<div id="divHtml" runat="server"></div>
</form>
</body>
</html>
