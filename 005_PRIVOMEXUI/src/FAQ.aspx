<%@ Page Language="C#" MasterPageFile="~/site.Master" AutoEventWireup="true" CodeBehind="FAQ.aspx.cs" Inherits="PRIVOMEX.UI.FAQ" %>
<asp:Content ContentPlaceHolderID="cp" runat="server">
    <h3>چگونه خريد کنم؟</h3>
    <p>محصول را به سبد خريد بيفزاييد، سپس ثبت نام کنيد و سفارش خود را تکميل کنيد.</p>
</asp:Content>
