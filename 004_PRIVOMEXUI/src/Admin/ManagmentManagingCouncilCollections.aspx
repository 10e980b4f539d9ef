<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentManagingCouncilCollections" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:DropDownList ID="DropDownListGroups" runat="server" DataSourceID="ObjectDataSourceGroups" DataTextField="Title" DataValueField="Id" AutoPostBack="true" />
    <asp:DropDownList ID="DropDownListUsers" runat="server" DataSourceID="ObjectDataSourceUsers" DataTextField="Title" DataValueField="Id" />
    <asp:DropDownList ID="DropDownListDesignations" runat="server" DataSourceID="ObjectDataSourceDesignations" DataTextField="Title" DataValueField="Id" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_ManagingCouncil" runat="server" DataSourceID="ObjectDataSource_ManagingCouncil" AutoGenerateColumns="false"
        OnRowCommand="GridView_ManagingCouncil_RowCommand" OnRowDataBound="GridView_ManagingCouncil_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_FirstName" runat="server" Text='<%# Eval("FirstName") %>' Visible="false" />
                    <asp:Literal ID="Ltr_LastName" runat="server" Text='<%# Eval("LastName") %>' Visible="false" />
                    <asp:Literal ID="Ltr_Name" runat="server" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="DesignationTitle" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_ManagingCouncil" runat="server" TypeName="PRIVOMEX.BLL.Members.ManagingCouncilCollections" SelectMethod="GetManagingCouncilCollections">
        <SelectParameters>
            <asp:QueryStringParameter Name="managingCouncilId" QueryStringField="mid" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSourceGroups" runat="server" TypeName="PRIVOMEX.BLL.Members.Groups" SelectMethod="GetGroups" />
    <asp:ObjectDataSource ID="ObjectDataSourceUsers" runat="server" TypeName="PRIVOMEX.BLL.Members.Members" SelectMethod="GetMembers">
        <SelectParameters>
            <asp:ControlParameter Name="groupId" ControlID="DropDownListGroups" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <asp:ObjectDataSource ID="ObjectDataSourceDesignations" runat="server" TypeName="PRIVOMEX.BLL.Members.Designations" SelectMethod="GetDesignations" />
</asp:Content>
