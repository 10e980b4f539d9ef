<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.NoticDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <h2><asp:Literal ID="ltr_Title" runat="server" /></h2>
    <asp:Literal ID="Ltr_Date" runat="server" />
    <asp:Literal ID="ltr_Content" runat="server" />
</asp:Content>
