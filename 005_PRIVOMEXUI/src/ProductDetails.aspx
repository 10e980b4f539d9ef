<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="ProductDetails.aspx.cs" Inherits="PRIVOMEX.UI.ProductDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:FormView ID="FormViewProduct" runat="server" DataSourceID="ObjectDataSourceProduct"
        OnDataBound="FormViewProduct_DataBound" OnItemCommand="FormViewProduct_ItemCommand">
        <ItemTemplate>
            <h2><%# Eval("ProductName") %></h2>
            <asp:Image runat="server" ImageUrl='<%# "~/Handler/ProductHandler.ashx?Size=L&Id=" + Eval("Id") %>' />
            <div><%# Eval("Description") %></div>
            <asp:Literal ID="ltrPrice" runat="server" Text='<%# Eval("Price") %>' />
            <asp:Literal ID="ltrDiscount" runat="server" Text='<%# Eval("Discount") %>' Visible="false" />
            <asp:Literal ID="ltrDiscountPrice" runat="server" />
            <asp:Button runat="server" CommandName="AddToCart" CommandArgument='<%# Eval("Id") %>' Text="افزودن به سبد خرید" />
        </ItemTemplate>
    </asp:FormView>
    <asp:ObjectDataSource ID="ObjectDataSourceProduct" runat="server" TypeName="PRIVOMEX.BLL.Shops.Products" SelectMethod="GetProductById">
        <SelectParameters>
            <asp:QueryStringParameter Name="productId" QueryStringField="Id" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
