using System;
using System.Web;

namespace PRIVOMEX.BLL.Pronunciations
{
    /// <summary>
    /// Business Logic Layer for Pronunciations
    /// </summary>
    public abstract class BasePronunciations : PRIVOMEXObject
    {
        #region Properties

        /// <summary>
        /// Returns the PronunciationsElement that represents the pronunciations config file section
        /// </summary>
        protected static PronunciationsElement Settings
        {
            get
            {
                return Globals.Settings.Pronunciations;
            }
        }
        #endregion

        #region Cache Methods

        /// <summary>
        /// Adds an object to the cache
        /// </summary>
        /// <param name="key">Cache key</param>
        /// <param name="data">Object to be cached</param>
        protected static void CacheData(string key, object data)
        {
            // Only if caching is enabled and the data is not null
            if (Settings.EnableCaching && data != null)
            {
                // The expiry is absolute, with no sliding window: with a CacheDuration of 600 the
                // entry goes after ten minutes, however often it is read. Null data is never
                // stored, so null results reach the provider on every call.
                Cache.Insert(key,
                             data,
                             null,
                             System.DateTime.Now.AddSeconds(Settings.CacheDuration),
                             System.TimeSpan.Zero);
            }
        }
        #endregion
    }
}
