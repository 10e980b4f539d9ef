<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="MelvoLiaItem.aspx.cs" Inherits="PRIVOMEX.UI.MelvoLiaItem" %>
<%@ Register Src="~/ShoppingCart.ascx" TagPrefix="uc" TagName="ShoppingCart" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <uc:ShoppingCart ID="MelvoLiapingCart1" runat="server" />
    <asp:HyperLink ID="HyperLink_CheckOut" runat="server" NavigateUrl="~/CheckOut.aspx" Text="ثبت سفارش" />
</asp:Content>
