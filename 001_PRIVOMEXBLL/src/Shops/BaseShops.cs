/*
 * Base for shop business objects: gives each object an integer Id, and gives subclasses the shop
 * settings and a caching helper.
 */
using System;

using PRIVOMEX;
namespace PRIVOMEX.BLL.Shops
{

    public abstract class BaseShops : PRIVOMEXObject
    {
        private int _id;

        public int Id { get { return _id; } set { _id = value; } }

        protected static ShopElement Settings { get { return Globals.Settings.Shop; } }

        protected static void CacheData(string key, object data)
        {
            // Cached data expires a fixed CacheDuration seconds after insertion, with no sliding
            // renewal.
            if (Settings.EnableCaching && data != null)
                Cache.Insert(key, data, null, DateTime.Now.AddSeconds(Settings.CacheDuration), TimeSpan.Zero);
        }
    }
}
