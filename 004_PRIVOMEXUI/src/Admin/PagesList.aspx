<%@ Page Language="C#" AutoEventWireup="true" Inherits="PRIVOMEX.UI.Admin.PagesList" %>
<!DOCTYPE html>
<html dir="rtl">
<head runat="server">
    <title></title>
    <script type="text/javascript">
        function GetArray(text, value) { var o = window.opener; o.document.getElementById(o.nameBox).value = text; o.document.getElementById(o.idBox).value = value; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="TreeView_PageList" runat="server" OnSelectedNodeChanged="TreeView_PageList_SelectedNodeChanged" />
        <asp:Button ID="ButtonSelect" runat="server" Text="انتخاب" />
    </form>
</body>
</html>
