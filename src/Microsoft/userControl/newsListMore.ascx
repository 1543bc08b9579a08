<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="newsListMore.ascx.cs" Inherits="Microsoft.userControl.newsListMore" %>
<input type="hidden" id="HID_SQL" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" ShowHeader="false" GridLines="None" PageSize="10" OnRowDataBound="GridView1_RowDataBound">
<Columns>
<asp:BoundField DataField="id" />
<asp:BoundField DataField="Title2" />
<asp:BoundField DataField="Title" />
<asp:BoundField DataField="time" />
</Columns>
</asp:GridView>
