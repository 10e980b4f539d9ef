<%@ Application Codebehind="Global.asax.cs" Inherits="PRIVOMEX.UI.Global" Language="C#" %>
