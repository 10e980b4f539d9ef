<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="ManagmentOrders.aspx.cs" Inherits="PRIVOMEX.UI.Admin.ManagmentOrders" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:DropDownList ID="DropDownListOrderType" runat="server" AutoPostBack="true">
        <asp:ListItem Value="0" Text="جدید" />
        <asp:ListItem Value="1" Text="ارسال شده" />
        <asp:ListItem Value="2" Text="تایید شده" />
        <asp:ListItem Value="3" Text="مفقود شده" />
    </asp:DropDownList>
    <asp:GridView ID="GridView_BuyList" runat="server" DataSourceID="ObjectDataSourceBuyList" AutoGenerateColumns="false"
        OnRowCommand="GridView_BuyList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="UserName" />
            <asp:BoundField DataField="OrderDate" />
            <asp:BoundField DataField="TotalPrice" />
            <asp:BoundField DataField="City" />
            <asp:BoundField DataField="Address" />
            <asp:BoundField DataField="Mobile" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSourceBuyList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrders">
        <SelectParameters>
            <asp:ControlParameter Name="orderStatus" ControlID="DropDownListOrderType" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:Literal ID="LiteralUserName" runat="server" />
    <asp:DropDownList ID="DropDownListOrderType0" runat="server">
        <asp:ListItem Value="0" Text="جدید" />
        <asp:ListItem Value="1" Text="ارسال شده" />
        <asp:ListItem Value="2" Text="تایید شده" />
        <asp:ListItem Value="3" Text="مفقود شده" />
    </asp:DropDownList>
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
</asp:Content>
