<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="PRIVOMEX.UI.Default" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="Literal_Board" runat="server" />
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:Literal ID="ltrlinks" runat="server" />
    <asp:Literal ID="ltrviewCounts" runat="server" />
</asp:Content>
