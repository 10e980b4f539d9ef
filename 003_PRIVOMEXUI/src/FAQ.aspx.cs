/*
 * Fills the FAQ page from its stored page record when one exists and counts a view, then adds
 * every question from FAQs.GetFAQs(false) to the header keywords.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Pages;
using System.Linq;

namespace PRIVOMEX.UI
{
    public partial class FAQ : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // get page content
            Pages page = Pages.GetPageById("FAQ.aspx");
            if (page != null)
            {
                // The content goes through HtmlDecode before it reaches the literal, so encoded
                // markup renders as HTML.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                this.Page.Title = string.Format("www.mivinia.ir :: {0} :: پرتال نمونه ", page.PageTitle);
                page.IncrementViewCount();
                // add keywords for search engines
                if (!string.IsNullOrEmpty(page.PageKeyword))
                {
                    Helpers.AddKeywords(Header, page.PageKeyword);
                }
            }
            var lstFAQs = FAQs.GetFAQs(false);
            if (lstFAQs.Count > 0)
            {
                // Each question is followed by a comma, so questions "A" and "B" give "A,B," as
                // one keyword string. This is a second AddKeywords call, after the page's own
                // keywords.
                string strFAQQuestions = lstFAQs.Aggregate("", (current, item) => (current + item.Question + ","));
                Helpers.AddKeywords(Header, strFAQQuestions);
            }
        }
    }
}
