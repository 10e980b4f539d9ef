<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentPages" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <script type="text/javascript">
        function ShowDIA(nameBox, idBox, pageId) { window.nameBox = nameBox; window.idBox = idBox; window.open('PagesList.aspx?PId=' + pageId); }
    </script>
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:Literal ID="ltr_OldParentId" runat="server" />
    <asp:TextBox ID="TextBox_Title" runat="server" />
    <asp:TextBox ID="TextBox_Name" runat="server" />
    <asp:TextBox ID="TextBox_ParentName" runat="server" />
    <asp:TextBox ID="TextBox_ParentId" runat="server" />
    <img id="SelectParent" runat="server" src="~/Images/blank.gif" alt="انتخاب والد" onclick="ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId','0');" />
    <asp:TextBox ID="TextBox_Keyword" runat="server" />
    <asp:TextBox ID="TextBox_Priority" runat="server" />
    <asp:CheckBox ID="CheckBox_isListed" runat="server" Text="نمايش در منو" />
    <asp:CheckBoxList ID="CheckBoxList_Position" runat="server">
        <asp:ListItem Value="1" Text="منوي بالا" />
        <asp:ListItem Value="2" Text="منوي راست" />
    </asp:CheckBoxList>
    <textarea id="Editor" runat="server"></textarea>
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Pages" runat="server" DataSourceID="ObjectDataSource_Pages" AutoGenerateColumns="false"
        OnRowCommand="GridView_Pages_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Pid" runat="server" Text='<%# Eval("PageId") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("PageId") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="PageTitle" />
            <asp:BoundField DataField="PageName" />
            <asp:BoundField DataField="ParentId" />
            <asp:BoundField DataField="Priority" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Pages" runat="server" TypeName="PRIVOMEX.BLL.Pages.Pages" SelectMethod="GetPages">
        <SelectParameters>
            <asp:Parameter Name="showUnlisted" Type="Boolean" DefaultValue="true" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
