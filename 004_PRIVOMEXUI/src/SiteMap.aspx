<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOMEX.UI.SiteMap" %>
