/*
 * Shows the product categories in a grid fed by its object data source; the page code itself only
 * sets the page title.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace PRIVOMEX.UI
{
    public class BrowseCategories : BasePage
    {
        protected GridView GridView_Categories;
        protected ObjectDataSource ObjectDataSource_Categories;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "گروه محصولات");
        }
    }
}
