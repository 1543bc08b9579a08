<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="admintable.aspx.cs" Inherits="Microsoft.root.admintable" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员列表</title></head>
<body>
<form id="form1" runat="server">
<h3>管理员列表</h3>
<asp:Label ID="Labeladd" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
    OnRowDeleting="GridView1_RowDeleting" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="Name" HeaderText="用户名" />
<asp:BoundField DataField="Permission" HeaderText="权限" />
<asp:BoundField DataField="LastTime" HeaderText="上次登录" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="btnAllDelete" runat="server" Text="删除所选" OnClick="btnAllDelete_Click" />
<asp:Button ID="btnQX" runat="server" Text="取消选择" OnClick="btnQX_Click" />
<asp:Button ID="ShowAll" runat="server" Text="显示所有用户" OnClick="ShowAll_Click" />
</form>
</body>
</html>
