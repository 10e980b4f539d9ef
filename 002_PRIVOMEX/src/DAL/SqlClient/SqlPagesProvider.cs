/*
 * Stores content pages and their menu tree through stored procedures run by SqlHelpers. Reads map
 * each row through the inherited GetPageFromReader and return null or an empty list when nothing
 * matches. Insert and update share AddPageParameters, which sends only the editable fields.
 * PageId, HasChild and ViewCount are left out, so none of them can be set through insert or
 * update. Writes count as done only when exactly one row changed, and the view counter is raised
 * through its own procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PRIVOMEX.DAL.SqlClient
{
    public class SqlPagesProvider : PagesProvider
    {
        /// <summary>
        /// False for a page that still has children.
        /// </summary>
        public override bool DeletePage(int pageId)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_Delete");
            myCommand.Parameters.Add("@PageId", SqlDbType.Int).Value = pageId;
            // Any affected-row count other than one, including zero for an unknown id, comes back
            // as false.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        /// <summary>
        /// In Priority order; without showUnlisted only the listed (content) pages.
        /// </summary>
        public override List<PageDetails> GetChildPages(int parentId, bool showUnlisted)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_GetChildPages");
            myCommand.Parameters.Add("@ParentId", SqlDbType.Int).Value = parentId;
            // The flag goes as a bit and is passed unchanged. ParentId 0 asks for the children of
            // the root level.
            myCommand.Parameters.Add("@ShowUnlisted", SqlDbType.Bit).Value = showUnlisted;
            return SqlHelpers.ReadRows(myCommand, GetPageFromReader);
        }

        public override PageDetails GetPageById(int pageId)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_GetPageById");
            myCommand.Parameters.Add("@PageId", SqlDbType.Int).Value = pageId;
            // Null when no page has that id.
            return SqlHelpers.ReadRow(myCommand, GetPageFromReader);
        }

        public override PageDetails GetPageByName(string pageName)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_GetPageByName");
            myCommand.Parameters.Add("@PageName", SqlDbType.NVarChar, 256).Value = pageName;
            // The name goes as NVarChar(256), so a longer name is cut before the lookup.
            return SqlHelpers.ReadRow(myCommand, GetPageFromReader);
        }

        public override List<PageDetails> GetPages(bool showUnlisted)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_GetPages");
            // The whole page set in one list. Tree order, if needed, comes from ParentId on each
            // record.
            myCommand.Parameters.Add("@ShowUnlisted", SqlDbType.Bit).Value = showUnlisted;
            return SqlHelpers.ReadRows(myCommand, GetPageFromReader);
        }

        /// <summary>
        /// The root pages (ParentId 0) whose PagePosition holds every flag of position, in Priority
        /// order; position 0 gives them all.
        /// </summary>
        public override List<PageDetails> GetRootPages(PositionInMenu position)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_GetRootPages");
            // The flag value is narrowed to one byte to match the tinyint parameter, the same
            // conversion AddPageParameters uses when storing PagePosition.
            myCommand.Parameters.Add("@PagePosition", SqlDbType.TinyInt).Value = (byte)position;
            return SqlHelpers.ReadRows(myCommand, GetPageFromReader);
        }

        /// <summary>
        /// Returns the new id, or -1 when a page of that name exists.
        /// </summary>
        public override int InsertPage(PageDetails page)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_Insert");
            AddPageParameters(myCommand, page);
            // This output parameter is named @PageId, unlike the @Id of the other providers, and
            // it must match the procedure.
            return SqlHelpers.ExecuteInsert(myCommand, "@PageId");
        }

        public override bool SetViewCount(int pageId)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_SetViewCount");
            myCommand.Parameters.Add("@PageId", SqlDbType.Int).Value = pageId;
            // True only when exactly one row changed, so an unknown id returns false.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        /// <summary>
        /// Refused (false) when another page has the name; ViewCount is kept.
        /// </summary>
        public override bool UpdatePage(PageDetails page)
        {
            SqlCommand myCommand = SqlHelpers.NewCommand(ConnectionString, "Pages_Update");
            myCommand.Parameters.Add("@PageId", SqlDbType.Int).Value = page.PageId;
            AddPageParameters(myCommand, page);
            // An unknown PageId and a refused name both affect no row, so both return false.
            return SqlHelpers.ExecuteOneRow(myCommand);
        }

        private static void AddPageParameters(SqlCommand myCommand, PageDetails page)
        {
            // PageName and PageTitle are cut at 256 and PageKeyword at 1000 characters. A null
            // string goes as not supplied.
            myCommand.Parameters.Add("@PageName", SqlDbType.NVarChar, 256).Value = page.PageName;
            myCommand.Parameters.Add("@PageTitle", SqlDbType.NVarChar, 256).Value = page.PageTitle;
            myCommand.Parameters.Add("@PageContent", SqlDbType.NText).Value = page.PageContent;
            myCommand.Parameters.Add("@PageKeyword", SqlDbType.NVarChar, 1000).Value = page.PageKeyword;
            myCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = page.Priority;
            myCommand.Parameters.Add("@IsListed", SqlDbType.Bit).Value = page.IsListed;
            myCommand.Parameters.Add("@ParentId", SqlDbType.Int).Value = page.ParentId;
            // The same byte narrowing as GetRootPages, so stored positions and position queries
            // use matching values.
            myCommand.Parameters.Add("@PagePosition", SqlDbType.TinyInt).Value = (byte)page.PagePosition;
        }
    }
}
