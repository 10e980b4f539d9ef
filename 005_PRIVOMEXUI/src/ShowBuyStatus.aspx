<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="ShowBuyStatus.aspx.cs" Inherits="PRIVOMEX.UI.ShowBuyStatus" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:GridView ID="GridView_BuyList" runat="server" DataSourceID="ObjectDataSourceBuyList" DataKeyNames="Id">
        <Columns><asp:TemplateField><ItemTemplate><asp:Button ID="Select" runat="server" CommandName="Select" Text="انتخاب" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="Id" /><asp:BoundField DataField="Status" /></Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSourceBuyList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrders">
        <SelectParameters><asp:ProfileParameter Name="userName" PropertyName="UserName" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="ObjectDataSourceDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrderById">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_BuyList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_BuyDetails" runat="server" DataSourceID="ObjectDataSourceOrderDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceOrderDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.OrderLines" SelectMethod="GetOrderLines">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_BuyList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
