/*
 * Checks the portal's visitor pages over HTTP against data the static constructor first writes
 * straight into the portal database. The data includes a two-level content page, a notice, a link,
 * a saying, a group with confirmed, unconfirmed and most-viewed members, a FAQ entry and a poll.
 * The constructor then touches the site's web.config and polls until the notice list shows the new
 * notice, so that each test sees the stored rows rather than lists the site cached earlier. Every
 * test opens its own Browser, and the expected markup is built from the stored names and the ids
 * the providers returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The portal's visitors' jobs over HTTP, on the site scripts/test starts (scripts/start-portal). What
    /// the pages show is stored first in the portal's database through the data layer.
    /// </summary>
    public class PortalSiteTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a fresh Guid, appended to every stored name so that each run's
        /// rows can be told apart from rows earlier runs left in the same database.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        private static readonly string Root = "root" + Suffix, Child = "child" + Suffix, Notic = "اعلان " + Suffix,
            Link = "پيوند " + Suffix, Group = "گروه " + Suffix, Last = "احمدي" + Suffix, Hidden = "پنهان" + Suffix,
            Question = "سوال " + Suffix, Poll = "نظرسنجي " + Suffix, Option = "گزينه " + Suffix;
        /// <summary>
        /// Ids the data layer returned in the static constructor, used to build the URLs the pages
        /// are expected to link to.
        /// </summary>
        private static readonly int NoticId, GroupId, MemberId, HiddenId, FaqId, PollId, OptionId;
        /// <summary>
        /// The stored or newly inserted home page; test 81 compares the page with its decoded
        /// content.
        /// </summary>
        private static readonly PageDetails Home;

        static PortalSiteTests()
        {
            // The site caches its lists: the notices are shown (and so cached) now, the site is started
            // afresh below, as a change of its web.config does, and it shows them again once it has.
            new Browser(PortalSite).Get("BrowseNotics.aspx");
            // Every provider is bound to the portal database through OnDatabase before it is used.
            SqlPagesProvider pages = OnDatabase(new SqlPagesProvider(), PortalDatabase);
            Home = pages.GetPageByName("Default.aspx");
            // The home page is inserted only when the database has none, so a database that
            // already has one keeps its own content.
            if (Home == null)
                pages.InsertPage(Home = new PageDetails { PageName = "Default.aspx", PageTitle = "خانه", PageContent = "&lt;p&gt;به پرتال خوش آمديد&lt;/p&gt;" });
            // Top and Right are combined flags, so the page goes into both menus; the first test
            // looks for it in both "menu" and "menuRight".
            int rootId = pages.InsertPage(new PageDetails { PageName = Root, PageTitle = "صفحه " + Suffix, IsListed = true,
                PageContent = "&lt;b&gt;متن " + Suffix + "&lt;/b&gt;", PagePosition = PositionInMenu.Top | PositionInMenu.Right });
            // ParentId makes this page a child of the root page, which is why the menus and the
            // root's page show it in a nested list.
            pages.InsertPage(new PageDetails { PageName = Child, PageTitle = "زير صفحه " + Suffix, IsListed = true, ParentId = rootId });
            // The notice's final false argument keeps it off the archive; the notice list and the
            // home page are both expected to show it.
            NoticId = OnDatabase(new SqlNoticProvider(), PortalDatabase).InsertNotics(new NoticDetails(0, Notic, "متن اعلان " + Suffix, DateTime.Now, false, 0));
            OnDatabase(new SqlLinksProvider(), PortalDatabase).InsertLink(new LinkDetails { LinkName = Link, LinkAddress = "http://example.org/" + Suffix, IsActive = true });
            // The saying is stored active, which gives the marquee in the first test some text to
            // show.
            OnDatabase(new SqlPronunciationsProvider(), PortalDatabase).InsertPronunciation(new PronunciationDetails(0, "سخن " + Suffix, true));
            SqlMembersProvider members = OnDatabase(new SqlMembersProvider(), PortalDatabase);
            GroupId = members.InsertTitle("Groups", new TitleDetails { Title = Group });
            // Confirmed and in the group, so the group page lists this member and the member page
            // shows the email.
            MemberId = members.InsertMember(new MemberDetails { MemberName = "m" + Suffix, FirstName = "علي", LastName = Last, GroupId = GroupId,
                Email = "m" + Suffix + "@mail.example", IsConfirmed = true, Quota = 10, QuotaUsed = 2, PersonalImage = Picture });
            // IsConfirmed is left unset; the tests expect this member to be missing from the group
            // list and shown only to an administrator.
            HiddenId = members.InsertMember(new MemberDetails { MemberName = "h" + Suffix, FirstName = "رضا", LastName = Hidden, GroupId = GroupId,
                Email = "h" + Suffix + "@mail.example" });
            // The most viewed member, whom the home page lists first, has markup in the name.
            int top = members.InsertMember(new MemberDetails { MemberName = "t" + Suffix, FirstName = "<i>نام</i>", LastName = Suffix, IsConfirmed = true });
            // Each SetViewCount call raises the member's view count, and the loop stops once
            // GetMemberOnlyNames(1) returns this member first. The more views other members
            // already have, the more times it runs.
            while (members.GetMemberOnlyNames(1)[0].Id != top)
                members.SetViewCount(top);
            FaqId = OnDatabase(new SqlFAQsProvider(), PortalDatabase).InsertFAQ(new FAQDetails { Question = Question, Answer = "پاسخ " + Suffix });
            SqlPollsProvider polls = OnDatabase(new SqlPollsProvider(), PortalDatabase);
            PollId = polls.InsertPoll(new PollDetails(0, Poll, true, false));
            polls.InsertOption(new OptionDetails(0, PollId, "الف " + Suffix, 0));
            // Only the second option's id is kept, because the voting test votes for it and
            // expects exactly one vote.
            OptionId = polls.InsertOption(new OptionDetails(0, PollId, Option, 0));
            // The path climbs five levels from the test binaries to the web project's web.config,
            // and its new write time restarts the site.
            File.SetLastWriteTime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../004_PRIVOMEXUI/src/web.config"), DateTime.Now);
            // A request that meets the restart may fail (a 502 or a timeout): it is asked again.
            for (int i = 0; i < 60; i++, Thread.Sleep(1000))
                try { if (new Browser(PortalSite).Get("BrowseNotics.aspx").Contains(Notic)) break; }
                catch (Exception) { }
        }

        [Fact]
        public void Site_chrome_has_the_menus_of_the_content_pages_and_a_saying()
        {
            // Any page carries the site chrome; the links page is used here.
            string page = new Browser(PortalSite).Get("BrowseLinks.aspx");
            // The expected markup is the root's menu item with the child's link nested in the list
            // inside it.
            string item = string.Format("<li><a href='/Pages/{0}' class=\"parent\"><span>صفحه {1}</span></a><div><ul><li><a href='/Pages/{2}'>",
                Root, Suffix, Child);
            Assert.Matches("<div id=\"menu\">.*" + Regex.Escape(item), page);
            Assert.Matches("<div id=\"menuRight\">.*" + Regex.Escape(item), page);
            // The marquee must hold some text but no markup, whichever active saying it picks.
            Assert.Matches("<marquee id=\"PrivomexMarq\"[^>]*>[^<]+</marquee>", page);
        }

        [Fact]
        public void Home_page_shows_the_intro_the_notices_the_top_members_and_the_links()
        {
            string page = new Browser(PortalSite).Get("");
            // Read back from the database because the constructor's loop put this member first in
            // the most-viewed list.
            TitleDetails top = OnDatabase(new SqlMembersProvider(), PortalDatabase).GetMemberOnlyNames(1).Single();
            // The content was stored HTML-escaped, and the page is expected to contain it decoded,
            // as markup.
            Assert.Contains(System.Web.HttpUtility.HtmlDecode(Home.PageContent), page);
            Assert.Contains(string.Format("<a href='/{0}/NoticDetails.aspx'>{1}</a>", NoticId, Notic), page);
            // The name holds markup, so it is expected HTML-encoded in the link text.
            Assert.Contains(string.Format("<a href='/{0}/MemberDetails.aspx'>{1}</a>", top.Id, HttpUtility.HtmlEncode(top.Title)), page);
            // The home page quotes the link's href with single quotes; the links page, tested
            // below, uses double quotes.
            Assert.Contains(string.Format("<a href='http://example.org/{0}' target=\"_blank\">{1}</a>", Suffix, Link), page);
        }

        [Fact]
        public void Content_page_by_name_shows_its_content_and_its_child_pages()
        {
            string page = new Browser(PortalSite).Get("Pages/" + Root);
            Assert.Contains("<h1>صفحه " + Suffix + "</h1>", page);
            // The child list comes before the page's own content, which is rendered as the stored
            // markup, not escaped.
            Assert.Contains(string.Format("<ul><li><a href='/Pages/{0}'>زير صفحه {1}</a></li></ul><br/><b>متن {1}</b>", Child, Suffix), page);
        }

        [Fact]
        public void Notice_list_links_each_notice_to_its_page()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("BrowseNotics.aspx");
            // The notice's link is read from the list page and followed, so the test checks the
            // URL the list actually gives.
            string page = browser.Get(Href(browser, Notic));
            // The list links to the query-string form NoticDetails.aspx?n=id, while the home page
            // uses the /id/NoticDetails.aspx form.
            Assert.Equal(PortalSite + "NoticDetails.aspx?n=" + NoticId, browser.Url.AbsoluteUri);
            Assert.Contains("<h2>" + Notic + "</h2>", page);
            Assert.Contains("متن اعلان " + Suffix, page);
        }

        [Fact]
        public void Links_page_lists_the_active_links()
        {
            Assert.Contains(string.Format("<a href=\"http://example.org/{0}\" target=\"_blank\">{1}</a>", Suffix, Link),
                new Browser(PortalSite).Get("BrowseLinks.aspx"));
        }

        [Fact]
        public void Groups_page_leads_to_the_confirmed_members_of_a_group()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("MemberGroups.aspx");
            // Href reads the link with that text from the last page opened, here the group list.
            Assert.Equal(PortalSite + GroupId + "/BrowseMembers.aspx", Href(browser, Group));
            // The group page must not list the unconfirmed member.
            Assert.DoesNotContain(Hidden, browser.Get(GroupId + "/BrowseMembers.aspx"));
            // Members are shown as first name, a space, then last name.
            Assert.Equal(PortalSite + MemberId + "/MemberDetails.aspx", Href(browser, "علي " + Last));
        }

        [Fact]
        public void Member_page_shows_the_profile_and_the_photo()
        {
            Browser browser = new Browser(PortalSite);
            string page = browser.Get(MemberId + "/MemberDetails.aspx");
            Assert.Contains(string.Format("<h1>علي {0}</h1>", Last), page);
            Assert.Equal(PortalSite + GroupId + "/BrowseMembers.aspx", Href(browser, Group));
            Assert.Contains("m" + Suffix + "@mail.example", page);
            // The image URL is relative to the member page and carries the member id.
            Assert.Contains("src=\"../Handler/ImageHandler.ashx?id=" + MemberId + "\"", page);
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(PortalSite) })
                Assert.Equal(Picture, client.GetByteArrayAsync("Handler/ImageHandler.ashx?id=" + MemberId).Result);
        }

        [Fact]
        public void Unconfirmed_profile_is_shown_to_administrators_only()
        {
            string page = new Browser(PortalSite).Get(HiddenId + "/MemberDetails.aspx");
            // An anonymous visitor gets the not-yet-confirmed message instead of the profile, and
            // so no email.
            Assert.Contains("مشخصات اين عضو هنوز تاييد نشده است", page);
            Assert.DoesNotContain("h" + Suffix + "@mail.example", page);
            // An administrator opening the same page sees the profile.
            page = LogIn(PortalSite, "Admin", AdminPassword).Get(HiddenId + "/MemberDetails.aspx");
            Assert.Contains("h" + Suffix + "@mail.example", page);
        }

        [Fact]
        public void Member_search_finds_a_member_by_last_name()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("Search.aspx");
            // Post takes field names and values in pairs; the button's name is paired with null.
            browser.Post("TextBoxLastName", Last, "imgBtnSearch", null);
            Assert.Equal(PortalSite + MemberId + "/MemberDetails.aspx", Href(browser, "علي " + Last));
        }

        [Fact]
        public void FAQ_list_leads_to_the_answer()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("FAQ.aspx");
            // The list links to the /id/AnswerDetails.aspx form of the answer page.
            Assert.Equal(PortalSite + FaqId + "/AnswerDetails.aspx", Href(browser, Question));
            Assert.Contains("پاسخ " + Suffix, browser.Get(FaqId + "/AnswerDetails.aspx"));
            // A mistyped link shows the page without a question.
            Assert.DoesNotContain("پاسخ " + Suffix, browser.Get("AnswerDetails.aspx?f=" + FaqId + "x"));
        }

        [Fact]
        public void Visitor_asks_a_question_that_waits_for_an_answer()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("EnterQuestion.aspx");
            Assert.Contains("سوال مورد نظر در نرم افزار ثبت شد.", browser.Post("TextBox_Question", "چرا " + Suffix, "Button_Save", null));
            // The question is stored; it is looked for in the list that GetFAQs(true) returns.
            Assert.Contains(OnDatabase(new SqlFAQsProvider(), PortalDatabase).GetFAQs(true), f => f.Question == "چرا " + Suffix);
        }

        [Fact]
        public void Contact_form_refuses_an_empty_subject_and_sends_a_full_message()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("ContactUs.aspx");
            // Every field is filled except the subject, so the form is refused.
            string page = browser.Post("TextBox_Name", "علي", "TextBox_Email", "a@mail.example", "TextBox_Subject", "", "TextBox_Body", "سلام", "Button_Submit", null);
            Assert.Contains("<li>لطفا قسمت هاي مشخص شده فرم را تکميل نماييد</li>", page);
            Assert.DoesNotContain("پيغام شما با موفقيت ارسال شد", page);
            // The same form with a subject is accepted.
            page = browser.Post("TextBox_Name", "علي", "TextBox_Email", "a@mail.example", "TextBox_Subject", "موضوع " + Suffix, "TextBox_Body", "سلام", "Button_Submit", null);
            Assert.Contains("پيغام شما با موفقيت ارسال شد", page);
        }

        [Fact]
        public void Signed_in_visitor_votes_in_the_current_poll_and_sees_the_results()
        {
            Browser browser = new Browser(PortalSite);
            Assert.Contains("<b>" + Poll + "</b>", browser.Get("CurrentPoll.aspx"));
            // An anonymous vote is refused with a message that asks the visitor to become a
            // member.
            Assert.Contains("براي شرکت در نظر سنجي بايد عضو سايت باشيد", browser.Post("answer", OptionId.ToString(), "vote", null));
            browser = LogIn(PortalSite, "Admin", AdminPassword);
            browser.Get("CurrentPoll.aspx");
            string page = browser.Post("answer", OptionId.ToString(), "vote", null);
            // A vote that is counted sends the browser to the poll's results page.
            Assert.EndsWith("/" + PollId + "/PollsResult.aspx", browser.Url.AbsolutePath);
            // The option was inserted with 0 votes and no other test votes for it, so this one
            // vote shows as (1).
            Assert.Contains("<td>" + Option + " (1)</td>", page);
        }

        [Fact]
        public void Poll_archive_links_each_poll_to_its_results()
        {
            Browser browser = new Browser(PortalSite);
            browser.Get("BrowsePolls.aspx");
            Assert.Equal(PortalSite + PollId + "/PollsResult.aspx", Href(browser, Poll));
        }

        [Fact]
        public void Log_in_routes_an_administrator_and_member_pages_ask_to_log_in()
        {
            // The administrator's login lands on the Admin area's password page.
            Assert.Equal("/Admin/ChangePassword.aspx", LogIn(PortalSite, "Admin", AdminPassword).Url.AbsolutePath);
            Browser browser = new Browser(PortalSite);
            browser.Get("Users/ChangePassword.aspx");
            // A member-only page sends an anonymous visitor to the login page, with the path they
            // asked for URL-encoded in ReturnUrl.
            Assert.Equal("/Login.aspx?ReturnUrl=%2fUsers%2fChangePassword.aspx", browser.Url.PathAndQuery);
        }

        [Fact]
        public void Sitemap_lists_the_content_pages_and_the_items()
        {
            string map = new Browser(PortalSite).Get("SiteMap.aspx");
            // Each sitemap entry is an absolute URL, the site root followed by the page's path.
            foreach (string loc in new[] { "Pages/" + Root, NoticId + "/NoticDetails.aspx", GroupId + "/BrowseMembers.aspx",
                MemberId + "/MemberDetails.aspx", PollId + "/PollsResult.aspx", FaqId + "/AnswerDetails.aspx" })
                Assert.Contains("<loc>" + PortalSite + loc + "</loc>", map);
        }
    }
}
