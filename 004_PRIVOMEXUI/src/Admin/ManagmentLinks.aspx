<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentLinks" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Name" runat="server" />
    <asp:TextBox ID="TextBox_Address" runat="server" />
    <asp:TextBox ID="TextBox_Priority" runat="server" />
    <asp:CheckBox ID="CheckBoxIsActive" runat="server" Text="فعال" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Links" runat="server" DataSourceID="ObjectDataSource_Links" AutoGenerateColumns="false"
        OnRowCommand="GridView_Links_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="LinkName" />
            <asp:BoundField DataField="LinkAddress" />
            <asp:BoundField DataField="Priority" />
            <asp:CheckBoxField DataField="IsActive" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Links" runat="server" TypeName="PRIVOMEX.BLL.Links.Links" SelectMethod="GetLinks" />
</asp:Content>
