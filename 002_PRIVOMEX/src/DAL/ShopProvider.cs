/*
 * Defines the shop's data access contract for cash receipts, product categories, orders, order
 * lines, products, online payments and swift transfers, and supplies the shared row-mapping code.
 * A single provider object is created on demand from the type name in the shop settings, and its
 * constructor copies the connection string and caching settings into DataAccess. Concrete
 * subclasses run the queries and pass each open reader to the Get...CollectionFromDataReader
 * methods. Those methods call Read in a loop and map each row with the matching virtual
 * Get...FromDataReader method.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace PRIVOMEX.DAL
{
	/// <summary>
	///  A base class for creating data access objects. 
	/// </summary>
	public abstract class ShopProvider : DataAccess
	{
		/// <summary>
		/// Holds the one provider for the whole application domain once Instance has built it;
		/// nothing replaces it afterwards.
		/// </summary>
		private static ShopProvider _instance = null;

		/// <summary>
		/// Runs before the derived constructor body, so the connection and caching values are set
		/// before any subclass code uses them. The settings are read from Globals each time a
		/// provider is constructed.
		/// </summary>
		protected ShopProvider()
		{
			this.ConnectionString = Globals.Settings.Shop.ConnectionString;
			this.EnableCaching = Globals.Settings.Shop.EnableCaching;
			this.CacheDuration = Globals.Settings.Shop.CacheDuration;
		}

		/// <summary>
		/// The settings value must be a type name that Type.GetType can resolve; otherwise
		/// Type.GetType returns null and Activator.CreateInstance throws. The type also needs a
		/// public parameterless constructor and must derive from ShopProvider, or the cast fails.
		/// </summary>
		public static ShopProvider Instance
		{
			get
			{
				if (_instance == null)
					_instance = (ShopProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Shop.ProviderType));

				return _instance;
			}
		}

		#region Cash

		/// <summary>
		/// Maps the reader's current row, so the caller must already have called Read. Every column
		/// goes through ToString and then Parse, so a database null becomes an empty string and
		/// makes Parse throw; dates are parsed with the current culture.
		/// </summary>
		protected virtual CashDetails GetCashFromDataReader(IDataReader reader)
		{
			return new CashDetails(int.Parse(reader["CashId"].ToString()), int.Parse(reader["OrderId"].ToString()),
                reader["UserName"].ToString(), DateTime.Parse(reader["CreatedDate"].ToString()));
		}

		/// <summary>
		/// Consumes the reader to its end and returns an empty list when there are no rows. It does
		/// not close the reader, which stays the caller's to dispose.
		/// </summary>
		protected virtual List<CashDetails> GetCashsCollectionFromDataReader(IDataReader reader)
		{
			List<CashDetails> list = new List<CashDetails>();
			while (reader.Read())
				list.Add(GetCashFromDataReader(reader));
			return list;
		}

		/// <summary>
		/// Each concrete shop provider must implement the abstract members below; the query text
		/// and any caching are decided there.
		/// </summary>
		public abstract bool DeleteCash(int cashId);
		public abstract bool DeleteCashByOrderId(int orderId);
		public abstract bool DeleteCashByUserName(string userName);
		public abstract List<CashDetails> GetCashBetweenDate(DateTime start, DateTime end);
		public abstract CashDetails GetCashById(int cashId);
		public abstract List<CashDetails> GetCashByOrderId(int orderId);
		/// <summary>
		/// The date-based cash queries take the date from the caller rather than reading the clock,
		/// so "today" is whatever date is passed in.
		/// </summary>
		public abstract List<CashDetails> GetCashByTodayDate(DateTime todayDate);
		public abstract List<CashDetails> GetCashByUserName(string userName);
		public abstract int GetCashCount();
		public abstract int GetCashCountBetweenDate(DateTime start, DateTime end);
		public abstract int GetCashCountByUserName(string userName);
		public abstract int GetCashCountToday(DateTime today);
		public abstract List<CashDetails> GetCashes();
		public abstract bool UpdateCash(CashDetails cash);
		public abstract int InsertCash(CashDetails cash);

		#endregion

		#region ProductCategories

		/// <summary>
		/// Passes null as the fourth argument instead of reading a column. It also needs a
		/// ProductCount column in the result set, so every category query must return one.
		/// </summary>
		protected virtual ProductCategoryDetails GetProductCategoryFromDataReader(IDataReader reader)
		{
			return new ProductCategoryDetails(int.Parse(reader["CategoryId"].ToString()), reader["CategoryName"].ToString(),
				int.Parse(reader["Priority"].ToString()), null, int.Parse(reader["ProductCount"].ToString()));
		}

		protected virtual List<ProductCategoryDetails> GetProductCategoriesCollectionFromDataReader(IDataReader reader)
		{
			List<ProductCategoryDetails> list = new List<ProductCategoryDetails>();
			while (reader.Read())
				list.Add(GetProductCategoryFromDataReader(reader));
			return list;
		}

        public abstract bool DeleteCategory(int categoryId);

        public abstract List<ProductCategoryDetails> GetCategories();
        public abstract int GetCategoriesCount();
        public abstract ProductCategoryDetails GetCategoryById(int categoryId);
        /// <summary>
        /// Category images are fetched separately from the row mapping, either as a stream or as a
        /// byte array.
        /// </summary>
        public abstract Stream GetImageStream(int categoryId);
        public abstract byte[] GetCategoryImageToArray(int categoryId);
        public abstract int InsertCategory(ProductCategoryDetails category);
        public abstract bool UpdateCategory(ProductCategoryDetails category);

		#endregion

		#region Orders

		/// <summary>
		/// SendDate is the only column here that may be null, and DBNull becomes DateTime.MinValue.
		/// A null in any other column makes its Parse call throw.
		/// </summary>
		protected virtual OrderDetails GetOrderFromDataReader(IDataReader reader)
		{
			return new OrderDetails(int.Parse(reader["OrderId"].ToString()), DateTime.Parse(reader["OrderDate"].ToString()),
                ((reader["SendDate"] == DBNull.Value) ? DateTime.MinValue : DateTime.Parse(reader["SendDate"].ToString())), 
                byte.Parse(reader["PayType"].ToString()), reader["Address"].ToString(),
                reader["City"].ToString(), reader["PostalCode"].ToString(), reader["Mobile"].ToString(),
                reader["TelPhone"].ToString(), reader["Description"].ToString(), decimal.Parse(reader["TotalPrice"].ToString()),
                byte.Parse(reader["SendType"].ToString()), decimal.Parse(reader["SendPrice"].ToString()), 
                byte.Parse(reader["Status"].ToString()), reader["UserName"].ToString(), int.Parse(reader["OrderLineCount"].ToString()));
		}

		protected virtual List<OrderDetails> GetOrdersCollectionFromDataReader(IDataReader reader)
		{
			List<OrderDetails> list = new List<OrderDetails>();
			while (reader.Read())
				list.Add(GetOrderFromDataReader(reader));
			return list;
		}

		public abstract bool DeleteOrder(int orderId);

		public abstract bool DeleteOrdersByStatus(OrderStatus status);
		public abstract bool DeleteOrdersByUsername(string userName);
		public abstract OrderDetails GetOrderById(int orderId);
		public abstract List<OrderDetails> GetOrderByUserName(string userName);
		public abstract List<OrderDetails> GetOrders();
		public abstract List<OrderDetails> GetOrdersWithoutCash();
		public abstract List<OrderDetails> GetOrdersBetweenDate(DateTime start, DateTime end);
		public abstract List<OrderDetails> GetOrdersByPayType(PayType payType);
		public abstract List<OrderDetails> GetOrdersBySendType(SendType sendType);
		public abstract List<OrderDetails> GetOrdersByStatus(OrderStatus orderStatus);
		public abstract int GetOrdersCount();
		public abstract int GetOrdersCountBetweenDate(DateTime start, DateTime end);
		public abstract int GetOrdersCountByPayType(PayType payType);
		public abstract int GetOrdersCountBySendType(SendType sendType);
		public abstract int GetOrdersCountByStatus(OrderStatus status);
		public abstract int GetOrdersCountByUserName(string userName);
		public abstract int GetOrdersCountToday(DateTime today);
		public abstract List<OrderDetails> GetOrdersToday(DateTime today);
		public abstract int InsertOrders(OrderDetails order);
		public abstract bool UpdateOrders(OrderDetails order);
		public abstract bool UpdateOrdersStatus(OrderDetails order);
        public abstract bool UpdateOrdersSendDate(OrderDetails order);

		#endregion

		#region OrderLines

		/// <summary>
		/// Needs ProductName and Price columns in each row as well as the three ids; a null in any
		/// of them makes Parse throw.
		/// </summary>
		protected virtual OrderLineDetails GetOrderLineFromDataReader(IDataReader reader)
		{
			return new OrderLineDetails(int.Parse(reader["OrderLineId"].ToString()), int.Parse(reader["OrderId"].ToString()),
                int.Parse(reader["ProductId"].ToString()), reader["ProductName"].ToString(), int.Parse(reader["Quantity"].ToString()), 
                decimal.Parse(reader["Price"].ToString()));
		}

		/// <summary>
		/// Uses the same loop as the other collection builders: it reads to the end and leaves
		/// closing the reader to the caller.
		/// </summary>
		protected virtual List<OrderLineDetails> GetOrderLinesCollectionFromDataReader(IDataReader reader)
		{
			List<OrderLineDetails> list = new List<OrderLineDetails>();
			while (reader.Read())
				list.Add(GetOrderLineFromDataReader(reader));
			return list;
		}

		public abstract int InsertOrderLine(OrderLineDetails item);
		public abstract List<OrderLineDetails> GetOrderLinsByOrderId(int orderId);
		public abstract bool DeleteOrderLine(int orderLineId);

		#endregion

		#region Products

		/// <summary>
		/// Both image arguments are null, so products built here carry no picture bytes. IsActive
		/// must convert to the string True or False for bool.Parse, and a null SalesCount becomes
		/// 0.
		/// </summary>
		protected virtual ProductDetails GetProductFromDataReader(IDataReader reader)
		{
			return new ProductDetails(int.Parse(reader["ProductId"].ToString()), reader["ProductName"].ToString(),
				int.Parse(reader["CategoryId"].ToString()), reader["CategoryName"].ToString(),
				decimal.Parse(reader["Price"].ToString()), byte.Parse(reader["Discount"].ToString()),
				null, null, DateTime.Parse(reader["CreatedDate"].ToString()), reader["Description"].ToString(),
                bool.Parse(reader["IsActive"].ToString()), ((reader["SalesCount"] == DBNull.Value) ? 0 : int.Parse(reader["SalesCount"].ToString())));
		}

		protected virtual List<ProductDetails> GetProductsCollectionFromDataReader(IDataReader reader)
		{
			List<ProductDetails> list = new List<ProductDetails>();
			while (reader.Read())
				list.Add(GetProductFromDataReader(reader));
			return list;
		}

        public abstract bool DeleteProduct(int productId);
        public abstract List<ProductDetails> GetNewProducts();
        public abstract List<ProductDetails> GetProductByCategoryId(int categoryId, bool showAll);
        public abstract ProductDetails GetProductById(int productId);
        public abstract Stream GetProductImageStream(int productId, bool size);
        public abstract byte[] GetProductImageToArray(int productId, bool size);
        public abstract List<ProductDetails> GetProducts(bool showAll);
        public abstract int GetProductsCount();
        public abstract List<ProductDetails> GetProductsTopSales();
        public abstract int InsertProduct(ProductDetails product);
        public abstract bool UpdateProduct(ProductDetails product);
		public abstract bool SetDactiveProduct(int productId);

		#endregion

		#region PayOnline

		/// <summary>
		/// BankGateway and UserName are taken as strings and Status as a byte, so a stored value
		/// above 255 makes byte.Parse throw.
		/// </summary>
		protected virtual PayOnlineDetails GetPayOnlineFromDataReader(IDataReader reader)
		{
			return new PayOnlineDetails(int.Parse(reader["PayOnlineId"].ToString()), int.Parse(reader["OrderId"].ToString()),
				DateTime.Parse(reader["CreatedDate"].ToString()), byte.Parse(reader["Status"].ToString()),
				reader["BankGateway"].ToString(), reader["UserName"].ToString());
		}

		/// <summary>
		/// Reads every remaining row and returns an empty list for an empty result.
		/// </summary>
		protected virtual List<PayOnlineDetails> GetPayOnlinesCollectionFromDataReader(IDataReader reader)
		{
			List<PayOnlineDetails> list = new List<PayOnlineDetails>();
			while (reader.Read())
				list.Add(GetPayOnlineFromDataReader(reader));
			return list;
		}
        
        public abstract List<PayOnlineDetails> GetPayOnlineByTodayDate(DateTime today);
        public abstract List<PayOnlineDetails> GetPayOnlines();
        public abstract List<PayOnlineDetails> GetPayOnlineByUserName(string userName);
        public abstract bool DeletePayOnlineById(int payOnlineId);
        public abstract int InsertPayOnline(PayOnlineDetails payOnlineDetails);

		#endregion

		#region PaySwift

		public abstract bool DeleteSwift(int swiftId);
		public abstract bool DeleteSwiftsByOrderId(int orderId);
		public abstract bool DeleteSwiftsByUserName(string userName);
		public abstract List<PaySwiftDetails> GetSwiftsBetweenDate(DateTime start, DateTime end);
		public abstract PaySwiftDetails GetSwiftById(int swiftId);
		public abstract List<PaySwiftDetails> GetSwiftsByOrderId(int orderId);
		public abstract List<PaySwiftDetails> GetSwiftsByTodayDate(DateTime todayDate);
		public abstract List<PaySwiftDetails> GetSwiftsByUserName(string userName);
		public abstract int GetSwiftsCount();
		public abstract int GetSwiftsCountBetweenDate(DateTime start, DateTime end);
		public abstract int GetSwiftsCountByUserName(string userName);
		public abstract int GetSwiftsCountToday(DateTime today);
        public abstract List<PaySwiftDetails> GetSwifts();
        public abstract bool UpdateSwift(PaySwiftDetails swift);
        public abstract int InsertSwift(PaySwiftDetails swift);

		/// <summary>
		/// Needs all seven columns to be non-null. AccountId and SwiftNumber are kept as text,
		/// while Price goes through decimal.Parse in the current culture.
		/// </summary>
		protected virtual PaySwiftDetails GetPaySwiftFromDataReader(IDataReader reader)
		{
			return new PaySwiftDetails(int.Parse(reader["SwiftId"].ToString()), DateTime.Parse(reader["CreatedDate"].ToString()),
				reader["UserName"].ToString(), reader["AccountId"].ToString(), decimal.Parse(reader["Price"].ToString()),
				reader["SwiftNumber"].ToString(), int.Parse(reader["OrderId"].ToString()));
		}

		/// <summary>
		/// Returns an empty list when the reader has no rows, and leaves the reader open for the
		/// caller.
		/// </summary>
		protected virtual List<PaySwiftDetails> GetPaySwiftsCollectionFromDataReader(IDataReader reader)
		{
			List<PaySwiftDetails> list = new List<PaySwiftDetails>();
			while (reader.Read())
				list.Add(GetPaySwiftFromDataReader(reader));
			return list;
		}

		#endregion
	}
}
