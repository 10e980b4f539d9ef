/*
 * Manages a member's seats on the boards. Writes send only the four ids, through ToDetails. Reads
 * come back from SiteProvider.Members with the member's names and the designation title filled in.
 * Every successful write purges all cached "Members" entries, which include each board's seat
 * list, keyed by board id.
 */
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// A member's seat on a board (ManagingCouncil) in a position (Designations).
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class ManagingCouncilCollections : BaseMembers
    {
        public int Id { get; set; }
        public int ManagingCouncilId { get; set; }
        public int MemberId { get; set; }
        public int DesignationId { get; set; }
        /// <summary>
        /// FirstName, LastName and DesignationTitle have private setters: only the list read fills
        /// them, and ToDetails never sends them. To change a seat's member or position, change
        /// MemberId or DesignationId.
        /// </summary>
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string DesignationTitle { get; private set; }

        /// <summary>
        /// Returns the new id, or -1 when the member already sits on the board.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.Members.InsertManagingCouncilCollection(ToDetails());
            // The purge prefix "Members" covers every key of the area, so a new seat also drops
            // cached members, boards and title lists, not just this board's seats.
            PurgeAfter(id > 0, "Members");
            return id;
        }

        public bool Update()
        {
            return PurgeAfter(SiteProvider.Members.UpdateManagingCouncilCollection(ToDetails()), "Members");
        }

        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Members.DeleteManagingCouncilCollection(id), "Members");
        }

        /// <summary>
        /// The seats of board managingCouncilId, with the members' names and positions.
        /// </summary>
        public static List<ManagingCouncilCollections> GetManagingCouncilCollections(int managingCouncilId)
        {
            // Keyed per board; for example, board 7 caches under
            // Members_GetManagingCouncilCollections_7.
            return GetCachedData("Members_GetManagingCouncilCollections_" + managingCouncilId,
                () => SiteProvider.Members.GetManagingCouncilCollections(managingCouncilId).ConvertAll(record => new ManagingCouncilCollections
                {
                    Id = record.Id, ManagingCouncilId = record.ManagingCouncilId, MemberId = record.MemberId,
                    DesignationId = record.DesignationId, FirstName = record.FirstName, LastName = record.LastName,
                    DesignationTitle = record.DesignationTitle
                }));
        }

        private ManagingCouncilCollectionDetails ToDetails()
        {
            return new ManagingCouncilCollectionDetails { Id = Id, ManagingCouncilId = ManagingCouncilId, MemberId = MemberId, DesignationId = DesignationId };
        }
    }
}
