<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="Microsoft.root.main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<frameset rows="60,*,30">
  <frame name="top" src="main_top.aspx" />
  <frameset cols="200,*">
    <frame name="left" src="main_left.aspx" />
    <frame name="main" src="welcome.aspx" />
  </frameset>
  <frame name="copyright" src="main_copyright.aspx" />
</frameset>
</html>
