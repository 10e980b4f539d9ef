using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Polls
{
    /// <summary>
    /// Business Logic Layer for Polls: a question, flagged current (one poll at a time) or archived.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Polls : BasePolls
    {
        public Polls(int id, string questionText, bool isCurrent, bool isArchived)
        {
            this.Id = id;
            this.QuestionText = questionText;
            this.IsCurrent = isCurrent;
            this.IsArchived = isArchived;
        }
        public Polls()
        { }

        public int Id { get; set; }
        public string QuestionText { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsArchived { get; set; }

        /// <summary>
        /// The poll's options with their vote counts; null when the poll has none.
        /// </summary>
        public List<Options> Options
        {
            get
            {
                List<Options> options = PRIVOMEX.BLL.Polls.Options.GetOptions(this.Id);
                return options.Count > 0 ? options : null;
            }
        }

        /// <summary>
        /// Deletes the poll with its options and votes.
        /// </summary>
        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Polls.DeletePoll(id), "Polls");
        }

        /// <summary>
        /// The poll flagged current, or null.
        /// </summary>
        public static Polls GetCurrentPoll()
        {
            return GetCachedData("Polls_GetCurrentPoll",
                () => GetPollFromPollDAL(SiteProvider.Polls.GetCurrentPoll()));
        }

        public static Polls GetPollById(int id)
        {
            return GetCachedData("Polls_GetPollById_" + id,
                () => GetPollFromPollDAL(SiteProvider.Polls.GetPollById(id)));
        }

        /// <summary>
        /// All polls, or with activeOnly those not archived; newest first.
        /// </summary>
        public static List<Polls> GetPolls(bool activeOnly)
        {
            return GetPolls(0, MAXROWS, activeOnly);
        }

        public static List<Polls> GetPolls(int pageIndex, int pageSize, bool activeOnly)
        {
            return GetCachedData("Polls_GetPolls_" + pageIndex + "_" + pageSize + "_" + activeOnly,
                () => SiteProvider.Polls.GetPolls(pageIndex, pageSize, activeOnly).ConvertAll<Polls>(GetPollFromPollDAL));
        }

        /// <summary>
        /// Returns the new id, or -1 when the question is already asked. A current poll takes the
        /// flag from the others.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Polls.InsertPoll(new PollDetails(0, this.QuestionText, this.IsCurrent, this.IsArchived));
            PurgeAfter(id > 0, "Polls");
            return id;
        }

        /// <summary>
        /// Writes QuestionText and the flags back under Id.
        /// </summary>
        public bool Update()
        {
            return PurgeAfter(SiteProvider.Polls.UpdatePoll(new PollDetails(this.Id, this.QuestionText, this.IsCurrent, this.IsArchived)), "Polls");
        }

        private static Polls GetPollFromPollDAL(PollDetails record)
        {
            if (record != null)
                return new Polls(record.PollId, record.QuestionText, record.IsCurrent, record.IsArchived);
            else
                return null;
        }
    }
}
