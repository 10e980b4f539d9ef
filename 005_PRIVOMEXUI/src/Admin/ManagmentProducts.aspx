<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="ManagmentProducts.aspx.cs" Inherits="PRIVOMEX.UI.Admin.ManagmentProducts" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Title" runat="server" />
    <asp:DropDownList ID="DropDownList_Category" runat="server" DataSourceID="ObjectDataSource_Categories" DataTextField="CategoryName" DataValueField="Id" />
    <asp:TextBox ID="TextBoxPrice" runat="server" />
    <asp:TextBox ID="TextBoxDiscount" runat="server" />
    <asp:CheckBox ID="CheckBoxIsActive" runat="server" />
    <asp:FileUpload ID="FileUploadImage" runat="server" />
    <asp:Image ID="ImageProduct" runat="server" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Products" runat="server" DataSourceID="ObjectDataSourceProducts" AutoGenerateColumns="false"
        OnRowCommand="GridView_Products_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="ProductName" />
            <asp:BoundField DataField="CategoryName" />
            <asp:BoundField DataField="Price" />
            <asp:BoundField DataField="Discount" />
            <asp:CheckBoxField DataField="IsActive" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSourceProducts" runat="server" TypeName="PRIVOMEX.BLL.Shops.Products" SelectMethod="GetProducts">
        <SelectParameters>
            <asp:Parameter Name="showAll" Type="Boolean" DefaultValue="true" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSource_Categories" runat="server" TypeName="PRIVOMEX.BLL.Shops.ProductCategories" SelectMethod="GetCategories" />
</asp:Content>
