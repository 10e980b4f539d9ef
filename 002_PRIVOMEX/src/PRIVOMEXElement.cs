/*
 * Holds the settings every provider element reads from its attributes in the configuration file:
 * which connection string to use, the page size, and whether and for how long to cache. Two
 * getters fall back to Globals.Settings: ConnectionString when connectionStringName is empty, and
 * CacheDuration when cacheDuration is not above zero.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Configuration;

namespace PRIVOMEX
{
    /// <summary>
    /// What every provider element of PRIVOMEXSection shares; each element adds its providerType.
    /// </summary>
    public abstract class PRIVOMEXElement : ConfigurationElement
    {
        [ConfigurationProperty("connectionStringName")]
        public string ConnectionStringName
        {
            get { return (string)this["connectionStringName"]; }
            set { this["connectionStringName"] = value; }
        }
        public string ConnectionString
        {
            get
            {
                string connectionStringName
                    = String.IsNullOrEmpty(ConnectionStringName)
                        ? Globals.Settings.DefaultConnectionStringName
                        : ConnectionStringName;

                // An unknown name makes the indexer return null, so reading ConnectionString then
                // throws a NullReferenceException.
                return WebConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
            }
        }
        [ConfigurationProperty("pageSize",
           DefaultValue = 10)]
        public int PageSize
        {
            get { return (int)this["pageSize"]; }
            set { this["pageSize"] = value; }
        }
        [ConfigurationProperty("enableCaching",
           DefaultValue = true)]
        public bool EnableCaching
        {
            get { return (bool)this["enableCaching"]; }
            set { this["enableCaching"] = value; }
        }
        [ConfigurationProperty("cacheDuration")]
        public int CacheDuration
        {
            get
            {
                // cacheDuration has no DefaultValue, so an unset attribute reads as 0 and the
                // global default is used; a value of -5 also gives the default.
                int cacheDuration = (int)this["cacheDuration"];
                return (cacheDuration > 0) ? cacheDuration : Globals.Settings.DefaultCacheDuration;
            }
            set { this["cacheDuration"] = value; }
        }
    }
}
