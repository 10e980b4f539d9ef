using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Pages
{
    /// <summary>
    /// Business Logic Layer for the content pages and the menu tree built from them. A listed
    /// page is served as ~/Pages/{PageName}, an unlisted one is a page of the site ~/{PageName}
    /// whose record holds its title, keywords and text. ParentId 0 marks a root page.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Pages : BasePages
    {
        public Pages()
        { }

        public int PageId { get; set; }
        public string PageName { get; set; }
        public string PageTitle { get; set; }
        public string PageContent { get; set; }
        public string PageKeyword { get; set; }
        public int Priority { get; set; }
        public bool IsListed { get; set; }
        public int ParentId { get; set; }
        public PositionInMenu PagePosition { get; set; }
        /// <summary>
        /// Worked out from the stored tree whenever the page is read.
        /// </summary>
        public bool HasChild { get; private set; }
        public int ViewCount { get; private set; }

        /// <summary>
        /// False for a page that still has children: they would be left without a parent.
        /// </summary>
        public static bool Delete(int pageId)
        {
            return PurgeAfter(SiteProvider.Pages.DeletePage(pageId), "Pages");
        }

        /// <summary>
        /// The children of parentId in Priority order; without showUnlisted only the listed ones.
        /// </summary>
        public static List<Pages> GetChildPages(int parentId, bool showUnlisted)
        {
            return GetCachedData("Pages_GetChildPages_" + parentId + "_" + showUnlisted,
                () => SiteProvider.Pages.GetChildPages(parentId, showUnlisted).ConvertAll<Pages>(GetPageFromPageDAL));
        }

        /// <summary>
        /// The page whose PageName is pageName (the public pages look up their own file name), or
        /// null.
        /// </summary>
        public static Pages GetPageById(string pageName)
        {
            return GetCachedData("Pages_GetPageByName_" + pageName,
                () => GetPageFromPageDAL(SiteProvider.Pages.GetPageByName(pageName)));
        }

        public static Pages GetPageById(int pageId)
        {
            return GetCachedData("Pages_GetPageById_" + pageId,
                () => GetPageFromPageDAL(SiteProvider.Pages.GetPageById(pageId)));
        }

        /// <summary>
        /// Every page in Priority order; without showUnlisted only the listed ones.
        /// </summary>
        public static List<Pages> GetPages(bool showUnlisted)
        {
            return GetCachedData("Pages_GetPages_" + showUnlisted,
                () => SiteProvider.Pages.GetPages(showUnlisted).ConvertAll<Pages>(GetPageFromPageDAL));
        }

        /// <summary>
        /// The root pages shown in the given menu, in Priority order.
        /// </summary>
        public static List<Pages> GetRootPages(PositionInMenu position)
        {
            return GetCachedData("Pages_GetRootPages_" + (byte)position,
                () => SiteProvider.Pages.GetRootPages(position).ConvertAll<Pages>(GetPageFromPageDAL));
        }

        /// <summary>
        /// Every root page, in whatever menus.
        /// </summary>
        public static List<Pages> GetRootPages()
        {
            return GetRootPages((PositionInMenu)0);
        }

        /// <summary>
        /// Adds one to the stored view count; this instance's ViewCount is not changed.
        /// </summary>
        public bool IncrementViewCount()
        {
            return PurgeAfter(SiteProvider.Pages.SetViewCount(this.PageId), "Pages");
        }

        /// <summary>
        /// Returns the new id, or -1 when a page of this PageName exists.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Pages.InsertPage(GetPageDAL());
            PurgeAfter(id > 0, "Pages");
            return id;
        }

        /// <summary>
        /// Writes every field under PageId; false when another page has this PageName. The old
        /// parent (oldParentId) needs no writing: HasChild is worked out from the tree on reading.
        /// </summary>
        public bool Update(int oldParentId)
        {
            return PurgeAfter(SiteProvider.Pages.UpdatePage(GetPageDAL()), "Pages");
        }

        #region Private Methods

        private PageDetails GetPageDAL()
        {
            return new PageDetails
            {
                PageId = this.PageId, PageName = this.PageName, PageTitle = this.PageTitle,
                PageContent = this.PageContent, PageKeyword = this.PageKeyword, Priority = this.Priority,
                IsListed = this.IsListed, ParentId = this.ParentId, PagePosition = this.PagePosition
            };
        }

        private static Pages GetPageFromPageDAL(PageDetails record)
        {
            if (record == null)
                return null;
            return new Pages
            {
                PageId = record.PageId, PageName = record.PageName, PageTitle = record.PageTitle,
                PageContent = record.PageContent, PageKeyword = record.PageKeyword,
                Priority = record.Priority, IsListed = record.IsListed, ParentId = record.ParentId,
                PagePosition = record.PagePosition, HasChild = record.HasChild,
                ViewCount = record.ViewCount
            };
        }

        #endregion
    }
}
