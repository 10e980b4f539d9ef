/*
 * Configuration element for polls: PRIVOMEXElement's shared settings plus providerType, defaulting
 * to the SqlClient polls provider's full type name.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class PollsElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlPollsProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
