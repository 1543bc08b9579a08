<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Editor.ascx.cs" Inherits="website.Public.Editor.Editor" %>
<div>
<a href="javascript:edOpen('fileUpload.aspx?type=img')">插入图片</a>
<a href="javascript:edOpen('fileUpload.aspx?type=media')">插入媒体</a>
<a href="javascript:edOpen('uploadFile.aspx')">插入附件</a>
<a href="javascript:edOpen('emot.aspx')">插入表情</a>
</div>
<div id="<%=myID%>_area" contenteditable="true" style="border:1px solid #999;min-height:200px" oninput="edSave()"></div>
<textarea id="tEditor" runat="server" style="display:none"></textarea>
<input type="hidden" id="Hidden1" runat="server" />
<script>
function edOpen(page) { window.open('<%=path%>' + page, '', 'width=500,height=400'); }
function edArea() { return document.getElementById('<%=myID%>_area'); }
// Hidden1 holds the HTML encoded as EditInfo decodes it, so the browser posts no markup
function edSave() { document.getElementById('<%=Hidden1.ClientID%>').value = edArea().innerHTML.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;'); }
function myLoad() { edArea().innerHTML = document.getElementById('<%=Hidden1.ClientID%>').value; edSave(); }
// the dialogs insert their HTML through opener.edInsert
function edInsert(html) { edArea().innerHTML += html; edSave(); }
</script>
