<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentMemberships" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:DropDownList ID="DropDownListUserNames" runat="server" DataSourceID="ObjectDataSourceUserNames" DataTextField="UserName" DataValueField="Email" />
    <asp:DropDownList ID="DropDownListGroups" runat="server" DataSourceID="ObjectDataSourceGroups" DataTextField="Title" DataValueField="Id" AppendDataBoundItems="true">
        <asp:ListItem Value="0" Text="" />
    </asp:DropDownList>
    <asp:DropDownList ID="DropDownListDegrees" runat="server" DataSourceID="ObjectDataSourceDegrees" DataTextField="Title" DataValueField="Id" AppendDataBoundItems="true">
        <asp:ListItem Value="0" Text="" />
    </asp:DropDownList>
    <asp:TextBox ID="TextBoxFirstName" runat="server" />
    <asp:TextBox ID="TextBoxLastName" runat="server" />
    <asp:TextBox ID="TextBoxGrade" runat="server" />
    <asp:TextBox ID="TextBoxEmail" runat="server" />
    <asp:TextBox ID="TextBoxWebSite" runat="server" />
    <asp:TextBox ID="TextBoxTel" runat="server" />
    <asp:TextBox ID="TextBoxAddress" runat="server" TextMode="MultiLine" />
    <asp:TextBox ID="TextBoxStudyPlace" runat="server" />
    <asp:TextBox ID="TextBoxLicenceId" runat="server" />
    <asp:TextBox ID="TextBoxOrderId" runat="server" />
    <asp:TextBox ID="TextBoxQuota" runat="server" />
    <asp:TextBox ID="TextBoxQuotaUsed" runat="server" />
    <asp:FileUpload ID="FileUploadImage" runat="server" />
    <asp:Image ID="ImagePersonal" runat="server" />
    <textarea id="Editor" runat="server"></textarea>
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رسانی" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Users" runat="server" DataSourceID="ObjectDataSource_Users" AutoGenerateColumns="false"
        OnRowCommand="GridView_Users_RowCommand" OnRowDataBound="GridView_Users_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBox_Delete" runat="server" />
                    <asp:Literal ID="Ltr_Id" runat="server" Text='<%# Eval("Id") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("Id") %>' Text="انتخاب" />
                    <asp:Literal ID="Ltr_FirstName" runat="server" Text='<%# Eval("FirstName") %>' Mode="Encode" /> 
                    <asp:Literal ID="Ltr_LastName" runat="server" Text='<%# Eval("LastName") %>' Mode="Encode" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="MemberName" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="linkGroup" runat="server" Text='<%# Eval("GroupName") %>' />
                    <asp:Literal ID="Ltr_GroupId" runat="server" Text='<%# Eval("GroupId") %>' Visible="false" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_Quota" runat="server" Text='<%# Eval("Quota") %>' />
                    <asp:Label ID="lbl_QuotaUsed" runat="server" Text='<%# Eval("QuotaUsed") %>' />
                    <asp:ImageButton ID="imgbtn_Inc" runat="server" CommandName="Increament" CommandArgument='<%# Eval("Id") %>' ImageUrl="~/Images/blank.gif" />
                    <asp:ImageButton ID="imgbtn_Dec" runat="server" CommandName="Decreament" CommandArgument='<%# Eval("Id") %>' ImageUrl="~/Images/blank.gif" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Literal ID="Ltr_State" runat="server" Text='<%# (bool)Eval("IsConfirmed") ? "فعال" : "غيرفعال" %>' />
                    <asp:ImageButton ID="imgbtn_Active" runat="server" CommandArgument='<%# Eval("Id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Users" runat="server" TypeName="PRIVOMEX.BLL.Members.Members" SelectMethod="GetMembers" />
    <asp:ObjectDataSource ID="ObjectDataSourceUserNames" runat="server" TypeName="PRIVOMEX.BLL.Members.Users" SelectMethod="GetUsersWithoutMember" />
    <asp:ObjectDataSource ID="ObjectDataSourceGroups" runat="server" TypeName="PRIVOMEX.BLL.Members.Groups" SelectMethod="GetGroups" />
    <asp:ObjectDataSource ID="ObjectDataSourceDegrees" runat="server" TypeName="PRIVOMEX.BLL.Members.Degrees" SelectMethod="GetDegrees" />
</asp:Content>
