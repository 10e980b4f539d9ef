/*
 * Builds the home page's notice board. ShowBoard turns the active notices into an HTML list inside
 * a div with id slider, and Page_Load puts that markup in a literal.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI
{
    public class Default : BasePage
    {
        protected Literal Literal_Board;
        protected Literal ltr_Content;
        protected Literal ltrlinks;
        protected Literal ltrviewCounts;

        protected void Page_Load(object sender, EventArgs e)
        {
            Literal_Board.Text = ShowBoard();
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "صفحه اصلی");
        }       

        string ShowBoard()
        {
            List<Notics> nks = Notics.GetActiveNotics();
            // A null or empty list still yields the same slider markup with a single placeholder
            // item, so the page layout stays intact.
            if (nks == null || nks.Count < 1)
                return "<div id=\"slider\"><ul><li><h5><a href='#'>فعلا هیچ اعلانی ثبت نشده است</a></h5></li></ul></div>";

            StringBuilder Board = new StringBuilder();
            

            Board.Append("<div id=\"slider\"><ul>");

            foreach (Notics n in nks)
            {               

                Board.AppendFormat("<li><h5><a href='{2}'>{0}</a></h5><p>{1}</p></li>",
                    Server.HtmlEncode(Server.HtmlDecode(n.Title)),
                    Server.HtmlEncode(Server.HtmlDecode(Helpers.Abstract(n.Body, 205, " ..."))),
                    ResolveUrl(string.Format("~/{0}/NoticDetails.aspx",n.NoticId)));
            }
            Board.Append("</ul></div>");
            return Board.ToString();

        }
    }
}
