/*
 * Exposes the PRIVOMEXSection configuration, loaded once in a static field, together with a
 * mutable shared ThemesSelectorId string.
 */
using System.Web;
using System.Web.Configuration;

namespace PRIVOMEX
{
    public static class Globals
    {
        /// <summary>
        /// Read during type initialisation, so every later access gets the same section instance.
        /// </summary>
        public static readonly PRIVOMEXSection Settings
            = (PRIVOMEXSection)WebConfigurationManager.GetSection("PRIVOMEXSection");
        public static string ThemesSelectorId="";
    }
}
