namespace PRIVOMEX.DAL
{
    /// <summary>
    /// A member's profile. GroupId and DegreeId are 0 when none is set; GroupName is joined from the
    /// group. PersonalImage is only written: the photo is read apart (GetMemberImage).
    /// </summary>
    public class MemberDetails
    {
        public int Id { get; set; }
        public string MemberName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public int DegreeId { get; set; }
        public string OrderId { get; set; }
        public string LicenceId { get; set; }
        public byte Grade { get; set; }
        public float Quota { get; set; }
        public float QuotaUsed { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string WebSite { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public string StudyingPlace { get; set; }
        public bool IsConfirmed { get; set; }
        public int ViewCount { get; set; }
        public byte[] PersonalImage { get; set; }
    }
}
