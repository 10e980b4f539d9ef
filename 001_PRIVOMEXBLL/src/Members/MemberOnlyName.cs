namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// A member's id and display name ("FirstName LastName").
    /// </summary>
    public class MemberOnlyName
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
