<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uploadFile.aspx.cs" Inherits="website.Public.Editor.uploadFile" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>插入附件</title>
<script>
// ids, names and rules are lists ending in "|"; rule 0: must not be empty
function checkInfo(ids, names, rules) {
    ids = ids.split('|'); names = names.split('|'); rules = rules.split('|');
    for (var i = 0; i < ids.length; i++) {
        if (ids[i] != '' && rules[i] == '0' && document.getElementById(ids[i]).value == '') {
            alert(names[i] + '不能为空');
            return false;
        }
    }
    return true;
}
function OK(url, title) {
    opener.edInsert('<a href="' + url + '" target="_blank">' + title + '</a>');
    window.close();
}
</script>
</head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<p>文件：<input type="file" name="file1" id="File1" /></p>
<p>标题：<asp:TextBox ID="TB_title" runat="server" /></p>
<input type="hidden" id="HID_File" runat="server" />
<asp:Button ID="BTN_Insert" runat="server" Text="插入" OnClick="BTN_Insert_Click" />
</form>
</body>
</html>
