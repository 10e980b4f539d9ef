<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="BrowseCategories.aspx.cs" Inherits="PRIVOMEX.UI.BrowseCategories" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:GridView ID="GridView_Categories" runat="server" DataSourceID="ObjectDataSource_Categories" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Image runat="server" ImageUrl='<%# "~/Handler/CategoryHandler.ashx?catId=" + Eval("Id") %>' />
                    <asp:HyperLink runat="server" NavigateUrl='<%# "~/BrowseProducts.aspx?cid=" + Eval("Id") %>' Text='<%# Eval("CategoryName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource_Categories" runat="server" TypeName="PRIVOMEX.BLL.Shops.ProductCategories" SelectMethod="GetCategories" />
</asp:Content>
