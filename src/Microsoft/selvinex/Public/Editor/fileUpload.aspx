<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fileUpload.aspx.cs" Inherits="website.Public.Editor.fileUpload" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>插入图片或媒体</title>
<script>
function myCheck(type) {
    var empty = document.getElementById('Radio1').checked ? document.getElementById('imgFile').value == '' : document.getElementById('TB_Intel').value == '';
    if (empty) alert('请选择要上传的文件或输入地址');
    return !empty;
}
function OK(url, type, width, height, filetype) {
    var size = (width ? ' width="' + width + '"' : '') + (height ? ' height="' + height + '"' : '');
    var html = type == 'img'
        ? '<img src="' + url + '"' + size + ' align="' + document.getElementById('d_align').value + '" vspace="' + document.getElementById('d_vspace').value
          + '" hspace="' + document.getElementById('d_hspace').value + '" style="filter:' + document.getElementById('d_filter').value + '" />'
        : '<embed src="' + url + '"' + size + ' />';
    opener.edInsert(html);
    window.close();
}
</script>
</head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<p><input type="radio" id="Radio1" name="source" runat="server" checked="true" /> 上传：<input type="file" name="imgFile" id="imgFile" /></p>
<p><input type="radio" id="Radio2" name="source" runat="server" /> 地址：<input type="text" id="TB_Intel" runat="server" /></p>
<p>宽：<asp:TextBox ID="TB_width" runat="server" Width="50" /> 高：<asp:TextBox ID="TB_height" runat="server" Width="50" /></p>
<p>效果：<select id="d_filter" runat="server"><option value="none">无</option><option value="grayscale(100%)">灰度</option><option value="opacity(50%)">半透明</option></select>
对齐：<select id="d_align" runat="server"><option value="">默认</option><option value="left">左</option><option value="right">右</option></select></p>
<p>垂直间距：<input type="text" id="d_vspace" runat="server" value="0" size="3" /> 水平间距：<input type="text" id="d_hspace" runat="server" value="0" size="3" /></p>
<asp:Button ID="BTN_OK" runat="server" Text="确定" OnClick="BTN_OK_Click" />
</form>
</body>
</html>
