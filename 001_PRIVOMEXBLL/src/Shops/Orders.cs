/*
 * An order record with static methods that read, count, insert, update and delete orders through
 * SiteProvider.Shop. Reads that find Settings.EnableCaching on first look in PRIVOMEXObject.Cache
 * under a key built from the method and its arguments. On a miss they fetch from the provider,
 * convert, and store the result with CacheData. Every write that the provider reports as
 * successful calls PurgeCacheItems with "Shop_Order", which begins every key this class uses. The
 * provider works with OrderDetails, where pay type, send type and status are bytes: reads cast
 * them back to the enums, and writes cast the enums to byte and fill unused fields with defaults.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Shops
{
	/// <summary>
	/// DataObject(true) from System.ComponentModel marks the class as a data component, so
	/// design-time data-source tools list its public methods for binding.
	/// </summary>
	[DataObject(true)]
	public class Orders : BaseShops
	{
		/// <summary>
		/// Copies every column of an order into the properties; GetOrderFromOrderDAL is the only
		/// caller shown. Id is set through the inherited property.
		/// </summary>
		public Orders
			(
				int orderId,
				DateTime orderDate,
				DateTime sendDate,
				PayType payType,
				string address,
				string city,
				string postalCode,
				string mobile,
				string telphone,
				string description,
				decimal totalPrice,
				SendType sendType,
				decimal sendPrice,
				OrderStatus status,
				string userName,
				int orderLineCount
			)
		{
			this.Id = orderId;
			this.OrderDate = orderDate;
			this.SendDate = sendDate;
			this.PayType = payType;
			this.Address = address;
			this.City = city;
			this.PostalCode = postalCode;
			this.Mobile = mobile;
			this.Telphone = telphone;
			this.Description = description;
			this.TotalPrice = totalPrice;
			this.SendType = sendType;
			this.SendPrice = sendPrice;
			this.Status = status;
			this.UserName = userName;
			this.OrderLineCount = orderLineCount;
		}

		/// <summary>
		/// Leaves every field at its default: null strings, zero prices, DateTime.MinValue dates
		/// and the zero value of each enum. Callers fill the properties before calling Insert or
		/// Update.
		/// </summary>
		public Orders()
		{
		}

		// public properties
		private string address;

		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		private string city;

		public string City
		{
			get { return city; }
			set { city = value; }
		}

		private string description;

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		private string mobile;

		public string Mobile
		{
			get { return mobile; }
			set { mobile = value; }
		}

		private DateTime orderDate;

		public DateTime OrderDate
		{
			get { return orderDate; }
			set { orderDate = value; }
		}

		/// <summary>
		/// Filled only from a loaded record. Insert always stores 0 for it, so a new order's value
		/// comes from whatever the provider computes later.
		/// </summary>
		private int orderLineCount;

		public int OrderLineCount
		{
			get { return orderLineCount; }
			set { orderLineCount = value; }
		}

		private PayType payType;

		public PayType PayType
		{
			get { return payType; }
			set { payType = value; }
		}

		private string postalCode;

		public string PostalCode
		{
			get { return postalCode; }
			set { postalCode = value; }
		}

		private DateTime sendDate;

		public DateTime SendDate
		{
			get { return sendDate; }
			set { sendDate = value; }
		}

		private decimal sendPrice;

		public decimal SendPrice
		{
			get { return sendPrice; }
			set { sendPrice = value; }
		}

		private SendType sendType;

		public SendType SendType
		{
			get { return sendType; }
			set { sendType = value; }
		}

		private OrderStatus status;

		public OrderStatus Status
		{
			get { return status; }
			set { status = value; }
		}

		private string telphone;

		public string Telphone
		{
			get { return telphone; }
			set { telphone = value; }
		}

		private decimal totalPrice;

		public decimal TotalPrice
		{
			get { return totalPrice; }
			set { totalPrice = value; }
		}

		private string userName;

		public string UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		// public methods
		public static int Count()
		{
			// A nullable holder lets "as int?" turn a missing or non-int cache entry into null,
			// and HasValue then tells a miss from a cached zero.
			int? count;

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache["Shop_Orders_Count"] as int?; // int? <=> Nullable<int>

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCount();
					CacheData("Shop_Orders_Count", count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCount();
			}

			// Both branches assign a value from the provider or the cache before this point, so
			// Value does not throw on the paths shown.
			return count.Value;
		}

		public static int Count(PayType payType)
		{
			int? count;
			// Concatenating an enum writes its member name, so PayType and the other enum
			// overloads get one key per value, such as "Shop_Orders_Count_" followed by the name.
			// An undefined numeric value is written as its number.
			string key = "Shop_Orders_Count_" + payType;

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountByPayType(payType);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountByPayType(payType);
			}

			return count.Value;
		}

		public static int Count(SendType sendType)
		{
			int? count;
			string key = "Shop_Orders_Count_" + sendType;

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountBySendType(sendType);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountBySendType(sendType);
			}

			return count.Value;
		}

		public static int Count(OrderStatus status)
		{
			int? count;
			string key = "Shop_Orders_Count_" + status;

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountByStatus(status);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountByStatus(status);
			}

			return count.Value;
		}

		/// <summary>
		/// The user name becomes part of the key, so each user's count is cached separately, apart
		/// from the counts by enum and by date.
		/// </summary>
		public static int Count(string userName)
		{
			int? count;
			// A null userName concatenates as an empty string, giving the bare prefix as the key.
			string key = "Shop_Orders_CountByUserName_" + userName;

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountByUserName(userName);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountByUserName(userName);
			}

			return count.Value;
		}

		public static int Count(DateTime start, DateTime end)
		{
			int? count;
			// The whole bounds, time of day included, go into the key.
			string key = "Shop_Orders_Count_" + start.Ticks + "_" + end.Ticks;

			// Same cache-or-provider pattern as the other counts. The two tick values are joined
			// with "_" so each start and end pair maps to its own key.
			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountBetweenDate(start, end);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountBetweenDate(start, end);
			}

			return count.Value;
		}

		public static int CountByToday()
		{
			int? count;
			// The date is UTC shifted forward by 3.5 hours, so "today" rolls over at 20:30 UTC.
			// For example, 21:00 UTC on one day counts as 00:30 on the next.
			DateTime date = DateTime.UtcNow.AddHours(3.5);
			// ToShortDateString follows the current culture, so the key holds one entry per
			// shifted calendar day, and the same day can give different keys under different
			// cultures.
			string key = "Shop_Orders_Count_" + date.ToShortDateString();

			if (Settings.EnableCaching)
			{
				count = PRIVOMEXObject.Cache[key] as int?;

				if (!count.HasValue)
				{
					count = SiteProvider.Shop.GetOrdersCountToday(date);
					CacheData(key, count);
				}
			}
			else
			{
				count = SiteProvider.Shop.GetOrdersCountToday(date);
			}

			return count.Value;
		}

		public Boolean Delete()
		{
			// Delegates to the static Delete, which also purges the cache.
			Boolean result = Delete(this.Id);
			// On success the instance is marked with Id -1, so a later Update or Delete on it
			// sends -1 rather than the removed id.
			if (result)
				this.Id = -1;
			return result;
		}

		public static Boolean Delete(int orderId)
		{
			// The purge runs only when the provider returns true, so a failed delete leaves cached
			// counts and lists as they were.
			Boolean result = SiteProvider.Shop.DeleteOrder(orderId);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		public static Boolean Delete(OrderStatus status)
		{
			// Removes every order with this status in one provider call. The whole "Shop_Order"
			// group is purged on success, not only the status keys.
			Boolean result = SiteProvider.Shop.DeleteOrdersByStatus(status);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		public static Boolean Delete(string userName)
		{
			// Same purge rule as the other deletes, applied to all orders of one user.
			Boolean result = SiteProvider.Shop.DeleteOrdersByUsername(userName);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		public static Orders GetOrderById(int orderId)
		{
			Orders order;
			// One cache entry per order id, holding the converted Orders object.
			string key = "Shop_Orders_GetOrderById_" + orderId;

			if (Settings.EnableCaching)
			{
				order = PRIVOMEXObject.Cache[key] as Orders;

				// A null from the cache counts as a miss. The provider is then asked again, and
				// GetOrderFromOrderDAL returns null when it finds no record.
				if (order == null)
				{
					OrderDetails record = SiteProvider.Shop.GetOrderById(orderId);
					order = GetOrderFromOrderDAL(record);
					CacheData(key, order);
				}
			}
			else
			{
				OrderDetails record = SiteProvider.Shop.GetOrderById(orderId);
				order = GetOrderFromOrderDAL(record);
			}

			return order;
		}

		public static List<Orders> GetOrders()
		{
			List<Orders> orders;

			if (Settings.EnableCaching)
			{
				// The unfiltered list has a single fixed key. Any successful Insert, Update or
				// Delete purges it, together with the filtered lists and counts.
				orders = PRIVOMEXObject.Cache["Shop_Orders_GetOrders"] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrders();
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData("Shop_Orders_GetOrders", orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrders();
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrders(string userName)
		{
			List<Orders> orders;
			// The "ByUserName" prefix keeps user lists under their own keys, separate from the
			// "Shop_Orders_GetOrders_" keys of the enum and date overloads.
			string key = "Shop_Orders_GetOrdersByUserName_" + userName;

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrderByUserName(userName);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrderByUserName(userName);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrders(PayType payType)
		{
			List<Orders> orders;
			string key = "Shop_Orders_GetOrders_" + payType;

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersByPayType(payType);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersByPayType(payType);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrders(SendType sendType)
		{
			List<Orders> orders;
			string key = "Shop_Orders_GetOrders_" + sendType;

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersBySendType(sendType);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersBySendType(sendType);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrders(OrderStatus orderStatus)
		{
			List<Orders> orders;
			string key = "Shop_Orders_GetOrders_" + orderStatus;

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersByStatus(orderStatus);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersByStatus(orderStatus);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrders(DateTime start, DateTime end)
		{
			List<Orders> orders;
			// Uses the same key rule as the date-range Count: the whole bounds.
			string key = "Shop_Orders_GetOrders_" + start.Ticks + "_" + end.Ticks;

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersBetweenDate(start, end);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersBetweenDate(start, end);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrdersToday()
		{
			List<Orders> orders;
			// Uses the same 3.5-hour shift and culture-dependent date key as CountByToday. The
			// list is cached per shifted day, and this date is the one passed to the provider.
			DateTime date = DateTime.UtcNow.AddHours(3.5);
			string key = "Shop_Orders_GetOrders_" + date.ToShortDateString();

			if (Settings.EnableCaching)
			{
				orders = PRIVOMEXObject.Cache[key] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersToday(date);
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData(key, orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersToday(date);
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public static List<Orders> GetOrdersWithoutCash()
		{
			List<Orders> orders;

			if (Settings.EnableCaching)
			{
				// Same fixed-key pattern as GetOrders(), over the provider's GetOrdersWithoutCash
				// result.
				orders = PRIVOMEXObject.Cache["Shop_Orders_GetOrdersWithoutCash"] as List<Orders>;

				if (orders == null)
				{
					List<OrderDetails> records = SiteProvider.Shop.GetOrdersWithoutCash();
					orders = GetOrdersCollectionFromOrderDAL(records);
					CacheData("Shop_Orders_GetOrdersWithoutCash", orders);
				}
			}
			else
			{
				List<OrderDetails> records = SiteProvider.Shop.GetOrdersWithoutCash();
				orders = GetOrdersCollectionFromOrderDAL(records);
			}

			return orders;
		}

		public int Insert()
		{
			// Id, OrderDate, SendDate and OrderLineCount are not passed, because the static Insert
			// sets them itself. The new id is returned, not written back to this instance.
			return Insert(this.PayType, this.City, this.Address, this.PostalCode, this.Mobile, this.Telphone, this.Description, this.TotalPrice, this.SendType, this.SendPrice, this.Status, this.UserName);
		}

		/// <summary>
		/// Builds a record with id 0, OrderDate set to UTC plus 3.5 hours, SendDate at
		/// DateTime.MinValue and OrderLineCount 0. The enums are stored as bytes.
		/// </summary>
		public static int Insert(PayType payType, string city, string address, string postalCode, string mobile, string telephone, string description, decimal totalPrice, SendType sendType, decimal sendPrice, OrderStatus orderStatus, string userName)
		{
			// Create Instance of OrderDetails Class
			OrderDetails record = new OrderDetails
				(
					0,
					DateTime.UtcNow.AddHours(3.5),
					DateTime.MinValue,
					(byte) payType,
					address,
					city,
					postalCode,
					mobile,
					telephone,
					description,
					totalPrice,
					(byte) sendType,
					sendPrice,
					(byte) orderStatus,
					userName,
					0
				);

			// The provider's return value is treated as the new order id. Only a value above zero
			// triggers the purge, and the value is returned to the caller either way.
			int key = SiteProvider.Shop.InsertOrders(record);

			// Cache Handling
			if (Settings.EnableCaching && key > 0)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return key;
		}

		public Boolean Update()
		{
			// Passes only the address and contact fields, so changes to dates, prices, types,
			// status or Description on this instance are not saved by this call.
			return Update(this.Id, this.City, this.Address, this.PostalCode, this.Mobile, this.Telphone);
		}

		public static Boolean Update(int orderId)
		{
			// Only orderId and SendDate, which is UTC plus 3.5 hours, carry meaning here. The
			// remaining fields are placeholders for UpdateOrdersSendDate, which receives the whole
			// record.
			OrderDetails record = new OrderDetails
				(
					orderId,
					DateTime.MinValue,
					DateTime.UtcNow.AddHours(3.5),
					0,
					null,
					null,
					null,
					null,
					null,
					null,
					0,
					0,
					0,
					0,
					null,
					0
				);

			Boolean result = SiteProvider.Shop.UpdateOrdersSendDate(record);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		public static Boolean Update(int orderId, OrderStatus orderStatus)
		{
			// Only orderId and the status byte are set. Both dates stay at DateTime.MinValue and
			// the strings stay null.
			OrderDetails record = new OrderDetails
				(
					orderId,
					DateTime.MinValue,
					DateTime.MinValue,
					0,
					null,
					null,
					null,
					null,
					null,
					null,
					0,
					0,
					0,
					(byte) orderStatus,
					null,
					0
				);

			Boolean result = SiteProvider.Shop.UpdateOrdersStatus(record);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		public static Boolean Update(int orderId, string city, string address, string postalCode, string mobile, string telephone)
		{
			// Carries the id plus address, city, postal code, mobile and telephone into
			// UpdateOrders. Description and UserName stay null, and the numbers stay 0.
			OrderDetails record = new OrderDetails
				(
					orderId,
					DateTime.MinValue,
					DateTime.MinValue,
					0,
					address,
					city,
					postalCode,
					mobile,
					telephone,
					null,
					0,
					0,
					0,
					0,
					null,
					0
				);

			Boolean result = SiteProvider.Shop.UpdateOrders(record);

			// Cache Handling
			if (Settings.EnableCaching && result)
				PRIVOMEXObject.PurgeCacheItems("Shop_Order");

			return result;
		}

		// private methods
		private static Orders GetOrderFromOrderDAL(OrderDetails record)
		{
			// A null record maps to null, which lets GetOrderById return null for an unknown id.
			// The byte codes are cast back to PayType, SendType and OrderStatus without checking
			// that they are defined values.
			if (record != null)
				return new Orders
				(
					record.OrderId,
					record.OrderDate,
					record.SendDate,
					(PayType) record.PayType,
					record.Address,
					record.City,
					record.PostalCode,
					record.Mobile,
					record.Telphone,
					record.Description,
					record.TotalPrice,
					(SendType) record.SendType,
					record.SendPrice,
					(OrderStatus) record.Status,
					record.UserName,
					record.OrderLineCount
				);
			else
				return null;
		}

		private static List<Orders> GetOrdersCollectionFromOrderDAL(List<OrderDetails> records)
		{
			List<Orders> orders = new List<Orders>();

			// Keeps the provider's order and count. A null element in records becomes a null entry
			// in the result.
			foreach (OrderDetails record in records)
				orders.Add(GetOrderFromOrderDAL(record));
			
			return orders;
		}
	}
}
