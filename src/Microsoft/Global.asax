<%@ Application Codebehind="Global.asax.cs" Inherits="Microsoft.Global" Language="C#" %>
