/*
 * Runs each member operation as one stored procedure. It covers members, the titles kept per kind,
 * managing councils and the seats in each council. Each method builds its command through Command,
 * which binds this provider's connection string, and passes the finished command to SqlHelpers to
 * run. Parameters come from the Parameter helper, so a null field reaches the procedure as NULL.
 * Shared parameter sets keep insert, update and search in step: each update is its insert set plus
 * @Id. Reads return null or an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    /// <summary>
    /// One stored procedure per operation; updates and deletes succeed when exactly one row was affected.
    /// </summary>
    public class SqlMembersProvider : MembersProvider
    {
        #region Members
        public override int InsertMember(MemberDetails member)
        {
            // ExecuteInsert adds @Id as the output parameter. It returns whatever the procedure
            // writes there, which must not be NULL because of the int cast.
            return SqlHelpers.ExecuteInsert(Command("Members_Insert", MemberParameters(member)), "@Id");
        }

        public override bool UpdateMember(MemberDetails member)
        {
            // The update reuses the full insert set, so every column is rewritten and a null field
            // becomes NULL in the row.
            SqlCommand myCommand = Command("Members_Update", MemberParameters(member));
            // Added after the shared set. The order does not matter, because the procedure binds
            // parameters by name.
            myCommand.Parameters.Add(Parameter("@Id", SqlDbType.Int, member.Id));
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        public override bool DeleteMember(int id)
        {
            // False when the id matches no row, or when the procedure changes more than one.
            return SqlHelpers.ExecuteOneRow(Command("Members_Delete", Parameter("@Id", SqlDbType.Int, id)));
        }

        public override MemberDetails GetMemberById(int id)
        {
            // Null when no member has that id. Only the first row is mapped.
            return SqlHelpers.ReadRow(Command("Members_GetMemberById", Parameter("@Id", SqlDbType.Int, id)), GetMemberFromReader);
        }

        public override MemberDetails GetMemberByName(string memberName)
        {
            // The NVarChar parameter has no declared size, so the client infers it from the length
            // of memberName.
            return SqlHelpers.ReadRow(Command("Members_GetMemberByName", Parameter("@MemberName", SqlDbType.NVarChar, memberName)), GetMemberFromReader);
        }

        public override List<MemberDetails> GetMembers()
        {
            return SqlHelpers.ReadRows(Command("Members_GetMembers"), GetMemberFromReader);
        }

        public override List<MemberDetails> FindMembers(MemberDetails filter)
        {
            // The filter is sent through the same 18 parameters as insert. Every field the caller
            // left null reaches the procedure as NULL, and how NULL is treated is left to the
            // procedure.
            return SqlHelpers.ReadRows(Command("Members_FindMembers", MemberParameters(filter)), GetMemberFromReader);
        }

        public override List<TitleDetails> GetMemberOnlyNames(int count)
        {
            // These rows map through GetTitleFromReader, so each name comes back as a
            // TitleDetails.
            return SqlHelpers.ReadRows(Command("Members_GetMemberOnlyNames", Parameter("@Count", SqlDbType.Int, count)), GetTitleFromReader);
        }

        public override TitleDetails GetMemberOnlyNameByName(string memberName)
        {
            return SqlHelpers.ReadRow(Command("Members_GetMemberOnlyNameByName", Parameter("@MemberName", SqlDbType.NVarChar, memberName)), GetTitleFromReader);
        }

        public override byte[] GetMemberImage(int id)
        {
            // The `as` cast turns a NULL image column into null. A member with no image and an
            // unknown id therefore both return null.
            return SqlHelpers.ReadRow(Command("Members_GetImage", Parameter("@Id", SqlDbType.Int, id)), reader => reader["PersonalImage"] as byte[]);
        }

        public override bool SetConfirmedMember(int id, bool isConfirmed)
        {
            // True only for exactly one affected row. A missing id gives false.
            return SqlHelpers.ExecuteOneRow(Command("Members_SetConfirmed", Parameter("@Id", SqlDbType.Int, id), Parameter("@IsConfirmed", SqlDbType.Bit, isConfirmed)));
        }

        public override bool SetViewCount(int id)
        {
            return SqlHelpers.ExecuteOneRow(Command("Members_SetViewCount", Parameter("@Id", SqlDbType.Int, id)));
        }

        public override bool ChangeQuotaUsed(int id, int step)
        {
            // The step is passed unchanged to the procedure, and the result is true only when
            // exactly one row was affected.
            return SqlHelpers.ExecuteOneRow(Command("Members_ChangeQuotaUsed", Parameter("@Id", SqlDbType.Int, id), Parameter("@Step", SqlDbType.Int, step)));
        }

        private static SqlParameter[] MemberParameters(MemberDetails member)
        {
            // The shared member set, used by insert, update and search alike. A column added to
            // members must be added here, or all three leave it out.
            return new SqlParameter[]
            {
                Parameter("@MemberName", SqlDbType.NVarChar, member.MemberName),
                Parameter("@FirstName", SqlDbType.NVarChar, member.FirstName),
                Parameter("@LastName", SqlDbType.NVarChar, member.LastName),
                Parameter("@GroupId", SqlDbType.Int, member.GroupId),
                Parameter("@DegreeId", SqlDbType.Int, member.DegreeId),
                Parameter("@OrderId", SqlDbType.NVarChar, member.OrderId),
                Parameter("@LicenceId", SqlDbType.NVarChar, member.LicenceId),
                Parameter("@Grade", SqlDbType.TinyInt, member.Grade),
                Parameter("@Quota", SqlDbType.Real, member.Quota),
                Parameter("@QuotaUsed", SqlDbType.Real, member.QuotaUsed),
                Parameter("@Address", SqlDbType.NVarChar, member.Address),
                Parameter("@Tel", SqlDbType.NVarChar, member.Tel),
                Parameter("@WebSite", SqlDbType.NVarChar, member.WebSite),
                Parameter("@Email", SqlDbType.NVarChar, member.Email),
                Parameter("@Description", SqlDbType.NText, member.Description),
                Parameter("@StudyingPlace", SqlDbType.NVarChar, member.StudyingPlace),
                Parameter("@IsConfirmed", SqlDbType.Bit, member.IsConfirmed),
                Parameter("@PersonalImage", SqlDbType.Image, member.PersonalImage)
            };
        }
        #endregion

        #region Groups, Degrees, Designations
        public override int InsertTitle(string kind, TitleDetails title)
        {
            // Every titles procedure gets @Kind next to the id or title, so one procedure set
            // serves groups, degrees and designations.
            return SqlHelpers.ExecuteInsert(Command("Members_Titles_Insert", Parameter("@Kind", SqlDbType.NVarChar, kind), Parameter("@Title", SqlDbType.NVarChar, title.Title)), "@Id");
        }

        public override bool UpdateTitle(string kind, TitleDetails title)
        {
            return SqlHelpers.ExecuteOneRow(Command("Members_Titles_Update", Parameter("@Kind", SqlDbType.NVarChar, kind), Parameter("@Id", SqlDbType.Int, title.Id), Parameter("@Title", SqlDbType.NVarChar, title.Title)));
        }

        public override bool DeleteTitle(string kind, int id)
        {
            return SqlHelpers.ExecuteOneRow(Command("Members_Titles_Delete", Parameter("@Kind", SqlDbType.NVarChar, kind), Parameter("@Id", SqlDbType.Int, id)));
        }

        public override TitleDetails GetTitleById(string kind, int id)
        {
            // Null when the id has no row for that kind.
            return SqlHelpers.ReadRow(Command("Members_Titles_GetById", Parameter("@Kind", SqlDbType.NVarChar, kind), Parameter("@Id", SqlDbType.Int, id)), GetTitleFromReader);
        }

        public override List<TitleDetails> GetTitles(string kind)
        {
            return SqlHelpers.ReadRows(Command("Members_Titles_GetTitles", Parameter("@Kind", SqlDbType.NVarChar, kind)), GetTitleFromReader);
        }
        #endregion

        #region ManagingCouncil, ManagingCouncilCollections
        public override int InsertManagingCouncil(ManagingCouncilDetails council)
        {
            // Same insert pattern as members: the procedure must fill @Id for the int cast.
            return SqlHelpers.ExecuteInsert(Command("Members_ManagingCouncil_Insert", ManagingCouncilParameters(council)), "@Id");
        }

        public override bool UpdateManagingCouncil(ManagingCouncilDetails council)
        {
            // The council update is the insert set plus @Id, so StartYear, EndYear, Description
            // and IsCurrent are all rewritten.
            SqlCommand myCommand = Command("Members_ManagingCouncil_Update", ManagingCouncilParameters(council));
            myCommand.Parameters.Add(Parameter("@Id", SqlDbType.Int, council.Id));
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        public override bool DeleteManagingCouncil(int id)
        {
            return SqlHelpers.ExecuteOneRow(Command("Members_ManagingCouncil_Delete", Parameter("@Id", SqlDbType.Int, id)));
        }

        public override ManagingCouncilDetails GetManagingCouncilById(int id)
        {
            return SqlHelpers.ReadRow(Command("Members_ManagingCouncil_GetById", Parameter("@Id", SqlDbType.Int, id)), GetManagingCouncilFromReader);
        }

        public override List<ManagingCouncilDetails> GetManagingCouncils()
        {
            return SqlHelpers.ReadRows(Command("Members_ManagingCouncil_GetManagingCouncils"), GetManagingCouncilFromReader);
        }

        public override int InsertManagingCouncilCollection(ManagingCouncilCollectionDetails seat)
        {
            // A seat links a council, a member and a designation by id, through SeatParameters.
            return SqlHelpers.ExecuteInsert(Command("Members_ManagingCouncilCollections_Insert", SeatParameters(seat)), "@Id");
        }

        public override bool UpdateManagingCouncilCollection(ManagingCouncilCollectionDetails seat)
        {
            SqlCommand myCommand = Command("Members_ManagingCouncilCollections_Update", SeatParameters(seat));
            myCommand.Parameters.Add(Parameter("@Id", SqlDbType.Int, seat.Id));
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        public override bool DeleteManagingCouncilCollection(int id)
        {
            return SqlHelpers.ExecuteOneRow(Command("Members_ManagingCouncilCollections_Delete", Parameter("@Id", SqlDbType.Int, id)));
        }

        public override List<ManagingCouncilCollectionDetails> GetManagingCouncilCollections(int managingCouncilId)
        {
            // Lists the seats of one council. An id with no seats gives an empty list.
            return SqlHelpers.ReadRows(Command("Members_ManagingCouncilCollections_GetByCouncil", Parameter("@ManagingCouncilId", SqlDbType.Int, managingCouncilId)), GetManagingCouncilCollectionFromReader);
        }

        private static SqlParameter[] ManagingCouncilParameters(ManagingCouncilDetails council)
        {
            return new SqlParameter[]
            {
                Parameter("@StartYear", SqlDbType.Int, council.StartYear),
                Parameter("@EndYear", SqlDbType.Int, council.EndYear),
                Parameter("@Description", SqlDbType.NText, council.Description),
                Parameter("@IsCurrent", SqlDbType.Bit, council.IsCurrent)
            };
        }

        private static SqlParameter[] SeatParameters(ManagingCouncilCollectionDetails seat)
        {
            return new SqlParameter[]
            {
                Parameter("@ManagingCouncilId", SqlDbType.Int, seat.ManagingCouncilId),
                Parameter("@MemberId", SqlDbType.Int, seat.MemberId),
                Parameter("@DesignationId", SqlDbType.Int, seat.DesignationId)
            };
        }
        #endregion

        #region Helpers
        /// <summary>
        /// A null value is sent as DBNull, so the procedure gets NULL rather than "not supplied".
        /// </summary>
        private static SqlParameter Parameter(string name, SqlDbType type, object value)
        {
            SqlParameter parameter = new SqlParameter(name, type);
            // The SqlDbType is set before the value, so a DBNull still goes with its declared
            // type. Sizes are left for the client to infer from each value.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        private SqlCommand Command(string procedure, params SqlParameter[] parameters)
        {
            // This binds the instance's connection string, which is why Command is not static like
            // Parameter.
            return SqlHelpers.NewCommand(ConnectionString, procedure, parameters);
        }
        #endregion
    }
}
