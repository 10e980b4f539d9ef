<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="CreateUser.aspx.cs" Inherits="PRIVOMEX.UI.CreateUser" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" ContinueDestinationPageUrl="~/Default.aspx"
        OnCreatedUser="CreateUserWizard1_CreatedUser1" OnContinueButtonClick="CreateUserWizard1_ContinueButtonClick"
        OnFinishButtonClick="CreateUserWizard1_FinishButtonClick"
        UserNameRequiredErrorMessage="نام کاربری را وارد کنيد" PasswordRequiredErrorMessage="کلمه عبور را وارد کنيد"
        ConfirmPasswordRequiredErrorMessage="تکرار کلمه عبور را وارد کنيد" EmailRequiredErrorMessage="پست الکترونيکی را وارد کنيد"
        QuestionRequiredErrorMessage="سوال امنيتی را وارد کنيد" AnswerRequiredErrorMessage="پاسخ سوال امنيتی را وارد کنيد" />
    <asp:ValidationSummary runat="server" ValidationGroup="CreateUserWizard1" />
</asp:Content>
