<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.MessagesInbox" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltrCount" runat="server" />
    <asp:GridView ID="grv_Inbox" runat="server" DataSourceID="ods_Inbox" AutoGenerateColumns="false" OnRowDataBound="GrvInboxRowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="ltr_ID" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:CheckBox ID="CheckBox_IsRead" runat="server" Checked='<%# Eval("IsRead") %>' Enabled="false" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink runat="server" NavigateUrl='<%# Eval("Id", "MessageDetails.aspx?mid={0}") %>' Text='<%# HttpUtility.HtmlEncode(Eval("Subject")) %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="UserName" />
            <asp:BoundField DataField="CreatedDate" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ods_Inbox" runat="server" TypeName="PRIVOMEX.BLL.ContactUs.ContactUs" SelectMethod="GetMessages" />
</asp:Content>
