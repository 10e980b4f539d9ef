using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class AnswerDetails : BasePage
    {
        /// <summary>
        /// A non-numeric "f" value shows the page without a question, and the answer list (whose data
        /// source reads "f" as a number too) is not bound. Page-level view counting happens before
        /// the FAQ lookup, so unknown ids still count a view.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Header.DataBind();
            if (!string.IsNullOrEmpty(Request.QueryString["f"]))
            {
                int faqId;
                if (!int.TryParse(Request.QueryString["f"], out faqId)) { DataListAnswer.Visible = false; return; }
                Pages page = Pages.GetPageById("AnswerDetails.aspx");
                if (page != null)
                {
                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                    page.IncrementViewCount();
                }
                FAQs faq = FAQs.GetFAQById(faqId);
                if (faq == null)
                    return;

                // set the keywords for serches engines
                Helpers.AddKeywords(Header, faq.Question + "," + faq.Answer);

                this.Page.Title = string.Format("www.mivinia.ir :: {0} :: پرتال نمونه ", faq.Question);
            }
        }
    }
}
