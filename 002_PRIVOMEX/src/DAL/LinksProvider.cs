/*
 * Base of the links data provider: it takes its connection string and caching settings from the
 * Links configuration, and Instance creates, on first use, the concrete class named there, which
 * then serves every later call. Subclasses implement the link operations and map rows through
 * GetLinkFromReader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    public abstract class LinksProvider : DataAccess
    {
        public LinksProvider()
        {
            ConnectionString = Globals.Settings.Links.ConnectionString;
            EnableCaching = Globals.Settings.Links.EnableCaching;
            CacheDuration = Globals.Settings.Links.CacheDuration;
        }
        private static LinksProvider _instance = null;
        public static LinksProvider Instance
        {
            get
            {
                if (_instance == null)
                    _instance = (LinksProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Links.ProviderType));
                return _instance;
            }
        }
        protected virtual LinkDetails GetLinkFromReader(IDataReader reader)
        {
            LinkDetails link = new LinkDetails();
            link.Id = (int)reader["Id"];
            link.LinkName = reader["LinkName"].ToString();
            link.LinkAddress = reader["LinkAddress"].ToString();
            // Priority and IsActive are cast directly, so they must be non-null int and boolean
            // values; NULL names and addresses read as empty strings.
            link.Priority = (int)reader["Priority"];
            link.IsActive = (bool)reader["IsActive"];
            return link;
        }
        public abstract bool DeleteLink(int id);
        public abstract List<LinkDetails> GetActiveLinks();
        public abstract LinkDetails GetLinkById(int id);
        public abstract List<LinkDetails> GetLinks();
        public abstract int InsertLink(LinkDetails link);
        public abstract bool UpdateLink(LinkDetails link);
    }
}
