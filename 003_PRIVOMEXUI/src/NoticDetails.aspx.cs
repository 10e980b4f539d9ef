/*
 * Shows one notice, chosen by the numeric query value n. It sets the page title from the page
 * record keyed "NoticDetails.aspx" and counts a view on it. It then fills the notice's date, title
 * and HTML-decoded body, adds the title as a keyword and the window title, and calls SetViewCount
 * on the notice.
 */
using System;
using PRIVOMEX.BLL.Notics;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class NoticDetails : BasePage
    {

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header.DataBind runs before any early return, so the header's binding expressions
            // are evaluated even when n is missing or not a number.
            Header.DataBind();
            if (string.IsNullOrEmpty(this.Request.QueryString["n"])) return;
            int noticId;
            if (!int.TryParse(this.Request.QueryString["n"], out noticId)) return;
            // The page record's view is counted once n parses, before the notice is known to
            // exist.
            Pages page = Pages.GetPageById("NoticDetails.aspx");
            if (page != null)
            {
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                page.IncrementViewCount();
            }

            var notic = Notics.GetNoticById(noticId);
            if (notic == null)
                return;
            Ltr_Date.Text = Helpers.GetFarsiDate(notic.CreatedDate, false);
            ltr_Title.Text = notic.Title;
            // The body is HTML-decoded, so its stored markup is rendered as HTML.
            ltr_Content.Text = Server.HtmlDecode(notic.Body);
            Helpers.AddKeywords(Header, notic.Title);
            Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", notic.Title);
            notic.SetViewCount();
        }


        #endregion
    }
}
