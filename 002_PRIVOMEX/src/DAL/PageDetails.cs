namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Content page record and its place in the menu tree (ParentId 0 = a root page).
    /// </summary>
    public class PageDetails
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string PageTitle { get; set; }
        public string PageContent { get; set; }
        public string PageKeyword { get; set; }
        public int Priority { get; set; }
        public bool IsListed { get; set; }
        public int ParentId { get; set; }
        public PositionInMenu PagePosition { get; set; }
        public bool HasChild { get; set; }
        public int ViewCount { get; set; }
    }
}
