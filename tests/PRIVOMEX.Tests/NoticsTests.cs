/*
 * Runs notices through the Notics business class against the database: insert, read, update, view
 * counts, archiving and delete, plus the database error for a missing title. Titles carry a full
 * GUID, so the duplicate-title refusal (-1) fires only where a test asks for it.
 */
using System;
using System.Data.SqlClient;
using PRIVOMEX.BLL.Notics;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// Notices through the business layer, SqlClient, the SQL Server stand-in and MariaDB.
    /// </summary>
    public class NoticsTests
    {
        /// <summary>
        /// Returns a fresh read by id, so CreatedDate, ViewCount and IsArchived are as stored.
        /// </summary>
        private static Notics NewNotic()
        {
            int id = new Notics { Title = "notice " + Guid.NewGuid().ToString("N"), Body = "body", IsArchived = false }.Insert();
            Assert.True(id > 0);
            return Notics.GetNoticById(id);
        }

        [Fact]
        public void A_notice_is_inserted_once_read_back_and_updated()
        {
            // Counted before and after, since the table may already hold rows from other tests.
            int count = Notics.Count();
            Notics notic = NewNotic();
            Assert.Equal(count + 1, Notics.Count());
            Assert.Equal("body", notic.Body);
            Assert.False(notic.IsArchived);
            Assert.Equal(0, notic.ViewCount);
            // Compared with UTC shifted by 3.5 hours, not local time, so the check does not depend
            // on the test machine's time zone.
            Assert.True(Math.Abs((notic.CreatedDate - DateTime.UtcNow.AddHours(3.5)).TotalMinutes) < 5);
            // The static Insert with a title already in use returns -1.
            Assert.Equal(-1, Notics.Insert(notic.Title, "again", false));

            notic.Title += " edited";
            notic.Body = "new body";
            Assert.True(notic.Update());
            Notics read = Notics.GetNoticById(notic.NoticId);
            Assert.Equal(notic.Title, read.Title);
            Assert.Equal("new body", read.Body);
            // Update leaves CreatedDate as it was.
            Assert.Equal(notic.CreatedDate, read.CreatedDate);
        }

        [Fact]
        public void Views_are_counted_archived_notices_leave_the_active_list_and_delete_removes()
        {
            Notics notic = NewNotic();
            Assert.Contains(Notics.GetActiveNotics(), n => n.NoticId == notic.NoticId);
            // The instance and the static SetViewCount each add one view.
            Assert.True(notic.SetViewCount());
            Assert.True(Notics.SetViewCount(notic.NoticId));
            Assert.Equal(2, Notics.GetNoticById(notic.NoticId).ViewCount);

            Assert.True(Notics.SetArchiveNotic(notic.NoticId));
            Assert.True(Notics.GetNoticById(notic.NoticId).IsArchived);
            Assert.DoesNotContain(Notics.GetActiveNotics(), n => n.NoticId == notic.NoticId);
            Assert.Contains(Notics.GetNotics(), n => n.NoticId == notic.NoticId);

            Assert.True(Notics.Delete(notic.NoticId));
            Assert.Null(Notics.GetNoticById(notic.NoticId));
            // Once the notice is gone, both Delete and SetViewCount report false.
            Assert.False(Notics.Delete(notic.NoticId));
            Assert.False(Notics.SetViewCount(notic.NoticId));
        }

        [Fact]
        public void A_notice_without_title_is_rejected_by_the_database()
        {
            // A null Title gets through to the database, and the test expects the SqlException
            // message to name the column.
            SqlException e = Assert.Throws<SqlException>(() => Notics.Insert(null, "body", false));
            Assert.Contains("Title", e.Message);
        }
    }
}
