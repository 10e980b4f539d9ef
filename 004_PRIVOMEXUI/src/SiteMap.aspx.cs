/*
 * Streams an XML sitemap straight to the response. It collects one SiteMapItem for each menu page,
 * notice, group, member, poll and FAQ, then hands the list to SitemapWriter. Every URL starts from
 * the directory of the current request. Per-record pages use the ~/{id}/X.aspx form, which Global
 * rewrites into a query-string request.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Xml;

using PRIVOMEX.BLL.SiteMap;

using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.Notics;

using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Polls;

using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI
{
    public partial class SiteMap : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var requestUrl = Request.Url.ToString();
            // The root is the request URL cut at its last slash, so a request for
            // <root>/SiteMap.aspx gives <root>.
            var rootUrl = requestUrl.Substring(0, requestUrl.LastIndexOf('/'));
            // The writer wraps the response stream, and leaving the using block disposes it, which
            // flushes the written XML.
            using (var xmlWriter = new XmlTextWriter(Response.OutputStream, System.Text.Encoding.UTF8))
            {
                var sitemapWriter = new SitemapWriter(xmlWriter, rootUrl);

                var siteMapList = new List<SiteMapItem>();

                List<Pages> pageList = Pages.GetPages(true);
                SiteMapItem item;
                // Each source list is skipped when it is null, so a missing list just leaves its
                // entries out.
                if (pageList != null)
                    foreach (var page in pageList)
                        if (!Helpers.RemovePageInMenuList.Contains(page.PageName))
                        {
                            item = new SiteMapItem();
                            // Listed pages use /Pages/{name}, which Global rewrites to
                            // PageDetails.aspx?p={name}; other pages link to their own file at the
                            // root.
                            if (page.IsListed)
                                item.Loc = $"{rootUrl}/Pages/{page.PageName}";
                            else
                                item.Loc = $"{rootUrl}/{page.PageName}";

                            // Priority is a string; every entry is 0.7 except FAQ answers, which
                            // get 0.5.
                            item.Priority = "0.7";
                            siteMapList.Add(item);
                        }

                List<Notics> noticList = Notics.GetNotics();
                if (noticList != null)
                    foreach (var notic in noticList)
                    {
                        item = new SiteMapItem();
                        // Notice URLs follow the same {id}/Page.aspx pattern as the other
                        // per-record entries.
                        item.Loc = $"{rootUrl}/{notic.NoticId}/NoticDetails.aspx";
                        item.Priority = "0.7";
                        siteMapList.Add(item);
                    }

                List<Groups> groupList = Groups.GetGroups();
                if (groupList != null)
                    foreach (var group in groupList)
                    {
                        item = new SiteMapItem();
                        item.Loc = $"{rootUrl}/{group.Id}/BrowseMembers.aspx";
                        item.Priority = "0.7";
                        siteMapList.Add(item);
                    }

                // Only the members' ids are used here, taken from the name-only list.
                List<MemberOnlyName> memberList = Members.GetMemberOnlyNames();
                if (memberList != null)
                    foreach (var member in memberList)
                    {
                        item = new SiteMapItem();
                        item.Loc = $"{rootUrl}/{member.Id}/MemberDetails.aspx";
                        item.Priority = "0.7";
                        siteMapList.Add(item);
                    }


                // The poll list is fetched with GetPolls(false), and each poll is linked to its
                // results page.
                List<Polls> pollList = Polls.GetPolls(false);
                if (pollList != null)
                    foreach (var poll in pollList)
                    {
                        item = new SiteMapItem();
                        item.Loc = $"{rootUrl}/{poll.Id}/PollsResult.aspx";
                        item.Priority = "0.7";
                        siteMapList.Add(item);
                    }


                List<FAQs> faqList = FAQs.GetFAQs();
                if (faqList != null)
                    foreach (var faq in faqList)
                    {
                        item = new SiteMapItem();
                        item.Loc = $"{rootUrl}/{faq.Id}/AnswerDetails.aspx";
                        item.Priority = "0.5";
                        siteMapList.Add(item);
                    }


                // The whole list is written in one call, inside the using block, before the writer
                // is disposed.
                sitemapWriter.WriteSiteMap(siteMapList);
            }

            //Set the encoding to UTF8 
            Response.ContentEncoding = System.Text.Encoding.UTF8;

            //Set output content type 
            Response.ContentType = "text/xml";

            //Write response 
            Response.End();
        }
    }
}
