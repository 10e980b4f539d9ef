<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.CurrentPoll" %>
<%@ Register TagPrefix="ecc" Namespace="EccSoft.Web.UI" Assembly="EccSoft.Web.UI" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <ecc:PollControl ID="Pollcontrol1" runat="server" OnCastVote="Pollcontrol1_CastVote" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:HyperLink ID="HyperLink_Archive" runat="server" NavigateUrl="~/BrowsePolls.aspx">آرشيو نظرسنجي ها</asp:HyperLink>
</asp:Content>
