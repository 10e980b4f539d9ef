using System;

namespace PRIVOMEX.BLL.ContactUs
{
    public abstract class BaseContactUs : PRIVOMEXObject
    {
        protected static ContactUsElement Settings { get { return Globals.Settings.ContactUs; } }

        protected static T GetData<T>(string key, Func<T> load) where T : class
        {
            return GetCachedData(Settings, key, load);
        }
    }
}
