<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="PRIVOMEX.UI.ChangePassword" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
