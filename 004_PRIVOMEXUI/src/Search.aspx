<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.Search" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:TextBox ID="TextBoxFirstName" runat="server" />
    <asp:TextBox ID="TextBoxLastName" runat="server" />
    <asp:ObjectDataSource ID="ObjectDataSourceGroups" runat="server" TypeName="PRIVOMEX.BLL.Members.Groups" SelectMethod="GetGroups" />
    <asp:DropDownList ID="DropDownListGroups" runat="server" DataSourceID="ObjectDataSourceGroups" DataTextField="Title" DataValueField="Id" AppendDataBoundItems="true">
        <asp:ListItem Value="0" Text="" />
    </asp:DropDownList>
    <asp:ObjectDataSource ID="ObjectDataSourceDegrees" runat="server" TypeName="PRIVOMEX.BLL.Members.Degrees" SelectMethod="GetDegrees" />
    <asp:DropDownList ID="DropDownListDegrees" runat="server" DataSourceID="ObjectDataSourceDegrees" DataTextField="Title" DataValueField="Id" AppendDataBoundItems="true">
        <asp:ListItem Value="0" Text="" />
    </asp:DropDownList>
    <asp:TextBox ID="TextBoxStudyPlace" runat="server" />
    <asp:TextBox ID="TextBoxTel" runat="server" />
    <asp:TextBox ID="TextBoxWebSite" runat="server" />
    <asp:TextBox ID="TextBoxEmail" runat="server" />
    <asp:TextBox ID="TextBoxAddress" runat="server" />
    <asp:TextBox ID="TextBoxGrade" runat="server" />
    <asp:TextBox ID="TextBoxLicenceId" runat="server" />
    <asp:TextBox ID="TextBoxOrderId" runat="server" />
    <asp:TextBox ID="TextBoxQuotaMin" runat="server" />
    <asp:TextBox ID="TextBoxQuotaMax" runat="server" />
    <asp:ImageButton ID="imgBtnSearch" runat="server" ImageUrl="~/Images/blank.gif" AlternateText="جستجو" OnClick="imgBtnSearch_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="grv_Members" runat="server" AutoGenerateColumns="false" OnRowDataBound="grv_Members_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_FirstName" runat="server" Text='<%# Eval("FirstName") %>' Visible="false" />
                    <asp:Literal ID="Ltr_LastName" runat="server" Text='<%# Eval("LastName") %>' Visible="false" />
                    <asp:HyperLink ID="link_Name" runat="server" NavigateUrl='<%# Eval("Id", "~/{0}/MemberDetails.aspx") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_GroupId" runat="server" Text='<%# Eval("GroupId") %>' Visible="false" />
                    <asp:HyperLink ID="linkGroup" runat="server" Text='<%# Eval("GroupName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_Quota" runat="server" Text='<%# Eval("Quota") %>' />
                    <asp:Label ID="lbl_QuotaUsed" runat="server" Text='<%# Eval("QuotaUsed") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
