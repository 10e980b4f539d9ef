/*
 * Drives the portal's member admin pages (accounts, profiles, groups, degrees, positions, boards
 * and board members) through a signed-in Browser. Each change is checked by what the admin lists
 * and the public pages show afterwards. Every name carries this run's Suffix, because rows are
 * found by their text with Row and a row's controls with Field. NewMember chains three pages in a
 * fixed order (group, then account, then profile), since the profile form needs the group's id and
 * the account's address to exist. Most tests start from NewMember and leave their own rows behind
 * or delete them.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The portal administrator's member jobs over HTTP, signed in as the Admin account Global creates,
    /// on the site scripts/test starts. What the tests need is made through the pages themselves: their
    /// writes purge the site's cache of the members' lists.
    /// </summary>
    public class PortalMembersAdminTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a fresh Guid, one value per run, appended to names so this run's
        /// rows can be found by text. The board tests also read its first six characters as hex to
        /// get a numeric start year.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Makes a group, an Engineers account userName and its profile in that group (quota 5, 4 used),
        /// and leaves the browser on the profiles page; returns the group's id.
        /// </summary>
        private static string NewMember(Browser admin, string userName, string lastName)
        {
            admin.Get("Admin/ManagmentGroups.aspx");
            admin.Post("TextBox_Title", "گروه " + userName, "Button_Save1", null);
            // The new group's id is read from the row of the list that the save returns, matched
            // by the group's title.
            string group = Id(Row(admin.Page, "گروه " + userName));
            admin.Get("Admin/ManagmentSignUp.aspx");
            // The address is the user name plus a fixed domain, and the profile form below picks
            // the account by that address, not by the name.
            admin.Post("TextBox_UserName", userName, "TextBox_Password", "secret#1", "TextBox_Email", userName + "@mail.example", "Button_Save1", null);
            admin.Get("Admin/ManagmentMemberships.aspx");
            // A quota of 5 with 4 used leaves room for exactly one increment, which the quota test
            // relies on.
            admin.Post("DropDownListUserNames", userName + "@mail.example", "DropDownListGroups", group, "TextBoxFirstName", "حسن",
                "TextBoxLastName", lastName, "TextBoxQuota", "5", "TextBoxQuotaUsed", "4", "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            return group;
        }

        [Fact]
        public void Accounts_are_created_as_engineers_refused_a_bad_address_and_deleted_with_their_profile()
        {
            string user = "account" + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentSignUp.aspx");
            // The malformed address must be refused before anything is stored, because NewMember
            // then makes the same name without hitting the duplicate message.
            admin.Post("TextBox_UserName", user, "TextBox_Password", "secret#1", "TextBox_Email", "no-address", "Button_Save1", null);
            Assert.Contains("لطفا يک ايميل معتبر وارد کنيد.", admin.Page);
            NewMember(admin, user, "کريمي" + Suffix);
            // A successful Engineers login is recognised by the redirect to the users'
            // change-password page. A refused one stays on /Login.aspx, as the end of the test
            // checks.
            Assert.Equal("/Users/ChangePassword.aspx", LogIn(PortalSite, user, "secret#1").Url.AbsolutePath);

            admin.Get("Admin/ManagmentSignUp.aspx");
            // In the sign-up list, the row control named ctl00 deletes the account. Posting it
            // with a null value stands for the click.
            admin.Post(Field(Row(admin.Page, user), "ctl00"), null);
            Assert.DoesNotContain(">" + user + "<", admin.Page);
            // Deleting the account must take its profile with it, so the memberships list no
            // longer shows the name either.
            Assert.DoesNotContain(">" + user + "<", admin.Get("Admin/ManagmentMemberships.aspx"));
            Assert.Equal("/Login.aspx", LogIn(PortalSite, user, "secret#1").Url.AbsolutePath);
        }

        [Fact]
        public void Accounts_log_in_by_the_name_as_typed_and_are_made_again_once_deleted()
        {
            // The sign-up page stores the name lower-cased.
            string user = "Mixed_" + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentSignUp.aspx");
            // Two rounds are run: the second sign-up under the same name succeeds only if the
            // first delete removed the account completely.
            for (int i = 0; i < 2; i++)
            {
                admin.Post("TextBox_UserName", user, "TextBox_Password", "secret#1", "TextBox_Email", user + "@mail.example", "Button_Save1", null);
                // The login uses the name with its original case, so the site has to match it
                // against the stored lower-cased form.
                Assert.Equal("/Users/ChangePassword.aspx", LogIn(PortalSite, user, "secret#1").Url.AbsolutePath);
                admin.Get("Admin/ManagmentSignUp.aspx");
                // The row is found by the lower-cased name, because the list shows the name as
                // stored.
                admin.Post(Field(Row(admin.Page, user.ToLower()), "ctl00"), null);
            }
        }

        [Fact]
        public void Profiles_are_created_for_an_account_selected_updated_with_a_photo_and_deleted()
        {
            string user = "profile" + Suffix, last = "رضايي" + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentMemberships.aspx");
            string group = NewMember(admin, user, last);
            string id = Id(Row(admin.Page, user));
            // An account that already has a profile is no longer offered in the account drop-down.
            // The regex cuts out just that select element, so the name elsewhere on the page does
            // not count.
            Assert.DoesNotContain(">" + user + "<", Regex.Match(admin.Page, "<select[^>]*DropDownListUserNames.*?</select>").Value);

            // ctl00 in a profile row selects the profile, filling the form with its values, as the
            // next two asserts show.
            admin.Post(Field(Row(admin.Page, user), "ctl00"), null);
            Assert.Contains("value=\"" + last + "\"", admin.Page);
            Assert.Contains("value=\"" + user + "@mail.example\"", admin.Page);
            // Upload sends Picture as the image file together with every form field, the first
            // name changed from NewMember's.
            admin.Upload("FileUploadImage", Picture, "DropDownListGroups", group, "TextBoxFirstName", "حسين", "TextBoxLastName", last,
                "TextBoxEmail", user + "@mail.example", "TextBoxQuota", "5", "TextBoxQuotaUsed", "4", "TextBoxTel", "0210000", "Editor", "<b>درباره</b>", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The form is cleared and nothing is selected: a second Update changes no profile.
            admin.Post("Button_Update", null);
            // The list shows the first and last names separated by whitespace, which proves the
            // first name was updated.
            Assert.Matches("حسين\\s+" + last, Row(admin.Page, user));
            // An anonymous browser reads the public details page, which is keyed by the profile id
            // in the path.
            string shown = new Browser(PortalSite).Get(id + "/MemberDetails.aspx");
            Assert.Contains("0210000", shown);
            // The editor's markup is shown HTML-encoded rather than rendered.
            Assert.Contains("&lt;b&gt;درباره&lt;/b&gt;", shown);
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(PortalSite) })
                Assert.Equal(Picture, client.GetByteArrayAsync("Handler/ImageHandler.ashx?id=" + id).Result);

            // The profile selected and deleted is left to no later Update.
            admin.Post(Field(Row(admin.Page, user), "ctl00"), null);
            // Ticking the row's CheckBox_Delete and pressing Button_Delete removes the profile
            // while leaving the form's earlier selection in place.
            admin.Post(Field(Row(admin.Page, user), "CheckBox_Delete"), "on", "Button_Delete", null);
            // An Update posted right after the delete must neither recreate nor change the deleted
            // profile.
            admin.Post("TextBoxFirstName", "حسين", "TextBoxLastName", last, "Button_Update", null);
            Assert.DoesNotContain("<td>" + user + "</td>", admin.Page);
            // The profile's row is gone, yet the name is still on the page, because the account is
            // offered again in the drop-down.
            Assert.Contains(">" + user + "<", admin.Page);
        }

        [Fact]
        public void Unconfirmed_profiles_leave_the_public_pages_and_confirmed_ones_come_back()
        {
            string user = "confirm" + Suffix, last = "نوري" + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentMemberships.aspx"), visitor = new Browser(PortalSite);
            string group = NewMember(admin, user, last);
            string id = Id(Row(admin.Page, user));
            // imgbtn_Active toggles the profile's confirmation. NewMember's profile is shown
            // publicly from the start, so this first click unconfirms it.
            admin.Post(Field(Row(admin.Page, user), "imgbtn_Active"), null);
            // The row's status cell is checked by its text just before that cell's input.
            Assert.Matches("<td>\\s*غيرفعال\\s*<input", Row(admin.Page, user));
            Assert.DoesNotContain(last, visitor.Get(group + "/BrowseMembers.aspx"));
            // The unconfirmed profile's details page still answers, but with a notice in place of
            // the profile.
            Assert.Contains("مشخصات اين عضو هنوز تاييد نشده است", visitor.Get(id + "/MemberDetails.aspx"));

            admin.Post(Field(Row(admin.Page, user), "imgbtn_Active"), null);
            Assert.Matches("<td>\\s*فعال\\s*<input", Row(admin.Page, user));
            // Once confirmed again, the group's public list links the profile by first and last
            // name.
            Assert.Contains(">حسن " + last + "</a>", visitor.Get(group + "/BrowseMembers.aspx"));
            Assert.Contains("<h1>حسن " + last + "</h1>", visitor.Get(id + "/MemberDetails.aspx"));
        }

        [Fact]
        public void Used_quota_is_raised_to_the_quota_and_lowered()
        {
            string user = "quota" + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentMemberships.aspx");
            NewMember(admin, user, "اميني" + Suffix);
            // One increment takes the used count from 4 to the quota of 5, and the row then shows
            // 5 in bold.
            admin.Post(Field(Row(admin.Page, user), "imgbtn_Inc"), null);
            Assert.Contains("font-weight:bold;\">5</span>", Row(admin.Page, user));
            // Two decrements take the count from 5 to 3.
            admin.Post(Field(Row(admin.Page, user), "imgbtn_Dec"), null);
            admin.Post(Field(Row(admin.Page, user), "imgbtn_Dec"), null);
            Assert.Contains("lbl_QuotaUsed\">3</span>", Row(admin.Page, user));
        }

        [Fact]
        public void Groups_degrees_and_positions_are_added_refused_twice_selected_updated_and_deleted()
        {
            Browser admin = Admin(PortalSite, "ManagmentGroups.aspx");
            foreach (string page in new[] { "ManagmentGroups.aspx", "ManagmentDegrees.aspx", "ManagmentDesignations.aspx" })
            {
                // Five characters from index 10 give each page a distinct title. For example,
                // ManagmentGroups.aspx gives "roups", ManagmentDegrees.aspx gives "egree" and
                // ManagmentDesignations.aspx gives "esign", each followed by Suffix.
                string title = page.Substring(10, 5) + " " + Suffix;
                admin.Get("Admin/" + page);
                admin.Post("TextBox_Title", title, "Button_Save1", null);
                Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
                // Saving the same title a second time is refused with the page's duplicate message
                // instead of the saved one.
                admin.Post("TextBox_Title", title, "Button_Save1", null);
                Assert.Contains("گزينه مورد نظر قبلا در نرم افزار ثبت شده است.", admin.Page);
                string id = Id(Row(admin.Page, title));

                admin.Post(Field(Row(admin.Page, title), "ctl00"), null);
                Assert.Contains("value=\"" + title + "\"", admin.Page);
                admin.Post("TextBox_Title", title + " ب", "Button_Update", null);
                Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
                // The update keeps the row's id, so the item was changed in place rather than
                // recreated.
                Assert.Equal(id, Id(Row(admin.Page, title + " ب")));

                // On these three pages the delete checkbox is named CheckBoxDelete, without the
                // underscore used on the member pages.
                admin.Post(Field(Row(admin.Page, title + " ب"), "CheckBoxDelete"), "on", "Button_Delete", null);
                Assert.DoesNotContain(title, admin.Page);
            }
        }

        /// <summary>
        /// Adds a board from the year start (this run's own) through the boards page; returns its id.
        /// </summary>
        private static string NewBoard(Browser admin, string start)
        {
            admin.Get("Admin/ManagmentManagingCouncil.aspx");
            // The end year is start with "2" appended, and CheckBoxIsCurrent marks the board as
            // current.
            admin.Post("TextBox_Start", start, "TextBox_End", start + "2", "Editor", "هيئت " + Suffix, "CheckBoxIsCurrent", "on", "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // The board's id is the mid value of the link whose text is the start year.
            return Regex.Match(admin.Page, "mid=(\\d+)\">" + start + "<").Groups[1].Value;
        }

        [Fact]
        public void Boards_are_added_selected_updated_and_deleted()
        {
            // The first six hex digits of Suffix, read as a number, give a start year unique to
            // this run, at most 16777215.
            string start = Convert.ToInt32(Suffix.Substring(0, 6), 16).ToString();
            Browser admin = Admin(PortalSite, "ManagmentManagingCouncil.aspx");
            NewBoard(admin, start);
            admin.Post(Field(Row(admin.Page, start), "ctl00"), null);
            Assert.Contains("value=\"" + start + "\"", admin.Page);
            Assert.Contains(">هيئت " + Suffix + "</textarea>", admin.Page);
            // The board was saved as current, so the selected form renders its checkbox checked.
            Assert.Contains("$CheckBoxIsCurrent\" checked=\"checked\"", admin.Page);

            // CheckBoxIsCurrent is left out of this post, so the board stops being current, and
            // the end year becomes start followed by "3".
            admin.Post("TextBox_Start", start, "TextBox_End", start + "3", "Editor", "هيئت " + Suffix, "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            Assert.Contains("<td>" + start + "3</td>", Row(admin.Page, start));
            Assert.DoesNotContain("checked", Row(admin.Page, start));

            // ctl01 in a board row deletes the board.
            admin.Post(Field(Row(admin.Page, start), "ctl01"), null);
            Assert.DoesNotContain(">" + start + "<", admin.Page);
        }

        [Fact]
        public void Board_members_are_added_in_a_position_refused_twice_selected_moved_and_deleted()
        {
            string user = "seat" + Suffix, chair = "رئيس " + Suffix, secretary = "دبير " + Suffix;
            Browser admin = Admin(PortalSite, "ManagmentDesignations.aspx");
            admin.Post("TextBox_Title", chair, "Button_Save1", null);
            admin.Post("TextBox_Title", secretary, "Button_Save1", null);
            string chairId = Id(Row(admin.Page, chair)), secretaryId = Id(Row(admin.Page, secretary));
            string group = NewMember(admin, user, "صالحي" + Suffix), member = Id(Row(admin.Page, user));
            // Prefixing "1" keeps this board's start year different from the one the boards test
            // derives from the same Suffix.
            string board = NewBoard(admin, "1" + Convert.ToInt32(Suffix.Substring(0, 6), 16));
            admin.Get("Admin/ManagmentManagingCouncilCollections.aspx?mid=" + board);
            // Posting the group alone refills the users drop-down with that group's profiles, each
            // offered by id and full name.
            admin.Post("DropDownListGroups", group);
            Assert.Contains("<option value=\"" + member + "\">حسن صالحي" + Suffix + "</option>", admin.Page);
            admin.Post("DropDownListGroups", group, "DropDownListUsers", member, "DropDownListDesignations", chairId, "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // The same member is refused a second seat on the board, even in a different position.
            admin.Post("DropDownListGroups", group, "DropDownListUsers", member, "DropDownListDesignations", secretaryId, "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر قبلا در نرم افزار ثبت شده است.", admin.Page);
            // The one saved seat is listed in the chair's row under the member's full name.
            Assert.Matches("<td>\\s*حسن صالحي" + Suffix + "\\s*</td>", Row(admin.Page, chair));

            admin.Post(Field(Row(admin.Page, chair), "ctl00"), null);
            // The seat selected from the chair's row is moved to the secretary position by Update,
            // so no chair row remains.
            admin.Post("DropDownListGroups", group, "DropDownListUsers", member, "DropDownListDesignations", secretaryId, "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            Assert.DoesNotContain("<td>" + chair + "</td>", admin.Page);

            // Deleting the seat through the secretary's row leaves no seat for the member on this
            // board.
            admin.Post(Field(Row(admin.Page, secretary), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain("<td>" + secretary + "</td>", admin.Page);
        }
    }
}
