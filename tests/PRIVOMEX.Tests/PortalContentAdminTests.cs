/*
 * Drives the portal site over HTTP, as administrator, as a signed-in engineer and as an anonymous
 * visitor, and checks in the rendered HTML what each admin form stores and what the public pages
 * then show. Post takes alternating field names and values, so each call stands for one form
 * submission with the named button. Rows in the admin grids are found by their visible text, which
 * carries the per-run Suffix, and the fields inside a row are addressed through Field. Some tests
 * seed or read rows directly through the SqlClient providers on PortalDatabase before going
 * through the site.
 */
using System;
using System.Text.RegularExpressions;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The portal administrator's content jobs (pages, notices, links, FAQs) and the members' own jobs,
    /// over HTTP on the site scripts/test starts: signed in as the Admin account Global creates, or as
    /// an Engineers account the admin signs up through Admin/ManagmentSignUp.aspx.
    /// </summary>
    public class PortalContentAdminTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a GUID shared by the class; keeps user names, titles and page
        /// names unique across runs on the same site and database.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// A new Engineers account with the password secret#1, signed in.
        /// </summary>
        private static Browser Engineer(string user)
        {
            // Posted from an admin session; the sign-up's own result is not checked, and a fresh
            // browser then logs in with the same password.
            Admin(PortalSite, "ManagmentSignUp.aspx").Post("TextBox_UserName", user, "TextBox_Password", "secret#1", "TextBox_Email", user + "@mail.example", "Button_Save1", null);
            return LogIn(PortalSite, user, "secret#1");
        }

        [Fact]
        public void Visitors_who_are_not_administrators_are_sent_to_the_login_page()
        {
            // An anonymous browser and a signed-in engineer alike are expected to land on
            // /Login.aspx.
            foreach (Browser visitor in new[] { new Browser(PortalSite), Engineer("visitor" + Suffix) })
            {
                visitor.Get("Admin/ManagmentPages.aspx");
                Assert.Equal("/Login.aspx", visitor.Url.AbsolutePath);
            }
        }

        [Fact]
        public void Content_pages_are_added_to_the_menu_selected_given_a_parent_updated_and_deleted()
        {
            string parent = "صفحه " + Suffix, page = "زير صفحه " + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentPages.aspx");
            // CheckBoxList_Position$0 ticks the first menu box, and the editor gets raw HTML with
            // a bold tag.
            admin.Post("TextBox_Title", parent, "TextBox_Name", "p" + Suffix, "TextBox_ParentId", "0", "TextBox_Keyword", "کليد " + Suffix,
                "TextBox_Priority", "1", "CheckBox_isListed", "on", "CheckBoxList_Position$0", null, "Editor", "<b>متن " + Suffix + "</b>", "Button_Save1", null);
            Assert.Contains("صفحه مورد نظر  در نرم افزار ثبت شد.", admin.Page);
            // The parent's page id, read from its grid row, is posted as ParentId in the later
            // update.
            string parentId = Id(Row(admin.Page, parent));
            // The home page menu links to /Pages/ followed by the name typed in, with no
            // extension.
            Assert.Contains(string.Format("<li><a href='/Pages/p{0}'><span>{1}</span></a></li>", Suffix, parent), new Browser(PortalSite).Get(""));
            string shown = new Browser(PortalSite).Get("Pages/p" + Suffix);
            // The editor's HTML comes out unescaped, and the keyword shows up in a content
            // attribute.
            Assert.Contains("<b>متن " + Suffix + "</b>", shown);
            Assert.Contains("content=\"کليد " + Suffix + "\"", shown);
            // The child is first saved as a root page (ParentId 0) in no menu; the update below
            // moves it under the parent.
            admin.Post("TextBox_Title", page, "TextBox_Name", "c" + Suffix, "TextBox_ParentId", "0", "TextBox_Priority", "2", "CheckBox_isListed", "on", "Editor", "متن", "Button_Save1", null);

            // The browser sends the ticked menu box back when the child, in no menu, is selected next:
            // it comes back unticked.
            admin.Post(Field(Row(admin.Page, parent), "ctl00"), null);
            // Selecting the parent fills the form with its first menu box ticked.
            Assert.Contains("checked", Regex.Match(admin.Page, "<input[^>]*CheckBoxList_Position_0[^>]*>").Value);
            admin.Post(Field(Row(admin.Page, page), "ctl00"), null, "CheckBoxList_Position$0", null);
            Assert.DoesNotContain("checked", Regex.Match(admin.Page, "<input[^>]*CheckBoxList_Position_0[^>]*>").Value);
            // The child's name is loaded into the form, so the update that follows works on the
            // child.
            Assert.Contains("value=\"c" + Suffix + "\"", admin.Page);
            // Posting the parent's id moves the child under it; the parent's public page then
            // lists the child in a nested list.
            admin.Post("TextBox_Title", page, "TextBox_Name", "c" + Suffix, "TextBox_ParentId", parentId, "TextBox_Priority", "2", "CheckBox_isListed", "on", "Editor", "متن", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد.", admin.Page);
            Assert.Contains(string.Format("<ul><li><a href='/Pages/c{0}'>{1}</a></li></ul>", Suffix, page), new Browser(PortalSite).Get("Pages/p" + Suffix));
            // A page saved while another is selected leaves none selected: Update changes nothing.
            admin.Post(Field(Row(admin.Page, page), "ctl00"), null);
            admin.Post("TextBox_Title", "نسخه " + Suffix, "TextBox_Name", "v" + Suffix, "TextBox_ParentId", "0", "TextBox_Priority", "3", "Editor", "متن", "Button_Save1", null);
            admin.Post("TextBox_Title", "ديگر " + Suffix, "TextBox_Name", "d" + Suffix, "TextBox_ParentId", "0", "TextBox_Priority", "3", "Editor", "متن", "Button_Update", null);
            Assert.DoesNotContain("<td>ديگر " + Suffix + "</td>", admin.Page);
            // The extra page saved above is removed so it does not linger in the grid.
            admin.Post(Field(Row(admin.Page, "نسخه " + Suffix), "CheckBox_Delete"), "on", "Button_Delete", null);

            // A page with a child is not deleted: the child goes first.
            admin.Post(Field(Row(admin.Page, parent), "CheckBox_Delete"), "on", "Button_Delete", null);
            // The first delete of the parent was refused; after the child goes, the same delete
            // succeeds.
            admin.Post(Field(Row(admin.Page, page), "CheckBox_Delete"), "on", "Button_Delete", null);
            admin.Post(Field(Row(admin.Page, parent), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(parent, admin.Page);
            // Once deleted, the page is also gone from the public home page.
            Assert.DoesNotContain("p" + Suffix, new Browser(PortalSite).Get(""));
        }

        [Fact]
        public void Parent_picker_lists_the_other_pages_and_hands_the_chosen_one_back()
        {
            Browser admin = Admin(PortalSite, "ManagmentPages.aspx");
            // The title of a holds an apostrophe, which the script hands back escaped.
            foreach (string name in new[] { "a", "b" })
                admin.Post("TextBox_Title", name + "'" + Suffix, "TextBox_Name", name + Suffix, "TextBox_ParentId", "0", "TextBox_Priority", "1", "Editor", "", "Button_Save1", null);
            // The grid shows the apostrophe HTML-encoded as &#39;, so rows are looked up in that
            // form.
            string a = Id(Row(admin.Page, "a&#39;" + Suffix)), b = Id(Row(admin.Page, "b&#39;" + Suffix));
            // The picker, opened for b, is expected to leave b out of its own tree.
            Browser picker = Admin(PortalSite, "PagesList.aspx?PId=" + b);
            Assert.DoesNotContain(">b'" + Suffix + "</a>", picker.Page);
            // What a click on the node does: __doPostBack('TreeView_PageList', its path).
            string node = Regex.Match(picker.Page, @"(sel\|[\d_]+)&#39;\)"">a'" + Suffix + "</a>").Groups[1].Value;
            // Fills the hidden __EVENTTARGET and __EVENTARGUMENT fields in the page text, so the
            // next Post sends them just as the tree click would.
            picker.Page = picker.Page.Replace("id=\"__EVENTTARGET\" value=\"\"", "id=\"__EVENTTARGET\" value=\"TreeView_PageList\"")
                .Replace("id=\"__EVENTARGUMENT\" value=\"\"", "id=\"__EVENTARGUMENT\" value=\"" + node + "\"");
            picker.Post();
            Assert.Contains(string.Format("onclick=\"GetArray(&#39;a\\u0027{0}&#39;,&#39;{1}&#39;);window.close();\"", Suffix, a), picker.Page);
            // Both test pages are deleted in one go by ticking two rows.
            admin.Post(Field(Row(admin.Page, "a&#39;" + Suffix), "CheckBox_Delete"), "on", Field(Row(admin.Page, "b&#39;" + Suffix), "CheckBox_Delete"), "on", "Button_Delete", null);
        }

        [Fact]
        public void Notices_are_added_selected_updated_on_their_page_and_deleted()
        {
            string notic = "اعلان " + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentNotic.aspx");
            admin.Post("TextBox_Title", notic, "Editor", "<b>متن</b>", "Button_Save1", null);
            Assert.Contains("اطلاعيه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // Posting the row's ctl00 field selects the notice and fills the form with its title.
            admin.Post(Field(Row(admin.Page, notic), "ctl00"), null);
            Assert.Contains("value=\"" + notic + "\"", admin.Page);
            // The body goes back into the editor's textarea HTML-encoded.
            Assert.Contains("&lt;b&gt;متن&lt;/b&gt;</textarea>", admin.Page);
            admin.Post("TextBox_Title", notic + " ب", "Editor", "<i>متن ب</i>", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            string id = Id(Row(admin.Page, notic + " ب"));
            // The public address is the id followed by /NoticDetails.aspx; it shows the new title
            // in an h2 and the body unescaped.
            string shown = new Browser(PortalSite).Get(id + "/NoticDetails.aspx");
            Assert.Contains("<h2>" + notic + " ب</h2>", shown);
            Assert.Contains("<i>متن ب</i>", shown);
            // The notice selected and deleted is left to no later Update.
            admin.Post(Field(Row(admin.Page, notic + " ب"), "ctl00"), null);
            admin.Post(Field(Row(admin.Page, notic + " ب"), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(notic, admin.Page);
            admin.Post("TextBox_Title", notic + " ج", "Editor", "متن ج", "Button_Update", null);
            Assert.DoesNotContain("به دليل خطا", admin.Page);
        }

        [Fact]
        public void Links_are_added_with_a_valid_address_only_selected_updated_and_deleted()
        {
            string link = "پيوند " + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentLinks.aspx");
            admin.Post("TextBox_Name", link, "TextBox_Address", "example.org", "TextBox_Priority", "1", "CheckBoxIsActive", "on", "Button_Save1", null);
            Assert.Contains("لطفا يک آدرس معتبر براي وب سايت وارد نماييد.", admin.Page);
            admin.Post("TextBox_Name", link, "TextBox_Address", "http://example.org/" + Suffix, "TextBox_Priority", "1", "CheckBoxIsActive", "on", "Button_Save1", null);
            Assert.Contains("لينک مورد نظر در نرم افزار ثبت شد.", admin.Page);
            admin.Post(Field(Row(admin.Page, link), "ctl00"), null);
            Assert.Contains("value=\"http://example.org/" + Suffix + "\"", admin.Page);
            // The update switches to https and priority 2; the public link list then shows the
            // link with target _blank.
            admin.Post("TextBox_Name", link, "TextBox_Address", "https://example.org/" + Suffix, "TextBox_Priority", "2", "CheckBoxIsActive", "on", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            Assert.Contains(string.Format("<a href=\"https://example.org/{0}\" target=\"_blank\">{1}</a>", Suffix, link), new Browser(PortalSite).Get("BrowseLinks.aspx"));
            admin.Post(Field(Row(admin.Page, link), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(link, admin.Page);
        }

        [Fact]
        public void FAQs_are_added_with_their_answer_selected_updated_and_deleted()
        {
            string question = "سوال " + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentFAQs.aspx");
            admin.Post("TextBox_Question", question, "Editor", "پاسخ " + Suffix, "Button_Save1", null);
            Assert.Contains("گزینه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            admin.Post(Field(Row(admin.Page, question), "ctl00"), null);
            // The answer goes back into the editor's textarea.
            Assert.Contains(">پاسخ " + Suffix + "</textarea>", admin.Page);
            // The question keeps its line break as on insert.
            admin.Post("TextBox_Question", question + " ب\r\nدوم", "Editor", "<i>پاسخ ب</i>", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The grid shows the question with its \r\n turned into \r<br/>, so the row is found
            // in that form, and the answer page shows it the same way in its h2.
            string id = Id(Row(admin.Page, question + " ب\r<br/>دوم"));
            Assert.Matches("<h2>" + question + " ب\r<br/>دوم</h2>\\s*<i>پاسخ ب</i>", new Browser(PortalSite).Get(id + "/AnswerDetails.aspx"));
            admin.Post(Field(Row(admin.Page, question + " ب\r<br/>دوم"), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(question, admin.Page);
        }

        [Fact]
        public void Unanswered_questions_are_answered_into_the_FAQ_list_or_deleted()
        {
            // An anonymous visitor asks two questions through EnterQuestion.aspx; having no
            // answer, they wait on the no-reply admin page.
            Browser visitor = new Browser(PortalSite);
            foreach (string question in new[] { "چرا " + Suffix, "کي " + Suffix })
            {
                visitor.Get("EnterQuestion.aspx");
                visitor.Post("TextBox_Question", question, "Button_Save", null);
            }
            Browser admin = Admin(PortalSite, "ManagmentFAQs.aspx");
            // Button_Redirect leads from the FAQ admin page to the list of unanswered questions.
            admin.Post("Button_Redirect", null);
            Assert.Equal("/Admin/ManagmentNoReplyFAQs.aspx", admin.Url.AbsolutePath);
            admin.Post(Field(Row(admin.Page, "چرا " + Suffix), "ctl00"), null);
            // Answering through Update takes the question off the no-reply list and puts it on the
            // public FAQ page.
            admin.Post("TextBox_Question", "چرا " + Suffix, "Editor", "چون " + Suffix, "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            Assert.DoesNotContain("چرا " + Suffix, admin.Page);
            Assert.Contains("چرا " + Suffix, new Browser(PortalSite).Get("FAQ.aspx"));
            // The second question is selected, then deleted; the Update that follows has no row
            // left and must not show the error text checked for.
            admin.Post(Field(Row(admin.Page, "کي " + Suffix), "ctl00"), null);
            admin.Post(Field(Row(admin.Page, "کي " + Suffix), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain("کي " + Suffix, admin.Page);
            admin.Post("TextBox_Question", "کي " + Suffix, "Editor", "حالا", "Button_Update", null);
            Assert.DoesNotContain("به دليل خطا", admin.Page);
        }

        [Fact]
        public void Member_edits_the_profile_which_waits_for_confirmation_again()
        {
            string user = "profile" + Suffix;
            // The provider, set up through OnDatabase on PortalDatabase, seeds a group and a
            // confirmed member straight into the database.
            SqlMembersProvider members = OnDatabase(new SqlMembersProvider(), PortalDatabase);
            int group = members.InsertTitle("Groups", new TitleDetails { Title = "گروه " + user });
            int id = members.InsertMember(new MemberDetails { MemberName = user, FirstName = "علي", LastName = "رضايي", GroupId = group, IsConfirmed = true, Email = user + "@mail.example" });
            // While confirmed, the member's email shows on the public details page.
            Assert.Contains(user + "@mail.example", new Browser(PortalSite).Get(id + "/MemberDetails.aspx"));
            // The engineer account takes the seeded member's name, and the profile form is
            // expected to show that member's first name.
            Browser member = Engineer(user);
            member.Get("Users/ManagmentMemberships.aspx");
            Assert.Contains("value=\"علي\"", member.Page);
            // Upload sends Picture in FileUploadImage together with the other fields and the
            // update button.
            member.Upload("FileUploadImage", Picture, "TextBoxFirstName", "حسن", "TextBoxLastName", "رضايي", "DropDownListGroups", group.ToString(),
                "DropDownListDegrees", "0", "TextBoxEmail", user + "@new.example", "TextBoxGrade", "2", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد<br/>پس از تاييد مديريت اين اطلاعات قابل نمايش مي باشد", member.Page);
            MemberDetails saved = members.GetMemberByName(user);
            // The saved values are compared as one array: the edits are stored and IsConfirmed is
            // back to false.
            Assert.Equal(new object[] { "حسن", user + "@new.example", (byte)2, false }, new object[] { saved.FirstName, saved.Email, saved.Grade, saved.IsConfirmed });
            Assert.Equal(Picture, members.GetMemberImage(id));
            // With IsConfirmed false, the public page shows the text checked for here.
            Assert.Contains("مشخصات اين عضو هنوز تاييد نشده است", new Browser(PortalSite).Get(id + "/MemberDetails.aspx"));
        }

        /// <summary>
        /// The admin and member masters of both sites shrink the pages' whitespace: each page's postback
        /// script (Logout, the lists that post back) must stay outside its //<![CDATA[ comment.
        /// </summary>
        [Fact]
        public void Admin_and_member_pages_keep_their_postback_script_out_of_its_comment()
        {
            string user = "script" + Suffix;
            // Registers and signs in a shop customer, so the shop's member master is covered as
            // well as the admin one.
            Browser customer = ShopSiteTests.Register(user, "secret#1");
            customer.Get("UsersProfile/ChangePassword.aspx");
            // Pages that list nothing the sites cache, which other tests store first.
            foreach (Browser browser in new[] { Admin(ShopSite, "Managment.aspx"), customer, Admin(PortalSite, "ChangePassword.aspx"), Engineer(user) })
            {
                Assert.Contains("__doPostBack = function", browser.Page);
                // Fails if anything but a newline follows //<![CDATA[ on the same line, as it
                // would if the whitespace shrinking pulled the script onto the comment line.
                Assert.DoesNotMatch("//<!\\[CDATA\\[[^\\n]", browser.Page);
            }
        }

        [Fact]
        public void Member_changes_the_password()
        {
            string user = "password" + Suffix;
            Browser member = Engineer(user);
            // A newly signed-in engineer lands on the password page.
            Assert.Equal("/Users/ChangePassword.aspx", member.Url.AbsolutePath);
            member.Post("CurrentPassword", "secret#1", "NewPassword", "secret#2", "ConfirmNewPassword", "secret#2", "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", member.Page);
            // Logging in with the new password lands on ChangePassword.aspx again, while the old
            // one ends on /Login.aspx.
            Assert.Equal("/Users/ChangePassword.aspx", LogIn(PortalSite, user, "secret#2").Url.AbsolutePath);
            Assert.Equal("/Login.aspx", LogIn(PortalSite, user, "secret#1").Url.AbsolutePath);
        }

        [Fact]
        public void Member_sees_the_own_votes()
        {
            string user = "voter" + Suffix;
            SqlPollsProvider polls = OnDatabase(new SqlPollsProvider(), PortalDatabase);
            // The poll, an option and the user's vote are inserted through the provider before the
            // account exists; the votes page finds them by the user name.
            int poll = polls.InsertPoll(new PollDetails(0, "نظرسنجي " + user, false, true));
            polls.InsertVote(new VoteDetails(0, poll, polls.InsertOption(new OptionDetails(0, poll, "الف", 0)), user));
            Browser member = Engineer(user);
            member.Get("Users/BrowseVotes.aspx");
            // The grid row shows the user's name and links to the poll's result page, relative to
            // the Users folder.
            Assert.Contains(string.Format("<span id=\"ctl00_cph1_GridView_Votes_ctl02_lblUserName\">{0}</span> </td><td><a href=\"../{1}/PollsResult.aspx\">{1}</a>", user, poll), member.Page);
        }
    }
}
