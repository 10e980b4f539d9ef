using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Members, the title lists (kind "Groups", "Degrees" or "Designations"), boards and their seats.
    /// </summary>
    public abstract class MembersProvider : DataAccess
    {
        public MembersProvider()
        {
            ConnectionString = Globals.Settings.Members.ConnectionString;
            EnableCaching = Globals.Settings.Members.EnableCaching;
            CacheDuration = Globals.Settings.Members.CacheDuration;
        }
        private static MembersProvider _instance = null;
        public static MembersProvider Instance
        {
            get
            {
                if (_instance == null)
                    _instance = (MembersProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Members.ProviderType));
                return _instance;
            }
        }
        protected virtual MemberDetails GetMemberFromReader(IDataReader reader)
        {
            return new MemberDetails
            {
                Id = Convert.ToInt32(reader["Id"]),
                MemberName = reader["MemberName"].ToString(),
                FirstName = reader["FirstName"].ToString(),
                LastName = reader["LastName"].ToString(),
                GroupId = Convert.ToInt32(reader["GroupId"]),
                GroupName = reader["GroupName"].ToString(),
                DegreeId = Convert.ToInt32(reader["DegreeId"]),
                OrderId = reader["OrderId"].ToString(),
                LicenceId = reader["LicenceId"].ToString(),
                Grade = Convert.ToByte(reader["Grade"]),
                Quota = Convert.ToSingle(reader["Quota"]),
                QuotaUsed = Convert.ToSingle(reader["QuotaUsed"]),
                Address = reader["Address"].ToString(),
                Tel = reader["Tel"].ToString(),
                WebSite = reader["WebSite"].ToString(),
                Email = reader["Email"].ToString(),
                Description = reader["Description"].ToString(),
                StudyingPlace = reader["StudyingPlace"].ToString(),
                IsConfirmed = Convert.ToBoolean(reader["IsConfirmed"]),
                ViewCount = Convert.ToInt32(reader["ViewCount"])
            };
        }
        protected virtual TitleDetails GetTitleFromReader(IDataReader reader)
        {
            return new TitleDetails { Id = Convert.ToInt32(reader["Id"]), Title = reader["Title"].ToString() };
        }
        protected virtual ManagingCouncilDetails GetManagingCouncilFromReader(IDataReader reader)
        {
            return new ManagingCouncilDetails
            {
                Id = Convert.ToInt32(reader["Id"]),
                StartYear = Convert.ToInt32(reader["StartYear"]),
                EndYear = Convert.ToInt32(reader["EndYear"]),
                Description = reader["Description"].ToString(),
                IsCurrent = Convert.ToBoolean(reader["IsCurrent"])
            };
        }
        protected virtual ManagingCouncilCollectionDetails GetManagingCouncilCollectionFromReader(IDataReader reader)
        {
            return new ManagingCouncilCollectionDetails
            {
                Id = Convert.ToInt32(reader["Id"]),
                ManagingCouncilId = Convert.ToInt32(reader["ManagingCouncilId"]),
                MemberId = Convert.ToInt32(reader["MemberId"]),
                DesignationId = Convert.ToInt32(reader["DesignationId"]),
                FirstName = reader["FirstName"].ToString(),
                LastName = reader["LastName"].ToString(),
                DesignationTitle = reader["DesignationTitle"].ToString()
            };
        }
        // Members. InsertMember gives the new id, or -1 when the member name already has a profile.
        public abstract int InsertMember(MemberDetails member);
        public abstract bool UpdateMember(MemberDetails member);
        public abstract bool DeleteMember(int id);
        public abstract MemberDetails GetMemberById(int id);
        public abstract MemberDetails GetMemberByName(string memberName);
        public abstract List<MemberDetails> GetMembers();
        /// <summary>
        /// Confirmed members matching the filter's names, group, degree, numbers, grade and contact
        /// fields where set (0 or empty: any); its Quota and QuotaUsed bound the quota from below and above.
        /// </summary>
        public abstract List<MemberDetails> FindMembers(MemberDetails filter);
        /// <summary>
        /// Id and "FirstName LastName" of up to count confirmed members, the most viewed first.
        /// </summary>
        public abstract List<TitleDetails> GetMemberOnlyNames(int count);
        public abstract TitleDetails GetMemberOnlyNameByName(string memberName);
        public abstract byte[] GetMemberImage(int id);
        public abstract bool SetConfirmedMember(int id, bool isConfirmed);
        public abstract bool SetViewCount(int id);
        /// <summary>
        /// Adds step (1 or -1) to QuotaUsed while it stays within 0 and Quota.
        /// </summary>
        public abstract bool ChangeQuotaUsed(int id, int step);
        // Title lists. InsertTitle gives -1 for a title the kind already holds.
        public abstract int InsertTitle(string kind, TitleDetails title);
        public abstract bool UpdateTitle(string kind, TitleDetails title);
        public abstract bool DeleteTitle(string kind, int id);
        public abstract TitleDetails GetTitleById(string kind, int id);
        public abstract List<TitleDetails> GetTitles(string kind);
        // Boards. InsertManagingCouncil gives -1 for a board with the same years.
        public abstract int InsertManagingCouncil(ManagingCouncilDetails council);
        public abstract bool UpdateManagingCouncil(ManagingCouncilDetails council);
        public abstract bool DeleteManagingCouncil(int id);
        public abstract ManagingCouncilDetails GetManagingCouncilById(int id);
        public abstract List<ManagingCouncilDetails> GetManagingCouncils();
        // Seats. InsertManagingCouncilCollection gives -1 when the member already sits on the board.
        public abstract int InsertManagingCouncilCollection(ManagingCouncilCollectionDetails seat);
        public abstract bool UpdateManagingCouncilCollection(ManagingCouncilCollectionDetails seat);
        public abstract bool DeleteManagingCouncilCollection(int id);
        public abstract List<ManagingCouncilCollectionDetails> GetManagingCouncilCollections(int managingCouncilId);
    }
}
