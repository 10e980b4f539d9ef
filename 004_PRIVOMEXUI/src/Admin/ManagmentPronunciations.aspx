<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/PRIVOMEXAdmin.master" Inherits="PRIVOMEX.UI.Admin.ManagmentPronunciations" %>
<asp:Content ContentPlaceHolderID="cph1" runat="server">
    <asp:Literal ID="ltr_Id" runat="server" />
    <asp:TextBox ID="TextBox_Name" runat="server" />
    <asp:CheckBox ID="CheckBoxIsActive" runat="server" Checked="true" />
    <asp:Button ID="Button_Save1" runat="server" Text="ثبت" OnClick="Button_Save1_Click" />
    <asp:Button ID="Button_Update" runat="server" Text="بروز رساني" OnClick="Button_Update_Click" />
    <asp:Label ID="Label_Message" runat="server" />
    <asp:GridView ID="GridView_Pronunciations" runat="server" DataSourceID="ObjectDataSource_Pronunciations" AutoGenerateColumns="false"
        OnRowCommand="GridView_Pronunciations_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="CheckBoxState" runat="server" />
                    <asp:Literal ID="ltrId" runat="server" Text='<%# Eval("PronunciationId") %>' />
                    <asp:Button runat="server" CommandName="Select" CommandArgument='<%# Eval("PronunciationId") %>' Text="انتخاب" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Pronunciation" />
            <asp:CheckBoxField DataField="IsActive" />
        </Columns>
    </asp:GridView>
    <asp:DropDownList ID="DropDownListActions" runat="server">
        <asp:ListItem Value="0" Text="غير فعال کردن همه" />
        <asp:ListItem Value="1" Text="فعال کردن همه" />
        <asp:ListItem Value="2" Text="غير فعال کردن انتخاب شده ها" />
        <asp:ListItem Value="3" Text="فعال کردن انتخاب شده ها" />
        <asp:ListItem Value="4" Text="حذف انتخاب شده ها" />
    </asp:DropDownList>
    <asp:Button ID="Button_Actions" runat="server" Text="اجرا" OnClick="Button_Actions_Click" />
    <asp:Button ID="Button_Delete" runat="server" Text="حذف" OnClick="Button_Delete_Click" />
    <asp:ObjectDataSource ID="ObjectDataSource_Pronunciations" runat="server" TypeName="PRIVOMEX.BLL.Pronunciations.Pronunciations" SelectMethod="GetPronunciations">
        <SelectParameters>
            <asp:Parameter Name="activeOnly" Type="Boolean" DefaultValue="false" />
        </SelectParameters>
    </asp:ObjectDataSource>
</asp:Content>
