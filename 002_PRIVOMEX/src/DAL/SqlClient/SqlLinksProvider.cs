/*
 * Stores the links list through stored procedures. Each command is built on this provider's
 * connection string and run by SqlHelpers. Insert and update share one parameter set. Insert
 * returns the output id. Update and delete succeed only when exactly one row changed. Reads return
 * null or an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlLinksProvider : LinksProvider
    {
        public override bool DeleteLink(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Links_Delete");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            // An unknown id changes no row and returns false.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        /// <summary>
        /// The active links in Priority order.
        /// </summary>
        public override List<LinkDetails> GetActiveLinks()
        {
            return SqlHelpers.ReadRows(SqlHelpers.NewCommand(ConnectionString, "Links_GetActiveLinks"), GetLinkFromReader);
        }

        public override LinkDetails GetLinkById(int id)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Links_GetLinkById");
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = id;
            // Null when no link has that id.
            return SqlHelpers.ReadRow(myCommand, GetLinkFromReader);
        }

        public override List<LinkDetails> GetLinks()
        {
            return SqlHelpers.ReadRows(SqlHelpers.NewCommand(ConnectionString, "Links_GetLinks"), GetLinkFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when a link to that address exists.
        /// </summary>
        public override int InsertLink(LinkDetails link)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Links_Insert");
            AddLinkParameters(myCommand, link);
            // The procedure must always set @Id, since ExecuteInsert casts the output straight to
            // int.
            return SqlHelpers.ExecuteInsert(myCommand, "@Id");
        }

        public override bool UpdateLink(LinkDetails link)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Links_Update");
            // Update is AddLinkParameters plus @Id. An id with no row affects nothing and gives
            // false.
            myCommand.Parameters.Add("@Id", SqlDbType.Int).Value = link.Id;
            AddLinkParameters(myCommand, link);
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        private static void AddLinkParameters(SqlCommand myCommand, LinkDetails link)
        {
            // The sizes 256 and 512 cut longer names and addresses. Null strings are sent as not
            // supplied.
            myCommand.Parameters.Add("@LinkName", SqlDbType.NVarChar, 256).Value = link.LinkName;
            myCommand.Parameters.Add("@LinkAddress", SqlDbType.NVarChar, 512).Value = link.LinkAddress;
            myCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = link.Priority;
            myCommand.Parameters.Add("@IsActive", SqlDbType.Bit).Value = link.IsActive;
        }
    }
}
