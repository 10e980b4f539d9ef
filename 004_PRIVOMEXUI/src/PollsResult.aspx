<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.PollsResult" %>
<%@ Register TagPrefix="ecc" Namespace="EccSoft.Web.UI" Assembly="EccSoft.Web.UI" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <ecc:PollControl ID="Pollcontrol1" runat="server" />
</asp:Content>
