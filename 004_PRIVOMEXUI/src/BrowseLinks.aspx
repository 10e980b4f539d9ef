<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.BrowseLinks" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:GridView ID="grv_Links" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:HyperLinkField DataTextField="LinkName" DataNavigateUrlFields="LinkAddress" Target="_blank" />
        </Columns>
    </asp:GridView>
</asp:Content>
