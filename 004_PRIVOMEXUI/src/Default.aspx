<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.Default" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:Literal ID="Literal_Board" runat="server" />
    <asp:Literal ID="ltrviewCounts" runat="server" />
    <asp:Literal ID="ltrlinks" runat="server" />
</asp:Content>
