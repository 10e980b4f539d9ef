<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentPolls" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Question" runat="server" />
    <asp:CheckBox ID="CheckBoxIsCurrent" runat="server" Checked="true" Text="جاري" />
    <asp:CheckBox ID="CheckBoxIsArchive" runat="server" Text="آرشيو" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Polls" runat="server" DataSourceID="ObjectDataSource_Polls" AutoGenerateColumns="false"
        OnRowCommand="GridView_Polls_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                    <asp:Button runat="server" CommandName="DeleteRow" CommandArgument='<%# Eval("Id") %>' Text="حذف" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="QuestionText" />
            <asp:CheckBoxField DataField="IsCurrent" />
            <asp:CheckBoxField DataField="IsArchived" />
            <asp:HyperLinkField DataNavigateUrlFields="Id" DataNavigateUrlFormatString="ManagmentPollOptions.aspx?PollId={0}" Text="گزينه ها" />
            <asp:HyperLinkField DataNavigateUrlFields="Id" DataNavigateUrlFormatString="BrowseVotes.aspx?PollId={0}" Text="راي دهندگان" />
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource_Polls" runat="server" TypeName="PRIVOMEX.BLL.Polls.Polls" SelectMethod="GetPolls">
        <SelectParameters>
            <asp:Parameter Name="activeOnly" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
