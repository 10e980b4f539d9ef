/*
 * Wraps online payment records from SiteProvider.Shop as PayOnlines objects, with caching driven
 * by the BaseShops settings. Each read builds a key starting with "Shop_PayOnline" and returns the
 * cached list on a hit. On a miss it fetches PayOnlineDetails rows, converts them through
 * GetPayOnlinesCollectionFromPayOnlinesDAL and stores the list with CacheData. Insert and Delete
 * go to the provider first and purge the "Shop_PayOnline" items only on success with caching on,
 * so every cached list, including the per-user and per-day ones, is refetched.
 */
using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Shops
{
    [System.ComponentModel.DataObject(true)]
    public class PayOnlines : BaseShops
    {
        /// <summary>
        /// The first argument goes into Id, the inherited identifier property that Delete uses.
        /// </summary>
        public PayOnlines(int payOnlineId, int orderId, DateTime createdDate, byte status, string bankGateway, string userName)
        {
            this.Id = payOnlineId;
            this.OrderId = orderId;
            this.CreatedDate = createdDate;
            this.Status = status;
            this.BankGateway = bankGateway;
            this.UserName = userName;
        }
        public PayOnlines()
        { }

        private string _bankGateway;
        public string BankGateway
        {
            get { return _bankGateway; }
            set { _bankGateway = value; }
        }

        private DateTime _createdDate;

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }

        private int _orderId;

        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        private byte _status;

        public byte Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _userName;

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }


        public bool Delete()
        {
            // Delegates to the static Delete, which does the purge; the id becomes -1 only on
            // success.
            bool deleted = PayOnlines.Delete(this.Id);

            if (deleted)
                this.Id = -1; // mark the object as deleted

            return deleted;
        }

        public static bool Delete(int payOnlineId)
        {
            bool deleted = SiteProvider.Shop.DeletePayOnlineById(payOnlineId);

            // Purges only after a reported delete, so a failed call leaves the cached lists as
            // they were.
            if (Settings.EnableCaching && deleted)
                PRIVOMEXObject.PurgeCacheItems("Shop_PayOnline");

            return deleted;
        }

        public static List<PayOnlines> GetPayOnlines()
        {
            List<PayOnlines> records;

            if (Settings.EnableCaching)
            {
                records = PRIVOMEXObject.Cache["Shop_PayOnline_GetPayOnlines"] as List<PayOnlines>;

                if (records == null)
                {
                    List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlines();

                    records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
                    CacheData("Shop_PayOnline_GetPayOnlines", records);
                }
            }
            else
            {
                List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlines();

                records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
            }

            return records;
        }

        public static List<PayOnlines> GetPayOnlinesByToday()
        {
            List<PayOnlines> records;
            // "Today" is taken as UTC plus 3.5 hours, and the same value goes into both the key
            // and the provider query.
            DateTime now = DateTime.UtcNow.AddHours(3.5);
            // ToShortDateString follows the current culture. Each new day builds a new key, so the
            // previous day's list is never returned for today, and it stays in the cache until
            // expiry or a purge.
            string key = "Shop_PayOnline_GetPayOnlinesByToday_" + now.ToShortDateString();

            if (Settings.EnableCaching)
            {
                records = PRIVOMEXObject.Cache[key] as List<PayOnlines>;

                if (records == null)
                {
                    List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlineByTodayDate(now);

                    records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
                    CacheData(key, records);
                }
            }
            else
            {
                List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlineByTodayDate(now);

                records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
            }

            return records;
        }

        public static List<PayOnlines> GetPayOnlines(string userName)
        {
            List<PayOnlines> records;
            // The user name is part of the key, so each user's list is cached and expires on its
            // own.
            string key = "Shop_PayOnline_GetPayOnlines_" + userName;

            if (Settings.EnableCaching)
            {
                records = PRIVOMEXObject.Cache[key] as List<PayOnlines>;

                if (records == null)
                {
                    List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlineByUserName(userName);

                    records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
                    CacheData(key, records);
                }
            }
            else
            {
                List<PayOnlineDetails> recordsDAL = SiteProvider.Shop.GetPayOnlineByUserName(userName);

                records = GetPayOnlinesCollectionFromPayOnlinesDAL(recordsDAL);
            }

            return records;
        }

        public static int Insert(int orderId, PayOnlineStatus status, string bankGateway, string userName)
        {
            // The status enum is cast to byte to match the Status field, and the creation time is
            // set here rather than by the caller.
            PayOnlineDetails record = new PayOnlineDetails(0, orderId, DateTime.UtcNow.AddHours(3.5), (byte)status, bankGateway, userName);

            int id = SiteProvider.Shop.InsertPayOnline(record);

            // A non-positive id counts as failure and leaves the cache alone.
            if (Settings.EnableCaching && id > 0)
                PRIVOMEXObject.PurgeCacheItems("Shop_PayOnline");

            return id;
        }


        private static PayOnlines GetPayOnlineFromPayOnlineDAL(PayOnlineDetails record)
        {
            // Maps PayOnlineId to Id; a null record yields null.
            if (record != null)
                return new PayOnlines(record.PayOnlineId, record.OrderId, record.CreatedDate, record.Status, record.BankGateway, record.UserName);
            else
                return null;
        }

        private static List<PayOnlines> GetPayOnlinesCollectionFromPayOnlinesDAL(List<PayOnlineDetails> records)
        {
            List<PayOnlines> payOnlines = new List<PayOnlines>();

            // A null list throws in the foreach. The output keeps the provider's order and count,
            // with a null entry for each null row.
            foreach (PayOnlineDetails record in records)
                payOnlines.Add(GetPayOnlineFromPayOnlineDAL(record));

            return payOnlines; // Return a generic List<T>
        }
    }
}
