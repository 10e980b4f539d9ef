using System;
using System.Collections.Generic;
using System.Linq;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Pronunciations
{
    /// <summary>
    /// Business Logic Layer for Pronunciation
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public sealed class Pronunciations : BasePronunciations, IDisposable
    {
        public Pronunciations(int pronunciationId, string pronunciation, bool isActive)
        {
            this.PronunciationId = pronunciationId;
            this.Pronunciation = pronunciation;
            this.IsActive = isActive;
        }
        public Pronunciations()
        { }

        private bool _isActive;

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        private string _pronunciation;

        public string Pronunciation
        {
            get { return _pronunciation; }
            set { _pronunciation = value; }
        }
        private int _pronunciationId;

        public int PronunciationId
        {
            get { return _pronunciationId; }
            set { _pronunciationId = value; }
        }

        #region Methods

        /// <summary>
        /// Dispose Pronunciations
        /// </summary>
        public void Dispose()
        {
            // Nothing is released; the call only tells the GC not to run a finalizer for this
            // instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the number of pronunciations compiled
        /// </summary>
        /// <returns>The number of pronunciations</returns>
        public static int Count()
        {
            int? retVal;

            // If we are configured to cache the results, we'll
            // use a value in the cache, if the value currently
            // exists in the cache. If it does not, we'll re-get
            // the current value and re-cache it
            if (Settings.EnableCaching)
            {
                // The count is stored boxed, so the nullable cast gives null only when the entry
                // is absent.
                retVal = (Int32?)Cache["Pronunciations_Count"];

                if (retVal == null)
                {
                    retVal = SiteProvider.Pronunciations.GetPronunciationsCount();

                    // A count of 0 is still cached; only null is skipped.
                    CacheData("Pronunciations_Count", retVal);//add to cache
                }
            }
            else
            {
                retVal = SiteProvider.Pronunciations.GetPronunciationsCount();
            }

            return retVal.Value;
        }

        /// <summary>
        /// Deletes the current Pronunciation
        /// </summary>
        /// <returns>True if operation succeeds.</returns>
        public bool Delete()
        {
            bool deleted = Pronunciations.Delete(this.PronunciationId);

            if (deleted)
                this.PronunciationId = 0; // mark the object as deleted

            return deleted;
        }

        /// <summary>
        /// Deletes the specified pronunciation.
        /// </summary>
        /// <param name="pronunciationId">The pronunciation id.</param>
        /// <returns></returns>
        public static bool Delete(int pronunciationId)
        {
            bool deleted = SiteProvider.Pronunciations.DeletePronunciation(pronunciationId);

            // Purging after the database write means the next read reloads the changed rows rather
            // than a cached copy.
            if (deleted && Settings.EnableCaching)
                PRIVOMEXObject.PurgeCacheItems("Pronunciations");

            return deleted;
        }

        /// <summary>
        /// Enables or Disables all pronunciations
        /// </summary>
        /// <returns>True if operation succeeds.</returns>
        public static bool EnableOrDisabledPronunciation(bool isActive)
        {
            // Applies isActive to every pronunciation at once. The whole Pronunciations cache is
            // purged only if the provider reports success.
            bool enabled = SiteProvider.Pronunciations.EnableOrDisabledAllPronunciation(isActive);

            if (enabled && Settings.EnableCaching)
                PRIVOMEXObject.PurgeCacheItems("Pronunciations");

            return enabled;
        }

        /// <summary>
        /// Enables or Disables the specified pronunciation
        /// </summary>
        /// <param name="pronunciationId">The pronunciation id.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <returns></returns>
        public static bool EnableOrDisabledPronunciation(int pronunciationId, bool isActive)
        {
            // Changes one pronunciation, but every Pronunciations entry is purged, since lists,
            // counts and the random pick may hold it.
            bool enabled = SiteProvider.Pronunciations.EnableOrDisabledPronunciation(pronunciationId, isActive);

            if (enabled && Settings.EnableCaching)
                PRIVOMEXObject.PurgeCacheItems("Pronunciations");

            return enabled;
        }

        /// <summary>
        /// Gets an instance of an Pronunciations based on a pronunciationId
        /// </summary>
        /// <param name="pronunciationId">The pronunciation id.</param>
        /// <returns>Returns an instance of an Pronunciations object.</returns>
        public static Pronunciations GetPronunciationById(int pronunciationId)
        {
            Pronunciations pronunciation;
            string key = "Pronunciations_GetPronunciationById_" + pronunciationId;

            if (Settings.EnableCaching)
            {
                // The "as" cast gives null for a missing entry or a value of another type, and
                // both cases fall through to the provider.
                pronunciation = Cache[key] as Pronunciations;

                if (pronunciation == null)
                {
                    // A missing id maps to null, and CacheData skips null, so lookups for absent
                    // ids reach the provider every time.
                    PronunciationDetails record = SiteProvider.Pronunciations.GetPronunciationById(pronunciationId);

                    pronunciation = GetPronunciationFromPronunciationDetails(record);

                    CacheData(key, pronunciation);
                }
            }
            else
            {
                PronunciationDetails record = SiteProvider.Pronunciations.GetPronunciationById(pronunciationId);

                pronunciation = GetPronunciationFromPronunciationDetails(record);
            }

            return pronunciation;
        }

        /// <summary>
        /// Gets a collection of Pronunciation
        /// </summary>
        /// <param name="activeOnly">True if it is active</param>
        /// <returns></returns>
        public static List<Pronunciations> GetPronunciations(bool activeOnly)
        {
            // Page 0 with MAXROWS rows, cached under the same key as an explicit call with those
            // arguments.
            return GetPronunciations(0, MAXROWS, activeOnly);
        }

        /// <summary>
        /// Gets a collection of Pronunciations
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="activeOnly"></param>
        /// <returns></returns>
        public static List<Pronunciations> GetPronunciations(int pageIndex, int pageSize, bool activeOnly)
        {
            List<Pronunciations> records;

            // Each page, size and filter combination gets its own entry, e.g.
            // "Pronunciations_GetPronunciations_0_10_True". Every key here begins with
            // "Pronunciations", the string passed to the purge.
            string key = "Pronunciations_GetPronunciations_" + pageIndex + "_" + pageSize + "_" + activeOnly;

            if (Settings.EnableCaching)
            {
                records = Cache[key] as List<Pronunciations>;

                if (records == null)
                {
                    List<PronunciationDetails> recordsDAL = SiteProvider.Pronunciations.GetPronunciations(pageIndex, pageSize, activeOnly);

                    records = GetPronunciationsCollectionFromPronunciationDetailsList(recordsDAL);

                    CacheData(key, records);
                }
            }
            else
            {
                List<PronunciationDetails> recordsDAL = SiteProvider.Pronunciations.GetPronunciations(pageIndex, pageSize, activeOnly);

                records = GetPronunciationsCollectionFromPronunciationDetailsList(recordsDAL);
            }

            return records;
        }

        /// <summary>
        /// Gets the number of pronunciations compiled
        /// </summary>
        /// <returns>The number of pronunciations</returns>
        public int GetPronunciationsCount()
        {
            // Instance shortcut to the static Count, sharing its cache entry.
            return Pronunciations.Count();
        }
        
        /// <summary>
        /// Get a random pronunciation
        /// </summary>
        /// <returns>Returns random pronunciation</returns>
        public static Pronunciations GetRandomPronunciation()
        {
            Pronunciations p;

            if (Settings.EnableCaching)
            {
                // A single key is used, so every caller gets the same pronunciation until the
                // entry expires. Only then is another random one fetched.
                p = PRIVOMEXObject.Cache["Pronunciations_GetRandomPronunciation"] as Pronunciations;

                if (p == null)
                {
                    PronunciationDetails pd = SiteProvider.Pronunciations.GetRandomPronunciation();

                    p = GetPronunciationFromPronunciationDetails(pd);

                    CacheData("Pronunciations_GetRandomPronunciation", p);
                }
            }
            else
            {
                PronunciationDetails pd = SiteProvider.Pronunciations.GetRandomPronunciation();

                p = GetPronunciationFromPronunciationDetails(pd);
            }

            return p;
        }

        /// <summary>
        /// Inserts a Pronunciation into the database.
        /// </summary>
        /// <returns>Returns the id of the inserted pronunciation.</returns>
        public int Insert()
        {
            // Inserts the current field values; PronunciationId is not used, and the new id comes
            // back as the result.
            return Pronunciations.Insert(this.Pronunciation, this.IsActive);
        }

        /// <summary>
        /// Inserts the specified pronunciation.
        /// </summary>
        /// <param name="pronunciation">The pronunciation.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <returns></returns>
        public static int Insert(string pronunciation, bool isActive)
        {
            // Id 0 is a placeholder. A positive returned id is the success signal that triggers
            // the purge.
            PronunciationDetails record = new PronunciationDetails(0, pronunciation, isActive);

            int id = SiteProvider.Pronunciations.InsertPronunciation(record);

            if (id > 0 && Settings.EnableCaching)
                PRIVOMEXObject.PurgeCacheItems("Pronunciations");

            return id;
        }

        /// <summary>
        /// Update Pronunciation in the database
        /// </summary>
        /// <returns>True if operation succeeds.</returns>
        public bool Update()
        {
            // Writes all current fields back under PronunciationId.
            return Pronunciations.Update(this.PronunciationId, this.Pronunciation, this.IsActive);
        }

        /// <summary>
        /// Update Pronunciation in the database
        /// </summary>
        /// <param name="pronunciationId">The id.</param>
        /// <param name="pronunciation">The pronunciation.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <returns>True if operation succeeds.</returns>
        public static bool Update(int pronunciationId, string pronunciation, bool isActive)
        {
            // The caller's id travels in the record to identify the row being written.
            PronunciationDetails record = new PronunciationDetails(pronunciationId, pronunciation, isActive);

            bool updated = SiteProvider.Pronunciations.UpdatePronunciation(record);

            if (updated && Settings.EnableCaching)
                PRIVOMEXObject.PurgeCacheItems("Pronunciations");

            return updated;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used to hydrate a Pronunciations instance from a DAL.PronunciationDetails instance.
        /// </summary>
        /// <param name="record">An instance of the DAL.PronunciationDetails class.</param>
        /// <returns>Returns on Pronunciations object.</returns>
        private static Pronunciations GetPronunciationFromPronunciationDetails(PronunciationDetails record)
        {
            // Null in gives null out, so absent rows reach callers as null.
            if (record == null)
                return null;

            return new Pronunciations(record.PronunciationId, record.Pronunciation, record.IsActive);
        }

        /// <summary>
        /// This method converts a recordset to collection of Pronunciations instances
        /// </summary>
        /// <param name="recordset">recordset to convert</param>
        /// <returns>Returns a List of Pronunciations objects</returns>
        private static List<Pronunciations> GetPronunciationsCollectionFromPronunciationDetailsList(IEnumerable<PronunciationDetails> recordset)
        {
            // A null record becomes a null element rather than being dropped. A null recordset
            // makes Select throw ArgumentNullException.
            return recordset
                .Select(record => GetPronunciationFromPronunciationDetails(record))
                .ToList();
        }
        #endregion
    }
}
