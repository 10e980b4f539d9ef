/*
 * Binds PRIVOMEXObject's cache helpers to the ContactUs settings element, so derived contact-us
 * classes read and purge the cache under its own EnableCaching and CacheDuration.
 */
using System;

namespace PRIVOMEX.BLL.ContactUs
{
    public abstract class BaseContactUs : PRIVOMEXObject
    {
        protected static ContactUsElement Settings { get { return Globals.Settings.ContactUs; } }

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
