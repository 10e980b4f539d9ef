/*
 * Configuration element for FAQs: PRIVOMEXElement's shared settings plus providerType, defaulting
 * to the SqlClient FAQs provider's full type name.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class FAQsElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlFAQsProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
