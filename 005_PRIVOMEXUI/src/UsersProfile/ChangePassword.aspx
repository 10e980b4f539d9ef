<%@ Page Language="C#" MasterPageFile="~/UsersProfile/user.Master" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="PRIVOMEX.UI.UsersProfile.ChangePassword" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
