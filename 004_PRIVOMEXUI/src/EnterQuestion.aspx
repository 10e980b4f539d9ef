<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.EnterQuestion" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:TextBox ID="TextBox_Question" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Question" Text="*" ErrorMessage="لطفا قسمت هاي مشخص شده فرم را تکميل نماييد" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Button ID="Button_Save" runat="server" Text="ثبت" OnClick="Button_Save_Click" />
    <asp:Label ID="Label_Message" runat="server" />
</asp:Content>
