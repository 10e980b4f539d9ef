<%@ Application Language="C#" Inherits="PRIVOMEX.UI.Global" %>
