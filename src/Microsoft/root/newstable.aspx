<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="newstable.aspx.cs" Inherits="Microsoft.root.newstable" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻列表</title></head>
<body>
<form id="form2" runat="server">
<h3>新闻列表</h3>
<p><asp:TextBox ID="txtSearch" runat="server" Text="请输入关键字" onfocus="if(this.value=='请输入关键字')this.value=''" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSearch" ErrorMessage="请输入关键字" />
<asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
<asp:Button ID="reMain" runat="server" Text="显示全部" OnClick="reMain_Click" CausesValidation="false" />
<asp:Label ID="Labelb" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
    OnRowDeleting="GridView1_RowDeleting" OnRowEditing="GridView1_RowEditing" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ID" HeaderText="编号" />
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="Type" HeaderText="类别" />
<asp:BoundField DataField="Time" HeaderText="时间" />
<asp:CommandField ShowEditButton="true" EditText="编辑" ShowDeleteButton="true" DeleteText="删除" CausesValidation="false" />
</Columns>
</asp:GridView>
<asp:CheckBox ID="CheckBox2" runat="server" Text="全选" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="btnAllDelete" runat="server" Text="删除所选" OnClick="btnAllDelete_Click" CausesValidation="false" />
<asp:Button ID="btnQX" runat="server" Text="取消选择" OnClick="btnQX_Click" CausesValidation="false" />
</form>
</body>
</html>
