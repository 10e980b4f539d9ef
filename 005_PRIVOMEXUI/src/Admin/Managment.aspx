<%@ Page Language="C#" MasterPageFile="~/PRIVOMEXAdmin.Master" AutoEventWireup="true" CodeBehind="Managment.aspx.cs" Inherits="PRIVOMEX.UI.Admin.Managment" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server" />
