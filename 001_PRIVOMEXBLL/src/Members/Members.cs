using System;
using System.Collections.Generic;
using System.IO;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// Business Logic Layer for the profile of a member (an Engineers account, by MemberName).
    /// Public lists (by group, search, names) hold confirmed members only.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Members : BaseMembers
    {
        public int Id { get; set; }
        public string MemberName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; private set; }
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
        /// <summary>
        /// The photo to store; a loaded member leaves it null (GetImageStream, GetImageToByteArray read it).
        /// </summary>
        public byte[] PersonalImage { get; set; }

        /// <summary>
        /// The member's name, as a title (e.g. for page keywords).
        /// </summary>
        public string Title
        {
            get { return FirstName + " " + LastName; }
        }

        /// <summary>
        /// Returns the new id, -1 when MemberName already has a profile, -2 when QuotaUsed exceeds Quota.
        /// </summary>
        public int Insert()
        {
            if (QuotaUsed > Quota)
                return -2;
            int id = SiteProvider.Members.InsertMember(ToDetails());
            PurgeAfter(id > 0, "Members");
            return id;
        }

        /// <summary>
        /// Writes every field, the photo included, under Id; false when QuotaUsed exceeds Quota.
        /// </summary>
        public bool Update()
        {
            return QuotaUsed <= Quota && PurgeAfter(SiteProvider.Members.UpdateMember(ToDetails()), "Members");
        }

        public bool IncrementViewCount()
        {
            return PurgeAfter(SiteProvider.Members.SetViewCount(this.Id), "Members");
        }

        /// <summary>
        /// The stored photo, or null when there is none.
        /// </summary>
        public Stream GetImageStream()
        {
            byte[] image = GetImageToByteArray(this.Id);
            return image == null ? null : new MemoryStream(image);
        }

        /// <summary>
        /// Confirmed members matching the fields set here (0 or empty: any); Quota and QuotaUsed
        /// are taken as the least and the greatest quota.
        /// </summary>
        public List<Members> FindMembers()
        {
            return SiteProvider.Members.FindMembers(ToDetails()).ConvertAll(FromDetails);
        }

        /// <summary>
        /// Deletes the profile only; the login account stays.
        /// </summary>
        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Members.DeleteMember(id), "Members");
        }

        public static Members GetMemberById(int id)
        {
            return GetCachedData("Members_GetMemberById_" + id, () => FromDetails(SiteProvider.Members.GetMemberById(id)));
        }

        /// <summary>
        /// The profile of the login account userName.
        /// </summary>
        public static Members GetMemberById(string userName)
        {
            return GetCachedData("Members_GetMemberByName_" + userName, () => FromDetails(SiteProvider.Members.GetMemberByName(userName)));
        }

        /// <summary>
        /// All members, confirmed or not (the admin list).
        /// </summary>
        public static List<Members> GetMembers()
        {
            return GetCachedData("Members_GetMembers", () => SiteProvider.Members.GetMembers().ConvertAll(FromDetails));
        }

        /// <summary>
        /// The confirmed members of group groupId.
        /// </summary>
        public static List<Members> GetMembers(int groupId)
        {
            return GetCachedData("Members_GetMembers_" + groupId, () => new Members { GroupId = groupId }.FindMembers());
        }

        /// <summary>
        /// The count most viewed confirmed members.
        /// </summary>
        public static List<MemberOnlyName> GetTopMemberOnlyNames(int count)
        {
            return GetCachedData("Members_GetTopMemberOnlyNames_" + count, () => SiteProvider.Members.GetMemberOnlyNames(count).ConvertAll(GetMemberOnlyName));
        }

        public static List<MemberOnlyName> GetMemberOnlyNames()
        {
            return GetTopMemberOnlyNames(MAXROWS);
        }

        /// <summary>
        /// The name of the member whose login account is userName (as votes record it), or null.
        /// </summary>
        public static MemberOnlyName GetMemberOnlyNameById(string userName)
        {
            return GetCachedData("Members_GetMemberOnlyNameByName_" + userName, () => GetMemberOnlyName(SiteProvider.Members.GetMemberOnlyNameByName(userName)));
        }

        public static byte[] GetImageToByteArray(int id)
        {
            return SiteProvider.Members.GetMemberImage(id);
        }

        public static bool SetConfirmedMember(int id, bool isConfirmed)
        {
            return PurgeAfter(SiteProvider.Members.SetConfirmedMember(id, isConfirmed), "Members");
        }

        /// <summary>
        /// Adds one to QuotaUsed; false when it already equals Quota.
        /// </summary>
        public static bool IncreamentQuotaUsed(int id)
        {
            return PurgeAfter(SiteProvider.Members.ChangeQuotaUsed(id, 1), "Members");
        }

        /// <summary>
        /// Takes one from QuotaUsed; false when it is below one.
        /// </summary>
        public static bool DeacreamentQuotaUsed(int id)
        {
            return PurgeAfter(SiteProvider.Members.ChangeQuotaUsed(id, -1), "Members");
        }

        #region Private Methods
        private MemberDetails ToDetails()
        {
            return new MemberDetails
            {
                Id = Id, MemberName = MemberName, FirstName = FirstName, LastName = LastName,
                GroupId = GroupId, DegreeId = DegreeId, OrderId = OrderId, LicenceId = LicenceId,
                Grade = Grade, Quota = Quota, QuotaUsed = QuotaUsed, Address = Address, Tel = Tel,
                WebSite = WebSite, Email = Email, Description = Description, StudyingPlace = StudyingPlace,
                IsConfirmed = IsConfirmed, PersonalImage = PersonalImage
            };
        }

        private static Members FromDetails(MemberDetails record)
        {
            if (record == null)
                return null;
            return new Members
            {
                Id = record.Id, MemberName = record.MemberName, FirstName = record.FirstName,
                LastName = record.LastName, GroupId = record.GroupId, GroupName = record.GroupName,
                DegreeId = record.DegreeId, OrderId = record.OrderId, LicenceId = record.LicenceId,
                Grade = record.Grade, Quota = record.Quota, QuotaUsed = record.QuotaUsed,
                Address = record.Address, Tel = record.Tel, WebSite = record.WebSite, Email = record.Email,
                Description = record.Description, StudyingPlace = record.StudyingPlace,
                IsConfirmed = record.IsConfirmed, ViewCount = record.ViewCount
            };
        }

        private static MemberOnlyName GetMemberOnlyName(TitleDetails record)
        {
            return record == null ? null : new MemberOnlyName { Id = record.Id, Name = record.Title };
        }
        #endregion
    }
}
