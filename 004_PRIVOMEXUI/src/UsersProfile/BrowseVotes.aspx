<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/UsersProfile/user.Master" Inherits="PRIVOMEX.UI.UsersProfile.BrowseVotes" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:GridView ID="GridView_Votes" runat="server" AutoGenerateColumns="false" OnRowDataBound="GridView_Votes_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="lblUserName" runat="server" Text='<%# Eval("UserName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField DataTextField="PollId" DataNavigateUrlFields="PollId" DataNavigateUrlFormatString="~/{0}/PollsResult.aspx" />
        </Columns>
    </asp:GridView>
</asp:Content>
