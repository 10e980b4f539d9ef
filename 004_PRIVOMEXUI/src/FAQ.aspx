<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.FAQ" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:ObjectDataSource ID="ods_FAQs" runat="server" TypeName="PRIVOMEX.BLL.FAQ.FAQs" SelectMethod="GetFAQs">
        <SelectParameters>
            <asp:Parameter Name="noReply" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:GridView ID="GridView_FAQs" runat="server" DataSourceID="ods_FAQs" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink runat="server" NavigateUrl='<%# Eval("Id", "~/{0}/AnswerDetails.aspx") %>' Text='<%# Eval("Question") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:HyperLink runat="server" NavigateUrl="~/EnterQuestion.aspx">ارسال سوال</asp:HyperLink>
</asp:Content>
