<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editpage.aspx.cs" Inherits="Microsoft.root.editpage" ValidateRequest="false" %>
<%@ Register Assembly="UEditorControl" Namespace="UEditorControl" TagPrefix="ed" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改新闻</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>修改新闻</h3>
<p>标题：<asp:TextBox ID="txtEditTitle" runat="server" Width="400" /></p>
<p>时间：<asp:TextBox ID="txtEditTime" runat="server" /></p>
<p>类别：<asp:DropDownList ID="EditTypeList" runat="server">
<asp:ListItem Value="00001">公司新闻</asp:ListItem><asp:ListItem Value="00002">最新信息</asp:ListItem><asp:ListItem Value="00003">关于我们</asp:ListItem>
</asp:DropDownList></p>
<p>图片：<asp:TextBox ID="txtPath" runat="server" ReadOnly="true" /> <asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p>摘要：<asp:TextBox ID="txtEditZY" runat="server" TextMode="MultiLine" Width="400" /></p>
<ed:UEditor ID="UEditor1" runat="server" />
<p><asp:Button ID="ButtonXG" runat="server" Text="修改" OnClick="ButtonXG_Click" /></p>
</form>
</body>
</html>
