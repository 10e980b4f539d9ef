/*
 * Configuration element for pages: PRIVOMEXElement's shared settings plus providerType, defaulting
 * to the SqlClient pages provider's full type name.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class PagesElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlPagesProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
