/*
 * Configuration element for links: PRIVOMEXElement's shared settings plus providerType, defaulting
 * to the SqlClient links provider's full type name.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class LinksElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlLinksProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
