/*
 * Shows one FAQ answer chosen by the f query value, taking the heading from the AnswerDetails.aspx
 * page record and the browser title and meta keywords from the question.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class AnswerDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Header is data-bound first on every request, whatever the query string holds.
            Header.DataBind();
            if (!String.IsNullOrEmpty(Request.QueryString["f"]))
            {
                // Not a number: no question to show, and the answer list, whose data source reads
                // "f" as a number too, is not bound.
                int faqId;
                if (!int.TryParse(Request.QueryString["f"], out faqId)) { DataListAnswer.Visible = false; return; }

                Pages page = Pages.GetPageById("AnswerDetails.aspx");
                if (page != null)
                {
                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                    page.IncrementViewCount();
                }
                // A missing FAQ ends the load before the keywords and title are set.
                FAQs faq = FAQs.GetFAQById(faqId);
                if (faq == null) return;
                // Question and answer text together become the meta keywords, joined by a comma.
                Helpers.AddKeywords(Header, faq.Question + "," + faq.Answer);
                Page.Title = string.Format("www.sample-site.example :: {0} :: شرکت نمونه ", faq.Question);
            }
        }
    }
}
