<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="ManagmentSwift.aspx.cs" Inherits="PRIVOMEX.UI.Admin.ManagmentSwift" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_SwiftList" runat="server" DataSourceID="ObjectDataSourceSwiftList" DataKeyNames="OrderId">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" Text="سفارش" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSourceSwiftList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Swifts" SelectMethod="GetSwifts" />
    <asp:DetailsView ID="DetailsView1" runat="server" DataSourceID="ObjectDataSourceDetails" EnableViewState="false" />
    <asp:ObjectDataSource ID="ObjectDataSourceDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrderById">
        <SelectParameters>
            <asp:ControlParameter Name="orderId" ControlID="GridView_SwiftList" PropertyName="SelectedValue" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_BuyDetails" runat="server" DataSourceID="ObjectDataSourceOrderDetails" />
    <asp:ObjectDataSource ID="ObjectDataSourceOrderDetails" runat="server" TypeName="PRIVOMEX.BLL.Shops.OrderLines" SelectMethod="GetOrderLines">
        <SelectParameters>
            <asp:ControlParameter Name="orderId" ControlID="GridView_SwiftList" PropertyName="SelectedValue" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
