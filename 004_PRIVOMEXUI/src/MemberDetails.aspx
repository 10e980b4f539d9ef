<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="PRIVOMEX.UI.MemberDetails" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <asp:PlaceHolder ID="ShowMessage" runat="server" Visible="false">
        <asp:Label ID="Label_Message" runat="server" Text="مشخصات اين عضو هنوز تاييد نشده است" />
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="ShowInfo" runat="server" Visible="false">
        <asp:Image ID="ImagePersonal" runat="server" />
        <asp:Literal ID="ltrFirstName" runat="server" /> <asp:Literal ID="ltrLastName" runat="server" />
        <asp:HyperLink ID="linkGroups" runat="server" />
        <asp:Literal ID="ltrDegree" runat="server" />
        <asp:Literal ID="ltrStudyingPlace" runat="server" />
        <asp:Literal ID="ltrGrade" runat="server" />
        <asp:Literal ID="ltrLicenceId" runat="server" />
        <asp:Literal ID="ltrOrderId" runat="server" />
        <asp:Literal ID="ltrSignUpDate" runat="server" />
        <asp:Literal ID="ltrQuota" runat="server" />
        <asp:Literal ID="ltrQuotaUsed" runat="server" />
        <asp:Literal ID="ltrEmail" runat="server" />
        <asp:Literal ID="ltrWebSite" runat="server" />
        <asp:Literal ID="ltrTel" runat="server" />
        <asp:Literal ID="ltrAddress" runat="server" />
        <asp:Literal ID="ltrDesription" runat="server" />
    </asp:PlaceHolder>
</asp:Content>
