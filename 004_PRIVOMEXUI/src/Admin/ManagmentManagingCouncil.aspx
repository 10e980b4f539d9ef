<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentManagingCouncil" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Start" runat="server" />
    <asp:TextBox ID="TextBox_End" runat="server" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:CheckBox ID="CheckBoxIsCurrent" runat="server" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_ManagingCouncil" runat="server" DataSourceID="ObjectDataSource_ManagingCouncil" AutoGenerateColumns="false"
        OnRowCommand="GridView_ManagingCouncil_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                    <asp:Button runat="server" CommandName="DeleteRow" CommandArgument='<%# Eval("Id") %>' Text="حذف" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField DataTextField="StartYear" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="ManagmentManagingCouncilCollections.aspx?mid={0}" />
            <asp:BoundField DataField="EndYear" />
            <asp:CheckBoxField DataField="IsCurrent" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource_ManagingCouncil" runat="server" TypeName="PRIVOMEX.BLL.Members.ManagingCouncil" SelectMethod="GetManagingCouncils" />
</asp:Content>
