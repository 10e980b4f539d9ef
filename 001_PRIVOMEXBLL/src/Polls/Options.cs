using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Polls
{
    /// <summary>
    /// Business Logic Layer for the answers of a poll, each with the number of votes cast for it.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Options : BasePolls
    {
        public Options(int id, int pollId, string optionText, int totalVotes)
        {
            this.Id = id;
            this.PollId = pollId;
            this.OptionText = optionText;
            this.TotalVotes = totalVotes;
        }
        public Options()
        { }

        public int Id { get; set; }
        public int PollId { get; set; }
        public string OptionText { get; set; }
        /// <summary>
        /// Counted from the votes when read; Insert and Update do not write it.
        /// </summary>
        public int TotalVotes { get; set; }

        /// <summary>
        /// Deletes the option with the votes cast for it.
        /// </summary>
        public static bool Delete(int id)
        {
            bool deleted = SiteProvider.Polls.DeleteOption(id);
            PurgeAfter(deleted, "Polls_Options");
            PurgeAfter(deleted, "Polls_Votes");
            return deleted;
        }

        public static Options GetOptionById(int id)
        {
            return GetCachedData("Polls_Options_GetOptionById_" + id,
                () => GetOptionFromOptionDAL(SiteProvider.Polls.GetOptionById(id)));
        }

        /// <summary>
        /// The poll's options in the order they were added; an empty list when it has none.
        /// </summary>
        public static List<Options> GetOptions(int pollId)
        {
            return GetCachedData("Polls_Options_GetOptions_" + pollId,
                () => SiteProvider.Polls.GetOptions(pollId).ConvertAll<Options>(GetOptionFromOptionDAL));
        }

        /// <summary>
        /// Returns the new id, or -1 when the poll already has this option.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Polls.InsertOption(new OptionDetails(0, this.PollId, this.OptionText, 0));
            PurgeAfter(id > 0, "Polls_Options");
            return id;
        }

        /// <summary>
        /// Writes PollId and OptionText back under Id.
        /// </summary>
        public bool Update()
        {
            return PurgeAfter(SiteProvider.Polls.UpdateOption(new OptionDetails(this.Id, this.PollId, this.OptionText, 0)), "Polls_Options");
        }

        private static Options GetOptionFromOptionDAL(OptionDetails record)
        {
            if (record != null)
                return new Options(record.OptionId, record.PollId, record.OptionText, record.TotalVotes);
            else
                return null;
        }
    }
}
