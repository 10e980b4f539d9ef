/*
 * Gives the notice classes their config section and a helper that caches non-null results, but
 * only when caching is on.
 */
using System;

namespace PRIVOMEX.BLL.Notics
{
    public abstract class BaseNotics : PRIVOMEXObject
    {
        protected static NoticElement Settings
        {
            get
            {
                return Globals.Settings.Notics;
            }
        }
        protected static void CacheData(string key, object data)
        {
            // Only if caching is enabled
            if (Settings.EnableCaching && data != null)
            {
                // The expiry is absolute with no sliding: with a CacheDuration of 60, the entry
                // drops 60 seconds after insertion, however often it is read.
                Cache.Insert(key,
                             data,
                             null,
                             System.DateTime.Now.AddSeconds(Settings.CacheDuration),
                             System.TimeSpan.Zero);
            }
        }
    }
}
