<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/UsersProfile/user.Master" Inherits="PRIVOMEX.UI.UsersProfile.ChangePassword" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
