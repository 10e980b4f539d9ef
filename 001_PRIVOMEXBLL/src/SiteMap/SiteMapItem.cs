namespace PRIVOMEX.BLL.SiteMap
{
    /// <summary>
    /// One address of the XML sitemap and its priority ("0.0" to "1.0") relative to the site's
    /// other addresses.
    /// </summary>
    public class SiteMapItem
    {
        public string Loc { get; set; }
        public string Priority { get; set; }
    }
}
