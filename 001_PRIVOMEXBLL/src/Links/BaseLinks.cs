/*
 * Binds PRIVOMEXObject's cache helpers to the Links settings element, so derived link classes read
 * and purge the cache under its own EnableCaching and CacheDuration.
 */
using System;

namespace PRIVOMEX.BLL.Links
{
    public abstract class BaseLinks : PRIVOMEXObject
    {
        protected static LinksElement Settings { get { return Globals.Settings.Links; } }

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
