/*
 * Gives one static entry point to every data provider. Each property just returns that provider's
 * static Instance, so callers never construct providers themselves.
 */
using System.Data.Common;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Summary description for SiteProvider.
    /// </summary>	
    public static class SiteProvider
    {
        public static NoticProvider Notics { get { return NoticProvider.Instance; } }
        /// <summary>
        /// For Shop, the first read builds the provider named in the shop settings, and later reads
        /// return that same object.
        /// </summary>
        public static ShopProvider Shop { get { return ShopProvider.Instance; } }
        public static PronunciationsProvider Pronunciations { get { return PronunciationsProvider.Instance; } }
        public static PagesProvider Pages { get { return PagesProvider.Instance; } }
        public static LinksProvider Links { get { return LinksProvider.Instance; } }
        public static FAQsProvider FAQs { get { return FAQsProvider.Instance; } }
        public static ContactUsProvider ContactUs { get { return ContactUsProvider.Instance; } }
        public static MembersProvider Members { get { return MembersProvider.Instance; } }
        public static PollsProvider Polls { get { return PollsProvider.Instance; } }
    }
}
