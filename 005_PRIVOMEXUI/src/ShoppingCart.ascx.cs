/*
 * User control that lists the profile's cart in a grid, with quantity editing and row deletion.
 * Each change is made on the cart read from the profile, assigned back to the profile, and then
 * the grid is rebound from it. Grid row indexes are used directly as cart item indexes, so both
 * must stay in the same order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRIVOMEX.BLL.Shops;
using PRIVOMEX.BLL.ShopingCart;

public class ShoppingCart : System.Web.UI.UserControl
{
    protected GridView CartGrid;
    protected Label Label_Total;

    /// <summary>
    /// Reads the cart from the profile again, binds its items and shows the total. The cart must
    /// exist here, since Items is used directly.
    /// </summary>
    private void BindGrid()
    {
        Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
        CartGrid.DataSource = cart.Items;
        DataBind();
        Label_Total.Text = String.Format("جمع مبلغ پرداختی: {0}",cart.Total);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Cart cart = (Cart)HttpContext.Current.Profile["Cart"];

        // Without a cart nothing is bound, and the total label keeps its markup text.
        if (cart == null)
        {
            return;
        }
        if (!Page.IsPostBack)
        {
            BindGrid();
        }

        if(cart.Items.Count == 0)
        {
            Label_Total.Text = String.Format("جمع مبلغ پرداختی:{0}", cart.Total);
        }
    }

    protected void CartGrid_RowEditing(object sender, GridViewEditEventArgs e)
    {
        CartGrid.EditIndex = e.NewEditIndex;
        BindGrid();
    }

    protected void CartGrid_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
        TextBox txtQuantity = (TextBox)CartGrid.Rows[e.RowIndex].FindControl("TextBox_Quantity");
        int quantity = Convert.ToInt32(txtQuantity.Text);
        // A quantity of 0 removes the item instead of storing zero.
        if (quantity == 0)
        {
            cart.Items.RemoveAt(e.RowIndex);
        }
        else
        {
            cart.Items[e.RowIndex].Quantity = quantity;
        }
        // Assigned back, so that the profile saves the changed cart.
        HttpContext.Current.Profile["Cart"] = cart;
        CartGrid.EditIndex = -1;
        BindGrid();
    }

    protected void CartGrid_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        CartGrid.EditIndex = -1;
        BindGrid();
    }

    /// <summary>
    /// Removes the item at the row's index and saves the cart back before rebinding.
    /// </summary>
    protected void CartGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Cart cart = (Cart)HttpContext.Current.Profile["Cart"];
        cart.Items.RemoveAt(e.RowIndex);
        HttpContext.Current.Profile["Cart"] = cart;
        BindGrid();
    }
}
