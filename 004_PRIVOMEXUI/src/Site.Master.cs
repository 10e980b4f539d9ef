/*
 * Master page that builds the site's top menu, right menu and a scrolling saying as HTML strings,
 * and puts them into literals on every load. Each menu starts from the root pages for one menu
 * position and recurses through child pages, skipping any name in Helpers.RemovePageInMenuList. A
 * listed page links under ~/Pages/ and others link at the site root. A page with children gets a
 * link marked "parent" followed by a nested div and ul holding its children. The marquee holds one
 * random pronunciation.
 */
using System.Collections.Generic;
using System.Linq;

namespace PRIVOMEX.UI
{
    public class site : System.Web.UI.MasterPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal ltrTopMenu;
        protected System.Web.UI.WebControls.Literal ltrMarquee;
        protected System.Web.UI.WebControls.Literal lbl_PageTitle;
        protected System.Web.UI.WebControls.ContentPlaceHolder cp;
        protected System.Web.UI.WebControls.Literal ltrRightMenu;

        /// <summary>
        /// Called for an item whose HasChild is true. The caller writes the enclosing div and ul
        /// tags, and this method appends one li per shown child, recursing for children that have
        /// children of their own. The builder is passed by ref but only appended to, never
        /// replaced.
        /// </summary>
        public void AddRightMenuItem(ref System.Text.StringBuilder menu, PRIVOMEX.BLL.Pages.Pages menuItem)
        {
            List<PRIVOMEX.BLL.Pages.Pages> pages = PRIVOMEX.BLL.Pages.Pages.GetChildPages(menuItem.PageId, true);
            foreach (var item in pages)
            {
                // Skipped names drop the whole branch, since a skipped page's children are never
                // visited.
                if (PRIVOMEX.Helpers.RemovePageInMenuList.Contains(item.PageName))
                    continue;
                else
                {
                    string pageName;
                    // Example: PageName "About.aspx" gives "~/Pages/About.aspx" when IsListed and
                    // "~/About.aspx" otherwise. ResolveUrl then turns the "~" into the
                    // application's root path.
                    if (item.IsListed)
                        pageName = this.ResolveUrl(string.Format("~/Pages/{0}", item.PageName));
                    else
                        pageName = this.ResolveUrl(string.Format("~/{0}", item.PageName));

                    if (item.HasChild)
                    {
                        menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", pageName, item.PageTitle));
                        this.AddRightMenuItem(ref menu, item);
                        menu.Append("</ul></div></li>");
                    }
                    else
                    {
                        menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", pageName, item.PageTitle));
                    }
                }

            }
        }

        /// <summary>
        /// Writes the same markup as AddRightMenuItem, but recurses into itself, so the whole
        /// top-menu tree is built along this path.
        /// </summary>
        public void AddTopMenuItem(ref System.Text.StringBuilder menu, PRIVOMEX.BLL.Pages.Pages menuItem)
        {
            List<PRIVOMEX.BLL.Pages.Pages> pages = PRIVOMEX.BLL.Pages.Pages.GetChildPages(menuItem.PageId, true);
            foreach (var item in pages)
            {
                if (PRIVOMEX.Helpers.RemovePageInMenuList.Contains(item.PageName))
                    continue;
                else
                {
                    string pageName;
                    if (item.IsListed)
                        pageName = this.ResolveUrl(string.Format("~/Pages/{0}", item.PageName));
                    else
                        pageName = this.ResolveUrl(string.Format("~/{0}", item.PageName));

                    if (item.HasChild)
                    {
                        menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", pageName, item.PageTitle));
                        this.AddTopMenuItem(ref menu, item);
                        menu.Append("</ul></div></li>");
                    }
                    else
                    {
                        menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", pageName, item.PageTitle));
                    }
                }
                
            }
        }

        /// <summary>
        /// Returns null when no pronunciation is available, so the marquee literal renders nothing.
        /// Otherwise the text is wrapped in fixed marquee tags that scroll right.
        /// </summary>
        public string CreateMarquee()
        {
            System.Text.StringBuilder marquee = new System.Text.StringBuilder();
            marquee.Append("<marquee id=\"PrivomexMarq\" scrollamount=\"3\" direction=\"right\" class=\"w_100p\">");
            var pronunciation = PRIVOMEX.BLL.Pronunciations.Pronunciations.GetRandomPronunciation();
            if (pronunciation != null)
                marquee.Append(pronunciation.Pronunciation);
            else
                return null;

            marquee.Append("</marquee>");
            return marquee.ToString();
            
        }

        public string CreateRightMenu()
        {
            // A null list returns null, so the literal renders nothing. An empty list returns an
            // empty string with no wrapper.
            List<PRIVOMEX.BLL.Pages.Pages> pages = PRIVOMEX.BLL.Pages.Pages.GetRootPages(PRIVOMEX.PositionInMenu.Right);
            System.Text.StringBuilder menu = new System.Text.StringBuilder();
            if (pages == null) return null;
            if (pages.Count > 0) 
                menu.Append("<div id=\"menuRight\"><ul class=\"menuRight\">");
            
            // Only Count decides the wrapper. If every root page is skipped, the empty div and ul
            // are still written.
            foreach (var item in pages)
            {
                if (PRIVOMEX.Helpers.RemovePageInMenuList.Contains(item.PageName))
                    continue;
                else
                {
                    string pageName;
                    if (item.IsListed)
                        pageName = this.ResolveUrl(string.Format("~/Pages/{0}", item.PageName));
                    else
                        pageName = this.ResolveUrl(string.Format("~/{0}", item.PageName));
                    if (item.HasChild)
                    {
                        menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", pageName, item.PageTitle));
                        this.AddRightMenuItem(ref menu, item);
                        menu.Append("</ul></div></li>");
                    }
                    else
                    {
                        menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", pageName, item.PageTitle));
                    }
                }
            }
            // The closing markup, like the opening tags, is written only for a root list that is not
            // empty.
            if (pages.Count > 0)
                menu.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");
            return menu.ToString();
        }

        public string CreateTopMenu()
        {
            // Same shape as CreateRightMenu, using the Top position and the id and class "menu".
            List<PRIVOMEX.BLL.Pages.Pages> pages = PRIVOMEX.BLL.Pages.Pages.GetRootPages(PRIVOMEX.PositionInMenu.Top);
            System.Text.StringBuilder menu = new System.Text.StringBuilder();
            if (pages == null) return null;
            if (pages.Count > 0) 
                menu.Append("<div id=\"menu\"><ul class=\"menu\">");
           
            foreach (var item in pages)
            {
                if (PRIVOMEX.Helpers.RemovePageInMenuList.Contains(item.PageName))
                    continue;
                else
                {
                    string pageName;
                    if (item.IsListed)
                        pageName = this.ResolveUrl(string.Format("~/Pages/{0}", item.PageName));
                    else
                        pageName = this.ResolveUrl(string.Format("~/{0}", item.PageName));

                    if (item.HasChild)
                    {
                        menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", pageName, item.PageTitle));
                        this.AddTopMenuItem(ref menu, item);
                        menu.Append("</ul></div></li>");
                    }
                    else
                    {
                        menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", pageName, item.PageTitle));
                    }

                }
            }
            // The closing tags are written under the same Count check as the opening ones, so the
            // tags stay balanced.
            if (pages.Count > 0)
                menu.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");
            return menu.ToString();
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The header is data-bound first, so binding expressions in the head are evaluated.
            // The menus and marquee are rebuilt on every request, including postbacks, since there
            // is no IsPostBack check.
            this.Page.Header.DataBind();
            ltrTopMenu.Text = this.CreateTopMenu();
            ltrRightMenu.Text = this.CreateRightMenu();
            ltrMarquee.Text = this.CreateMarquee();
        }
    }
}
