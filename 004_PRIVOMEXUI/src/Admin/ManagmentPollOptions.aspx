<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentPollOptions" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <h2><asp:Literal ID="ltr_Question" runat="server" /></h2>
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Option" runat="server" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="grv_Options" runat="server" DataSourceID="ods_Option" AutoGenerateColumns="false" OnRowCommand="grv_Options_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                    <asp:Button runat="server" CommandName="DeleteRow" CommandArgument='<%# Eval("Id") %>' Text="حذف" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="OptionText" />
            <asp:BoundField DataField="TotalVotes" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ods_Option" runat="server" TypeName="PRIVOMEX.BLL.Polls.Options" SelectMethod="GetOptions">
        <SelectParameters>
            <asp:QueryStringParameter Name="pollId" QueryStringField="PollId" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
