<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCart.ascx.cs" Inherits="ShoppingCart" %>
<asp:GridView ID="CartGrid" runat="server" AutoGenerateColumns="false" OnRowEditing="CartGrid_RowEditing"
    OnRowUpdating="CartGrid_RowUpdating" OnRowCancelingEdit="CartGrid_RowCancelingEdit" OnRowDeleting="CartGrid_RowDeleting">
    <Columns>
        <asp:BoundField DataField="ProductName" ReadOnly="true" />
        <asp:BoundField DataField="Price" ReadOnly="true" />
        <asp:BoundField DataField="Discount" ReadOnly="true" />
        <asp:TemplateField>
            <ItemTemplate>
                <%# Eval("Quantity") %>
                <asp:Button ID="Edit" runat="server" CommandName="Edit" Text="ویرایش" />
                <asp:Button ID="Delete" runat="server" CommandName="Delete" Text="حذف" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:TextBox ID="TextBox_Quantity" runat="server" Text='<%# Eval("Quantity") %>' />
                <asp:Button ID="Update" runat="server" CommandName="Update" Text="ثبت" />
                <asp:Button ID="Cancel" runat="server" CommandName="Cancel" Text="انصراف" />
            </EditItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="LineTotal" ReadOnly="true" />
    </Columns>
</asp:GridView>
<asp:Label ID="Label_Total" runat="server" />
