namespace PRIVOMEX.DAL
{
    /// <summary>
    /// A board of directors and its term.
    /// </summary>
    public class ManagingCouncilDetails
    {
        public int Id { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public string Description { get; set; }
        public bool IsCurrent { get; set; }
    }
}
