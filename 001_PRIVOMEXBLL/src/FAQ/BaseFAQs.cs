/*
 * Binds PRIVOMEXObject's cache helpers to the FAQs settings element, so derived FAQ classes read
 * and purge the cache under its own EnableCaching and CacheDuration.
 */
using System;

namespace PRIVOMEX.BLL.FAQ
{
    public abstract class BaseFAQs : PRIVOMEXObject
    {
        protected static FAQsElement Settings { get { return Globals.Settings.FAQs; } }

        protected static T GetCachedData<T>(string key, Func<T> load) where T : class
        {
            return GetCachedData(Settings, key, load);
        }

        protected static bool PurgeAfter(bool done, string prefix)
        {
            return PurgeAfter(Settings, done, prefix);
        }
    }
}
