using System;

namespace PRIVOMEX.BLL.ContactUs
{
    public abstract class BaseContactUs : PRIVOMEXObject
    {
        protected static ContactUsElement Settings { get { return Globals.Settings.ContactUs; } }

        /// <summary>
        /// The cached value under key, else load()'s; a non-null result is cached for
        /// CacheDuration seconds (absolute expiry) when caching is enabled.
        /// </summary>
        protected static T GetData<T>(string key, Func<T> load) where T : class
        {
            T data = Settings.EnableCaching ? Cache[key] as T : null;
            if (data == null)
            {
                data = load();
                if (Settings.EnableCaching && data != null)
                    Cache.Insert(key, data, null, DateTime.Now.AddSeconds(Settings.CacheDuration), TimeSpan.Zero);
            }
            return data;
        }
    }
}
