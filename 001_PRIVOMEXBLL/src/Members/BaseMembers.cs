using System;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// Every cache key of this area starts with "Members", and every successful write purges them all.
    /// </summary>
    public abstract class BaseMembers : PRIVOMEXObject
    {
        protected static MembersElement Settings
        {
            get
            {
                return Globals.Settings.Members;
            }
        }
        /// <summary>
        /// The cached value under key, or what load gives (cached when it is not null).
        /// </summary>
        protected static T GetCachedData<T>(string key, Func<T> load) where T : class
        {
            return GetCachedData(Settings, key, load);
        }
        /// <summary>
        /// Purges the entries under prefix (here always "Members") when done is true; returns done.
        /// </summary>
        protected static bool PurgeAfter(bool done, string prefix)
        {
            return PurgeAfter(Settings, done, prefix);
        }
    }
}
