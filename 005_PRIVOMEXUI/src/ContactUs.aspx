<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="ContactUs.aspx.cs" Inherits="PRIVOMEX.UI.ContactUs" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <p>پست الکترونيکی: info@shop.example</p>
</asp:Content>
