/*
 * Login page. On load it fills its intro text, title and keywords from the page record keyed
 * "Login.aspx" and counts a view. When no record exists it keeps its markup defaults.
 */
using System;
using System.Web.UI;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class Login : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("Login.aspx");
            if (page == null)
                return;
            // The stored content is HTML-decoded so it renders as markup.
            ltr_Content.Text = Server.HtmlDecode(page.PageContent);
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
            Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", page.PageTitle);
            if (!string.IsNullOrEmpty(page.PageKeyword))
                Helpers.AddKeywords(Header, page.PageKeyword);
            page.IncrementViewCount();
        }


        #endregion
    }
}
