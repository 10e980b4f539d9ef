<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.AnswerDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:ObjectDataSource ID="ObjectDataSourceAnswers" runat="server" TypeName="PRIVOMEX.BLL.FAQ.FAQs" SelectMethod="GetFAQById">
        <SelectParameters>
            <asp:QueryStringParameter Name="id" QueryStringField="f" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:DataList ID="DataListAnswer" runat="server" DataSourceID="ObjectDataSourceAnswers">
        <ItemTemplate>
            <h2><%# Eval("Question") %></h2>
            <%# Eval("Answer") %>
        </ItemTemplate>
    </asp:DataList>
</asp:Content>
