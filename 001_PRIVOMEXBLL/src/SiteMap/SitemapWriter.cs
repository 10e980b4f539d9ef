using System;
using System.Collections.Generic;
using System.Xml;

namespace PRIVOMEX.BLL.SiteMap
{
    /// <summary>
    /// Writes the sitemaps.org XML sitemap (a urlset of url/loc/priority entries) that search
    /// engines read from SiteMap.aspx.
    /// </summary>
    public class SitemapWriter
    {
        private const string SitemapNamespace = "http://www.sitemaps.org/schemas/sitemap/0.9";

        private XmlTextWriter _writer;
        private Uri _baseUrl;

        /// <summary>
        /// baseUrl is the address of the folder the sitemap is served from; a Loc that is not an
        /// absolute address is taken relative to it.
        /// </summary>
        public SitemapWriter(XmlTextWriter writer, string baseUrl)
        {
            _writer = writer;
            _baseUrl = new Uri(baseUrl.TrimEnd('/') + "/");
        }

        /// <summary>
        /// Writes the whole document and flushes the writer; closing it is left to the caller.
        /// </summary>
        public void WriteSiteMap(List<SiteMapItem> items)
        {
            _writer.WriteStartDocument();
            _writer.WriteStartElement("urlset", SitemapNamespace);
            foreach (SiteMapItem item in items)
            {
                _writer.WriteStartElement("url");
                // AbsoluteUri escapes what an address may not hold as typed (spaces, Persian names).
                _writer.WriteElementString("loc", new Uri(_baseUrl, item.Loc).AbsoluteUri);
                if (!String.IsNullOrEmpty(item.Priority))
                    _writer.WriteElementString("priority", item.Priority);
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            _writer.Flush();
        }
    }
}
