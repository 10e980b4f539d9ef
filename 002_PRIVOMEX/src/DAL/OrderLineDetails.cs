/*
 * Holds one order line as a plain data object: its own id, the order it belongs to, the product's
 * id and name, a quantity and a price. It is filled either all at once through the six-argument
 * constructor or property by property after the empty constructor.
 */
namespace PRIVOMEX.DAL
{
    public class OrderLineDetails
    {
        /// <summary>
        /// Stores every argument as given with no checks, so a null productName or a negative
        /// quantity or price is kept unchanged.
        /// </summary>
        public OrderLineDetails(int orderLineId, int orderId, int productId, string productName, int quantity, decimal price)
        {
            OrderLineId = orderLineId;
            OrderId = orderId;
            ProductId = productId;
            ProductName = productName;
            Quantity = quantity;
            Price = price;
        }
        /// <summary>
        /// Leaves every field at its default: zero for the ids, quantity and price, and null for
        /// ProductName, until the caller sets the properties.
        /// </summary>
        public OrderLineDetails()
        {
        }

        private int _orderId;

        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        private int _orderLineId;

        public int OrderLineId
        {
            get { return _orderLineId; }
            set { _orderLineId = value; }
        }
        private decimal _price;

        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _productId;

        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        private string _productName;

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }
        private int _quantity;

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
    }
}
