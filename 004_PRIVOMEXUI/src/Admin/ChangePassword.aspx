<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.ChangePassword" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:ChangePassword ID="ChangePassword1" runat="server" />
</asp:Content>
