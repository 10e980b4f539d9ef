<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="PRIVOMEX.UI.Login" ValidateRequest="false" %>
<%@ Register Assembly="SafaLogin" Namespace="Dravalin.Compnent.Authenticate" TagPrefix="safa" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <safa:SafaLogin ID="sl1" runat="server" DestinationPageUrl="~/Redirect.aspx" />
</asp:Content>
