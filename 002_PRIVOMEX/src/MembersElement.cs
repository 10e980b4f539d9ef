using System.Configuration;

namespace PRIVOMEX
{
    /// <summary>
    /// Members, their groups, degrees and designations, and the boards (ManagingCouncil) share this element.
    /// </summary>
    public class MembersElement : PRIVOMEXElement
    {
        [ConfigurationProperty("providerType",
           DefaultValue = "PRIVOMEX.DAL.SqlClient.SqlMembersProvider")]
        public string ProviderType
        {
            get { return (string)this["providerType"]; }
            set { this["providerType"] = value; }
        }
    }
}
