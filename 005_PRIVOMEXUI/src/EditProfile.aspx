<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="EditProfile.aspx.cs" Inherits="PRIVOMEX.UI.ChangeProfile" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <p><asp:Literal ID="ltrUserName" runat="server" /></p>
    <p>نام <asp:TextBox ID="TextBox_FirstName" runat="server" />
        <asp:RequiredFieldValidator ID="rfv1" runat="server" ControlToValidate="TextBox_FirstName" ErrorMessage="نام را وارد کنيد" Text="*" /></p>
    <p>نام خانوادگی <asp:TextBox ID="TextBox_LastName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox_LastName" ErrorMessage="نام خانوادگی را وارد کنيد" Text="*" /></p>
    <p>آدرس <asp:TextBox ID="TextBox_Address" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Address" ErrorMessage="آدرس را وارد کنيد" Text="*" /></p>
    <p>موبايل <asp:TextBox ID="TextBox_Mobile" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_Mobile" ErrorMessage="موبايل را وارد کنيد" Text="*" /></p>
    <p>شهر <asp:TextBox ID="TextBox_City" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_City" ErrorMessage="شهر را وارد کنيد" Text="*" /></p>
    <p>کد پستی <asp:TextBox ID="TextBox_PostCode" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_PostCode" ErrorMessage="کد پستی را وارد کنيد" Text="*" /></p>
    <p>تلفن <asp:TextBox ID="TextBox_Tel" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_Tel" ErrorMessage="تلفن را وارد کنيد" Text="*" /></p>
    <p>پست الکترونيکی <asp:TextBox ID="TextBox_Email" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox_Email" ErrorMessage="پست الکترونيکی را وارد کنيد" Text="*" /></p>
    <asp:RegularExpressionValidator ID="rev1" runat="server" ControlToValidate="TextBox_Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="پست الکترونيکی نادرست است" Text="*" />
    <asp:ValidationSummary ID="vs" runat="server" />
    <asp:Button ID="Button_SaveChanges" runat="server" Text="ذخيره" OnClick="Button_SaveChanges_Click" />
    <asp:Button ID="Button_CancelChanges" runat="server" Text="انصراف" CausesValidation="false" OnClick="Button_CancelChanges_Click" />
</asp:Content>
