/*
 * Runs polls, their options and votes through the Polls business classes against the database. The
 * helpers insert a poll, option or vote and return the stored poll or the new id; question texts
 * carry a per-run Suffix. The tests cover the single current poll, archiving, vote totals per
 * option, one vote per user per poll regardless of case, and deletes removing options and votes
 * with them.
 */
using System;
using System.Linq;
using PRIVOMEX.BLL.Polls;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// Polls, options and votes through the business layer, SqlClient, the stand-in and MariaDB.
    /// </summary>
    public class PollsTests
    {
        /// <summary>
        /// Eight hex characters of a GUID shared by the class; it keeps question texts and user
        /// names unique across runs.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Reads the poll back so IsCurrent reflects any flag taken by a later insert.
        /// </summary>
        private static Polls NewPoll(string question, bool isCurrent)
        {
            int id = new Polls { QuestionText = question + " " + Suffix, IsCurrent = isCurrent }.Insert();
            Assert.True(id > 0);
            return Polls.GetPollById(id);
        }

        private static int NewOption(Polls poll, string text)
        {
            return new Options { PollId = poll.Id, OptionText = text }.Insert();
        }

        private static int Vote(Polls poll, int optionId, string userName)
        {
            return new Votes { PollId = poll.Id, OptionId = optionId, UserName = userName }.Insert();
        }

        [Fact]
        public void Only_one_poll_is_current()
        {
            Polls first = NewPoll("first", true);
            Polls second = NewPoll("second", true);
            // Inserting second as current takes the flag from first.
            Assert.Equal(second.Id, Polls.GetCurrentPoll().Id);
            Assert.False(Polls.GetPollById(first.Id).IsCurrent);
            // A poll with no options has Options null, not an empty list.
            Assert.Null(second.Options); // no options yet
            Assert.Equal(-1, new Polls { QuestionText = first.QuestionText }.Insert());

            // Taking the flag back from the other poll is still a successful update.
            first.IsCurrent = true;
            Assert.True(first.Update());
            Assert.Equal(first.Id, Polls.GetCurrentPoll().Id);
            second = Polls.GetPollById(second.Id);
            Assert.False(second.IsCurrent);

            // Archiving leaves the poll out of GetPolls(true) but keeps it in GetPolls(false).
            second.IsArchived = true;
            Assert.True(second.Update());
            Assert.DoesNotContain(Polls.GetPolls(true), p => p.Id == second.Id);
            Assert.Contains(Polls.GetPolls(false), p => p.Id == second.Id);
        }

        [Fact]
        public void Options_count_the_votes_and_a_user_votes_once_per_poll()
        {
            Polls poll = NewPoll("colours", false);
            int red = NewOption(poll, "red"), blue = NewOption(poll, "blue");
            // The same option text twice in one poll gives -1.
            Assert.Equal(-1, NewOption(poll, "red"));
            // Each option starts at 0 votes.
            Assert.Equal(new[] { 0, 0 }, Options.GetOptions(poll.Id).Select(o => o.TotalVotes));

            string user = "voter" + Suffix;
            Assert.Null(Votes.GetVote(poll.Id, user));
            Assert.True(Vote(poll, red, user) > 0);
            Assert.Equal(red, Votes.GetVote(poll.Id, user).OptionId);
            // The user name in capitals still counts as the same voter, so the second vote in the
            // poll is refused with -1, even for another option.
            Assert.Equal(-1, Vote(poll, blue, user.ToUpper()));
            Assert.True(Vote(poll, red, "other" + Suffix) > 0);

            // red holds both votes and blue none; Options lists red before blue.
            Assert.Equal(new[] { 2, 0 }, Options.GetOptions(poll.Id).Select(o => o.TotalVotes));
            Assert.Equal(new[] { red, blue }, poll.Options.Select(o => o.Id));
            Assert.Equal(2, Votes.GetVotes(poll.Id).Count);

            // Deleting an option takes its votes with it, deleting the poll the rest.
            Assert.True(Options.Delete(red));
            Assert.Empty(Votes.GetVotes(poll.Id));
            Assert.True(Polls.Delete(poll.Id));
            Assert.Null(Polls.GetPollById(poll.Id));
            Assert.Empty(Options.GetOptions(poll.Id));
        }

        [Fact]
        public void A_member_finds_their_votes_by_the_lower_cased_login_name()
        {
            Polls poll = NewPoll("members", false);
            string login = "Member_" + Suffix;
            Assert.True(Vote(poll, NewOption(poll, "yes"), login) > 0);

            // UsersProfile/BrowseVotes passes User.Identity.Name.ToLower().
            Votes vote = Votes.GetVotes(login.ToLower()).Single();
            Assert.Equal(poll.Id, vote.PollId);
            // The stored name keeps its case even though the lookup used the lower-cased form.
            Assert.Equal(login, vote.UserName);
        }
    }
}
