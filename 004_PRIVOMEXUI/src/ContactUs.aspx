<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.ContactUs" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Literal ID="ltr_Content" runat="server" />
    <asp:TextBox ID="TextBox_Name" runat="server" />
    <asp:TextBox ID="TextBox_Email" runat="server" />
    <asp:RegularExpressionValidator ID="rf1" runat="server" ControlToValidate="TextBox_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" ErrorMessage="لطفا يک آدرس ايميل معتبر وارد نماييد" />
    <asp:TextBox ID="TextBox_Subject" runat="server" />
    <asp:RequiredFieldValidator ID="rs3" runat="server" ControlToValidate="TextBox_Subject" Text="*" ErrorMessage="لطفا قسمت هاي مشخص شده فرم را تکميل نماييد" />
    <asp:TextBox ID="TextBox_Body" runat="server" TextMode="MultiLine" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_Body" Text="*" ErrorMessage="لطفا قسمت هاي مشخص شده فرم را تکميل نماييد" />
    <asp:ValidationSummary ID="vs" runat="server" />
    <asp:Button ID="Button_Submit" runat="server" Text="ارسال" OnClick="Button_Submit_Click" />
    <asp:Label ID="Label_Message" runat="server" />
</asp:Content>
