using System.Collections.Generic;

namespace PRIVOMEX.BLL.Shops
{
    /// <summary>
    /// Business object for one order line; cached line lists are purged after a successful insert.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class OrderLines : BaseShops
    {

        private int _orderId;
        private decimal _price;
        private int _productId;
        private string _productName;
        private int _quantity;

        public int OrderId { get { return _orderId; } set { _orderId = value; } }
        public decimal Price { get { return _price; } set { _price = value; } }
        public int ProductId { get { return _productId; } set { _productId = value; } }
        public string ProductName { get { return _productName; } set { _productName = value; } }
        public int Quantity { get { return _quantity; } set { _quantity = value; } }

        public OrderLines(int orderLineId, int orderId, int productId, string productName, int quantity, decimal price)
        {
            Id = orderLineId;
            OrderId = orderId;
            ProductId = productId;
            ProductName = productName;
            Quantity = quantity;
            Price = price;
        }

        public OrderLines() { }

        /// <summary>
        /// Shows the contents (lines) of an order.
        /// </summary>
        /// <param name="orderId">Identifier property of Order object.</param>
        /// <returns>List of OrderLines objects.</returns>
        public static List<OrderLines> GetOrderLines(int orderId)
        {
            List<OrderLines> orderLines;
            // The key starts with the same string Insert passes to PurgeCacheItems; one entry is
            // kept per order id.
            string cacheKey = "Shop_OrderLines_GetOrderLins_" + orderId;

            if (Settings.EnableCaching)
            {
                // The cached list is one shared instance for every caller until it expires or is
                // purged; do not modify it.
                orderLines = Cache[cacheKey] as List<OrderLines>;
                if (orderLines == null)
                {
                    List<DAL.OrderLineDetails> records = DAL.SiteProvider.Shop.GetOrderLinsByOrderId(orderId);
                    orderLines = GetOrderLinesCollectionFromOrderLinesDAL(records);
                    CacheData(cacheKey, orderLines);
                }
            }
            else
            {
                List<DAL.OrderLineDetails> records = DAL.SiteProvider.Shop.GetOrderLinsByOrderId(orderId);
                orderLines = GetOrderLinesCollectionFromOrderLinesDAL(records);
            }

            return orderLines;
        }

        /// <summary>
        /// This method inserts a new line to the orderlines database. 
        /// </summary>
        /// <param name="orderId">Order identifier.</param>
        /// <param name="productId">A valid product  identifier.</param>
        /// <param name="quantity">Quantity of product.</param>
        /// <param name="price">Current product price determine in by product object by viewed page.</param>
        /// <returns>An integer contains of number of effected records and if &lt; 0 to indicat that insert not succeeded.</returns>
        public static int Insert(int orderId, int productId, int quantity, decimal price)
        {
            // Line id 0 and a null product name are passed; only order, product, quantity and
            // price come from the caller.
            DAL.OrderLineDetails record = new DAL.OrderLineDetails(0, orderId, productId, null, quantity, price);
            int result = DAL.SiteProvider.Shop.InsertOrderLine(record);
            // The cache is purged only when the insert reports at least one affected row; zero or
            // negative results leave cached lines in place.
            if (Settings.EnableCaching & result > 0) PurgeCacheItems("Shop_OrderLines");
            return result;
        }

        /// <summary>
        /// Helper method to help performing "Insert" operation by object data source control
        /// </summary>
        /// <returns>An integer contains of number of effected records and if &lt; 0 to indicat that insert not succeeded.</returns>
        public int Insert()
        {
            // Uses the instance's OrderId, ProductId, Quantity and Price; its Id and ProductName
            // are not passed.
            return Insert(OrderId, ProductId, Quantity, Price);
        }

        private static OrderLines GetOrderLineFromOrderLineDAL(DAL.OrderLineDetails record)
        {
            // A null record yields null, which the collection builder adds as a null entry.
            if (record != null)
                return new OrderLines(record.OrderLineId, record.OrderId, record.ProductId, record.ProductName, record.Quantity, record.Price);
            else
                return null;
        }

        private static List<OrderLines> GetOrderLinesCollectionFromOrderLinesDAL(List<DAL.OrderLineDetails> records)
        {
            List<OrderLines> orderLines = new List<OrderLines>();
            // Records must not be null; an empty list gives an empty result.
            foreach (DAL.OrderLineDetails record in records)
            {
                orderLines.Add(GetOrderLineFromOrderLineDAL(record));
            }
            return orderLines;
        }
    }
}
