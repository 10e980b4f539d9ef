/*
 * Configuration element for contact-us settings; providerType names the class to load as the
 * contact-us data provider.
 */
using System.Configuration;

namespace PRIVOMEX
{
    public class ContactUsElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlContactUsProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
