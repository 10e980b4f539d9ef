/*
 * Defines the custom configuration section read by Globals.Settings. It provides default cache and
 * connection string settings plus one child element per site area, such as Notics, Shop and Polls.
 * Each property maps a configuration attribute or child element to a typed value through the base
 * indexer. NoticProvider, for example, reads its connection string, caching flag and provider type
 * from the Notics element.
 */
namespace PRIVOMEX
{
    using System.Configuration;
    using System.Web.Configuration;

    public class PRIVOMEXSection : ConfigurationSection
    {
        /// <summary>
        /// With no attribute set, the value is 10 * 60, which is 600.
        /// </summary>
        [ConfigurationProperty("defaultCacheDuration", DefaultValue = 10 * 60)]
        public int DefaultCacheDuration
        {
            get { return (int)this["defaultCacheDuration"]; }
            set { this["defaultCacheDuration"] = value; }
        }
        /// <summary>
        /// Defaults to the connection string name LocalSqlServer when the attribute is absent.
        /// </summary>
        [ConfigurationProperty("defaultConnectionStringName",
            DefaultValue = "LocalSqlServer")]
        public string DefaultConnectionStringName
        {
            get { return (string)this["defaultConnectionStringName"]; }
            set { this["defaultConnectionStringName"] = value; }
        }
        /// <summary>
        /// Feeds the NoticProvider constructor and NoticProvider.Instance.
        /// </summary>
        [ConfigurationProperty("Notics")]
        public NoticElement Notics
        {
            get { return (NoticElement)this["Notics"]; }
            set { this["Notics"] = value; }
        }
        [ConfigurationProperty("Members")]
        public MembersElement Members
        {
            get { return (MembersElement)this["Members"]; }
            set { this["Members"] = value; }
        }
        /// <summary>
        /// Marked as required, so the configuration system raises an error when this element is
        /// missing. It has a getter but no setter.
        /// </summary>
        [ConfigurationProperty("Pronunciations", IsRequired = true)]
        public PronunciationsElement Pronunciations
        {
            get { return (PronunciationsElement)this["Pronunciations"]; }
        }
        [ConfigurationProperty("Polls")]
        public PollsElement Polls
        {
            get { return (PollsElement)this["Polls"]; }
            set { this["Polls"] = value; }
        }
        [ConfigurationProperty("Shop")]
        public ShopElement Shop
        {
            get { return (ShopElement)this["Shop"]; }
            set { this["Shop"] = value; }
        }
        [ConfigurationProperty("Pages")]
        public PagesElement Pages
        {
            get { return (PagesElement)this["Pages"]; }
            set { this["Pages"] = value; }
        }
        [ConfigurationProperty("Links")]
        public LinksElement Links
        {
            get { return (LinksElement)this["Links"]; }
            set { this["Links"] = value; }
        }
        [ConfigurationProperty("FAQs")]
        public FAQsElement FAQs
        {
            get { return (FAQsElement)this["FAQs"]; }
            set { this["FAQs"] = value; }
        }
        [ConfigurationProperty("ContactUs")]
        public ContactUsElement ContactUs
        {
            get { return (ContactUsElement)this["ContactUs"]; }
            set { this["ContactUs"] = value; }
        }
    }
}
