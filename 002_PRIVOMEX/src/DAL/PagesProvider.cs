/*
 * Base for the page store. The constructor copies the connection string and caching settings from
 * the Pages section of the configuration. Instance builds the concrete provider from the
 * configured type name and shares it. Every query in a subclass that returns pages can turn each
 * row into a PageDetails through GetPageFromReader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Content pages and the menu tree they form.
    /// </summary>
    public abstract class PagesProvider : DataAccess
    {
        public PagesProvider()
        {
            // This runs before any subclass constructor, so each concrete provider starts with the
            // Pages settings already in place.
            ConnectionString = Globals.Settings.Pages.ConnectionString;
            EnableCaching = Globals.Settings.Pages.EnableCaching;
            CacheDuration = Globals.Settings.Pages.CacheDuration;
        }
        private static PagesProvider _instance = null;
        /// <summary>
        /// One shared provider, built on first use from the configured type name.
        /// </summary>
        public static PagesProvider Instance
        {
            get
            {
                // Type.GetType needs an assembly-qualified name for a type outside this assembly.
                // An unknown name gives null, and CreateInstance then throws. A type that does not
                // derive from PagesProvider fails the cast.
                if (_instance == null)
                    _instance = (PagesProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Pages.ProviderType));
                return _instance;
            }
        }
        protected virtual PageDetails GetPageFromReader(IDataReader reader)
        {
            PageDetails page = new PageDetails();
            // The (int) and (bool) casts unbox, so these columns must come back as exactly int and
            // bit. A NULL or another numeric type throws InvalidCastException.
            page.PageId = (int)reader["PageId"];
            // ToString turns a NULL text column into an empty string, not null.
            page.PageName = reader["PageName"].ToString();
            page.PageTitle = reader["PageTitle"].ToString();
            page.PageContent = reader["PageContent"].ToString();
            page.PageKeyword = reader["PageKeyword"].ToString();
            page.Priority = (int)reader["Priority"];
            page.IsListed = (bool)reader["IsListed"];
            page.ParentId = (int)reader["ParentId"];
            // Convert.ToByte accepts any numeric column type whose value fits 0 to 255, then the
            // byte is cast to PositionInMenu.
            page.PagePosition = (PositionInMenu)Convert.ToByte(reader["PagePosition"]);
            page.HasChild = Convert.ToBoolean(reader["HasChild"]);  // worked out by the query, not a bit column
            page.ViewCount = (int)reader["ViewCount"];
            return page;
        }
        public abstract bool DeletePage(int pageId);
        public abstract List<PageDetails> GetChildPages(int parentId, bool showUnlisted);
        public abstract PageDetails GetPageById(int pageId);
        public abstract PageDetails GetPageByName(string pageName);
        public abstract List<PageDetails> GetPages(bool showUnlisted);
        public abstract List<PageDetails> GetRootPages(PositionInMenu position);
        public abstract int InsertPage(PageDetails page);
        public abstract bool SetViewCount(int pageId);
        public abstract bool UpdatePage(PageDetails page);
    }
}
