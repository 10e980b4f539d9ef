<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.MemberGroups" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:ObjectDataSource ID="ods_Groups" runat="server" TypeName="PRIVOMEX.BLL.Members.Groups" SelectMethod="GetGroups" />
    <asp:GridView ID="grv_Groups" runat="server" DataSourceID="ods_Groups" AutoGenerateColumns="false">
        <Columns>
            <asp:HyperLinkField DataTextField="Title" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/{0}/BrowseMembers.aspx" />
        </Columns>
    </asp:GridView>
</asp:Content>
