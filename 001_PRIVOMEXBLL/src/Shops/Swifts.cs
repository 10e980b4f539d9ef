/*
 * Exposes the rows the shop data provider returns as PaySwiftDetails as Swifts objects, each
 * holding order, user, account, price, number and creation date. Each read builds a key from a
 * fixed name that starts with Shop_Swift plus its arguments. When caching is on and the entry is
 * present, it returns the cached value. Otherwise it loads from SiteProvider.Shop, maps each
 * record through GetSwiftFromSwiftDAL and caches the result. Insert, Update and the deletes write
 * through the provider and, after success with caching on, purge by Shop_Swift, the leading part
 * of every key built here. Unlike Cashs, the creation date on insert comes from the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Shops
{
    /// <summary>
    /// Summary description for Swifts
    /// </summary>
    [DataObject(true)]
    public class Swifts: BaseShops
    {
        private string accountId;
        /// <summary>
        /// Forwarded as is by the instance Insert. On a default-constructed object it stays
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime createdDate;
        private int orderId;
        private decimal price;
        /// <summary>
        /// Free text passed to and from the provider unchanged.
        /// </summary>
        private string swiftNumber;
        private string userName;


        #region Constructor
        public Swifts(
            int swiftId,
            DateTime createdDate,
            string userName,
            string accountId,
            decimal price,
            string swiftNumber,
            int orderId)
        {
            Id = swiftId;
            CreatedDate = createdDate;
            UserName = userName;
            AccountId = accountId;
            Price = price;
            SwiftNumber = swiftNumber;
            OrderId = orderId;
        }
        public Swifts()
        { }
        #endregion
        
        #region Properties
        public string AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }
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
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
        public string SwiftNumber
        {
            get { return swiftNumber; }
            set { swiftNumber = value; }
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
        /// Get Count of Swifts
        /// </summary>
        public static int Count()
        {
            int count;
            if (Settings.EnableCaching)
            {
                // A missing or non-int entry becomes -1, which marks a miss. A stored count such
                // as 5 returns directly, with no provider call.
                count = Cache["Shop_Swift_Count"] as int? ?? -1;
                if (count == -1)
                {
                    count = SiteProvider.Shop.GetSwiftsCount();
                    CacheData("Shop_Swift_Count", count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetSwiftsCount();
            }

            return count;
        }  /// <summary>
        /// Get Count of Swifts
        /// </summary>
        public static int Count(string userName)
        {
            int count;
            // The user name is appended unchanged. A null name adds nothing, giving
            // Shop_Swift_Count_.
            string key = "Shop_Swift_Count_" + userName;
            if (Settings.EnableCaching)
            {
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    count = SiteProvider.Shop.GetSwiftsCountByUserName(userName);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetSwiftsCountByUserName(userName);
            }

            return count;
        }
        /// <summary>
        /// Get Count of Swifts
        /// </summary>
        public static int Count(DateTime start, DateTime end)
        {
            int count;
            // The whole bounds, time of day included, go into the key.
            string key = "Shop_Swift_Count_" + start.Ticks + "_" + end.Ticks;
            if (Settings.EnableCaching)
            {
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    // On a miss the same two bounds used for the key go to the provider, so the
                    // key and the query cover the same range.
                    count = SiteProvider.Shop.GetSwiftsCountBetweenDate(start, end);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetSwiftsCountBetweenDate(start, end);
            }

            return count;
        }   /// <summary>
        /// Get Count of Swifts
        /// </summary>
        public static int CountByToday()
        {
            int count;
            // UTC moved forward 3.5 hours. At 21:00 UTC this is 00:30 of the next day, so that
            // next date is counted.
            DateTime today = DateTime.UtcNow.AddHours(3.5);
            // Only the short date, in current culture format, enters the key. All calls within one
            // shifted day share the entry.
            string key = "Shop_Swift_CountByToday_" + today.ToShortDateString();
            if (Settings.EnableCaching)
            {
                count = Cache[key] as int? ?? -1;
                if (count == -1)
                {
                    // The provider gets the full shifted time, not just the date that keys the
                    // cache.
                    count = SiteProvider.Shop.GetSwiftsCountToday(today);
                    CacheData(key, count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetSwiftsCountToday(today);
            }

            return count;
        }
        #endregion

        #region Delete
        public bool Delete()
        {
            // Deletes by this Id. On success Id becomes -1 so the object no longer names the
            // removed row; otherwise Id is kept.
            bool result = Delete(this.Id);
            if (result)
                Id = -1;
            return result;
        }
        public static bool Delete(int swiftId)
        {
            bool result = SiteProvider.Shop.DeleteSwift(swiftId);
            // Purge only on success with caching on. "Shop_Swift" begins every key this class
            // builds, including counts, lists and single items.
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Swift");
            return result;
        }
        public static bool Delete(string userName)
        {
            // Removes every row for the user name, then purges with the same string as Delete(int)
            // when it succeeds.
            bool result = SiteProvider.Shop.DeleteSwiftsByUserName(userName);
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Swift");
            return result;
        }
        public static bool DeleteByOrderId(int orderId)
        {
            // Removes the rows of one order and purges like the other deletes.
            bool result = SiteProvider.Shop.DeleteSwiftsByOrderId(orderId);
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Swift");
            return result;
        }
        #endregion

        #region GetSwift

        public static Swifts GetSwiftById(int swiftId)
        {
            Swifts Swifts;
            // The result is cached per id. A null result is not stored, so it reads back as a miss.
            string Key = "Shop_Swift_GetSwiftById_" + swiftId;
            if (Settings.EnableCaching)
            {
                // An entry that is missing, or is not a Swifts, reads as null and leads to a
                // provider load.
                Swifts = Cache[Key] as Swifts;
                if (Swifts == null)
                {
                    PaySwiftDetails record = SiteProvider.Shop.GetSwiftById(swiftId);
                    // GetSwiftFromSwiftDAL gives null when no record exists for the id, so callers
                    // must allow for null.
                    Swifts = GetSwiftFromSwiftDAL(record);
                    CacheData(Key, Swifts);
                }
            }
            else
            {
                PaySwiftDetails record = SiteProvider.Shop.GetSwiftById(swiftId);
                Swifts = GetSwiftFromSwiftDAL(record);
            }
            return Swifts;
        }
        #endregion
        #region GetSwiftes
        /// <summary>
        /// Get Swift List of today
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Swifts> GetSwiftByTodayDate()
        {
            List<Swifts> Swifts;
            // Same shifted clock as CountByToday, so list and count for a day use the same date
            // string.
            DateTime Today = DateTime.UtcNow.AddHours(3.5);
            // Date-only key in the culture's short format. The provider receives the full shifted
            // time of the call that missed.
            string Key = "Shop_Swift_GetSwiftByTodayDate_" + Today.ToShortDateString();
            if (Settings.EnableCaching)
            {
                Swifts = Cache[Key] as List<Swifts>;
                if (Swifts == null)
                {
                    List<PaySwiftDetails> records =
                        SiteProvider.Shop.GetSwiftsByTodayDate(Today);
                    Swifts = GetSwiftsCollectionFromSwiftDAL(records);
                    CacheData(Key, Swifts);
                }
            }
            else
            {
                List<PaySwiftDetails> records =
                    SiteProvider.Shop.GetSwiftsByTodayDate(Today);
                Swifts = GetSwiftsCollectionFromSwiftDAL(records);
            }
            return Swifts;
        }  /// <summary>
        /// Get Swift List in System
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Swifts> GetSwifts()
        {
            List<Swifts> Swifts;
            if (Settings.EnableCaching)
            {
                // A fixed key for the full list. It is served from the cache while the entry
                // remains there.
                Swifts = Cache["Shop_Swift_GetSwifts"] as List<Swifts>;
                if (Swifts == null)
                {
                    List<PaySwiftDetails> records =
                        SiteProvider.Shop.GetSwifts();
                    Swifts = GetSwiftsCollectionFromSwiftDAL(records);
                    CacheData("Shop_Swift_GetSwifts", Swifts);
                }
            }
            else
            {
                List<PaySwiftDetails> records =
                    SiteProvider.Shop.GetSwifts();
                Swifts = GetSwiftsCollectionFromSwiftDAL(records);
            }
            return Swifts;
        }

        /// <summary>
        /// Get Swift List of an order
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Swifts> GetSwifts(int orderId)
        {
            List<Swifts> Swifts;
            // Keyed by order id: order 12 uses Shop_Swift_GetSwift_12.
            string Key = "Shop_Swift_GetSwift_" + orderId;
            if (Settings.EnableCaching)
            {
                Swifts = Cache[Key] as List<Swifts>;
                if (Swifts == null)
                {
                    List<PaySwiftDetails> records =
                        SiteProvider.Shop.GetSwiftsByOrderId(orderId);
                    Swifts = GetSwiftsCollectionFromSwiftDAL(records);
                    CacheData(Key, Swifts);
                }
            }
            else
            {
                List<PaySwiftDetails> records =
                    SiteProvider.Shop.GetSwiftsByOrderId(orderId);
                Swifts = GetSwiftsCollectionFromSwiftDAL(records);
            }
            return Swifts;
        }

        /// <summary>
        /// Get Swift List of a user
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Swifts> GetSwifts(string userName)
        {
            List<Swifts> Swifts;
            // Keyed by the user name text, apart from the lists of orders.
            string Key = "Shop_Swift_GetSwiftByUserName_" + userName;
            if (Settings.EnableCaching)
            {
                Swifts = Cache[Key] as List<Swifts>;
                if (Swifts == null)
                {
                    List<PaySwiftDetails> records =
                        SiteProvider.Shop.GetSwiftsByUserName(userName);
                    Swifts = GetSwiftsCollectionFromSwiftDAL(records);
                    CacheData(Key, Swifts);
                }
            }
            else
            {
                List<PaySwiftDetails> records =
                    SiteProvider.Shop.GetSwiftsByUserName(userName);
                Swifts = GetSwiftsCollectionFromSwiftDAL(records);
            }
            return Swifts;
        }

        /// <summary>
        /// Get Swift List between two dates
        /// </summary>
        /// <returns>collection of List in system</returns>
        public static List<Swifts> GetSwifts(DateTime start, DateTime end)
        {
            List<Swifts> Swiftses;
            // The whole bounds, time of day included, go into the key, as they go to the provider.
            string Key = "Shop_Swift_GetSwifts_" + start.Ticks + "_" + end.Ticks;
            if (Settings.EnableCaching)
            {
                Swiftses = Cache[Key] as List<Swifts>;
                if (Swiftses == null)
                {
                    List<PaySwiftDetails> records =
                        SiteProvider.Shop.GetSwiftsBetweenDate(start, end);
                    // Provider order is kept, with one Swifts per record.
                    Swiftses = GetSwiftsCollectionFromSwiftDAL(records);
                    CacheData(Key, Swiftses);
                }
            }
            else
            {
                List<PaySwiftDetails> records =
                    SiteProvider.Shop.GetSwiftsBetweenDate(start, end);
                Swiftses = GetSwiftsCollectionFromSwiftDAL(records);
            }
            return Swiftses;
        }
        #endregion
        #region Insert
        /// <summary>
        /// Forwards this object's CreatedDate, so a default-constructed object sends
        /// DateTime.MinValue unless the date is set. Id is neither sent nor updated from the
        /// result.
        /// </summary>
        public int Insert()
        {
            return Insert(OrderId, UserName, AccountId, Price, SwiftNumber,CreatedDate);
        }
        public static int Insert(int orderId, string userName, string accountId, decimal price, string swiftNumber, DateTime date)
        {
            // Id 0 is placed in the record for the new row. The date is the caller's, with no
            // clock shift applied.
            PaySwiftDetails record = new PaySwiftDetails(
            0,
            date,
            userName,
            accountId,
            price,
            swiftNumber,
            orderId
            );

            int result = SiteProvider.Shop.InsertSwift(record);
            // Only a result above zero counts as success and triggers the purge.
            if (Settings.EnableCaching && result > 0)
                PurgeCacheItems("Shop_Swift");
            return result;
        }
        #endregion
        #region Update
        public bool Update()
        {
            // CreatedDate is not forwarded; the static Update sends null in place of UserName.
            return Update(Id,  OrderId,  UserName,  AccountId,  Price,  SwiftNumber);
        }
        public static bool Update(int SwiftId,
            int orderId,
            string userName,
            string accountId,
            decimal price,
            string swiftNumber)
        {
            // The record is built with DateTime.MinValue in the created date field. The id, order,
            // account, price and number come from the arguments.
            PaySwiftDetails record = new PaySwiftDetails(
            SwiftId,
            DateTime.MinValue,
            null,
            accountId,
            price,
            swiftNumber,
            orderId
            );

            bool result = SiteProvider.Shop.UpdateSwift(record);
            // Purge only after a successful update with caching on, using the same string as the
            // deletes and Insert.
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_Swift");
            return result;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Copies one provider record into a new Swifts, mapping the fields in constructor order. A
        /// null record gives null, which reaches GetSwiftById callers and becomes a null item in
        /// lists.
        /// </summary>
        private static Swifts GetSwiftFromSwiftDAL(PaySwiftDetails record)
        {
            if (record != null)
                return new Swifts(
                    record.SwiftId,
                    record.CreatedDate,
                    record.UserName,
                    record.AccountId,
                    record.Price,
                    record.SwiftNumber,
                    record.OrderId
                    );
            else
                return null;
        }

        /// <summary>
        /// Builds a fresh list in provider order, one item per record. A null records argument
        /// makes the foreach throw NullReferenceException.
        /// </summary>
        private static List<Swifts> GetSwiftsCollectionFromSwiftDAL(List<PaySwiftDetails> records)
        {
            List<Swifts> Swiftses = new List<Swifts>();
            foreach (PaySwiftDetails record in records)
                Swiftses.Add(GetSwiftFromSwiftDAL(record));

            return Swiftses;
        }
        #endregion

        #endregion

        #endregion
    }
} 
