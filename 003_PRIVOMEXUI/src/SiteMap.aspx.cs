/*
 * Writes an XML sitemap straight into the response instead of rendering a page. It collects one
 * SiteMapItem per stored page, notice, member group, member, poll and FAQ, each pointed at its
 * detail URL under the request's base URL. The list is then handed to SitemapWriter. Each source
 * is skipped when its query returns null. The class derives from Page directly rather than
 * BasePage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.Web.UI.HtmlControls;
using PRIVOMEX.BLL.SiteMap;

namespace PRIVOMEX.UI
{
    public class SiteMap : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            var url = Request.Url.ToString();
            string baseUrl = url.Substring(0, url.LastIndexOf('/'));
            using (XmlTextWriter xmlWriter = new XmlTextWriter(Response.OutputStream, Encoding.UTF8))
            {
                var writer = new SitemapWriter(xmlWriter, baseUrl);
                var smapItems = new List<SiteMapItem>();
                var pages = BLL.Pages.Pages.GetPages(true);
                if (pages != null)
                {
                    foreach (var item in pages)
                    {
                        // Pages whose names appear in Helpers.RemovePageInMenuList are left out of
                        // the sitemap.
                        if (!PRIVOMEX.Helpers.RemovePageInMenuList.Contains(item.PageName))
                        {
                            var temp = new SiteMapItem();
                            // Listed pages get a /Pages/ path, and unlisted pages are linked at
                            // the site root by their name.
                            if (item.IsListed)
                            {
                                temp.Loc = string.Format("{0}/Pages/{1}", baseUrl, item.PageName);
                            }
                            else
                            {
                                temp.Loc = string.Format("{0}/{1}", baseUrl, item.PageName);
                            }

                            temp.Priority = "0.7";
                            smapItems.Add(temp);
                        }
                    }
                }

                var notics = BLL.Notics.Notics.GetNotics();
                if (notics != null)
                {
                    foreach (var item in notics)
                    {
                        var temp = new SiteMapItem();
                        // Notices, groups, members, polls and FAQs all use the record id as a path
                        // segment before a fixed detail page. Notice 12 gives
                        // {base}/12/NoticDetails.aspx.
                        temp.Loc = string.Format("{0}/{1}/NoticDetails.aspx", baseUrl, item.NoticId);
                        temp.Priority = "0.7";
                        smapItems.Add(temp);
                    }
                }

                var groups = BLL.Members.Groups.GetGroups();
                if (groups != null)
                {
                    foreach (var item in groups)
                    {
                        var temp = new SiteMapItem();
                        temp.Loc = string.Format("{0}/{1}/BrowseMembers.aspx", baseUrl, item.Id);
                        temp.Priority = "0.7";
                        smapItems.Add(temp);
                    }
                }

                var members = BLL.Members.Members.GetMemberOnlyNames();
                if (members != null)
                {
                    foreach (var item in members)
                    {
                        var temp = new SiteMapItem();
                        temp.Loc = string.Format("{0}/{1}/MemberDetails.aspx", baseUrl, item.Id);
                        temp.Priority = "0.7";
                        smapItems.Add(temp);
                    }
                }

                var polls = BLL.Polls.Polls.GetPolls(false);
                if (polls != null)
                {
                    foreach (var item in polls)
                    {
                        var temp = new SiteMapItem();
                        temp.Loc = string.Format("{0}/{1}/PollsResult.aspx", baseUrl, item.Id);
                        temp.Priority = "0.7";
                        smapItems.Add(temp);
                    }
                }

                var faqs = BLL.FAQ.FAQs.GetFAQs();
                if (faqs != null)
                {
                    foreach (var item in faqs)
                    {
                        var temp = new SiteMapItem();
                        temp.Loc = string.Format("{0}/{1}/AnswerDetails.aspx", baseUrl, item.Id);
                        // FAQ answers get priority 0.5, while every other entry uses 0.7.
                        temp.Priority = "0.5";
                        smapItems.Add(temp);
                    }
                }
                writer.WriteSiteMap(smapItems);
            }

            Response.ContentEncoding = Encoding.UTF8;
            Response.ContentType = "text/xml";
            // Ending the response stops the rest of the page from rendering, so nothing is added
            // after the sitemap XML.
            Response.End();
        }
    }
}
