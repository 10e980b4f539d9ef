/*
 * Holds one shopping-cart line (product id, name, description, unit price, whole-number discount
 * percentage and quantity) and derives the line's total from price, discount and quantity.
 */
using System;

namespace PRIVOMEX.BLL.ShopingCart
{
    [Serializable]
    public class CartItem
    {
        private string _description;
        private int _discount;
        private double _price;
        private int _productId;
        private string _productName;
        private int _quantity;

        public string Description { get { return _description; } set { _description = value; } }
        public int Discount { get { return _discount; } set { _discount = value; } }
        public double LineTotal
        {
            get
            {
                // Price is a double, so Price * Discount / 100 is floating-point division and
                // keeps fractions. For example, Price 50, Discount 10 and Quantity 3 give 3 * (50
                // - 5) = 135.
                return Quantity * (Price - Price * Discount / 100);
            }
        }
        public double Price { get { return _price; } set { _price = value; } }
        public int ProductId { get { return _productId; } set { _productId = value; } }
        public string ProductName { get { return _productName; } set { _productName = value; } }
        public int Quantity { get { return _quantity; } set { _quantity = value; } }

        public CartItem(int productId, string productName, string description, double price, int discount, int quantity)
        {
            ProductId = productId;
            ProductName = productName;
            Description = description;
            Price = price;
            Discount = discount;
            Quantity = quantity;
        }

        /// <summary>
        /// Leaves strings null and numbers zero until the properties are set.
        /// </summary>
        public CartItem() { }
    }
}
