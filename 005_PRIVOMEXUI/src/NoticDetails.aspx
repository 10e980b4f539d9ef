<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="NoticDetails.aspx.cs" Inherits="PRIVOMEX.UI.NoticDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <h2><asp:Literal ID="ltr_Title" runat="server" /></h2>
    <p><asp:Literal ID="Ltr_Date" runat="server" /></p>
    <div><asp:Literal ID="ltr_Content" runat="server" /></div>
</asp:Content>
