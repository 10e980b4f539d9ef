using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI.Users
{
    /// <summary>
    /// Member page listing the user's cash payments with order details; only the title is set here.
    /// </summary>
    public class ManagmentUserCash : PRIVOMEX.BasePage
    {
        protected ObjectDataSource ObjectDataSourceDetails;
        protected ObjectDataSource ObjectDataSourceCashList;
        protected GridView GridView_CashList;
        protected DetailsView DetailsView1;
        protected GridView GridView_BuyDetails;
        protected ObjectDataSource ObjectDataSourceOrderDetails;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "پرداخت های نقدی کاربر");
        }
    }
}
