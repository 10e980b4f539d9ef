/*
 * Drives the portal's admin pages for polls and their options, votes, sayings, the contact-us
 * inbox and the administrator's own password through a signed-in Browser, with names suffixed per
 * run. The poll tests read the current poll from the database before they start and hand it back
 * in DeletePoll, because making this run's poll current takes the flag from it. Votes are seeded
 * through the SQL providers, as no page in these tests makes them. Both message tests go through
 * Inbox, which sends a message from the public contact form before opening the inbox.
 */
using System;
using System.Text.RegularExpressions;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The portal administrator's jobs on polls, sayings, the contact-us inbox and his password, over HTTP,
    /// signed in as the Admin account Global creates, on the site scripts/test starts.
    /// </summary>
    public class PortalPollsAdminTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a fresh Guid, appended to every name so this run's rows can be
        /// found by text.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Gives the flag back to the poll that was current (the visitors' tests vote in it), then deletes
        /// the poll in the row of the admin's page, which purges the site's cached polls.
        /// </summary>
        private static void DeletePoll(Browser admin, string poll, PollDetails current)
        {
            // current is null when no poll was current, and then no flag is handed back.
            if (current != null)
                OnDatabase(new SqlPollsProvider(), PortalDatabase).UpdatePoll(current);
            admin.Get("Admin/ManagmentPolls.aspx");
            // ctl01 in a poll row deletes the poll.
            admin.Post(Field(Row(admin.Page, poll), "ctl01"), null);
            Assert.DoesNotContain(poll, admin.Page);
        }

        /// <summary>
        /// Sends a message through the contact form and opens the inbox, which lists it unread (in bold).
        /// </summary>
        private static Browser Inbox(string subject)
        {
            Browser visitor = new Browser(PortalSite);
            visitor.Get("ContactUs.aspx");
            visitor.Post("TextBox_Name", "علي", "TextBox_Email", "a@mail.example", "TextBox_Subject", subject, "TextBox_Body", "سلام\nخط دوم", "Button_Submit", null);
            Assert.Contains("پيغام شما با موفقيت ارسال شد", visitor.Page);
            Browser admin = Admin(PortalSite, "MessagesInbox.aspx");
            // The tempered pattern stops at the first </tr>, so the bold style has to belong to
            // the very row whose link holds the subject.
            Assert.Matches("<tr style=\"font-weight:bold;\">(?:(?!</tr>).)*>" + subject + "</a>", admin.Page);
            return admin;
        }

        [Fact]
        public void Polls_are_added_selected_updated_archived_set_current_and_deleted()
        {
            string poll = "نظرسنجي " + Suffix, changed = poll + " ب";
            // Read before any change, since saving this run's poll as current takes the flag from
            // this poll.
            PollDetails current = OnDatabase(new SqlPollsProvider(), PortalDatabase).GetCurrentPoll();
            Browser admin = Admin(PortalSite, "ManagmentPolls.aspx");
            admin.Post("TextBox_Question", poll, "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // Split on cell ends, part 2 holds the current flag and part 3 the archive flag. A
            // poll saved without a tick is not current.
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, poll), "</td>")[2]);

            admin.Post(Field(Row(admin.Page, poll), "ctl00"), null);
            Assert.Contains("value=\"" + poll + "\"", admin.Page);
            // The question is renamed and archived in one update.
            admin.Post("TextBox_Question", changed, "CheckBoxIsArchive", "on", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            Assert.Contains("checked", Regex.Split(Row(admin.Page, changed), "</td>")[3]);
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, changed), "</td>")[2]);

            admin.Post(Field(Row(admin.Page, changed), "ctl00"), null);
            // CheckBoxIsArchive is not resent, so this update makes the poll current and
            // unarchives it, as the next two asserts show.
            admin.Post("TextBox_Question", changed, "CheckBoxIsCurrent", "on", "Button_Update", null);
            Assert.Contains("checked", Regex.Split(Row(admin.Page, changed), "</td>")[2]);
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, changed), "</td>")[3]);
            DeletePoll(admin, changed, current);
        }

        [Fact]
        public void New_current_poll_gets_its_options_added_selected_updated_and_deleted_and_is_shown_with_them()
        {
            string poll = "پرسش " + Suffix, option = "گزينه " + Suffix;
            PollDetails current = OnDatabase(new SqlPollsProvider(), PortalDatabase).GetCurrentPoll();
            Browser admin = Admin(PortalSite, "ManagmentPolls.aspx");
            admin.Post("TextBox_Question", poll, "CheckBoxIsCurrent", "on", "Button_Save1", null);
            // Part 4 of the row links to the poll's options page, and the poll's id is the PollId
            // value in that link.
            string pollId = Regex.Match(Regex.Split(Row(admin.Page, poll), "</td>")[4], "PollId=(\\d+)").Groups[1].Value;
            admin.Get("Admin/ManagmentPollOptions.aspx?PollId=" + pollId);
            Assert.Contains("<h2>" + poll + "</h2>", admin.Page);
            foreach (string text in new[] { option, "الف " + Suffix })
                admin.Post("TextBox_Option", text, "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);

            admin.Post(Field(Row(admin.Page, option), "ctl00"), null);
            Assert.Contains("value=\"" + option + "\"", admin.Page);
            admin.Post("TextBox_Option", option + " ب", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // ctl01 in an option row deletes the option.
            admin.Post(Field(Row(admin.Page, "الف " + Suffix), "ctl01"), null);
            Assert.DoesNotContain("الف " + Suffix, admin.Page);

            // The public current-poll page shows this run's poll because it was saved as current,
            // together with its remaining option.
            string page = new Browser(PortalSite).Get("CurrentPoll.aspx");
            Assert.Contains("<b>" + poll + "</b>", page);
            Assert.Contains(option + " ب", page);
            Assert.DoesNotContain("الف " + Suffix, page);
            DeletePoll(admin, poll, current);
        }

        [Fact]
        public void Votes_of_a_poll_name_each_voter()
        {
            SqlPollsProvider polls = OnDatabase(new SqlPollsProvider(), PortalDatabase);
            int poll = polls.InsertPoll(new PollDetails(0, "راي " + Suffix, false, true));
            int option = polls.InsertOption(new OptionDetails(0, poll, "آري", 0));
            // Only the first voter gets a member profile. The votes page names him by his
            // profile's first and last names and names the second voter by his user name.
            OnDatabase(new SqlMembersProvider(), PortalDatabase).InsertMember(new MemberDetails { MemberName = "v" + Suffix,
                FirstName = "حسن", LastName = "راي" + Suffix, Email = "v" + Suffix + "@mail.example" });
            foreach (string voter in new[] { "v" + Suffix, "w" + Suffix })
                polls.InsertVote(new VoteDetails(0, poll, option, voter));
            Browser admin = Admin(PortalSite, "BrowseVotes.aspx?PollId=" + poll);
            Assert.Contains("<h2>راي " + Suffix + "</h2>", admin.Page);
            Assert.Contains(">حسن راي" + Suffix + "</span>", admin.Page);
            Assert.Contains(">w" + Suffix + "</span>", admin.Page);
        }

        [Fact]
        public void Sayings_are_added_selected_updated_enabled_disabled_and_deleted()
        {
            string saying = "سخن " + Suffix, changed = saying + " ب";
            Browser admin = Admin(PortalSite, "ManagmentPronunciations.aspx");
            admin.Post("TextBox_Name", saying, "CheckBoxIsActive", "on", "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            admin.Post(Field(Row(admin.Page, saying), "ctl00"), null);
            Assert.Contains("value=\"" + saying + "\"", admin.Page);
            admin.Post("TextBox_Name", changed, "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // Part 2 holds the active flag. The update left out CheckBoxIsActive, so the saying is
            // now inactive.
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, changed), "</td>")[2]);

            // Each action, whether the row is ticked for it, and whether the saying is active after it;
            // all sayings end active.
            foreach (string[] action in new[] { new[] { "3", "ticked", "active" }, new[] { "2", "ticked", "" }, new[] { "1", "", "active" },
                new[] { "0", "", "" }, new[] { "1", "", "active" } })
            {
                // When the row is not to be ticked, a field named none is posted instead of the
                // row's CheckBoxState, so no row is ticked. For example, action 2 with the row
                // ticked leaves the saying inactive, while action 1 with nothing ticked makes it
                // active.
                admin.Post(action[1] != "" ? Field(Row(admin.Page, changed), "CheckBoxState") : "none", "on", "DropDownListActions", action[0], "Button_Actions", null);
                Assert.Equal(action[2] != "", Regex.Split(Row(admin.Page, changed), "</td>")[2].Contains("checked"));
            }
            // The same CheckBoxState ticks the row for Button_Delete.
            admin.Post(Field(Row(admin.Page, changed), "CheckBoxState"), "on", "Button_Delete", null);
            Assert.DoesNotContain(changed, admin.Page);
        }

        [Fact]
        public void Inbox_lists_a_sent_message_unread_and_deletes_the_ticked_ones()
        {
            string subject = "موضوع " + Suffix;
            Browser admin = Inbox(subject);
            admin.Post(Field(Row(admin.Page, subject), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(subject, admin.Page);
        }

        [Fact]
        public void Message_page_shows_the_message_and_marks_it_read()
        {
            string subject = "پيام " + Suffix;
            Browser admin = Inbox(subject);
            // Part 1 of the row links to the message, and the message's id is the mid value in
            // that link.
            string id = Regex.Match(Regex.Split(Row(admin.Page, subject), "</td>")[1], "mid=(\\d+)").Groups[1].Value;
            admin.Get("Admin/MessageDetails.aspx?mid=" + id);
            Assert.Contains("<h2>" + subject + "</h2>", admin.Page);
            // The newline in the body is shown as a br tag.
            Assert.Contains("سلام<br/>خط دوم", admin.Page);
            admin.Get("Admin/MessagesInbox.aspx");
            // Once the message has been read, its row is no longer bold.
            Assert.Matches("<tr style=\"font-weight:normal;\">(?:(?!</tr>).)*>" + subject + "</a>", admin.Page);
        }

        [Fact]
        public void Administrator_changes_the_password_where_Redirect_sends_him()
        {
            // The password changes for a moment only: the other tests sign in with Global's.
            string changed = AdminPassword + "2";
            // Signing in as Admin redirects to the admin change-password page, where the change is
            // then made.
            Browser admin = LogIn(PortalSite, "Admin", AdminPassword);
            Assert.Equal("/Admin/ChangePassword.aspx", admin.Url.AbsolutePath);
            admin.Post("CurrentPassword", AdminPassword, "NewPassword", changed, "ConfirmNewPassword", changed, "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", admin.Page);

            admin = LogIn(PortalSite, "Admin", changed);
            admin.Post("CurrentPassword", changed, "NewPassword", AdminPassword, "ConfirmNewPassword", AdminPassword, "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", admin.Page);
            // Signing in with the restored password must land on the same page again.
            Assert.Equal("/Admin/ChangePassword.aspx", LogIn(PortalSite, "Admin", AdminPassword).Url.AbsolutePath);
        }
    }
}
