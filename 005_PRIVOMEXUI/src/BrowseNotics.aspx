<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="BrowseNotics.aspx.cs" Inherits="PRIVOMEX.UI.BrowseNotics" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:GridView ID="grv_Notics" runat="server" DataSourceID="ods_Notics" AutoGenerateColumns="false" OnRowDataBound="grv_Notics_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Label ID="Label_NoticId" runat="server" Text='<%# Eval("NoticId") %>' Visible="false" />
                    <asp:CheckBox ID="CheckBox_IsListed" runat="server" Visible="false" />
                    <asp:HyperLink ID="HyperLink_Notics" runat="server" NavigateUrl='<%# "~/NoticDetails.aspx?n=" + Eval("NoticId") %>' Text='<%# Eval("Title") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ods_Notics" runat="server" TypeName="PRIVOMEX.BLL.Notics.Notics" SelectMethod="GetActiveNotics" />
</asp:Content>
