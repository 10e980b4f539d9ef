<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.BrowsePolls" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:ObjectDataSource ID="ods_Polls" runat="server" TypeName="PRIVOMEX.BLL.Polls.Polls" SelectMethod="GetPolls">
        <SelectParameters>
            <asp:Parameter Name="activeOnly" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_PollsList" runat="server" DataSourceID="ods_Polls" AutoGenerateColumns="false">
        <Columns>
            <asp:HyperLinkField DataTextField="QuestionText" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/{0}/PollsResult.aspx" />
        </Columns>
    </asp:GridView>
</asp:Content>
