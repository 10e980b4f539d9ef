<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.MessageDetails" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:FormView ID="fv_Message" runat="server" DataSourceID="od_Message">
        <ItemTemplate>
            <h2><%# Server.HtmlEncode(Eval("Subject", "{0}")) %></h2>
            <p><%# Server.HtmlEncode(Eval("UserName", "{0}")) %> &lt;<%# Server.HtmlEncode(Eval("Email", "{0}")) %>&gt; <%# Eval("CreatedDate") %></p>
            <p><%# Eval("Body") %></p>
        </ItemTemplate>
    </asp:FormView>
    <asp:ObjectDataSource ID="od_Message" runat="server" TypeName="PRIVOMEX.BLL.ContactUs.ContactUs" SelectMethod="GetMessageById">
        <SelectParameters>
            <asp:QueryStringParameter Name="id" QueryStringField="mid" Type="Int32" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
