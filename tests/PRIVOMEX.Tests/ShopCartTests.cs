/*
 * Tests a member's shopping over HTTP, from the cart and checkout to the member's own orders and
 * payments. Three products are used: the first from ShopSiteTests, and two more in a category the
 * static constructor creates. Each test registers its own member with a name-prefix plus Suffix,
 * so the orders and payments read back through the shared SqlShopProvider belong to that test
 * alone. AddToCart, CheckOut and Open drive the pages. Order writes an order straight into the
 * database for the pages that list orders and payments.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The customer's jobs over HTTP on the started shop: the cart, checkout, and one's orders and payments.
    /// The product the lists show is ShopSiteTests' (stored before the site caches its lists); it is never
    /// bought here, so that it stays among the best-selling. Two more products sit in a category of their own.
    /// </summary>
    public class ShopCartTests : SiteTests
    {
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// A single provider on the shop database, used by the constructor, by Order and by the
        /// tests' checks.
        /// </summary>
        private static readonly SqlShopProvider Shop = OnDatabase(new SqlShopProvider(), ShopDatabase);
        /// <summary>
        /// First is ShopSiteTests' product; the other two ids are set by the static constructor.
        /// </summary>
        private static readonly int First = ShopSiteTests.ProductId, CategoryId, Second, Third;
        private static readonly string FirstName, SecondName = "کالا " + Suffix, ThirdName = "جنس " + Suffix;

        static ShopCartTests()
        {
            // A category of their own, so that its page lists the second and third products.
            CategoryId = Shop.InsertCategory(new ProductCategoryDetails(0, "دسته " + Suffix, 1, null, 0));
            Second = Shop.InsertProduct(new ProductDetails(0, SecondName, CategoryId, null, 50000m, 0, null, Picture,
                DateTime.Now, "شرح", true, 0));
            Third = Shop.InsertProduct(new ProductDetails(0, ThirdName, CategoryId, null, 30000m, 0, null, Picture,
                DateTime.Now, "شرح", true, 0));
            // The first product's name is read from the database, since the tests expect it in the
            // cart.
            FirstName = Shop.GetProductById(First).ProductName;
        }

        /// <summary>
        /// A new member, signed in, whose profile holds the user name (the registration's Continue).
        /// </summary>
        private static Browser Member(string name)
        {
            Browser browser = ShopSiteTests.Register(name + Suffix, "secret#1");
            // The registration's Continue button is pressed after signing up.
            browser.Post("ContinueButtonButton", null);
            return browser;
        }

        /// <summary>
        /// A new member with the second and third products in the cart, added from their category's page.
        /// </summary>
        private static Browser MemberWithCart(string name)
        {
            Browser browser = Member(name);
            AddToCart(browser, "BrowseProducts.aspx?cid=" + CategoryId, Second);
            AddToCart(browser, "BrowseProducts.aspx?cid=" + CategoryId, Third);
            return browser;
        }

        /// <summary>
        /// Opens a page and presses the add-to-cart button of the product's row (the first button after its link).
        /// </summary>
        private static void AddToCart(Browser browser, string page, int productId)
        {
            browser.Get(page);
            // The closing quote after the id keeps Id=5 from matching Id=50. The match runs on
            // lazily to the first name attribute after the link and keeps that name's last three
            // $-separated parts, for example "b$c$d" from "a$b$c$d".
            string button = Regex.Match(browser.Page, "ProductDetails.aspx\\?Id=" + productId + "\".*?name=\"[^\"]*\\$(\\w+\\$\\w+\\$\\w+)\"",
                RegexOptions.Singleline).Groups[1].Value;
            browser.Post(button, null);
        }

        /// <summary>
        /// Goes through the checkout from its address step: the address, the cart, the payment, finish.
        /// </summary>
        private static void CheckOut(Browser browser)
        {
            // The address step. The next two posts pass the cart and payment steps with their
            // defaults.
            browser.Post("TextBox_FirstName", "علی", "TextBox_LastName", "رضایی", "TextBox_Address", "کوچه " + Suffix, "TextBox_City", "یزد",
                "TextBox_Mobile", "09120000000", "TextBox_PostCode", "1234567890", "TextBox_Tel", "03500000000", "StepNextButton", null);
            browser.Post("StepNextButton", null);
            browser.Post("StepNextButton", null);
            browser.Post("FinishButton", null);
        }

        /// <summary>
        /// Follows the members' menu link of that title on the page Redirect.aspx sends the member to.
        /// </summary>
        private static string Open(Browser browser, string title)
        {
            // The members' menu is read from the page Redirect.aspx leads to.
            browser.Get("Redirect.aspx");
            return browser.Get(Href(browser, title));
        }

        private static int Order(string userName)
        {
            // The order gets two units of the second product and one of the third, 2 × 50000 +
            // 30000 = 130000.
            int orderId = Shop.InsertOrders(new OrderDetails { OrderDate = DateTime.Now, City = "یزد", Address = "کوچه " + Suffix,
                PostalCode = "1234567890", Mobile = "09120000000", Telphone = "02100000000", Description = "", UserName = userName });
            Shop.InsertOrderLine(new OrderLineDetails(0, orderId, Second, null, 2, 50000m));
            Shop.InsertOrderLine(new OrderLineDetails(0, orderId, Third, null, 1, 30000m));
            return orderId;
        }

        [Fact]
        public void Products_are_added_to_the_cart_from_the_lists_and_the_product_page()
        {
            Browser browser = Member("adder");
            AddToCart(browser, "BrowseProducts.aspx?cid=" + ShopSiteTests.CategoryId, First);
            AddToCart(browser, "BrowseNewProducts.aspx", First);
            AddToCart(browser, "BrowseTopProducts.aspx", First);
            browser.Get("ProductDetails.aspx?Id=" + Second);
            // FormViewProduct$ctl02 is the add button on the product page.
            browser.Post("FormViewProduct$ctl02", null);

            // The site menu's cart link leads to the cart.
            browser.Get(Regex.Match(browser.Get("Default.aspx"), "<a href='/([^']*)' ><span>سبد خرید \\(2\\)").Groups[1].Value);
            // The menu's cart link showed (2): it counts cart lines, not units. The three adds of
            // the first product merged into one line of quantity 3.
            Assert.Matches("(?s)" + FirstName + "</td>.*?<td>\\s*3\\s*<input", browser.Page);
            Assert.Matches("(?s)" + SecondName + "</td>.*?<td>\\s*1\\s*<input", browser.Page);
            // The second product accounts for 50000 of the 320000 total.
            Assert.Contains("جمع مبلغ پرداختی: 320000", browser.Page);
        }

        [Fact]
        public void Cart_changes_a_quantity_and_removes_an_item_by_zero_or_delete()
        {
            Browser browser = MemberWithCart("changer");
            browser.Get("ShowCart.aspx");
            // ctl02 names the first row of the grid, here the second product, which was added
            // first.
            browser.Post("CartGrid$ctl02$Edit", null);
            browser.Post("TextBox_Quantity", "3", "CartGrid$ctl02$Update", null);
            Assert.Matches("(?s)" + SecondName + "</td>.*?<td>\\s*3\\s*<input", browser.Get("ShowCart.aspx"));

            browser.Post("CartGrid$ctl02$Edit", null);
            // A quantity of 0 removes the line.
            browser.Post("TextBox_Quantity", "0", "CartGrid$ctl02$Update", null);
            Assert.DoesNotContain(SecondName, browser.Get("ShowCart.aspx"));
            Assert.Contains(ThirdName, browser.Page);
            // With the second product gone, ctl02 now names the third product's row.
            browser.Post("CartGrid$ctl02$Delete", null);
            Assert.DoesNotContain(ThirdName, browser.Get("ShowCart.aspx"));
            Assert.Contains("سبد خرید (0)", browser.Page);
        }

        [Fact]
        public void Checkout_saves_the_order_with_a_line_per_item_and_empties_the_cart()
        {
            Browser browser = MemberWithCart("checkout");
            browser.Get("CheckOut.aspx");
            CheckOut(browser);

            OrderDetails order = Shop.GetOrderByUserName("checkout" + Suffix).Single();
            // 80000 is one unit of each, 50000 + 30000, and the send type is the normal one.
            Assert.Equal(new object[] { "کوچه " + Suffix, "یزد", 80000m, (byte)SendType.Normal },
                new object[] { order.Address, order.City, order.TotalPrice, order.SendType });
            // The line ids are sorted before comparing, so the order the lines were saved in does
            // not matter.
            Assert.Equal(new[] { Second, Third }, Shop.GetOrderLinsByOrderId(order.OrderId).Select(l => l.ProductId).OrderBy(id => id));
            Assert.Contains("سبد خرید (0)", browser.Get("ShowCart.aspx"));
        }

        [Fact]
        public void Checkout_by_an_anonymous_visitor_stays_on_the_login_step()
        {
            Browser browser = new Browser();
            browser.Get("CheckOut.aspx");
            // Without a login, the first Next leaves the wizard on its login step and does not
            // reach the address form.
            browser.Post("StartNextButton", null);
            Assert.Contains("Login1$UserName", browser.Page);
            Assert.DoesNotContain("TextBox_Address", browser.Page);
        }

        [Fact]
        public void Visitor_who_logs_in_at_checkout_orders_the_cart_filled_before()
        {
            // The account is made first; the cart is then filled by a browser that is not signed
            // in.
            Member("visitor");
            Browser browser = new Browser();
            AddToCart(browser, "BrowseProducts.aspx?cid=" + CategoryId, Second);
            browser.Get("ProductDetails.aspx?Id=" + Third);
            browser.Post("FormViewProduct$ctl02", null);
            browser.Get("CheckOut.aspx");
            // Signing in at the checkout's login step keeps the cart filled before it.
            browser.Post("UserName", "visitor" + Suffix, "Password", "secret#1", "LoginButton", null);
            CheckOut(browser);

            OrderDetails order = Shop.GetOrderByUserName("visitor" + Suffix).Single();
            Assert.Equal(new[] { Second, Third }, Shop.GetOrderLinsByOrderId(order.OrderId).Select(l => l.ProductId).OrderBy(id => id));
        }

        [Fact]
        public void Member_sees_the_orders_and_the_lines_of_the_one_selected()
        {
            Browser browser = Member("orders");
            // The order is written to the database directly, not through checkout.
            Order("orders" + Suffix);
            Assert.Contains("کوچه " + Suffix, Open(browser, "وضعیت سفارشهای کاربر"));
            Assert.Contains("<td>New</td>", browser.Page);
            // Selecting the first row lists that order's lines.
            browser.Post("GridView_BuyList$ctl02$Select", null);
            Assert.Contains(SecondName, browser.Page);
            Assert.Contains(ThirdName, browser.Page);
        }

        [Fact]
        public void Member_records_a_bank_transfer_for_an_order_and_sees_it_listed()
        {
            Browser browser = Member("payer");
            int orderId = Order("payer" + Suffix);
            Open(browser, "ثبت حواله های کاربر");
            // The date is typed in the Persian calendar form year/month/day.
            browser.Post("DropDownListOrders", orderId.ToString(), "TextBoxAccountId", "ACC-" + Suffix, "TextBoxPrice", "290000",
                "TextBoxSwiftNumber", "SW-" + Suffix, "TextBoxDate", "1389/01/05", "Button_Save1", null);
            Assert.Contains("گزینه مورد نظر در نرم افزار ثبت شد.", browser.Page);
            Assert.Contains("SW-" + Suffix, browser.Page);
            // The transfer is dated as typed: 5 Farvardin 1389 is 25 March 2010.
            Assert.Equal(new DateTime(2010, 3, 25), Shop.GetSwiftsByUserName("payer" + Suffix).Single().CreatedDate);
        }

        [Fact]
        public void Member_sees_the_transfers_cash_and_online_payments_each_with_its_order()
        {
            string user = "payments" + Suffix;
            Browser browser = Member("payments");
            int orderId = Order(user);
            // One payment of each kind for the same order, written straight to the database.
            Shop.InsertSwift(new PaySwiftDetails(0, DateTime.Now, user, "ACC-" + Suffix, 290000m, "SWP-" + Suffix, orderId));
            Shop.InsertCash(new CashDetails(0, orderId, user, DateTime.Now));
            Shop.InsertPayOnline(new PayOnlineDetails(0, orderId, DateTime.Now, 1, "Gateway-" + Suffix, user));
            // Each entry holds the menu title, the grid's name, and text the list must show.
            foreach (string[] page in new[] { new[] { "حواله های واریزی کاربر", "GridView_SwiftList", "SWP-" + Suffix },
                new[] { "پرداخت های نقدی کاربر", "GridView_CashList", "<td>" + orderId + "</td>" }, new[] { "پرداخت های اینترنتی کاربر", "GridView_OnlineList", "Gateway-" + Suffix } })
            {
                Assert.Contains(page[2], Open(browser, page[0]));
                // Selecting the first row shows the payment's order, with its address and a
                // product line.
                browser.Post(page[1] + "$ctl02$Select", null);
                Assert.Contains("کوچه " + Suffix, browser.Page);
                Assert.Contains(SecondName, browser.Page);
            }
        }
    }
}
