/*
 * Holds one link's name, address, priority and active flag as LinksProvider reads them from a row.
 */
namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Useful-link record.
    /// </summary>
    public class LinkDetails
    {
        public int Id { get; set; }
        public string LinkName { get; set; }
        public string LinkAddress { get; set; }
        public int Priority { get; set; }
        public bool IsActive { get; set; }
    }
}
