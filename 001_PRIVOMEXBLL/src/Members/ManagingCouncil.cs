using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// A board of directors for the years StartYear to EndYear; its seats are ManagingCouncilCollections.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class ManagingCouncil : BaseMembers
    {
        public int Id { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public string Description { get; set; }
        public bool IsCurrent { get; set; }

        /// <summary>
        /// Returns the new id, or -1 when a board with the same years exists.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Members.InsertManagingCouncil(ToDetails());
            PurgeAfter(id > 0, "Members");
            return id;
        }

        public bool Update()
        {
            return PurgeAfter(SiteProvider.Members.UpdateManagingCouncil(ToDetails()), "Members");
        }

        /// <summary>
        /// The board's seats go with it.
        /// </summary>
        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Members.DeleteManagingCouncil(id), "Members");
        }

        public static ManagingCouncil GetManagingCouncilById(int id)
        {
            return GetCachedData("Members_GetManagingCouncilById_" + id, () => FromDetails(SiteProvider.Members.GetManagingCouncilById(id)));
        }

        /// <summary>
        /// All boards, the latest first.
        /// </summary>
        public static List<ManagingCouncil> GetManagingCouncils()
        {
            return GetCachedData("Members_GetManagingCouncils", () => SiteProvider.Members.GetManagingCouncils().ConvertAll(FromDetails));
        }

        private ManagingCouncilDetails ToDetails()
        {
            return new ManagingCouncilDetails { Id = Id, StartYear = StartYear, EndYear = EndYear, Description = Description, IsCurrent = IsCurrent };
        }

        private static ManagingCouncil FromDetails(ManagingCouncilDetails record)
        {
            if (record == null)
                return null;
            return new ManagingCouncil { Id = record.Id, StartYear = record.StartYear, EndYear = record.EndYear, Description = record.Description, IsCurrent = record.IsCurrent };
        }
    }
}
