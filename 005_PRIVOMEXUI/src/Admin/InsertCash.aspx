<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="InsertCash.aspx.cs" Inherits="PRIVOMEX.UI.Admin.InsertCash" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:DropDownList ID="DropDownListOrders" runat="server" DataSourceID="ObjectDataSource_Orders" DataTextField="Id" DataValueField="UserName" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_CashList" runat="server" DataSourceID="ObjectDataSourceCashList" />
    <asp:ObjectDataSource ID="ObjectDataSource_Orders" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrdersWithoutCash" />
    <asp:ObjectDataSource ID="ObjectDataSourceCashList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Cashs" SelectMethod="GetCashes" />
</asp:Content>
