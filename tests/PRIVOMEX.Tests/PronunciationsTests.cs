/*
 * Tests the sayings through the business-layer class Pronunciations. One test follows a saying
 * through insert, update and delete, including a duplicate insert and a repeated delete. The other
 * switches every saying off, turns one back on and checks the active list and the random pick,
 * then switches all back on in a finally block.
 */
using System;
using PRIVOMEX.BLL.Pronunciations;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// Sayings through the business layer, SqlClient, the SQL Server stand-in and MariaDB.
    /// </summary>
    public class PronunciationsTests
    {
        [Fact]
        public void A_saying_is_inserted_once_updated_and_deleted()
        {
            // A new Guid makes the text unique, so the insert below is not refused as a duplicate.
            string text = "saying " + Guid.NewGuid().ToString("N");
            int count = Pronunciations.Count();
            int id = new Pronunciations { Pronunciation = text, IsActive = true }.Insert();
            Assert.True(id > 0);
            Assert.Equal(count + 1, Pronunciations.Count());
            // Inserting the same text a second time returns -1 and adds nothing.
            Assert.Equal(-1, Pronunciations.Insert(text, false));

            Assert.True(Pronunciations.Update(id, text + " edited", false));
            Pronunciations saying = Pronunciations.GetPronunciationById(id);
            Assert.Equal(text + " edited", saying.Pronunciation);
            Assert.False(saying.IsActive);

            Assert.True(Pronunciations.Delete(id));
            Assert.Null(Pronunciations.GetPronunciationById(id));
            // A second delete of the same id returns false.
            Assert.False(Pronunciations.Delete(id));
        }

        [Fact]
        public void Only_active_sayings_are_listed_and_picked_at_random()
        {
            int id = Pronunciations.Insert("saying " + Guid.NewGuid().ToString("N"), false);
            int other = Pronunciations.Insert("saying " + Guid.NewGuid().ToString("N"), true);

            try
            {
                // The overload without an id switches every saying off.
                Assert.True(Pronunciations.EnableOrDisabledPronunciation(false));
                Assert.Empty(Pronunciations.GetPronunciations(true));
                // With no active saying, the random pick returns null.
                Assert.Null(Pronunciations.GetRandomPronunciation());

                Assert.True(Pronunciations.EnableOrDisabledPronunciation(id, true));
                // The random pick can only return this saying, because it is now the only active
                // one.
                Assert.Equal(id, Pronunciations.GetRandomPronunciation().PronunciationId);
                Assert.Equal(new[] { id }, Pronunciations.GetPronunciations(true).ConvertAll(p => p.PronunciationId));
                // Passing false lists the inactive ones too, including the other saying that was
                // just switched off.
                Assert.Contains(Pronunciations.GetPronunciations(false), p => p.PronunciationId == other);
            }
            finally
            {
                // The other tests and the sites' marquee keep their sayings.
                Assert.True(Pronunciations.EnableOrDisabledPronunciation(true));
            }
            // Switching all sayings on has made the other saying active again.
            Assert.Contains(Pronunciations.GetPronunciations(true), p => p.PronunciationId == other);
            Pronunciations.Delete(id);
            Pronunciations.Delete(other);
        }
    }
}
