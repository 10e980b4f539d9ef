/*
 * Runs the member classes against the database: members with their group, degree, quota and photo,
 * the separate title lists (Groups, Degrees, Designations) and managing boards with their seats.
 * Insert returns the new id or -1 for a taken name or title, and for members -2 when QuotaUsed
 * exceeds Quota; Update and Delete return booleans. Names get a fresh GUID suffix through Unique,
 * so only the duplicates a test makes on purpose are refused. Searches and lists include only
 * confirmed members, and deleting a degree or board clears what refers to it.
 */
using System;
using System.IO;
using System.Linq;
using PRIVOMEX.BLL.Members;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// Members, the title lists and boards through the business layer, SqlClient, the stand-in and MariaDB.
    /// </summary>
    public class MembersTests
    {
        /// <summary>
        /// A new GUID per call, so two values made in one test never match, unlike a per-class
        /// suffix.
        /// </summary>
        private static string Unique(string text)
        {
            return text + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Inserts a member with QuotaUsed 1, no higher than any quota the callers pass, and the
        /// Grade 2 and Tel the search test matches on. Returns the object it built with its new id
        /// set, not a fresh read.
        /// </summary>
        private static Members NewMember(string lastName, int groupId, float quota, bool isConfirmed)
        {
            Members member = new Members
            {
                MemberName = Unique("eng"), FirstName = "Ali", LastName = lastName, GroupId = groupId,
                OrderId = Unique("o"), Grade = 2, Quota = quota, QuotaUsed = 1, Tel = "021-555", IsConfirmed = isConfirmed
            };
            member.Id = member.Insert();
            Assert.True(member.Id > 0);
            return member;
        }

        [Fact]
        public void Insert_gives_the_id_then_minus_1_for_a_taken_name_and_minus_2_for_an_overused_quota()
        {
            // The new group id is used directly as GroupId.
            int group = new Groups { Title = Unique("civil") }.Insert();
            Members member = NewMember("Rezaei", group, 10.5f, false);

            Members byId = Members.GetMemberById(member.Id);
            Assert.Equal(member.MemberName, byId.MemberName);
            // GroupName is filled from the group's title when the member is read.
            Assert.Equal(Groups.GetGroupById(group).Title, byId.GroupName);
            Assert.Equal(10.5f, byId.Quota);
            // DegreeId was never set, so it reads back as 0.
            Assert.Equal(0, byId.DegreeId);
            Assert.Equal(member.Id, Members.GetMemberById(member.MemberName).Id);
            // The same lookup takes a member name; an unknown name gives null.
            Assert.Null(Members.GetMemberById(Unique("nobody")));

            Assert.Equal(-1, new Members { MemberName = member.MemberName, FirstName = "Other" }.Insert());
            string overused = Unique("eng");
            // QuotaUsed 3 over Quota 2 gives -2, and the lookup that follows shows that nothing
            // was stored.
            Assert.Equal(-2, new Members { MemberName = overused, Quota = 2, QuotaUsed = 3 }.Insert());
            Assert.Null(Members.GetMemberById(overused));
        }

        [Fact]
        public void Search_finds_confirmed_members_by_several_fields()
        {
            int group = new Groups { Title = Unique("mech") }.Insert();
            Members low = NewMember(Unique("Karimi"), group, 5, true);
            Members high = NewMember(Unique("Karimi"), group, 20, true);
            Members hidden = NewMember(Unique("Karimi"), group, 20, false);

            // Lists the two confirmed members of the group but not hidden; both sides are sorted
            // because the order is not under test.
            Assert.Equal(new[] { low.Id, high.Id }.OrderBy(id => id), Members.GetMembers(group).Select(m => m.Id).OrderBy(id => id));
            // The template's Quota 10 and QuotaUsed 30 match high (quota 20) but not low (quota
            // 5); hidden also has 20 but is unconfirmed.
            Assert.Equal(new[] { high.Id }, new Members { GroupId = group, Quota = 10, QuotaUsed = 30 }.FindMembers().Select(m => m.Id));
            // Part of the last name from its third character on, part of the phone number and the
            // grade together pick out low alone.
            Assert.Equal(new[] { low.Id }, new Members { LastName = low.LastName.Substring(2), Tel = "555", Grade = 2 }.FindMembers().Select(m => m.Id));
            // hidden matches on its own OrderId but is left out until it is confirmed.
            Assert.Empty(new Members { OrderId = hidden.OrderId }.FindMembers());

            Assert.True(Members.SetConfirmedMember(hidden.Id, true));
            Assert.True(Members.GetMemberById(hidden.Id).IsConfirmed);
            Assert.Equal(new[] { hidden.Id }, new Members { OrderId = hidden.OrderId }.FindMembers().Select(m => m.Id));
            // First and last name come back joined by one space.
            Assert.Equal("Ali " + hidden.LastName, Members.GetMemberOnlyNameById(hidden.MemberName).Name);
        }

        [Fact]
        public void The_photo_is_stored_and_read_back()
        {
            Members member = NewMember("Photo", 0, 1, true);
            // A member saved without a photo gives a null stream.
            Assert.Null(member.GetImageStream());

            // Arbitrary bytes; the test only checks they come back unchanged, both as an array and
            // through the stream.
            byte[] photo = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 1, 2, 3 };
            member.PersonalImage = photo;
            Assert.True(member.Update());
            Assert.Equal(photo, Members.GetImageToByteArray(member.Id));
            using (Stream stream = Members.GetMemberById(member.Id).GetImageStream())
            {
                MemoryStream copy = new MemoryStream();
                stream.CopyTo(copy);
                Assert.Equal(photo, copy.ToArray());
            }
        }

        [Fact]
        public void A_title_list_refuses_a_title_it_holds_and_updates_and_deletes()
        {
            string title = Unique("phd");
            Degrees degree = new Degrees { Title = title };
            degree.Id = degree.Insert();
            Assert.True(degree.Id > 0);
            Assert.Equal(-1, new Degrees { Title = title }.Insert());
            // Groups keeps its own title list, so a title already taken in Degrees is accepted
            // there.
            Assert.True(new Groups { Title = title }.Insert() > 0); // another list may hold it

            int other = new Degrees { Title = Unique("msc") }.Insert();
            degree.Title = Unique("doctorate");
            Assert.True(degree.Update());
            Assert.Equal(degree.Title, Degrees.GetDegreeById(degree.Id).Title);
            // Renaming another degree to a title in use is refused with false.
            Assert.False(new Degrees { Id = other, Title = degree.Title }.Update());

            Members member = NewMember("Degree", 0, 1, true);
            // The member points at other before it is deleted; afterwards its DegreeId is expected
            // back at 0.
            member.DegreeId = other;
            Assert.True(member.Update());
            Assert.True(Degrees.Delete(other));
            Assert.Null(Degrees.GetDegreeById(other));
            Assert.DoesNotContain(Degrees.GetDegrees(), d => d.Id == other);
            Assert.Equal(0, Members.GetMemberById(member.Id).DegreeId);
        }

        [Fact]
        public void A_board_holds_two_seats_once_each_and_takes_them_when_deleted()
        {
            // A start year far beyond real ones, random per run, because a board with the same
            // start and end years is refused with -1.
            int year = 3000 + new Random().Next(1000000);
            ManagingCouncil board = new ManagingCouncil { StartYear = year, EndYear = year + 2, Description = "board", IsCurrent = true };
            board.Id = board.Insert();
            Assert.True(board.Id > 0);
            Assert.Equal(-1, new ManagingCouncil { StartYear = year, EndYear = year + 2 }.Insert());

            int chair = new Designations { Title = Unique("chair") }.Insert();
            int clerk = new Designations { Title = Unique("clerk") }.Insert();
            Members first = NewMember("First", 0, 1, true), second = NewMember("Second", 0, 1, true);
            Assert.True(new ManagingCouncilCollections { ManagingCouncilId = board.Id, MemberId = first.Id, DesignationId = chair }.Insert() > 0);
            Assert.True(new ManagingCouncilCollections { ManagingCouncilId = board.Id, MemberId = second.Id, DesignationId = clerk }.Insert() > 0);
            // The same member cannot take a second seat on the board, even under another
            // designation.
            Assert.Equal(-1, new ManagingCouncilCollections { ManagingCouncilId = board.Id, MemberId = first.Id, DesignationId = clerk }.Insert());

            var seats = ManagingCouncilCollections.GetManagingCouncilCollections(board.Id);
            // The test expects First then Second, each with the title of its designation filled
            // in.
            Assert.Equal(new[] { "First", "Second" }, seats.Select(s => s.LastName));
            Assert.Equal(Designations.GetDesignationById(chair).Title, seats[0].DesignationTitle);
            Assert.True(ManagingCouncil.GetManagingCouncilById(board.Id).IsCurrent);

            // Deleting the board also takes its seats, as the empty list below shows.
            Assert.True(ManagingCouncil.Delete(board.Id));
            Assert.Null(ManagingCouncil.GetManagingCouncilById(board.Id));
            Assert.Empty(ManagingCouncilCollections.GetManagingCouncilCollections(board.Id));
        }
    }
}
