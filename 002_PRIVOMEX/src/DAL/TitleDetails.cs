namespace PRIVOMEX.DAL
{
    /// <summary>
    /// An id and the text shown for it: a row of a members' title list (groups, degrees,
    /// designations), or a member's display name.
    /// </summary>
    public class TitleDetails
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
