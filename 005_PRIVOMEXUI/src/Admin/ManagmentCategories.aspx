<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="ManagmentCategories.aspx.cs" Inherits="PRIVOMEX.UI.Admin.ManagmentCategories" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Title" runat="server" />
    <asp:TextBox ID="TextBox_Priority" runat="server" />
    <asp:FileUpload ID="FileUploadImage" runat="server" />
    <asp:Image ID="ImageCategory" runat="server" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Categories" runat="server" DataSourceID="ObjectDataSource_Categories" AutoGenerateColumns="false"
        OnRowCommand="GridView_Categories_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="CategoryName" />
            <asp:BoundField DataField="Priority" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Categories" runat="server" TypeName="PRIVOMEX.BLL.Shops.ProductCategories" SelectMethod="GetCategories" />
</asp:Content>
