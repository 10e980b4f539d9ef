using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Members
{
    /// <summary>
    /// The lists of one shape (Id, Title) kept for members: T's class name is the list's kind.
    /// Insert gives the new id, or -1 when the title is already in the list.
    /// </summary>
    public abstract class BaseTitles<T> : BaseMembers where T : BaseTitles<T>, new()
    {
        private static readonly string Kind = typeof(T).Name;

        public int Id { get; set; }
        public string Title { get; set; }

        public int Insert()
        {
            int id = SiteProvider.Members.InsertTitle(Kind, new TitleDetails { Title = this.Title });
            PurgeAfter(id > 0, "Members");
            return id;
        }

        public bool Update()
        {
            return PurgeAfter(SiteProvider.Members.UpdateTitle(Kind, new TitleDetails { Id = this.Id, Title = this.Title }), "Members");
        }

        /// <summary>
        /// Members in a deleted group or degree are left with none (0); seats with a deleted designation go.
        /// </summary>
        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.Members.DeleteTitle(Kind, id), "Members");
        }

        protected static List<T> GetTitles()
        {
            return GetCachedData("Members_" + Kind, () => SiteProvider.Members.GetTitles(Kind).ConvertAll(FromDetails));
        }

        protected static T GetTitleById(int id)
        {
            return GetCachedData("Members_" + Kind + "_" + id, () => FromDetails(SiteProvider.Members.GetTitleById(Kind, id)));
        }

        private static T FromDetails(TitleDetails record)
        {
            return record == null ? null : new T { Id = record.Id, Title = record.Title };
        }
    }

    /// <summary>
    /// Specialty groups.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Groups : BaseTitles<Groups>
    {
        public static List<Groups> GetGroups() { return GetTitles(); }
        public static Groups GetGroupById(int id) { return GetTitleById(id); }
    }

    /// <summary>
    /// Academic degrees.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Degrees : BaseTitles<Degrees>
    {
        public static List<Degrees> GetDegrees() { return GetTitles(); }
        public static Degrees GetDegreeById(int id) { return GetTitleById(id); }
    }

    /// <summary>
    /// Positions on a board (ManagingCouncilCollections.DesignationId).
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Designations : BaseTitles<Designations>
    {
        public static List<Designations> GetDesignations() { return GetTitles(); }
        public static Designations GetDesignationById(int id) { return GetTitleById(id); }
    }
}
