<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentNoReplyFAQs" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Question" runat="server" TextMode="MultiLine" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_FAQs" runat="server" DataSourceID="ObjectDataSource_FAQs" AutoGenerateColumns="false"
        OnRowCommand="GridView_FAQs_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Question" HtmlEncode="false" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_FAQs" runat="server" TypeName="PRIVOMEX.BLL.FAQ.FAQs" SelectMethod="GetFAQs">
        <SelectParameters>
            <asp:Parameter Name="noReply" Type="Boolean" DefaultValue="true" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
