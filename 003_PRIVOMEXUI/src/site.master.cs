/*
 * Master page code that, on each request, builds the top menu, the right menu and a marquee as raw
 * HTML strings and places them in literals. Each menu starts from the root pages for its position
 * and skips names in Helpers.RemovePageInMenuList. A root page with children hands off to a
 * recursive helper that fetches children and appends nested lists into one StringBuilder passed by
 * ref. The marquee wraps one randomly chosen pronunciation, or is null when there is none.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Pronunciations;
using System.Collections.Generic;

namespace PRIVOMEX.UI
{
    public class site : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Literal ltrTopMenu;
        protected Literal ltrMarquee;
        protected Literal ltrRightMenu;
        protected Literal lbl_PageTitle;
        protected ContentPlaceHolder cp;

        #region Functions

        /// <summary>
        /// Appends one li per child of menuItem and recurses wherever HasChild is true, so the
        /// depth of the nested ul lists follows the page tree.
        /// </summary>
        public void AddRightMenuItem(ref StringBuilder menu, BLL.Pages.Pages menuItem)
        {
            List<BLL.Pages.Pages> pages = BLL.Pages.Pages.GetChildPages(menuItem.PageId, true);
            foreach (BLL.Pages.Pages page in pages)
            {
                if (Helpers.RemovePageInMenuList.Contains(page.PageName)) continue;
                string url;
                // Listed pages live under ~/Pages/ and the others at the application root. With
                // the application at the site root, a listed page named a.aspx resolves to
                // /Pages/a.aspx.
                if (page.IsListed)
                {
                    url = ResolveUrl(string.Format("~/Pages/{0}", page.PageName));
                }
                else
                {
                    url = ResolveUrl(string.Format("~/{0}", page.PageName));
                }

                if (page.HasChild)
                {
                    // A parent item leaves its div and ul open, the recursive call fills them, and
                    // the closing tags go in after it returns, so the call must stay between the
                    // two Appends.
                    menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", url, page.PageTitle));
                    AddRightMenuItem(ref menu, page);
                    menu.Append(string.Format("</ul></div></li>"));
                }
                else
                {
                    menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", url,
                                                      page.PageTitle));
                }
            }
        }

        /// <summary>
        /// Mirrors AddRightMenuItem step for step but recurses only into itself, so the top menu's
        /// nested markup is built by its own method.
        /// </summary>
        public void AddTopMenuItem(ref StringBuilder menu, BLL.Pages.Pages menuItem)
        {
            List<BLL.Pages.Pages> pages = BLL.Pages.Pages.GetChildPages(menuItem.PageId, true);
            foreach (BLL.Pages.Pages page in pages)
            {
                if (Helpers.RemovePageInMenuList.Contains(page.PageName)) continue;
                string url;
                if (page.IsListed)
                {
                    url = ResolveUrl(string.Format("~/Pages/{0}", page.PageName));
                }
                else
                {
                    url = ResolveUrl(string.Format("~/{0}", page.PageName));
                }

                if (page.HasChild)
                {
                    menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", url, page.PageTitle));
                    AddTopMenuItem(ref menu, page);
                    menu.Append(string.Format("</ul></div></li>"));
                }
                else
                {
                    menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", url,
                                                            page.PageTitle));
                }
            }
        }

        /// <summary>
        /// Returns null instead of an empty marquee when no pronunciation is available, which
        /// leaves ltrMarquee rendering nothing.
        /// </summary>
        public string CreateMarquee()
        {
            StringBuilder marquee = new StringBuilder();

            marquee.Append("<marquee id=\"PrivomexMarq\" scrollamount=\"3\" direction=\"right\" class=\"w_100p\">");
            var pronunciation = BLL.Pronunciations.Pronunciations.GetRandomPronunciation();
            if (pronunciation != null)
            {
                marquee.Append(pronunciation.Pronunciation);
            }
            else
                return null;
            marquee.Append("</marquee>"); 

            return marquee.ToString();
        }

        /// <summary>
        /// Returns null when GetRootPages gives null, and an empty string for an empty list,
        /// because the wrapper div is added only when pages.Count is above zero. The count is taken
        /// before filtering, so if every root is filtered out the wrapper still appears around an
        /// empty list.
        /// </summary>
        public string CreateRightMenu()
        {
            var pages = BLL.Pages.Pages.GetRootPages(PositionInMenu.Right);
            StringBuilder menu = new StringBuilder();
            if (pages == null) return null;
            if (pages.Count > 0)
                menu.Append("<div id=\"menuRight\"><ul class=\"menuRight\">");
            foreach (BLL.Pages.Pages page in pages)
            {
                if (Helpers.RemovePageInMenuList.Contains(page.PageName)) continue;

                string url;
                if (page.IsListed)
                {
                    url = ResolveUrl(string.Format("~/Pages/{0}", page.PageName));
                }
                else
                {
                    url = ResolveUrl(string.Format("~/{0}", page.PageName));
                }

                if (page.HasChild)
                {
                    menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", url, page.PageTitle));
                    AddRightMenuItem(ref menu, page);
                    menu.Append(string.Format("</ul></div></li>"));
                }
                else
                {
                    menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", url,
                                              page.PageTitle));
                }
            }
            if (pages.Count > 0)
                menu.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");

            return menu.ToString();
        }

        /// <summary>
        /// Same shape as CreateRightMenu, but it reads the Top roots, uses the menu id and class
        /// instead of menuRight, and recurses through AddTopMenuItem.
        /// </summary>
        public string CreateTopMenu()
        {
            var pages = BLL.Pages.Pages.GetRootPages(PositionInMenu.Top);
            StringBuilder menu = new StringBuilder();
            if(pages == null) return null; 
            if (pages.Count > 0)
                menu.Append("<div id=\"menu\"><ul class=\"menu\">");
            foreach (BLL.Pages.Pages page in pages)
            {
                if (Helpers.RemovePageInMenuList.Contains(page.PageName)) continue;

                string url;
                if (page.IsListed)
                {
                   url= ResolveUrl(string.Format("~/Pages/{0}", page.PageName));
                }
                else
                {
                   url= ResolveUrl(string.Format("~/{0}", page.PageName));
                }

                if (page.HasChild)
                {
                    menu.Append(string.Format("<li><a href='{0}' class=\"parent\"><span>{1}</span></a><div><ul>", url, page.PageTitle));
                    AddTopMenuItem(ref menu, page);
                    menu.Append(string.Format("</ul></div></li>"));
                }
                else
                {
                    menu.Append(string.Format("<li><a href='{0}'><span>{1}</span></a></li>", url,
                                              page.PageTitle));
                }
            }
            if (pages.Count > 0)
                menu.Append("</ul></div><a href=\"http://apycom.com/\" style=\"display:none;\">Apycom jQuery Menus</a>");

            return menu.ToString();
        }
        #endregion

        #region Events

        /// <summary>
        /// Header.DataBind evaluates binding expressions in the page head. The three literals are
        /// rebuilt on every request, postbacks included, so page changes reach the menus on the
        /// next load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Header.DataBind();
            ltrTopMenu.Text = CreateTopMenu();
            ltrRightMenu.Text = CreateRightMenu();
            ltrMarquee.Text = CreateMarquee();
        }
        #endregion
    }
}
