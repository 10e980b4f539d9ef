<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.Login" %>
<%@ Register TagPrefix="safa" Namespace="Dravalin.Compnent.Authenticate" Assembly="SafaLogin" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <safa:SafaLogin ID="sl1" runat="server" />
</asp:Content>
