/*
 * Fills the login page's content, title and keywords from the page record stored under the key
 * "Login.aspx". It also adds one to that record's view count on each load, postbacks included; if
 * no record exists, the page keeps its markup defaults.
 */
using System;

using PRIVOMEX.BLL.Pages;
using Dravalin.Compnent.Authenticate;

namespace PRIVOMEX.UI
{
    public partial class Login : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var page = Pages.GetPageById("Login.aspx");
            if (page != null)
            {
                // The stored content is HTML-decoded so that its markup renders.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.samplesite.example :: {0} :: شرکت نمونه سهامی خاص ", page.PageTitle);
                if (!string.IsNullOrEmpty(page.PageKeyword))
                    Helpers.AddKeywords(Header, page.PageKeyword);
                page.IncrementViewCount();
            }
        }
    }
}
