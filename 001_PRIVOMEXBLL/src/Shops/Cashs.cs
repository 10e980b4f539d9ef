/*
 * Wraps cash rows from the shop data provider as Cashs objects and puts an optional cache in front
 * of every read. Each read builds a string key from a fixed name plus its arguments. When caching
 * is on and the entry exists, it returns that value. Otherwise it calls SiteProvider.Shop, maps
 * the records through GetCashFromCashDAL and stores the result under the key. Inserts, updates and
 * deletes go straight to the provider. Only when one succeeds and caching is on does it purge
 * cached items, using a string that begins every key this class builds, so later reads load fresh
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Shops
{
    /// <summary>
    /// Summary description for Cashs
    /// </summary>
    [DataObject(true)]
    public class Cashs: BaseShops
    {
        /// <summary>
        /// Set from the provider record on reads. Insert and Update never send this value and use
        /// the shifted clock instead.
        /// </summary>
        private DateTime createdDate;
        private int orderId;
        private string userName;

        #region Constructor
        public Cashs(int cashId, int orderId, string userName, DateTime createdDate)
        {
            Id = cashId;
            OrderId = orderId;
            UserName = userName;
            CreatedDate = createdDate;
        }
        public Cashs()
        { }
        #endregion
        
        #region Properties
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }
        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }


        #endregion

        #region Methods

        #region Static Methods

        #region GetCount

        /// <summary>
        /// Get Count of Cashs
        /// </summary>
        public static int Count()
        {
            int count;
            if (Settings.EnableCaching)
            {
                // A missing entry, or one that is not a boxed int, becomes -1 through the as/??
                // pair, and -1 marks a miss. A stored count of 3 returns 3 with no provider call.
                // An absent key loads from GetCashCount and caches the result.
                count = Cache["Shop_Cashs_Count"] as int? ?? -1;
                if (count == -1)
                {
                    count = SiteProvider.Shop.GetCashCount();
                    CacheData("Shop_Cashs_Count", count);
                }
            }
            else
            {
                // With caching off, each call reaches the provider and nothing is stored.
                count = SiteProvider.Shop.GetCashCount();
            }

            return count;
        }  /// <summary>
        /// Get Count of Cashs
        /// </summary>
        public static int Count(string userName)
        {
            int count;
            // The user name is appended as it is, so "u1" gives Shop_Cashs_Count_u1. A null name
            // appends nothing, leaving the key Shop_Cashs_Count_.
            string key = "Shop_Cashs_Count_" + userName;
            if (Settings.EnableCaching)
            {
                // Same -1 miss marker as Count(): only a boxed int found under this user's key
                // skips the provider.
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    count = SiteProvider.Shop.GetCashCountByUserName(userName);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetCashCountByUserName(userName);
            }

            return count;
        }
        /// <summary>
        /// Get Count of Cashs
        /// </summary>
        public static int Count(DateTime start, DateTime end)
        {
            int count;
            // The whole bounds, time of day included, go into the key.
            string key = "Shop_Cashs_Count_" + start.Ticks + "_" + end.Ticks;
            if (Settings.EnableCaching)
            {
                // With start.Ticks 0 and end.Ticks 10 the key is Shop_Cashs_Count_0_10, so any
                // change to either bound, even by one tick, reads a separate entry.
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    // On a miss, the same start and end used for the key go to
                    // GetCashCountBetweenDate, so the key and the query always describe the same
                    // range.
                    count = SiteProvider.Shop.GetCashCountBetweenDate(start, end);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetCashCountBetweenDate(start, end);
            }

            return count;
        }
        /// <summary>
        /// Get Count of Cashs
        /// </summary>
        public static int CountByToday()
        {
            int count;
            // Current UTC time moved forward by 3.5 hours. At 22:00 UTC this gives 01:30 of the
            // next day, and that next date is the one used.
            DateTime today = DateTime.UtcNow.AddHours(3.5);
            // Only the date goes into the key, in the current culture's short format. All calls
            // within one shifted day share an entry, and a new entry begins once the shifted date
            // rolls over.
            string key = "Shop_Cashs_CountByToday_" + today.ToShortDateString();
            if (Settings.EnableCaching)
            {
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    // The provider receives the full shifted time, time of day included, although
                    // the key carries only its date.
                    count = SiteProvider.Shop.GetCashCountToday(today);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetCashCountToday(today);
            }

            return count;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Deletes the row with this object's Id through the static overload. On success Id becomes
        /// -1, so the object no longer holds the removed row's id. On failure it keeps its Id.
        /// </summary>
        public bool Delete()
        {
            bool result = Delete(this.Id);
            if (result)
                Id = -1;
            return result;
        }
        public static bool Delete(int cashId)
        {
            bool result = SiteProvider.Shop.DeleteCash(cashId);
            // Purging runs only after a successful delete with caching on. "Shop_Cash" is the
            // leading part of every key built in this class, Shop_Cashs_ included.
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Cash");
            return result;
        }
        public static bool Delete(string userName)
        {
            // Removes every row for the user name, then passes the same purge string as
            // Delete(int) when it succeeds.
            bool result = SiteProvider.Shop.DeleteCashByUserName(userName);
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Cash");
            return result;
        }
        public static bool DeleteByOrderId(int orderId)
        {
            // Removes the rows tied to one order id and purges with the same string as the other
            // deletes.
            bool result = SiteProvider.Shop.DeleteCashByOrderId(orderId);
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Cash");
            return result;
        }
        #endregion

        #region GetCash

        public static Cashs GetCashById(int cashId)
        {
            Cashs Cash;
            // One entry per id: id 7 reads and writes Shop_Cashs_GetCashById_7.
            string Key = "Shop_Cashs_GetCashById_" + cashId;
            if (Settings.EnableCaching)
            {
                // An entry that is missing, or is not a Cashs, reads as null and leads to a
                // provider load.
                Cash = Cache[Key] as Cashs;
                if (Cash == null)
                {
                    CashDetails record = SiteProvider.Shop.GetCashById(cashId);
                    // GetCashFromCashDAL yields null when the provider has no record, so callers
                    // of this method must handle a null result.
                    Cash = GetCashFromCashDAL(record);
                    CacheData(Key, Cash);
                }
            }
            else
            {
                CashDetails record = SiteProvider.Shop.GetCashById(cashId);
                Cash = GetCashFromCashDAL(record);
            }
            return Cash;
        }
        #endregion
        #region GetCashes
        /// <summary>
        /// Get Cash List of today
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Cashs> GetCashByTodayDate()
        {
            List<Cashs> Cashs;
            // Same shifted clock as CountByToday: UTC plus 3.5 hours, so at 22:00 UTC the list
            // belongs to the following date.
            DateTime Today = DateTime.UtcNow.AddHours(3.5);
            // Date-only key in the culture's short format. Every call during one shifted day reads
            // the same cached list, even though the provider is given the full time of the first
            // call that missed.
            string Key = "Shop_Cashs_GetCashByTodayDate_" + Today.ToShortDateString();
            if (Settings.EnableCaching)
            {
                Cashs = Cache[Key] as List<Cashs>;
                if (Cashs == null)
                {
                    List<CashDetails> records =
                        SiteProvider.Shop.GetCashByTodayDate(Today);
                    Cashs = GetCashsCollectionFromCashDAL(records);
                    CacheData(Key, Cashs);
                }
            }
            else
            {
                List<CashDetails> records =
                    SiteProvider.Shop.GetCashByTodayDate(Today);
                Cashs = GetCashsCollectionFromCashDAL(records);
            }
            return Cashs;
        }  /// <summary>
        /// Get Cash List in System
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Cashs> GetCashes()
        {
            List<Cashs> Cashs;
            if (Settings.EnableCaching)
            {
                // A single fixed key holds the full list. While that entry stays in the cache,
                // every caller gets it without a provider call.
                Cashs = Cache["Shop_Cashs_GetCashes"] as List<Cashs>;
                if (Cashs == null)
                {
                    List<CashDetails> records =
                        SiteProvider.Shop.GetCashes();
                    Cashs = GetCashsCollectionFromCashDAL(records);
                    CacheData("Shop_Cashs_GetCashes", Cashs);
                }
            }
            else
            {
                List<CashDetails> records =
                    SiteProvider.Shop.GetCashes();
                Cashs = GetCashsCollectionFromCashDAL(records);
            }
            return Cashs;
        }

        /// <summary>
        /// Get Cash List of an order
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Cashs> GetCashes(int orderId)
        {
            List<Cashs> Cashs;
            // Keyed by order id: order 12 uses Shop_Cashs_GetCashByOrderId_12.
            string Key = "Shop_Cashs_GetCashByOrderId_" + orderId;
            if (Settings.EnableCaching)
            {
                Cashs = Cache[Key] as List<Cashs>;
                if (Cashs == null)
                {
                    List<CashDetails> records =
                        SiteProvider.Shop.GetCashByOrderId(orderId);
                    Cashs = GetCashsCollectionFromCashDAL(records);
                    CacheData(Key, Cashs);
                }
            }
            else
            {
                List<CashDetails> records =
                    SiteProvider.Shop.GetCashByOrderId(orderId);
                Cashs = GetCashsCollectionFromCashDAL(records);
            }
            return Cashs;
        }

        /// <summary>
        /// Get Cash List of a user
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Cashs> GetCashes(string userName)
        {
            List<Cashs> Cashs;
            // Keyed by user name, apart from the lists of orders. The value is looked up with
            // GetCashByUserName.
            string Key = "Shop_Cashs_GetCashByUserName_" + userName;
            if (Settings.EnableCaching)
            {
                Cashs = Cache[Key] as List<Cashs>;
                if (Cashs == null)
                {
                    List<CashDetails> records =
                        SiteProvider.Shop.GetCashByUserName(userName);
                    // The collection helper returns a new list even for zero records. An empty
                    // result is therefore non-null, and a cached one counts as a hit.
                    Cashs = GetCashsCollectionFromCashDAL(records);
                    CacheData(Key, Cashs);
                }
            }
            else
            {
                List<CashDetails> records =
                    SiteProvider.Shop.GetCashByUserName(userName);
                Cashs = GetCashsCollectionFromCashDAL(records);
            }
            return Cashs;
        }

        /// <summary>
        /// Get Cash List between two dates
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Cashs> GetCashes(DateTime start, DateTime end)
        {
            List<Cashs> Cashs;
            // The whole bounds go into the key, as in Count(start, end), as they go to the provider.
            string Key = "Shop_Cashs_GetCashBetweenDate_" + start.Ticks + "_" + end.Ticks;
            if (Settings.EnableCaching)
            {
                Cashs = Cache[Key] as List<Cashs>;
                if (Cashs == null)
                {
                    List<CashDetails> records =
                        SiteProvider.Shop.GetCashBetweenDate(start, end);
                    Cashs = GetCashsCollectionFromCashDAL(records);
                    CacheData(Key, Cashs);
                }
            }
            else
            {
                List<CashDetails> records =
                    SiteProvider.Shop.GetCashBetweenDate(start, end);
                Cashs = GetCashsCollectionFromCashDAL(records);
            }
            return Cashs;
        }
        #endregion
        #region Insert
        /// <summary>
        /// Inserts using this object's OrderId and UserName only. Its Id and CreatedDate are not
        /// sent, and Id is not set from the result.
        /// </summary>
        public int Insert()
        {
            return Insert(OrderId, UserName);
        }
        public static int Insert(int orderId, string userName)
        {
            // Id 0 is placed in the record for the new row. The creation time comes from the
            // shifted clock at the moment of insert, never from the caller.
            CashDetails record = new CashDetails(
                0, orderId, userName, DateTime.UtcNow.AddHours(3.5)
                );

            int result = SiteProvider.Shop.InsertCash(record);
            // Only a result above zero counts as success. Then both this class's entries and the
            // Shop_Orders_GetOrdersWithoutCash items, whose name lies outside this class's keys,
            // are purged.
            if (Settings.EnableCaching && result > 0)
            {
                PurgeCacheItems("Shop_Cashs");
                PurgeCacheItems("Shop_Orders_GetOrdersWithoutCash");
            }
            return result;
        }
        #endregion
        #region Update
        /// <summary>
        /// Writes this object's Id, OrderId and UserName back through the static overload.
        /// CreatedDate is not sent.
        /// </summary>
        public bool Update()
        {
            return Update(Id, OrderId, UserName);
        }
        public static bool Update(int cashId, int orderId, string userName)
        {
            // The record sent carries the current shifted time as its created date, not the value
            // the object or the stored row held.
            CashDetails record = new CashDetails(
                cashId, orderId, userName, DateTime.UtcNow.AddHours(3.5)
                );
            bool result = SiteProvider.Shop.UpdateCash(record);
            // Purges with "Shop_Cashs", the same string as Insert, and only on success with
            // caching on.
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Cashs");
            return result;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Copies one provider record field by field into a new Cashs. A null record gives null,
        /// which reaches GetCashById callers and becomes a null item inside lists.
        /// </summary>
        private static Cashs GetCashFromCashDAL(CashDetails record)
        {
            if (record != null)
                return new Cashs(
                    record.CashId,
                    record.OrderId,
                    record.UserName,
                    record.CreatedDate
                    );
            else
                return null;
        }

        /// <summary>
        /// Builds a fresh list in provider order, one item per record. A null records argument
        /// makes the foreach throw NullReferenceException.
        /// </summary>
        private static List<Cashs> GetCashsCollectionFromCashDAL(List<CashDetails> records)
        {
            List<Cashs> Cashs = new List<Cashs>();
            foreach (CashDetails record in records)
                Cashs.Add(GetCashFromCashDAL(record));

            return Cashs;
        }
        #endregion

        #endregion

        #endregion
    }
} 
