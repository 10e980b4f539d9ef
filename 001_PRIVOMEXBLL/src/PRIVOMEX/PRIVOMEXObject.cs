using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace PRIVOMEX
{
    /// <summary>
    /// Base of every business object: the application's cache and its purge by key prefix.
    /// </summary>
    public abstract class PRIVOMEXObject
    {
        /// <summary>
        /// Page size that means "all rows".
        /// </summary>
        protected const int MAXROWS = int.MaxValue;

        /// <summary>
        /// The cache of the running application.
        /// </summary>
        protected static Cache Cache
        {
            get { return HttpRuntime.Cache; }
        }

        /// <summary>
        /// The cached value under key, else load()'s; a non-null result is cached for the element's
        /// CacheDuration seconds (absolute expiry) when its caching is enabled.
        /// </summary>
        protected static T GetCachedData<T>(PRIVOMEXElement settings, string key, Func<T> load) where T : class
        {
            T data = settings.EnableCaching ? Cache[key] as T : null;
            if (data == null)
            {
                data = load();
                if (settings.EnableCaching && data != null)
                    Cache.Insert(key, data, null, DateTime.Now.AddSeconds(settings.CacheDuration), TimeSpan.Zero);
            }
            return data;
        }

        /// <summary>
        /// Purges the entries under prefix when done is true and the element's caching is enabled;
        /// returns done.
        /// </summary>
        protected static bool PurgeAfter(PRIVOMEXElement settings, bool done, string prefix)
        {
            if (settings.EnableCaching && done)
                PurgeCacheItems(prefix);
            return done;
        }

        /// <summary>
        /// Removes every cached entry whose key starts with the prefix (case-insensitive).
        /// </summary>
        protected static void PurgeCacheItems(string prefix)
        {
            prefix = prefix.ToLower();
            List<string> itemsToRemove = new List<string>();

            IDictionaryEnumerator enumerator = Cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Key.ToString().ToLower().StartsWith(prefix))
                    itemsToRemove.Add(enumerator.Key.ToString());
            }

            foreach (string itemToRemove in itemsToRemove)
                Cache.Remove(itemToRemove);
        }
    }
}
