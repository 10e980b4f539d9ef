using System.Data.Common;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Summary description for SiteProvider.
    /// </summary>	
    public static class SiteProvider
    {
        /// <summary>
        /// Each property hands back the provider's shared instance, so all callers share one
        /// configured object.
        /// </summary>
        public static NoticProvider Notics { get { return NoticProvider.Instance; } }
        public static ShopProvider Shop { get { return ShopProvider.Instance; } }
        public static PronunciationsProvider Pronunciations { get { return PronunciationsProvider.Instance; } }
        public static PollsProvider Polls { get { return PollsProvider.Instance; } }
    }
}
