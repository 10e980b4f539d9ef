<%@ Page Language="C#" MasterPageFile="~/UsersProfile/user.Master" AutoEventWireup="true" CodeBehind="InsertSwift.aspx.cs" Inherits="PRIVOMEX.UI.Users.InsertSwift" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <p>سفارش <asp:DropDownList ID="DropDownListOrders" runat="server" DataSourceID="ObjectDataSourceOrders" DataTextField="Id" DataValueField="Id" /></p>
    <asp:ObjectDataSource ID="ObjectDataSourceOrders" runat="server" TypeName="PRIVOMEX.BLL.Shops.Orders" SelectMethod="GetOrders">
        <SelectParameters><asp:ProfileParameter Name="userName" PropertyName="UserName" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
    <p>شماره حساب <asp:TextBox ID="TextBoxAccountId" runat="server" /></p>
    <p>مبلغ <asp:TextBox ID="TextBoxPrice" runat="server" /></p>
    <p>شماره حواله <asp:TextBox ID="TextBoxSwiftNumber" runat="server" /></p>
    <p>تاریخ <asp:TextBox ID="TextBoxDate" runat="server" /></p>
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_SwiftList" runat="server" DataSourceID="ObjectDataSourceSwiftList" />
    <asp:ObjectDataSource ID="ObjectDataSourceSwiftList" runat="server" TypeName="PRIVOMEX.BLL.Shops.Swifts" SelectMethod="GetSwifts">
        <SelectParameters><asp:ProfileParameter Name="userName" PropertyName="UserName" Type="String" /></SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
