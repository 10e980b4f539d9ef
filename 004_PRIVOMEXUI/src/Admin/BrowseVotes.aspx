<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.BrowseVotes" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <h2><asp:Literal ID="ltr_Question" runat="server" /></h2>
    <asp:GridView ID="GridView_Votes" runat="server" DataSourceID="ObjectDataSource_Votes" AutoGenerateColumns="false" OnRowDataBound="GridView_Votes_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="lblUserName" runat="server" Text='<%# Eval("UserName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource_Votes" runat="server" TypeName="PRIVOMEX.BLL.Polls.Votes" SelectMethod="GetVotes">
        <SelectParameters>
            <asp:QueryStringParameter Name="pollId" QueryStringField="PollId" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
