<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="CheckOut.aspx.cs" Inherits="PRIVOMEX.UI.CheckOut" %>
<%@ Register Src="~/ShoppingCart.ascx" TagPrefix="uc" TagName="ShoppingCart" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:Label ID="NoCardLabel" runat="server" Visible="false" Text="سبد خرید شما خالی است" />
    <asp:Wizard ID="Wizard_CheckOut" runat="server" DisplaySideBar="false" OnActiveStepChanged="Wizard1_ActiveStepChanged"
        OnNextButtonClick="Wizard1_NextButtonClick" OnFinishButtonClick="Wizard1_FinishButtonClick">
        <WizardSteps>
            <asp:WizardStep ID="Login" runat="server" Title="ورود">
                <asp:Login ID="Login1" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="GetAddress" runat="server" Title="آدرس">
                <asp:CheckBox ID="CheckBox_UseProfileAddress" runat="server" AutoPostBack="true"
                    OnCheckedChanged="CheckBox_UseProfileAddress_CheckedChanged" Text="آدرس پروفایل" />
                <p>نام <asp:TextBox ID="TextBox_FirstName" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_FirstName" Text="*" /></p>
                <p>نام خانوادگی <asp:TextBox ID="TextBox_LastName" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_LastName" Text="*" /></p>
                <p>آدرس <asp:TextBox ID="TextBox_Address" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_Address" Text="*" /></p>
                <p>شهر <asp:TextBox ID="TextBox_City" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_City" Text="*" /></p>
                <p>موبايل <asp:TextBox ID="TextBox_Mobile" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox_Mobile" Text="*" /></p>
                <p>کد پستی <asp:TextBox ID="TextBox_PostCode" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox_PostCode" Text="*" /></p>
                <p>تلفن <asp:TextBox ID="TextBox_Tel" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_Tel" Text="*" /></p>
            </asp:WizardStep>
            <asp:WizardStep ID="Confrim" runat="server" Title="بررسي سبد خريد">
                <uc:ShoppingCart ID="ShoppingCart1" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="Payment" runat="server" Title="پرداخت" />
            <asp:WizardStep ID="Finish" runat="server" Title="تاييديه نهايي">
                <asp:HyperLink ID="HyperLink_ContactManagment" runat="server" NavigateUrl="~/ContactUs.aspx" Text="تماس با ما" />
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
</asp:Content>
