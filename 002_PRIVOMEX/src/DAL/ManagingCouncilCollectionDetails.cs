namespace PRIVOMEX.DAL
{
    /// <summary>
    /// A member's seat on a board; FirstName, LastName and DesignationTitle are joined for the lists.
    /// </summary>
    public class ManagingCouncilCollectionDetails
    {
        public int Id { get; set; }
        public int ManagingCouncilId { get; set; }
        public int MemberId { get; set; }
        public int DesignationId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DesignationTitle { get; set; }
    }
}
