<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/UsersProfile/user.Master" Inherits="PRIVOMEX.UI.UsersProfile.ManagmentMemberships" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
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
    <asp:TextBox ID="TextBoxGrade" runat="server" />
    <asp:TextBox ID="TextBoxLicenceId" runat="server" />
    <asp:TextBox ID="TextBoxOrderId" runat="server" />
    <asp:TextBox ID="TextBoxEmail" runat="server" />
    <asp:TextBox ID="TextBoxWebSite" runat="server" />
    <asp:TextBox ID="TextBoxTel" runat="server" />
    <asp:TextBox ID="TextBoxAddress" runat="server" TextMode="MultiLine" />
    <asp:Image ID="ImagePersonal" runat="server" />
    <asp:FileUpload ID="FileUploadImage" runat="server" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
</asp:Content>
