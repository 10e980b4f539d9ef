<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.BrowseMembers" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:ObjectDataSource ID="ods_Members" runat="server" TypeName="PRIVOMEX.BLL.Members.Members" SelectMethod="GetMembers">
        <SelectParameters>
            <asp:QueryStringParameter Name="groupId" QueryStringField="m" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="grv_Members" runat="server" DataSourceID="ods_Members" AutoGenerateColumns="false" OnRowDataBound="grv_Members_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_FirstName" runat="server" Text='<%# Eval("FirstName") %>' Visible="false" />
                    <asp:Literal ID="Ltr_LastName" runat="server" Text='<%# Eval("LastName") %>' Visible="false" />
                    <asp:HyperLink ID="link_Name" runat="server" NavigateUrl='<%# Eval("Id", "~/{0}/MemberDetails.aspx") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_Quota" runat="server" Text='<%# Eval("Quota") %>' />
                    <asp:Label ID="lbl_QuotaUsed" runat="server" Text='<%# Eval("QuotaUsed") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
