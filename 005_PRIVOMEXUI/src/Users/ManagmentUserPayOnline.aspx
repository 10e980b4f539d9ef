<%@ Page Language="C#" MasterPageFile="~/UsersProfile/user.Master" AutoEventWireup="true" CodeBehind="ManagmentUserPayOnline.aspx.cs" Inherits="PRIVOMEX.UI.Users.ManagmentUserPayOnline" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:GridView ID="GridView_OnlineList" runat="server" DataSourceID="ObjectDataSourceOnlineList" DataKeyNames="OrderId">
        <Columns><asp:TemplateField><ItemTemplate><asp:Button ID="Select" runat="server" CommandName="Select" Text="انتخاب" /></ItemTemplate></asp:TemplateField></Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSourceOnlineList" runat="server" TypeName="PRIVOMEX.BLL.Shops.PayOnlines" SelectMethod="GetPayOnlines">
        <SelectParameters><asp:ProfileParameter Name="userName" PropertyName="UserName" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="ObjectDataSourceDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrderById">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_OnlineList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_BuyDetails" runat="server" DataSourceID="ObjectDataSourceOrderDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceOrderDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.OrderLines" SelectMethod="GetOrderLines">
        <SelectParameters><asp:ControlParameter Name="orderId" ControlID="GridView_OnlineList" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
