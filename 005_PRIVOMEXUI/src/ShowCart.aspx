<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="ShowCart.aspx.cs" Inherits="PRIVOMEX.UI.ShowCart" %>
<%@ Register Src="~/ShoppingCart.ascx" TagPrefix="uc" TagName="ShoppingCart" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <uc:ShoppingCart ID="ShoppingCart1" runat="server" />
    <asp:HyperLink ID="HyperLink_CheckOut" runat="server" NavigateUrl="~/CheckOut.aspx" Text="ثبت سفارش" />
</asp:Content>
