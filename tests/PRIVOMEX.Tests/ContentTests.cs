/*
 * Runs the portal's content business classes (pages, links, FAQs, contact messages) against a live
 * database and checks the XML sitemap writer. Each test makes its own rows with names or addresses
 * carrying the class-wide Suffix, so the unique-name checks the tests rely on do not collide with
 * rows left by earlier runs. A test then checks reads, the -1 that Insert returns for a duplicate,
 * updates and deletes, often reading rows back to see what was stored rather than what was set.
 * The sitemap test writes into memory and parses the result back as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using PRIVOMEX.BLL.ContactUs;
using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Links;
using PRIVOMEX.BLL.Pages;
using PRIVOMEX.BLL.SiteMap;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The portal's content pages, links, FAQs and messages through the business layer, SqlClient,
    /// the stand-in and MariaDB; and the XML sitemap.
    /// </summary>
    public class ContentTests
    {
        /// <summary>
        /// Eight hex characters of a GUID, fixed for the whole test class; appended to every name
        /// the business layer refuses twice, so a rerun on the same database still inserts fresh
        /// rows.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Inserts a page and returns a fresh read by id, so the caller sees stored values such as
        /// HasChild and ViewCount; an id of zero or less fails the calling test right here.
        /// </summary>
        private static Pages NewPage(string name, int parentId, bool isListed, PositionInMenu position)
        {
            Pages page = new Pages
            {
                PageName = name + Suffix + ".aspx", PageTitle = name, PageContent = "&lt;p&gt;" + name,
                PageKeyword = name, Priority = 1, IsListed = isListed, ParentId = parentId, PagePosition = position
            };
            int id = page.Insert();
            Assert.True(id > 0);
            return Pages.GetPageById(id);
        }

        [Fact]
        public void Pages_form_a_tree_whose_HasChild_follows_inserts_moves_and_deletes()
        {
            // The flags are combined with bitwise OR, so root sits in both the top and right menus
            // while other is in the top one only; the GetRootPages checks below depend on this
            // split.
            Pages root = NewPage("root", 0, false, PositionInMenu.Top | PositionInMenu.Right);
            Pages other = NewPage("other", 0, true, PositionInMenu.Top);
            Assert.False(root.HasChild);
            // Both children hang under root; hidden is unlisted, so only GetChildPages with true
            // returns it.
            Pages child = NewPage("child", root.PageId, true, 0);
            Pages hidden = NewPage("hidden", root.PageId, false, 0);

            // Read again because the root copy from NewPage was taken before it had children, and
            // its HasChild is stale.
            Assert.True(Pages.GetPageById(root.PageId).HasChild);
            // A second page with child's PageName is refused with -1 even though its title
            // differs.
            Assert.Equal(-1, new Pages { PageName = child.PageName, PageTitle = "again" }.Insert());
            Assert.Equal(root.PageId, Pages.GetPageById(root.PageName).PageId);
            Assert.Null(Pages.GetPageById("missing" + Suffix + ".aspx"));
            // With true the unlisted page is included too, and the test expects child before
            // hidden.
            Assert.Equal(new[] { child.PageId, hidden.PageId }, Pages.GetChildPages(root.PageId, true).Select(p => p.PageId));
            Assert.Equal(new[] { child.PageId }, Pages.GetChildPages(root.PageId, false).Select(p => p.PageId));

            // Root pages by menu: the right menu holds only the page flagged for it.
            Assert.Contains(Pages.GetRootPages(PositionInMenu.Top), p => p.PageId == other.PageId);
            Assert.Contains(Pages.GetRootPages(PositionInMenu.Right), p => p.PageId == root.PageId);
            Assert.DoesNotContain(Pages.GetRootPages(PositionInMenu.Right), p => p.PageId == other.PageId);
            // GetRootPages without a menu argument still leaves out pages that have a parent.
            Assert.DoesNotContain(Pages.GetRootPages(), p => p.PageId == child.PageId);

            // A parent is not deleted under its children; moving them away frees it.
            Assert.False(Pages.Delete(root.PageId));
            child.ParentId = other.PageId;
            // Update is passed root's id, the page's former parent, while ParentId on the object
            // already holds the new parent.
            Assert.True(child.Update(root.PageId));
            Assert.True(Pages.GetPageById(other.PageId).HasChild);
            Assert.True(Pages.Delete(hidden.PageId));
            // Only after child moved away and hidden was deleted does root report no children and
            // become deletable.
            Assert.False(Pages.GetPageById(root.PageId).HasChild);
            Assert.True(Pages.Delete(root.PageId));
            Assert.Null(Pages.GetPageById(root.PageId));

            // A name taken by another page is refused on update too.
            child.PageName = other.PageName;
            // child now carries other's name, so the update returns false.
            Assert.False(child.Update(other.PageId));

            // Each call adds one view to the new page, so two calls read back as 2.
            Assert.True(other.IncrementViewCount());
            Assert.True(other.IncrementViewCount());
            Assert.Equal(2, Pages.GetPageById(other.PageName).ViewCount);
        }

        [Fact]
        public void Links_list_the_active_ones_and_refuse_an_address_twice()
        {
            // Active has priority 2 and inactive priority 1; although active is inserted first,
            // the test expects GetLinks to put inactive first.
            Links active = new Links { LinkName = "a", LinkAddress = "http://a" + Suffix + ".example/", Priority = 2, IsActive = true };
            Links inactive = new Links { LinkName = "b", LinkAddress = "http://b" + Suffix + ".example/", Priority = 1 };
            active.Id = active.Insert();
            inactive.Id = inactive.Insert();
            Assert.True(active.Id > 0 && inactive.Id > 0);
            // Same address, different name: still refused with -1.
            Assert.Equal(-1, new Links { LinkName = "again", LinkAddress = active.LinkAddress }.Insert());

            Assert.Contains(Links.GetActiveLinks(), l => l.Id == active.Id);
            Assert.DoesNotContain(Links.GetActiveLinks(), l => l.Id == inactive.Id);
            // Filtering on Suffix keeps just this run's two links out of a shared table.
            List<Links> all = Links.GetLinks().Where(l => l.LinkAddress.Contains(Suffix)).ToList();
            Assert.Equal(new[] { inactive.Id, active.Id }, all.Select(l => l.Id));
            // Sorting with LinkComparer on CompareField.Group descending is expected to reverse
            // the GetLinks order.
            all.Sort(new LinkComparer(CompareField.Group, CompareType.Descending));
            Assert.Equal(new[] { active.Id, inactive.Id }, all.Select(l => l.Id));

            inactive.IsActive = true;
            Assert.True(inactive.Update());
            Assert.True(Links.GetLinkById(inactive.Id).IsActive);
            Assert.True(Links.Delete(inactive.Id));
            Assert.Null(Links.GetLinkById(inactive.Id));
        }

        [Fact]
        public void A_question_waits_unanswered_until_it_gets_an_answer()
        {
            // Inserted without an answer, the question counts as unanswered: GetFAQs(true) lists
            // it and GetFAQs(false) does not.
            FAQs faq = new FAQs { Question = "why " + Suffix };
            faq.Id = faq.Insert();
            Assert.True(faq.Id > 0);
            // The same question text a second time gives -1.
            Assert.Equal(-1, new FAQs { Question = faq.Question }.Insert());
            Assert.Contains(FAQs.GetFAQs(true), f => f.Id == faq.Id);
            Assert.DoesNotContain(FAQs.GetFAQs(false), f => f.Id == faq.Id);

            faq.Answer = "because";
            Assert.True(faq.Update());
            // Once Answer is set, the two lists swap, and GetFAQs() with no flag lists it either
            // way.
            Assert.DoesNotContain(FAQs.GetFAQs(true), f => f.Id == faq.Id);
            Assert.Contains(FAQs.GetFAQs(false), f => f.Id == faq.Id);
            Assert.Contains(FAQs.GetFAQs(), f => f.Id == faq.Id);
            Assert.Equal("because", FAQs.GetFAQById(faq.Id).Answer);

            Assert.True(FAQs.Delete(faq.Id));
            Assert.Null(FAQs.GetFAQById(faq.Id));
        }

        [Fact]
        public void A_message_arrives_unread_is_marked_read_and_deleted()
        {
            // The Suffix as subject lets the test single out its own message among others in the
            // table.
            ContactUs message = new ContactUs { UserName = "visitor", Email = "v@x.example", Subject = Suffix, Body = "hello" };
            int id = message.Insert();
            Assert.True(id > 0);
            ContactUs stored = ContactUs.GetMessages().Single(m => m.Id == id);
            Assert.False(stored.IsRead);
            Assert.Equal(Suffix, stored.Subject);

            Assert.True(ContactUs.SetReadMessage(id));
            Assert.True(ContactUs.GetMessageById(id).IsRead);
            Assert.True(ContactUs.Delete(id));
            Assert.DoesNotContain(ContactUs.GetMessages(), m => m.Id == id);
            // Deleting an id already gone returns false rather than throwing.
            Assert.False(ContactUs.Delete(id));
        }

        [Fact]
        public void The_sitemap_lists_each_address_with_its_priority()
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8);
            // The writer gets the site's base address; the second item's Loc is relative and is
            // expected back joined to that base.
            new SitemapWriter(xmlWriter, "http://portal.example").WriteSiteMap(new List<SiteMapItem>
            {
                new SiteMapItem { Loc = "http://portal.example/Pages/درباره ما", Priority = "0.7" },
                new SiteMapItem { Loc = "12/AnswerDetails.aspx", Priority = "0.5" }
            });

            // Encoding.UTF8 makes the writer emit a byte order mark, which is trimmed so
            // XDocument.Parse sees the XML declaration first.
            XDocument sitemap = XDocument.Parse(Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF'));
            XNamespace ns = "http://www.sitemaps.org/schemas/sitemap/0.9";
            Assert.Equal(ns + "urlset", sitemap.Root.Name);
            // The absolute address with Persian text and a space is expected percent-encoded as
            // UTF-8, the space as %20; the relative one is joined to the base with a slash.
            Assert.Equal(new[] { "http://portal.example/Pages/%D8%AF%D8%B1%D8%A8%D8%A7%D8%B1%D9%87%20%D9%85%D8%A7", "http://portal.example/12/AnswerDetails.aspx" },
                sitemap.Root.Elements(ns + "url").Select(u => (string)u.Element(ns + "loc")));
            // Priorities pass through as the same strings, in input order.
            Assert.Equal(new[] { "0.7", "0.5" }, sitemap.Root.Elements(ns + "url").Select(u => (string)u.Element(ns + "priority")));
        }
    }
}
