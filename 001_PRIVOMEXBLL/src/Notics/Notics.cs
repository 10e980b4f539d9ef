/*
 * Wraps notice records from SiteProvider.Notics as Notics objects and puts the shared cache in
 * front of every read. A read checks a fixed or id-based key starting with "Notics". On a miss it
 * calls the provider, converts the NoticDetails through GetNoticFromNoticDAL and stores the result
 * with CacheData; with caching off it goes straight to the provider. Every write calls the
 * provider first and purges the "Notics" cache items only when the provider reports success, so
 * later reads refetch. Instance methods forward to the static ones, passing the object's own
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Notics
{
    /// <summary>
    /// Business Logic Layer for Notics
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class Notics : BaseNotics
    {
        /// <summary>
        /// Copies a full row; GetNoticFromNoticDAL uses it so that every field of a read record
        /// reaches the object.
        /// </summary>
        public Notics(int noticId, string title, string body,  DateTime createdDate, bool isArchived, int viewCount)
        {
            this.NoticId = noticId;
            this.Title = title;
            this.Body = body;
            this.CreatedDate = createdDate;
            this.IsArchived = isArchived;
            this.ViewCount = viewCount;

        }
        /// <summary>
        /// Leaves every field at its default (id 0, null text) for callers that set the properties
        /// before calling Insert or Update.
        /// </summary>
        public Notics()
        { }

        private string _body;

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
       
        private DateTime _createdDate;

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        private bool _isArchived;

        public bool IsArchived
        {
            get { return _isArchived; }
            set { _isArchived = value; }
        }
        private int _noticId;

        public int NoticId
        {
            get { return _noticId; }
            set { _noticId = value; }
        }
        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _viewCount;

        public int ViewCount
        {
            get { return _viewCount; }
            set { _viewCount = value; }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <returns></returns>
        public static int Count()
        {
            int? retVal;

            // With caching on, a stored count is returned until CacheData's expiry, or until a
            // successful write purges it earlier.
            if (Settings.EnableCaching)
            {
                // The cache hands back an object, so the cast to Int32? yields null on a miss
                // instead of throwing.
                retVal = (Int32?)Cache["Notics_Count"];

                if (retVal == null)
                {
                    retVal = SiteProvider.Notics.GetNoticsCount();

                    CacheData("Notics_Count", retVal);
                }
            }
            else
            {
                retVal = SiteProvider.Notics.GetNoticsCount();
            }

            return retVal.Value;
        }
        public bool Delete()
        {
            // Goes through the static Delete so that the cache purge happens there; the id becomes
            // -1 only when the provider reports success.
            bool deleted = Notics.Delete(this.NoticId);

            if (deleted)
                this.NoticId = -1; // mark the object as deleted

            return deleted;
        }

        /// <summary>
        /// Deletes the specified notic id.
        /// </summary>
        /// <param name="noticId">The notic id.</param>
        /// <returns></returns>
        public static bool Delete(int noticId)
        {
            bool deleted = SiteProvider.Notics.DeleteNotic(noticId);

            // Purging only on success keeps the cached entries after a failed delete. The "Notics"
            // argument is the start of every key this class caches under.
            if (Settings.EnableCaching && deleted)
                PRIVOMEXObject.PurgeCacheItems("Notics");

            return deleted;
        }

        /// <summary>
        /// Gets the active notics.
        /// </summary>
        /// <returns></returns>
        public static List<Notics> GetActiveNotics()
        {
            List<Notics> records;

            if (Settings.EnableCaching)
            {
                // The 'as' cast turns a miss, or an entry of another type, into null, which
                // triggers a reload.
                records = Cache["Notics_GetActiveNotics"] as List<Notics>;

                if (records == null)
                {
                    List<NoticDetails> recordsDAL = SiteProvider.Notics.GetActiveNotics();

                    records = GetNoticsCollectionFromNoticDAL(recordsDAL);

                    // An empty list is not null, so it is cached as well; later calls return it
                    // without asking the provider until expiry or a purge.
                    CacheData("Notics_GetActiveNotics", records);
                }
            }
            else
            {
                List<NoticDetails> recordsDAL = SiteProvider.Notics.GetActiveNotics();

                records = GetNoticsCollectionFromNoticDAL(recordsDAL);
            }

            return records;
        }

        /// <summary>
        /// Gets the notic by id.
        /// </summary>
        /// <param name="noticId">The notic id.</param>
        /// <returns></returns>
        public static Notics GetNoticById(int noticId)
        {
            Notics record;
            // The id is part of the key, so each notice is cached separately: id 42 uses
            // "Notics_GetNoticById_42".
            string key = "Notics_GetNoticById_" + noticId;

            if (Settings.EnableCaching)
            {
                record = Cache[key] as Notics;

                if (record == null)
                {
                    NoticDetails recordDAL = SiteProvider.Notics.GetNoticById(noticId);

                    record = GetNoticFromNoticDAL(recordDAL);

                    // An id with no record maps to null, which CacheData skips, so repeated
                    // lookups of that id reach the provider each time.
                    CacheData(key, record);
                }
            }
            else
            {
                NoticDetails recordDAL = SiteProvider.Notics.GetNoticById(noticId);

                record = GetNoticFromNoticDAL(recordDAL);
            }

            return record;
        }

        /// <summary>
        /// Gets the notics.
        /// </summary>
        /// <returns></returns>
        public static List<Notics> GetNotics()
        {
            List<Notics> records;

            if (Settings.EnableCaching)
            {
                // Same pattern as GetActiveNotics under its own key, so the full list and the
                // active list expire independently.
                records = Cache["Notics_GetNotics"] as List<Notics>;

                if (records == null)
                {
                    List<NoticDetails> recordsDAL = SiteProvider.Notics.GetNotics();

                    records = GetNoticsCollectionFromNoticDAL(recordsDAL);

                    CacheData("Notics_GetNotics", records);
                }
            }
            else
            {
                List<NoticDetails> recordsDAL = SiteProvider.Notics.GetNotics();

                records = GetNoticsCollectionFromNoticDAL(recordsDAL);
            }

            return records;
        }

        /// <summary>
        /// Inserts this instance.
        /// </summary>
        /// <returns></returns>
        public int Insert()
        {
            // Only the title, body and archive flag are sent. This object's NoticId, CreatedDate
            // and ViewCount are ignored, and the new id is returned, not stored back.
            return Notics.Insert(this.Title, this.Body, this.IsArchived);
        }

        /// <summary>
        /// Inserts the specified title.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="body">The body.</param>
        /// <param name="isArchived">if set to <c>true</c> [is archived].</param>
        /// <returns></returns>
        public static int Insert(string title, string body, bool isArchived)
        {
            // A new record gets id 0 and view count 0, and its creation time is set here as UTC
            // plus 3.5 hours rather than taken from the caller.
            NoticDetails record = new NoticDetails(0, title, body, DateTime.UtcNow.AddHours(3.5), isArchived, 0);

            int id = SiteProvider.Notics.InsertNotics(record);

            // A non-positive id is treated as failure and leaves the cache untouched.
            if (Settings.EnableCaching && id > 0)
                PRIVOMEXObject.PurgeCacheItems("Notics");

            return id;
        }

        /// <summary>
        /// Sets the archive.
        /// </summary>
        /// <param name="noticId">The notic id.</param>
        /// <returns></returns>
        public static bool SetArchiveNotic(int noticId)
        {
            bool set = SiteProvider.Notics.SetArchiveNotic(noticId);

            if (Settings.EnableCaching && set)
                PRIVOMEXObject.PurgeCacheItems("Notics");

            return set;
        }

        /// <summary>
        /// Sets the view count.
        /// </summary>
        /// <param name="noticId">The notic id.</param>
        /// <returns></returns>
        public static bool SetViewCount(int noticId)
        {
            // When caching is on, each counted view purges all "Notics" entries, so the cached
            // lists, items and count are rebuilt on the next read.
            bool set = SiteProvider.Notics.SetViewCount(noticId);

            if (Settings.EnableCaching && set)
                PRIVOMEXObject.PurgeCacheItems("Notics");

            return set;
        }


        /// <summary>
        /// Sets the view count.
        /// </summary>
        /// <returns></returns>
        public bool SetViewCount()
        {
            return Notics.SetViewCount(this.NoticId);
        }

        /// <summary>
        /// Updates the notics
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Sends the object's id, title, body and archive flag; its CreatedDate and ViewCount
            // are not passed.
            return Notics.Update(this.NoticId, this.Title, this.Body, this.IsArchived);
        }

        /// <summary>
        /// Updates the specified notic.
        /// </summary>
        /// <param name="noticId">The notic id.</param>
        /// <param name="title">The title.</param>
        /// <param name="body">The body.</param>
        /// <param name="isArchived">if set to <c>true</c> [is archived].</param>
        /// <returns></returns>
        public static bool Update(int noticId, string title, string body, bool isArchived)
        {
            // The record carries the current UTC plus 3.5 hours and a view count of 0 beside the
            // given fields; which of these UpdateNotic writes is up to the provider.
            NoticDetails record = new NoticDetails(noticId, title, body, DateTime.UtcNow.AddHours(3.5), isArchived, 0);

            Boolean updated = SiteProvider.Notics.UpdateNotic(record);

            if (Settings.EnableCaching && updated)
                PRIVOMEXObject.PurgeCacheItems("Notics");

            return updated;
        }

        #region Private Methods

        /// <summary>
        /// Gets the notic from notic DAL.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        private static Notics GetNoticFromNoticDAL(NoticDetails record)
        {

           
            // A null record gives null, which GetNoticById passes on and CacheData does not store.
            if (record != null)
                return new Notics(record.NoticId, record.Title, record.Body, record.CreatedDate, record.IsArchived, record.ViewCount);
            else
                return null;
        }

        /// <summary>
        /// Gets the notics from notic DAL.
        /// </summary>
        /// <param name="records">The records.</param>
        /// <returns></returns>
        private static List<Notics> GetNoticsCollectionFromNoticDAL(List<NoticDetails> records)
        {
            List<Notics> notics = new List<Notics>();

            // A null list throws in the foreach. A null element becomes a null entry, so the
            // output keeps the provider's order and count.
            foreach (NoticDetails record in records)
                notics.Add(GetNoticFromNoticDAL(record));

            return notics; // Return a generic List<T>
        }
        #endregion
    }
}
