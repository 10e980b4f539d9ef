<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.PageDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
</asp:Content>
