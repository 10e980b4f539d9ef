using System;

namespace PRIVOMEX.BLL.Polls
{
    /// <summary>
    /// Base of Polls, Options and Votes. Their cache keys all start with "Polls", so purging
    /// "Polls" clears the lot, "Polls_Options" the option lists with their counts, "Polls_Votes"
    /// the votes.
    /// </summary>
    public abstract class BasePolls : PRIVOMEXObject
    {
        protected static PollsElement Settings
        {
            get
            {
                return Globals.Settings.Polls;
            }
        }
        /// <summary>
        /// The cached value under key, or what load gives (then cached).
        /// </summary>
        protected static T GetCachedData<T>(string key, Func<T> load) where T : class
        {
            return GetCachedData(Settings, key, load);
        }
        /// <summary>
        /// Purges the entries under prefix after a successful write; returns done.
        /// </summary>
        protected static bool PurgeAfter(bool done, string prefix)
        {
            return PurgeAfter(Settings, done, prefix);
        }
    }
}
