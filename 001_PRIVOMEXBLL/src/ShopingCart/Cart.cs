/*
 * Keeps a shopping cart as an ordered list of CartItem rows, one per product id. Insert merges by
 * product through ItemIndexOfId, while DeleteItem and Update address rows by their list position.
 * Each change stamps LastUpdate with UTC plus 3.5 hours, and Total sums the rows' LineTotal on
 * every read.
 */
using System;
using System.Collections.Generic;

namespace PRIVOMEX.BLL.ShopingCart
{
    /// <summary>
    /// Serializable so the cart can live in the profile, which stores it as binary; CartItem must be
    /// serializable too.
    /// </summary>
    [Serializable]
    public class Cart
    {
        public Cart()
        {
           this.Items = new List<CartItem>();
            // DateCreated is set only here. Later changes move only LastUpdate, which stays
            // DateTime.MinValue until the first change.
            this.DateCreated = DateTime.UtcNow.AddHours(3.5);
        }
        private DateTime _dateCreated;

        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        private List<CartItem> _items;

        public List<CartItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        private DateTime _lastUpdate;

        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }
        
        public double Total
        {
            get
            {
                double runningTotal = 0;
                // The Items setter accepts null, and this check makes Total return 0 in that case
                // instead of throwing.
                if (Items == null)
                {
                    return 0;
                }
                else
                {
                    foreach (CartItem item in Items)
                    {
                        runningTotal += item.LineTotal;
                    }
                    return runningTotal;
                }
            }
        }

        /// <summary>
        /// rowId is a list index: removing row 1 of three moves the old row 2 to index 1, and an
        /// index outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        public void DeleteItem(int rowId)
        {
            Items.RemoveAt(rowId);
            LastUpdate = DateTime.UtcNow.AddHours(3.5);
        }

        public void Insert(int productId, double price, int quantity, string productName, string description, int discount)
        {
            // For example, inserting product 7 with quantity 2 and then with quantity 3 leaves one
            // row with quantity 5.
            int itemIndex = ItemIndexOfId(productId);
            if (itemIndex == -1)
            {
                CartItem newItem = new CartItem();
                newItem.ProductId = productId;
                newItem.Quantity = quantity;
                newItem.Price = price;
                newItem.ProductName = productName;
                newItem.Description = description;
                newItem.Discount = discount;
                Items.Add(newItem);
            }
            else // update quantity
            {
                // For an existing row only the quantity changes, by the quantity given; its price,
                // name, description and discount stay as first inserted.
                Items[itemIndex].Quantity += quantity;
            }

            LastUpdate = DateTime.UtcNow.AddHours(3.5);
        }

        /// <summary>
        /// Addresses the row by index and does not merge by product; ItemIndexOfId always returns
        /// the first row holding a product id.
        /// </summary>
        public void Update(int rowId, int productId, int quantity, double price)
        {
            // modify the cart
            CartItem item = Items[rowId];
            item.ProductId = productId;
            item.Quantity = quantity;
            item.Price = price;
            LastUpdate = DateTime.UtcNow.AddHours(3.5);
        }


        /// <summary>
        /// A linear scan that returns the first matching position, or -1 when no row holds the
        /// product.
        /// </summary>
        private int ItemIndexOfId(int productId)
        {
            int i = 0;
            foreach (CartItem item in Items)
            {
                if (item.ProductId == productId)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }
    }
}
