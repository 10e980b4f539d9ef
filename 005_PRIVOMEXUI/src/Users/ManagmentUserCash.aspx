<%@ Page Language="C#" MasterPageFile="~/UsersProfile/user.Master" AutoEventWireup="true" CodeBehind="ManagmentUserCash.aspx.cs" Inherits="PRIVOMEX.UI.Users.ManagmentUserCash" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:GridView ID="GridView_CashList" runat="server" DataSourceID="ObjectDataSourceCashList" DataKeyNames="OrderId">
        <Columns><asp:TemplateField><ItemTemplate><asp:Button ID="Select" runat="server" CommandName="Select" Text="انتخاب" /></ItemTemplate></asp:TemplateField></Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSourceCashList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Cashs" SelectMethod="GetCashes">
        <SelectParameters><asp:ProfileParameter Name="userName" PropertyName="UserName" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="ObjectDataSourceDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrderById">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_CashList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_BuyDetails" runat="server" DataSourceID="ObjectDataSourceOrderDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceOrderDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.OrderLines" SelectMethod="GetOrderLines">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_CashList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
