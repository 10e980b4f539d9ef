<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="BrowseTopProducts.aspx.cs" Inherits="PRIVOMEX.UI.BrowseTopProducts" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:GridView ID="GridView_Products" runat="server" DataSourceID="ObjectDataSource_Products" AutoGenerateColumns="false"
        OnRowDataBound="GridView_Products_RowDataBound" OnRowCommand="GridView_Products_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Image runat="server" ImageUrl='<%# "~/Handler/ProductHandler.ashx?Size=S&Id=" + Eval("Id") %>' />
                    <asp:HyperLink runat="server" NavigateUrl='<%# "~/ProductDetails.aspx?Id=" + Eval("Id") %>' Text='<%# Eval("ProductName") %>' />
                    <asp:Literal ID="ltrPrice" runat="server" Text='<%# Eval("Price") %>' />
                    <asp:Literal ID="ltrDiscount" runat="server" Text='<%# Eval("Discount") %>' Visible="false" />
                    <asp:Literal ID="ltrDiscountPrice" runat="server" />
                    <asp:Button runat="server" CommandName="AddToCart" CommandArgument='<%# Eval("Id") %>' Text="افزودن به سبد خرید" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource_Products" runat="server" TypeName="PRIVOMEX.BLL.Shops.Products" SelectMethod="GetProducts" />
</asp:Content>
