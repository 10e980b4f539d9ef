/*
 * Maps link records between the data layer's LinkDetails and this business object. Reads go
 * through GetCachedData, whose loader calls SiteProvider.Links and converts each record with
 * GetLinkFromLinkDAL. Writes build a LinkDetails with GetLinkDAL and pass the provider's result to
 * PurgeAfter. A successful write drops every cached entry whose key starts with "Links", so the
 * lists and single links are reloaded on their next read.
 */
using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Links
{
    /// <summary>
    /// Business Logic Layer for the useful links.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Links : BaseLinks
    {
        public Links()
        { }

        public int Id { get; set; }
        public string LinkName { get; set; }
        public string LinkAddress { get; set; }
        public int Priority { get; set; }
        public bool IsActive { get; set; }

        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Links.DeleteLink(id), "Links");
        }

        /// <summary>
        /// The active links in Priority order.
        /// </summary>
        public static List<Links> GetActiveLinks()
        {
            // The whole list is cached under one key, and any successful Insert, Update or Delete
            // purges it, because its key starts with the "Links" prefix that PurgeCacheItems
            // matches case-insensitively.
            return GetCachedData("Links_GetActiveLinks", () => SiteProvider.Links.GetActiveLinks().ConvertAll<Links>(GetLinkFromLinkDAL));
        }

        public static Links GetLinkById(int id)
        {
            // Each id has its own key; for example, id 12 caches under Links_GetLinkById_12. A
            // null result is never stored, so a missing id reaches the provider on every call.
            return GetCachedData("Links_GetLinkById_" + id, () => GetLinkFromLinkDAL(SiteProvider.Links.GetLinkById(id)));
        }

        /// <summary>
        /// Every link in Priority order.
        /// </summary>
        public static List<Links> GetLinks()
        {
            return GetCachedData("Links_GetLinks", () => SiteProvider.Links.GetLinks().ConvertAll<Links>(GetLinkFromLinkDAL));
        }

        /// <summary>
        /// Returns the new id, or -1 when a link to this LinkAddress exists.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Links.InsertLink(GetLinkDAL());
            // Only a positive id counts as success, so a -1 for a duplicate address leaves the
            // cache as it was.
            PurgeAfter(id > 0, "Links");
            return id;
        }

        public bool Update()
        {
            return PurgeAfter(SiteProvider.Links.UpdateLink(GetLinkDAL()), "Links");
        }

        #region Private Methods

        private LinkDetails GetLinkDAL()
        {
            return new LinkDetails
            {
                Id = this.Id, LinkName = this.LinkName, LinkAddress = this.LinkAddress,
                Priority = this.Priority, IsActive = this.IsActive
            };
        }

        private static Links GetLinkFromLinkDAL(LinkDetails record)
        {
            // A null record maps to null, which GetLinkById then returns uncached.
            if (record == null)
                return null;
            return new Links
            {
                Id = record.Id, LinkName = record.LinkName, LinkAddress = record.LinkAddress,
                Priority = record.Priority, IsActive = record.IsActive
            };
        }

        #endregion
    }
}
