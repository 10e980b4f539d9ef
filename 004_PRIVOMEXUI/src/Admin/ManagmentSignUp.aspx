<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentSignUp" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:TextBox ID="TextBox_UserName" runat="server" />
    <asp:TextBox ID="TextBox_Password" runat="server" TextMode="Password" />
    <asp:TextBox ID="TextBox_Email" runat="server" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Users" runat="server" DataSourceID="ObjectDataSourceUsers" AutoGenerateColumns="false"
        OnRowCommand="GridView_Users_RowCommand">
        <Columns>
            <asp:BoundField DataField="UserName" />
            <asp:BoundField DataField="Email" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button runat="server" CommandName="DeleteRow" CommandArgument='<%# Eval("UserName") %>' Text="حذف" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSourceUsers" runat="server" TypeName="PRIVOMEX.BLL.Members.Users" SelectMethod="GetUsers" />
</asp:Content>
