/*
 * Drives the running shop site through a cookie-keeping Browser and checks the returned HTML
 * against data the static constructor writes straight into the shop database beforehand. Every
 * stored name ends in a per-run Suffix, so assertions can pick out this run's category, product,
 * notice and saying among rows left by earlier runs. Catalogue pages are read anonymously; member
 * tests first register or log in. Each Post sends back the form of whatever page the same browser
 * fetched last, so a Get of the right page must come before it.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The shop's visitors' jobs over HTTP, on the site scripts/test starts (scripts/start-shop). The
    /// data the pages show is stored first in the shop's database through the data layer; the site
    /// caches its lists, so this happens before the tests' first page (scripts/test starts the shop
    /// afresh).
    /// </summary>
    public class ShopSiteTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID, so each run's names differ from the rows earlier
        /// runs left in the database.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The Persian words plus the suffix are the exact texts the pages are expected to show.
        /// </summary>
        private static readonly string Category = "گروه " + Suffix, Product = "محصول " + Suffix, Notic = "اعلان " + Suffix;
        /// <summary>
        /// Ids the database assigns in the static constructor; the tests build the expected links
        /// and query strings from them.
        /// </summary>
        internal static readonly int CategoryId, ProductId, NoticId;

        static ShopSiteTests()
        {
            // The provider is pointed at the same database the site reads, not at the tests'
            // default settings.
            SqlShopProvider shop = OnDatabase(new SqlShopProvider(), ShopDatabase);
            // The category goes in first because the product row needs both its id and its name.
            CategoryId = shop.InsertCategory(new ProductCategoryDetails(0, Category, 1, null, 0));
            // A price of 120000 with 25 after it: the category page is expected to show 90000,
            // which is 120000 less 25 percent. The picture stored is the one the product page test
            // reads back byte for byte.
            ProductId = shop.InsertProduct(new ProductDetails(0, Product, CategoryId, Category, 120000m, 25, null, Picture,
                DateTime.Now, "شرح " + Suffix, true, 0));
            OrderDetails order = new OrderDetails { OrderDate = DateTime.Now, City = "تهران", Address = "خیابان یکم",
                PostalCode = "1234567890", Mobile = "09120000000", Telphone = "02100000000", Description = "", UserName = "buyer" + Suffix };
            // InsertOrders returns the new order's id, which the line needs; this one sold line is
            // the sale the best-selling page test relies on.
            shop.InsertOrderLine(new OrderLineDetails(0, shop.InsertOrders(order), ProductId, Product, 1000000, 120000m));
            NoticId = OnDatabase(new SqlNoticProvider(), ShopDatabase).InsertNotics(new NoticDetails(0, Notic, "متن " + Suffix, DateTime.Now, false, 0));
            // Gives the home page's marquee a saying to show, which the home page test only checks
            // is non-empty.
            OnDatabase(new SqlPronunciationsProvider(), ShopDatabase).InsertPronunciation(new PronunciationDetails(0, "سخن " + Suffix, true));
        }

        /// <summary>
        /// Registers a new member and returns the browser, signed in as that member.
        /// </summary>
        internal static Browser Register(string userName, string password)
        {
            Browser browser = new Browser();
            // The form must be fetched first: Post takes its hidden fields and control names from
            // the current page.
            browser.Get("CreateUser.aspx");
            // The null value names the wizard's next button, so its own caption is sent as the
            // click; the browser's cookies then carry the new member's sign-in.
            browser.Post("UserName", userName, "Password", password, "ConfirmPassword", password,
                "Email", userName + "@mail.example", "Question", "رنگ", "Answer", "آبی", "StepNextButtonButton", null);
            return browser;
        }

        [Fact]
        public void Home_page_shows_the_active_notices_the_category_menu_and_a_saying()
        {
            string page = new Browser().Get("");
            Assert.Contains(string.Format("<a href='/{0}/NoticDetails.aspx'>{1}</a>", NoticId, Notic), page);
            Assert.Contains(string.Format("<a href='/BrowseProducts.aspx?cid={0}'><span>{1}</span></a>", CategoryId, Category), page);
            // Only checks that the marquee holds some text, since which saying it shows is not
            // fixed.
            Assert.Matches("<marquee id=\"PrivomexMarq\"[^>]*>[^<]+</marquee>", page);
        }

        [Fact]
        public void Categories_page_links_each_category_to_its_products()
        {
            string page = new Browser().Get("BrowseCategories.aspx");
            // Matches takes a pattern, so the question mark before cid is escaped.
            Assert.Matches(string.Format("href=\"BrowseProducts.aspx\\?cid={0}\">{1}</a>", CategoryId, Category), page);
            // The category's picture is served by a handler keyed on the category id.
            Assert.Contains("Handler/CategoryHandler.ashx?catId=" + CategoryId, page);
        }

        [Fact]
        public void Category_page_lists_its_products_with_the_discounted_price()
        {
            string page = new Browser().Get("BrowseProducts.aspx?cid=" + CategoryId);
            Assert.Contains(Product, page);
            Assert.Contains("قیمت : 120000 تومان", page);
            // Both prices are checked with the page's own wording, so a change of label fails this
            // test too.
            Assert.Contains("قیمت با اعمال تخفیف : 90000 تومان", page);
        }

        [Fact]
        public void Newest_products_page_lists_the_product()
        {
            Assert.Contains(Product, new Browser().Get("BrowseNewProducts.aspx"));
        }

        [Fact]
        public void Best_selling_page_lists_the_product_sold()
        {
            Assert.Contains(Product, new Browser().Get("BrowseTopProducts.aspx"));
        }

        [Fact]
        public void Product_page_shows_the_product_and_its_picture()
        {
            Browser browser = new Browser();
            string page = browser.Get("ProductDetails.aspx?Id=" + ProductId);
            Assert.Contains(Product, page);
            Assert.Contains("شرح " + Suffix, page);
            // The src is HTML-decoded because ampersands in its query string come escaped in the
            // markup; the image is then fetched relative to the shop's address and must equal the
            // stored bytes.
            string image = HttpUtility.HtmlDecode(Regex.Match(page, "src=\"([^\"]*ProductHandler[^\"]*)\"").Groups[1].Value);
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(ShopSite) })
                Assert.Equal(Picture, client.GetByteArrayAsync(image).Result);
        }

        [Fact]
        public void Notice_list_links_to_the_notice()
        {
            Assert.Contains(string.Format("href=\"NoticDetails.aspx?n={0}\">{1}</a>", NoticId, Notic), new Browser().Get("BrowseNotics.aspx"));
        }

        [Fact]
        public void Notice_page_shows_the_notice_at_its_link_and_its_menu_leads_on()
        {
            Browser browser = new Browser();
            // The notice is opened at its id-prefixed path, the form of link the home page uses.
            string page = browser.Get(NoticId + "/NoticDetails.aspx");
            Assert.Contains(Notic, page);
            Assert.Contains("متن " + Suffix, page);
            // Href resolves the menu link against this nested path the way a browser would, so the
            // link must still lead to the notice list from here.
            Assert.Contains(Notic, browser.Get(Href(browser, "<span>اعلانات</span>")));
        }

        [Fact]
        public void Contact_page_shows_the_address()
        {
            Assert.Contains("info@shop.example", new Browser().Get("ContactUs.aspx"));
        }

        [Fact]
        public void Faq_page_shows_the_questions()
        {
            Assert.Contains("چگونه خريد کنم؟", new Browser().Get("FAQ.aspx"));
        }

        [Fact]
        public void Registration_makes_a_signed_in_member_of_Users_and_refuses_an_empty_name()
        {
            Browser browser = Register("member" + Suffix, "secret#1");
            Assert.Contains("Your account has been successfully created", browser.Page);
            // Continue stores the profile and goes home, where only members of "Users" get the cart.
            browser.Post("ContinueButtonButton", null);
            Assert.Equal("/Default.aspx", browser.Url.AbsolutePath);
            Assert.Contains("سبد خرید (0)", browser.Page);

            // A second browser, so the empty-name attempt is not made while signed in as the
            // member just created.
            Browser empty = Register("", "secret#1");
            Assert.Contains("نام کاربری را وارد کنيد", empty.Page);
            Assert.DoesNotContain("Your account has been successfully created", empty.Page);
        }

        [Fact]
        public void Login_routes_members_and_administrators_to_their_change_password_pages()
        {
            string user = "login" + Suffix;
            Register(user, "secret#1");
            // A right password lands on the member's change-password page; a wrong one stays on
            // the login page.
            Assert.Equal("/UsersProfile/ChangePassword.aspx", LogIn(ShopSite, user, "secret#1").Url.AbsolutePath);
            Assert.Equal("/Login.aspx", LogIn(ShopSite, user, "wrong#1").Url.AbsolutePath);
            // The administrator Global creates.
            Assert.Equal("/ChangePassword.aspx", LogIn(ShopSite, "Admin", AdminPassword).Url.AbsolutePath);
        }

        [Fact]
        public void Member_changes_the_password()
        {
            string user = "password" + Suffix;
            Register(user, "secret#1");
            Browser browser = LogIn(ShopSite, user, "secret#1");
            // LogIn left the browser on the change-password page, so this Post fills that page's
            // form.
            browser.Post("CurrentPassword", "secret#1", "NewPassword", "secret#2", "ConfirmNewPassword", "secret#2", "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", browser.Page);

            Assert.Equal("/UsersProfile/ChangePassword.aspx", LogIn(ShopSite, user, "secret#2").Url.AbsolutePath);
            // After the change, the old password must fail.
            Assert.Equal("/Login.aspx", LogIn(ShopSite, user, "secret#1").Url.AbsolutePath);
        }

        [Fact]
        public void Member_edits_the_profile_and_sees_it_again()
        {
            Browser browser = Register("profile" + Suffix, "secret#1");
            // Fetched first so Post sends back the profile form rather than the registration page.
            browser.Get("EditProfile.aspx");
            browser.Post("TextBox_FirstName", "علی", "TextBox_LastName", "رضایی", "TextBox_Address", "خیابان دوم", "TextBox_Mobile", "09121111111",
                "TextBox_City", "شیراز", "TextBox_PostCode", "7654321", "TextBox_Tel", "07100000000", "TextBox_Email", "ali@mail.example",
                "Button_SaveChanges", null);

            string page = browser.Get("EditProfile.aspx");
            // Each saved value must come back as a text box's value attribute.
            foreach (string value in new[] { "علی", "رضایی", "خیابان دوم", "09121111111", "شیراز", "7654321", "07100000000", "ali@mail.example" })
                Assert.Contains("value=\"" + value + "\"", page);
            // The member's name shows on the page though it was not part of the edit.
            Assert.Contains("profile" + Suffix, page);
        }
    }
}
