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
            Header.DataBind();
            if (!String.IsNullOrEmpty(Request.QueryString["f"]))
            {
                int faqId = int.Parse(Request.QueryString["f"]);

                Pages pages = Pages.GetPageById("AnswerDetails.aspx");
                if (pages != null)
                {
                    Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", pages.PageTitle);
                    pages.IncrementViewCount();
                }
                FAQs faq = FAQs.GetFAQById(faqId);
                if (faq == null) return;
                Helpers.AddKeywords(Header, faq.Question + "," + faq.Answer);
                Page.Title = string.Format("www.sample-site.example :: {0} :: شرکت نمونه ", faq.Question);
            }
        }
    }
}
