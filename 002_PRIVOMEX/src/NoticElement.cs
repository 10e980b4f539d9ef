/*
 * Configuration element for Notic: PRIVOMEXElement's shared settings plus providerType, defaulting
 * to the SqlClient Notic provider's full type name.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class NoticElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlNoticProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
