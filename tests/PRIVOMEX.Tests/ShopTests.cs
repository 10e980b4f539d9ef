/*
 * Exercises the business-layer classes for categories, products, orders, order lines and the three
 * payment kinds against a real database, checking stored values, listings, refused duplicates and
 * deletes that must fail while other rows still depend on a record. Test pictures are drawn in
 * memory at chosen sizes so the stored thumbnails can be measured. The database tests create their
 * own rows, named with a per-run Suffix, and remove them at the end in dependency order: an order
 * before its product, a product before its category. The cart test needs no database.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PRIVOMEX.BLL.ShopingCart;
using PRIVOMEX.BLL.Shops;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The shop's categories, products, orders and payments through the business layer, SqlClient,
    /// the stand-in and MariaDB.
    /// </summary>
    public class ShopTests
    {
        /// <summary>
        /// Names carry it because the database keeps rows between runs and refuses a second
        /// category or product of the same name.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Draws a solid-coloured bitmap of the given size and encodes it, giving real image bytes
        /// whose dimensions the thumbnail checks can compare.
        /// </summary>
        private static byte[] Picture(int width, int height, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                // The Graphics is disposed before Save so the drawing is finished when the bitmap
                // is encoded.
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.SteelBlue);
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Decodes stored bytes only to read their width and height.
        /// </summary>
        private static Size SizeOf(byte[] picture)
        {
            using (Image image = Image.FromStream(new MemoryStream(picture)))
                return image.Size;
        }

        private static int NewCategory(string name)
        {
            // Insert returns the new id, or -1 for a name already taken, which the assertion
            // rejects.
            int id = new ProductCategories { CategoryName = name + " " + Suffix, Priority = 1, CategoryImage = Picture(200, 120, ImageFormat.Png) }.Insert();
            Assert.True(id > 0);
            return id;
        }

        private static int NewProduct(string name, int categoryId, bool isActive)
        {
            // Every helper product costs 1250.5, has 10 as its discount and carries a 200 by 120
            // JPEG.
            int id = Products.Insert(name + " " + Suffix, categoryId, 1250.5m, 10, Picture(200, 120, ImageFormat.Jpeg), "about " + name, isActive);
            Assert.True(id > 0);
            return id;
        }

        /// <summary>
        /// Builds a cash, registered-post order and adds a line of quantity 2 at 1250.5 for each
        /// product id given; with none given the order has no lines.
        /// </summary>
        private static int NewOrder(string userName, params int[] productIds)
        {
            Orders order = new Orders
            {
                PayType = PayType.Cash, SendType = SendType.PostSefareshi, Status = OrderStatus.New, UserName = userName,
                City = "تهران", Address = "خیابان یکم", PostalCode = "1234567890", Mobile = "09120000000",
                Telphone = "02100000000", Description = "زود بفرستید", TotalPrice = 2501m, SendPrice = 15m
            };
            int id = order.Insert();
            Assert.True(id > 0);
            foreach (int productId in productIds)
                Assert.True(new OrderLines { OrderId = id, ProductId = productId, Quantity = 2, Price = 1250.5m }.Insert() > 0);
            return id;
        }

        [Fact]
        public void A_category_and_a_product_keep_their_images_until_deleted()
        {
            int categoryId = NewCategory("books");
            // Same name with another priority is still refused with -1.
            Assert.Equal(-1, new ProductCategories { CategoryName = "books " + Suffix, Priority = 2 }.Insert());
            // The category image is stored from 200 by 120 and comes back 100 by 60: halved, so
            // its longer side is 100.
            Assert.Equal(new Size(100, 60), SizeOf(ProductCategories.GetImageToByteArray(categoryId)));

            byte[] large = Picture(200, 120, ImageFormat.Jpeg);
            int productId = Products.Insert("atlas " + Suffix, categoryId, 1250.5m, 10, large, "maps", true);
            Assert.True(productId > 0);
            // The same name again in the same category is refused.
            Assert.Equal(-1, Products.Insert("atlas " + Suffix, categoryId, 1m, 0, large, "again", true));
            // The small image is the reduced one; the large one is returned byte for byte as
            // uploaded.
            Assert.Equal(new Size(100, 60), SizeOf(Products.GetImageToByteArray(productId, ImageSize.Small)));
            Assert.Equal(large, Products.GetImageToByteArray(productId, ImageSize.Large));

            Products product = Products.GetProductById(productId);
            Assert.Equal("books " + Suffix, product.CategoryName);
            Assert.Equal(1250.5m, product.Price);
            Assert.Equal(10, product.Discount);
            Assert.True(product.IsActive);
            // A product that no order holds has sold nothing.
            Assert.Equal(0, product.SalesCount);
            Assert.Equal(1, ProductCategories.GetCategoryById(categoryId).ProductCount);

            // Updates: a new product image (both sizes), a category left without one keeps its own.
            byte[] tall = Picture(60, 120, ImageFormat.Png);
            Assert.True(Products.Update(productId, "atlas " + Suffix, categoryId, 990m, 5, tall, "new maps", true));
            Assert.Equal(990m, Products.GetProductById(productId).Price);
            // 60 by 120 comes back 50 by 100: the longer side again becomes 100 and the other
            // shrinks in proportion.
            Assert.Equal(new Size(50, 100), SizeOf(Products.GetImageToByteArray(productId, ImageSize.Small)));
            Assert.Equal(tall, Products.GetImageToByteArray(productId, ImageSize.Large));
            Assert.True(ProductCategories.Update(categoryId, "novels " + Suffix, 3, null));
            Assert.Equal("novels " + Suffix, ProductCategories.GetCategoryById(categoryId).CategoryName);
            Assert.NotNull(ProductCategories.GetImageToByteArray(categoryId));

            // Disabling keeps the row and only clears IsActive.
            Assert.True(Products.DisableProduct(productId));
            Assert.False(Products.GetProductById(productId).IsActive);

            // A category that still holds a product stays.
            Assert.False(ProductCategories.Delete(categoryId));
            Assert.True(Products.Delete(productId));
            Assert.Null(Products.GetProductById(productId));
            // With its product gone the category's count drops to 0, which lets the delete below
            // succeed.
            Assert.Contains(ProductCategories.GetCategories(), c => c.Id == categoryId && c.ProductCount == 0);
            Assert.True(ProductCategories.Delete(categoryId));
            Assert.DoesNotContain(ProductCategories.GetCategories(), c => c.Id == categoryId);
        }

        [Fact]
        public void A_cart_keeps_one_row_a_product_and_adds_the_quantity_put_in()
        {
            Cart cart = new Cart();
            // The same product id twice: the second call adds to the existing row rather than
            // making another.
            cart.Insert(7, 1000, 2, "pen", "red", 10);
            cart.Insert(7, 1000, 3, "pen", "red", 10);
            Assert.Equal(5, cart.Items.Single().Quantity);
            // 5 pens at 1000 with a discount of 10 percent: 5000 less 500 is 4500.
            Assert.Equal(4500, cart.Total);
        }

        [Fact]
        public void Products_are_listed_by_category_newest_first_and_by_sales()
        {
            int categoryId = NewCategory("toys");
            int hidden = NewProduct("kite", categoryId, false);
            int shown = NewProduct("ball", categoryId, true);

            // With false only active products are listed; with true both, the later insert first.
            Assert.Equal(new[] { shown }, Products.GetProducts(categoryId, false).Select(p => p.Id));
            Assert.Equal(new[] { shown, hidden }, Products.GetProducts(categoryId, true).Select(p => p.Id));
            // The product just made is the newest active one, and the inactive one is left out
            // entirely.
            Assert.Equal(shown, Products.GetNewProducts()[0].Id);
            Assert.DoesNotContain(Products.GetNewProducts(), p => p.Id == hidden);

            string user = "buyer" + Suffix;
            // The helper's order already holds a line of 2 for this product.
            int orderId = NewOrder(user, shown);
            Assert.True(new OrderLines { OrderId = orderId, ProductId = shown, Quantity = 1000000, Price = 1m }.Insert() > 0);
            Products top = Products.GetProducts().FirstOrDefault(p => p.Id == shown);
            Assert.NotNull(top);
            // 2 from the helper's line plus 1000000 from the line added above.
            Assert.Equal(1000002, top.SalesCount);

            // A product that was ordered stays (it can only be disabled) until its order goes.
            Assert.False(Products.Delete(shown));
            Assert.True(Orders.Delete(orderId));
            // & rather than && so every delete runs even if an earlier one fails, leaving no rows
            // behind.
            Assert.True(Products.Delete(shown) & Products.Delete(hidden) & ProductCategories.Delete(categoryId));
        }

        [Fact]
        public void An_order_keeps_its_lines_is_listed_by_user_and_status_and_goes_with_them()
        {
            int categoryId = NewCategory("pens");
            int first = NewProduct("red pen", categoryId, true), second = NewProduct("blue pen", categoryId, true);
            string user = "orderer" + Suffix;
            int orderId = NewOrder(user, first, second);

            Orders order = Orders.GetOrderById(orderId);
            // Two lines, one per product passed to the helper.
            Assert.Equal(2, order.OrderLineCount);
            Assert.Equal(user, order.UserName);
            Assert.Equal("تهران", order.City);
            Assert.Equal("02100000000", order.Telphone);
            Assert.Equal(2501m, order.TotalPrice);
            Assert.Equal(PayType.Cash, order.PayType);
            // An order not yet sent reads back with DateTime.MinValue as its send date.
            Assert.Equal(DateTime.MinValue, order.SendDate);
            // Lines come back in the order they were inserted.
            Assert.Equal(new[] { "red pen " + Suffix, "blue pen " + Suffix }, OrderLines.GetOrderLines(orderId).Select(l => l.ProductName));
            Assert.Equal(new[] { orderId }, Orders.GetOrders(user).Select(o => o.Id));
            Assert.Contains(Orders.GetOrders(PayType.Cash), o => o.Id == orderId);
            Assert.Contains(Orders.GetOrders(SendType.PostSefareshi), o => o.Id == orderId);
            // Counts cover every order in the database, so only more than zero can be relied on.
            Assert.True(Orders.Count(PayType.Cash) > 0 && Orders.Count(SendType.PostSefareshi) > 0 && Orders.Count(OrderStatus.New) > 0);

            Assert.Contains(Orders.GetOrders(OrderStatus.New), o => o.Id == orderId);
            Assert.True(Orders.Update(orderId, OrderStatus.Confirmed));
            Assert.Equal(OrderStatus.Confirmed, Orders.GetOrderById(orderId).Status);
            Assert.Contains(Orders.GetOrders(OrderStatus.Confirmed), o => o.Id == orderId);
            // A status change moves the order from one status list to the other.
            Assert.DoesNotContain(Orders.GetOrders(OrderStatus.New), o => o.Id == orderId);

            Assert.True(Orders.Delete(orderId));
            // A second delete finds nothing and returns false.
            Assert.False(Orders.Delete(orderId));
            Assert.Null(Orders.GetOrderById(orderId));
            Assert.Empty(Orders.GetOrders(user));
            // The order's lines went with it.
            Assert.Empty(OrderLines.GetOrderLines(orderId));
            Assert.True(Products.Delete(first) & Products.Delete(second) & ProductCategories.Delete(categoryId));
        }

        [Fact]
        public void A_cash_payment_is_taken_once_and_the_order_leaves_the_unpaid_list()
        {
            string user = "cash" + Suffix;
            int orderId = NewOrder(user);
            // An order with no cash payment yet is among those GetOrdersWithoutCash lists.
            Assert.Contains(Orders.GetOrdersWithoutCash(), o => o.Id == orderId);

            int cashId = new Cashs { OrderId = orderId, UserName = user }.Insert();
            Assert.True(cashId > 0);
            // A second cash payment for the same order is refused with -1.
            Assert.Equal(-1, new Cashs { OrderId = orderId, UserName = user }.Insert());
            Assert.Equal(orderId, Cashs.GetCashById(cashId).OrderId);
            Assert.DoesNotContain(Orders.GetOrdersWithoutCash(), o => o.Id == orderId);
            Assert.True(Orders.Delete(orderId));
        }

        [Fact]
        public void A_bank_transfer_is_recorded_once_listed_by_user_and_deleted()
        {
            string user = "swift" + Suffix;
            int orderId = NewOrder(user);
            DateTime date = new DateTime(2010, 3, 25, 13, 30, 0);
            // The same order, reference, amount, number and date given twice: the second is
            // refused.
            int swiftId = Swifts.Insert(orderId, user, "0101-" + Suffix, 2516m, "SW" + Suffix, date);
            Assert.True(swiftId > 0);
            Assert.Equal(-1, Swifts.Insert(orderId, user, "0101-" + Suffix, 2516m, "SW" + Suffix, date));

            // A user named as the order's number has transfers of his own only.
            Assert.Equal(swiftId, Swifts.GetSwifts(orderId).Single().Id);
            Assert.Empty(Swifts.GetSwifts(orderId.ToString()));
            // Looked up by the real user name, the one transfer comes back with every field as
            // stored, the date to the second.
            Swifts swift = Swifts.GetSwifts(user).Single();
            Assert.Equal(swiftId, swift.Id);
            Assert.Equal(orderId, swift.OrderId);
            Assert.Equal("SW" + Suffix, swift.SwiftNumber);
            Assert.Equal(2516m, swift.Price);
            Assert.Equal(date, swift.CreatedDate);

            Assert.True(Swifts.Delete(swiftId));
            Assert.Empty(Swifts.GetSwifts(user));
            Assert.True(Orders.Delete(orderId));
        }

        [Fact]
        public void Online_payments_are_listed_by_user()
        {
            string user = "online" + Suffix;
            int orderId = NewOrder(user);
            int paid = PayOnlines.Insert(orderId, PayOnlineStatus.Confirm, "gateway", user);
            Assert.True(paid > 0);

            PayOnlines payment = PayOnlines.GetPayOnlines(user).Single();
            Assert.Equal(paid, payment.Id);
            // Status is read back as a byte, so the enum is cast before comparing.
            Assert.Equal((byte)PayOnlineStatus.Confirm, payment.Status);
            Assert.Equal("gateway", payment.BankGateway);
            Assert.Equal(orderId, payment.OrderId);
            // A user with no payments gets an empty list, not null.
            Assert.Empty(PayOnlines.GetPayOnlines("nobody" + Suffix));
            Assert.True(PayOnlines.Delete(paid));
            Assert.True(Orders.Delete(orderId));
        }
    }
}
