using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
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
    public class ShopSiteTests
    {
        internal const string Site = "http://127.0.0.1:8005/";
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        // A 1x1 GIF: the product's picture as uploaded.
        internal static readonly byte[] Picture = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
        private static readonly string Category = "گروه " + Suffix, Product = "محصول " + Suffix, Notic = "اعلان " + Suffix;
        internal static readonly int CategoryId, ProductId, NoticId;

        static ShopSiteTests()
        {
            SqlShopProvider shop = OnShopDatabase(new SqlShopProvider());
            CategoryId = shop.InsertCategory(new ProductCategoryDetails(0, Category, 1, null, 0));
            ProductId = shop.InsertProduct(new ProductDetails(0, Product, CategoryId, Category, 120000m, 25, null, Picture,
                DateTime.Now, "شرح " + Suffix, true, 0));
            OrderDetails order = new OrderDetails { OrderDate = DateTime.Now, City = "تهران", Address = "خیابان یکم",
                PostalCode = "1234567890", Mobile = "09120000000", Telphone = "02100000000", Description = "", UserName = "buyer" + Suffix };
            shop.InsertOrderLine(new OrderLineDetails(0, shop.InsertOrders(order), ProductId, Product, 1000000, 120000m));
            NoticId = OnShopDatabase(new SqlNoticProvider()).InsertNotics(new NoticDetails(0, Notic, "متن " + Suffix, DateTime.Now, false, 0));
            OnShopDatabase(new SqlPronunciationsProvider()).InsertPronunciation(new PronunciationDetails(0, "سخن " + Suffix, true));
        }

        /// <summary>
        /// Points a provider (built from the tests' settings) at the database the shop's web.config names.
        /// </summary>
        internal static T OnShopDatabase<T>(T provider) where T : DataAccess
        {
            typeof(DataAccess).GetProperty("ConnectionString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(provider,
                "Data Source=127.0.0.1,1433;Initial Catalog=PRIVOMEXShop;User ID=privomex;Password=privomex", null);
            return provider;
        }

        /// <summary>
        /// A visitor with cookies. Post sends the current page's form back: its hidden fields
        /// (__VIEWSTATE...) as they came, and each named field (the end of its control name) with a value;
        /// a button is named with null, which sends its own caption (an image button its click), a radio
        /// button with the value it sends. The portal's tests use it on their site.
        /// </summary>
        internal class Browser
        {
            private readonly HttpClient client;
            public string Page;
            public Uri Url;

            public Browser() : this(Site)
            {
            }

            public Browser(string site)
            {
                client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site) };
            }

            public string Get(string url)
            {
                return Read(client.GetAsync(url).Result);
            }

            public string Post(params string[] fields)
            {
                // Encoded here: FormUrlEncodedContent refuses a value (a long __VIEWSTATE) of more than 65519 characters.
                string form = string.Join("&", Form(fields).Select(pair => HttpUtility.UrlEncode(pair.Key) + "=" + HttpUtility.UrlEncode(pair.Value)).ToArray());
                return Read(client.PostAsync(Url, new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result);
            }

            /// <summary>
            /// Post as multipart/form-data, with the file in the file field named (at the end) field.
            /// </summary>
            public string Upload(string field, byte[] file, params string[] fields)
            {
                MultipartFormDataContent content = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> pair in Form(fields))
                    content.Add(new StringContent(pair.Value), "\"" + pair.Key + "\"");
                content.Add(new ByteArrayContent(file), "\"" + Regex.Match(Page, "name=\"([^\"]*\\$" + field + ")\"").Groups[1].Value + "\"", "\"picture.gif\"");
                return Read(client.PostAsync(Url, content).Result);
            }

            private List<KeyValuePair<string, string>> Form(string[] fields)
            {
                List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
                foreach (Match input in Regex.Matches(Page, "<(input|select|textarea) [^>]*>"))
                {
                    string name = Attribute(input.Value, "name");
                    if (Attribute(input.Value, "type") == "hidden")
                        form.Add(new KeyValuePair<string, string>(name, Attribute(input.Value, "value")));
                    string type = Attribute(input.Value, "type");
                    for (int i = 0; i < fields.Length; i += 2)
                        if (name != null && name.EndsWith("$" + fields[i]) && (type != "radio" || Attribute(input.Value, "value") == fields[i + 1]))
                            foreach (string part in type == "image" ? new[] { ".x", ".y" } : new[] { "" })
                                form.Add(new KeyValuePair<string, string>(name + part, fields[i + 1] ?? Attribute(input.Value, "value") ?? "0"));
                }
                return form;
            }

            private static string Attribute(string tag, string name)
            {
                Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
                return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
            }

            private string Read(HttpResponseMessage response)
            {
                Url = response.RequestMessage.RequestUri;
                Page = response.Content.ReadAsStringAsync().Result;
                Assert.True(response.IsSuccessStatusCode, Url + " answered " + (int)response.StatusCode + ": " + Page);
                return Page;
            }
        }

        /// <summary>
        /// Registers a new member and returns the browser, signed in as that member.
        /// </summary>
        internal static Browser Register(string userName, string password)
        {
            Browser browser = new Browser();
            browser.Get("CreateUser.aspx");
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
            Assert.Matches("<marquee id=\"PrivomexMarq\"[^>]*>[^<]+</marquee>", page);
        }

        [Fact]
        public void Categories_page_links_each_category_to_its_products()
        {
            string page = new Browser().Get("BrowseCategories.aspx");
            Assert.Matches(string.Format("href=\"BrowseProducts.aspx\\?cid={0}\">{1}</a>", CategoryId, Category), page);
            Assert.Contains("Handler/CategoryHandler.ashx?catId=" + CategoryId, page);
        }

        [Fact]
        public void Category_page_lists_its_products_with_the_discounted_price()
        {
            string page = new Browser().Get("BrowseProducts.aspx?cid=" + CategoryId);
            Assert.Contains(Product, page);
            Assert.Contains("قیمت : 120000 تومان", page);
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
            string image = HttpUtility.HtmlDecode(Regex.Match(page, "src=\"([^\"]*ProductHandler[^\"]*)\"").Groups[1].Value);
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(Site) })
                Assert.Equal(Picture, client.GetByteArrayAsync(image).Result);
        }

        [Fact]
        public void Notice_list_links_to_the_notice()
        {
            Assert.Contains(string.Format("href=\"NoticDetails.aspx?n={0}\">{1}</a>", NoticId, Notic), new Browser().Get("BrowseNotics.aspx"));
        }

        [Fact]
        public void Notice_page_shows_the_notice_at_its_link()
        {
            string page = new Browser().Get(NoticId + "/NoticDetails.aspx");
            Assert.Contains(Notic, page);
            Assert.Contains("متن " + Suffix, page);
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

            Browser empty = Register("", "secret#1");
            Assert.Contains("نام کاربری را وارد کنيد", empty.Page);
            Assert.DoesNotContain("Your account has been successfully created", empty.Page);
        }

        /// <summary>
        /// Logs in through the login page and returns the browser where Redirect.aspx sent it.
        /// </summary>
        internal static Browser LogIn(string userName, string password)
        {
            Browser browser = new Browser();
            browser.Get("Login.aspx");
            browser.Post("sl1$UserName", userName, "sl1$Password", password, "LoginButton", null);
            return browser;
        }

        [Fact]
        public void Login_routes_members_and_administrators_to_their_change_password_pages()
        {
            string user = "login" + Suffix;
            Register(user, "secret#1");
            Assert.Equal("/UsersProfile/ChangePassword.aspx", LogIn(user, "secret#1").Url.AbsolutePath);
            Assert.Equal("/Login.aspx", LogIn(user, "wrong#1").Url.AbsolutePath);
            // The administrator Global creates.
            Assert.Equal("/ChangePassword.aspx", LogIn("Admin", "<ADMIN_PASSWORD>").Url.AbsolutePath);
        }

        [Fact]
        public void Member_changes_the_password()
        {
            string user = "password" + Suffix;
            Register(user, "secret#1");
            Browser browser = LogIn(user, "secret#1");
            browser.Post("CurrentPassword", "secret#1", "NewPassword", "secret#2", "ConfirmNewPassword", "secret#2", "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", browser.Page);

            Assert.Equal("/UsersProfile/ChangePassword.aspx", LogIn(user, "secret#2").Url.AbsolutePath);
            Assert.Equal("/Login.aspx", LogIn(user, "secret#1").Url.AbsolutePath);
        }

        [Fact]
        public void Member_edits_the_profile_and_sees_it_again()
        {
            Browser browser = Register("profile" + Suffix, "secret#1");
            browser.Get("EditProfile.aspx");
            browser.Post("TextBox_FirstName", "علی", "TextBox_LastName", "رضایی", "TextBox_Address", "خیابان دوم", "TextBox_Mobile", "09121111111",
                "TextBox_City", "شیراز", "TextBox_PostCode", "7654321", "TextBox_Tel", "07100000000", "TextBox_Email", "ali@mail.example",
                "Button_SaveChanges", null);

            string page = browser.Get("EditProfile.aspx");
            foreach (string value in new[] { "علی", "رضایی", "خیابان دوم", "09121111111", "شیراز", "7654321", "07100000000", "ali@mail.example" })
                Assert.Contains("value=\"" + value + "\"", page);
            Assert.Contains("profile" + Suffix, page);
        }
    }
}
