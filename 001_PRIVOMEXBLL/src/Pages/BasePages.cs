/*
 * Binds PRIVOMEXObject's cache helpers to the Pages settings element, so derived page classes read
 * and purge the cache under its own EnableCaching and CacheDuration.
 */
using System;

namespace PRIVOMEX.BLL.Pages
{
    public abstract class BasePages : PRIVOMEXObject
    {
        protected static PagesElement Settings { get { return Globals.Settings.Pages; } }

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
