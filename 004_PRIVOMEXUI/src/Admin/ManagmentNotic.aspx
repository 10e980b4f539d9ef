<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentNotic" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Title" runat="server" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:CheckBox ID="CheckBoxArchived" runat="server" Text="بايگاني" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Notics" runat="server" DataSourceID="ObjectDataSource_Notics" AutoGenerateColumns="false"
        OnRowCommand="GridView_Notics_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("NoticId") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("NoticId") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Title" />
            <asp:CheckBoxField DataField="IsArchived" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Notics" runat="server" TypeName="PRIVOMEX.BLL.Notics.Notics" SelectMethod="GetNotics" />
</asp:Content>
