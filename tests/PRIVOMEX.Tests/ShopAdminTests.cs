/*
 * Checks the shop's administration pages over HTTP, signed in as the Admin account. The static
 * constructor stores four orders of one product of their own, each for three units at 50000, and
 * adds a bank transfer to one order and an online payment to another, leaving one for the cash
 * test and one for the status test. Each test opens a page through Admin and finds its row by text
 * with Row. It selects the row with the row's "ctl00" field, ticks CheckBox_Delete to remove it,
 * and checks the messages and cells the page then shows. The password test changes the Admin
 * password and sets it back, since the other tests sign in with the original.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using PRIVOMEX.DAL;
using PRIVOMEX.DAL.SqlClient;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// The administrator's jobs over HTTP, signed in as the Admin account Global creates, on the site
    /// scripts/test starts. The orders and payments the pages list are stored first through the data
    /// layer, before the tests' first page (the site caches its lists; see ShopSiteTests).
    /// </summary>
    public class ShopAdminTests : SiteTests
    {
        /// <summary>
        /// Eight hex characters of a new Guid, so that the names of this run's rows cannot match
        /// rows left from earlier runs.
        /// </summary>
        private static readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// One buyer for each order the tests use: status change, cash, transfer and online
        /// payment.
        /// </summary>
        private static readonly string Buyer = "customer" + Suffix, CashBuyer = "cash" + Suffix,
            SwiftBuyer = "swift" + Suffix, OnlineBuyer = "online" + Suffix;

        static ShopAdminTests()
        {
            SqlShopProvider shop = OnDatabase(new SqlShopProvider(), ShopDatabase);
            // A product of their own, so that these orders do not lift the visitors' tests' products in
            // the best-selling list.
            int product = shop.InsertProduct(new ProductDetails(0, "کالا " + Suffix, ShopSiteTests.CategoryId, "", 50000m, 0, null,
                Picture, DateTime.Now, "", true, 0));
            foreach (string buyer in new[] { Buyer, CashBuyer, SwiftBuyer, OnlineBuyer })
            {
                // Each order's address holds the buyer's name, which the payment pages are
                // expected to show once the row is selected.
                int order = shop.InsertOrders(new OrderDetails { OrderDate = DateTime.Now, City = "اصفهان", Address = "کوچه " + buyer,
                    PostalCode = "8100000000", Mobile = "09130000000", Telphone = "03100000000", Description = "", UserName = buyer });
                // Three units at 50000 each.
                shop.InsertOrderLine(new OrderLineDetails(0, order, product, "", 3, 50000m));
                if (buyer == SwiftBuyer)
                    shop.InsertSwift(new PaySwiftDetails(0, DateTime.Now, buyer, "0100", 150000m, "SW" + Suffix, order));
                if (buyer == OnlineBuyer)
                    shop.InsertPayOnline(new PayOnlineDetails(0, order, DateTime.Now, 1, "درگاه", buyer));
            }
        }

        /// <summary>
        /// Fetches a handler URL on the shop site and returns the raw bytes of the response.
        /// </summary>
        private static byte[] Image(string url)
        {
            using (HttpClient client = new HttpClient { BaseAddress = new Uri(ShopSite) })
                return client.GetByteArrayAsync(url).Result;
        }

        [Fact]
        public void Visitors_who_are_not_administrators_are_sent_to_the_login_page()
        {
            Browser visitor = new Browser();
            // An anonymous visitor is sent to the login page.
            visitor.Get("Admin/ManagmentOrders.aspx");
            Assert.Equal("/Login.aspx", visitor.Url.AbsolutePath);
            Browser member = ShopSiteTests.Register("member" + Suffix, "secret#1");
            // A signed-in member who is not an administrator is sent there too.
            member.Get("Admin/ManagmentOrders.aspx");
            Assert.Equal("/Login.aspx", member.Url.AbsolutePath);
        }

        [Fact]
        public void Landing_page_has_the_menu_of_every_job()
        {
            Browser admin = Admin(ShopSite, "Managment.aspx");
            Assert.Contains("آمارهای مدیریتی", admin.Page);
            // Collects the menu's links: double-quoted hrefs to a bare .aspx name.
            MatchCollection links = Regex.Matches(admin.Page, "<li><a href=\"(\\w+\\.aspx)\">");
            // The menu is expected to hold exactly 10 jobs.
            Assert.Equal(10, links.Count);
            foreach (Match link in links)
                Assert.Contains("<h1>", admin.Get("Admin/" + link.Groups[1].Value));
        }

        [Fact]
        public void Categories_are_added_with_an_image_selected_updated_keeping_it_and_deleted()
        {
            string name = "گروه " + Suffix;
            Browser admin = Admin(ShopSite, "ManagmentCategories.aspx");
            // The image is uploaded with the first save.
            admin.Upload("FileUploadImage", Picture, "TextBox_Title", name, "TextBox_Priority", "5", "Button_Save1", null);
            Assert.Contains("گزینه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // Id reads the category's id from its row in the list.
            string id = Id(Row(admin.Page, name));
            // The category handler serves a non-empty image for the new id.
            Assert.NotEmpty(Image("Handler/CategoryHandler.ashx?catId=" + id));

            // Posting the row's "ctl00" field selects the row and loads it into the form.
            admin.Post(Field(Row(admin.Page, name), "ctl00"), null);
            Assert.Contains("value=\"" + name + "\"", admin.Page);
            Assert.Contains("CategoryHandler.ashx?catId=" + id, admin.Page);
            // With the priority left empty, the update fails and the error message is shown.
            admin.Post("TextBox_Title", name + " ب", "TextBox_Priority", "", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر به دليل خطا بروز رساني نشد", admin.Page);
            admin.Post("TextBox_Title", name + " ب", "TextBox_Priority", "6", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The renamed row keeps the same id, so the row was updated and not inserted again.
            Assert.Equal(id, Id(Row(admin.Page, name + " ب")));
            // The update sent no file, and the category still has an image.
            Assert.NotEmpty(Image("Handler/CategoryHandler.ashx?catId=" + id));

            admin.Post(Field(Row(admin.Page, name + " ب"), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(name, admin.Page);
        }

        [Fact]
        public void Products_are_added_shown_in_their_category_updated_keeping_the_full_image_and_deleted()
        {
            Browser admin = Admin(ShopSite, "ManagmentCategories.aspx");
            // The product gets a category of its own, so the category page below can show it.
            admin.Upload("FileUploadImage", Picture, "TextBox_Title", "قفسه " + Suffix, "TextBox_Priority", "1", "Button_Save1", null);
            string category = Id(Row(admin.Page, "قفسه " + Suffix)), name = "محصول " + Suffix;
            admin.Get("Admin/ManagmentProducts.aspx");
            admin.Upload("FileUploadImage", Picture, "TextBox_Title", name, "DropDownList_Category", category,
                "TextBoxPrice", "5000", "TextBoxDiscount", "10", "CheckBoxIsActive", "on", "Editor", "شرح", "Button_Save1", null);
            Assert.Contains("گزینه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            string id = Id(Row(admin.Page, name));
            // An anonymous browser sees the new product on its category's page.
            Assert.Contains(name, new Browser().Get("BrowseProducts.aspx?cid=" + category));

            admin.Post(Field(Row(admin.Page, name), "ctl00"), null);
            Assert.Contains("value=\"" + name + "\"", admin.Page);
            // Selecting the product preselects its category in the drop-down.
            Assert.Contains("<option selected=\"selected\" value=\"" + category + "\">", admin.Page);
            admin.Post("TextBox_Title", name + " ب", "DropDownList_Category", category, "TextBoxPrice", "6000", "TextBoxDiscount", "0",
                "CheckBoxIsActive", "on", "Editor", "شرح", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The new price is listed with four decimals.
            Assert.Contains("<td>6000.0000</td>", Row(admin.Page, name + " ب"));
            // The large image (Size=L) is still the uploaded picture byte for byte, though the
            // update uploaded no file.
            Assert.Equal(Picture, Image("Handler/ProductHandler.ashx?Size=L&Id=" + id));

            // The product selected and deleted is left to no later Update.
            admin.Post(Field(Row(admin.Page, name + " ب"), "ctl00"), null);
            admin.Post(Field(Row(admin.Page, name + " ب"), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(name, admin.Page);
            // Once the product is deleted, an Update is posted with no product selected, and no
            // error message may follow.
            admin.Post("TextBox_Title", name, "DropDownList_Category", category, "TextBoxPrice", "1", "TextBoxDiscount", "0", "Button_Update", null);
            Assert.DoesNotContain("به دليل خطا", admin.Page);
        }

        [Fact]
        public void Orders_are_selected_given_a_new_status_and_deleted()
        {
            Browser admin = Admin(ShopSite, "ManagmentOrders.aspx");
            // Selecting the order puts its row into edit mode, with the status drop-down straight
            // after the buyer's name.
            admin.Post(Field(Row(admin.Page, Buyer), "ctl00"), null);
            Assert.Matches(Buyer + "\\s*<select", admin.Page);
            // Status 1 is posted for the selected order.
            admin.Post("DropDownListOrderType0", "1", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The changed order leaves the list the page shows by default.
            Assert.DoesNotContain("<td>" + Buyer + "</td>", admin.Page);
            // The list is switched to status 1, where the changed order now appears.
            admin.Post("DropDownListOrderType", "1");
            // The delete posts the same filter, so that the list stays on status 1.
            admin.Post(Field(Row(admin.Page, Buyer), "CheckBox_Delete"), "on", "DropDownListOrderType", "1", "Button_Delete", null);
            Assert.DoesNotContain("<td>" + Buyer + "</td>", admin.Page);
        }

        [Fact]
        public void Cash_is_recorded_for_an_unpaid_order_listed_with_the_order_and_deleted()
        {
            Browser admin = Admin(ShopSite, "InsertCash.aspx");
            // The drop-down's value for the order is the buyer's name.
            admin.Post("DropDownListOrders", CashBuyer, "Button_Save1", null);
            Assert.Contains("گزینه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            Assert.Contains("<td>" + CashBuyer + "</td>", admin.Page);
            // Once paid, the order is no longer offered in the drop-down.
            Assert.DoesNotContain("value=\"" + CashBuyer + "\"", admin.Page);

            admin.Get("Admin/ManagmentCash.aspx");
            admin.Post(Field(Row(admin.Page, CashBuyer), "ctl00"), null);
            Assert.Contains("<td>کوچه " + CashBuyer + "</td>", admin.Page);
            // 50000 is the unit price stored on the order line, shown with four decimals.
            Assert.Contains("<td>50000.0000</td>", admin.Page);
            admin.Post(Field(Row(admin.Page, CashBuyer), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain("<td>" + CashBuyer + "</td>", admin.Page);
        }

        [Fact]
        public void Transfers_and_online_payments_are_listed_with_their_order_and_deleted()
        {
            // Each pair holds the page and the buyer whose payment the constructor stored on it.
            foreach (string[] list in new[] { new[] { "ManagmentSwift.aspx", SwiftBuyer }, new[] { "ManagmentPayOnline.aspx", OnlineBuyer } })
            {
                Browser admin = Admin(ShopSite, list[0]);
                // Selecting the payment shows its order's address and the order line's price.
                admin.Post(Field(Row(admin.Page, list[1]), "ctl00"), null);
                Assert.Contains("<td>کوچه " + list[1] + "</td>", admin.Page);
                Assert.Contains("<td>50000.0000</td>", admin.Page);
                admin.Post(Field(Row(admin.Page, list[1]), "CheckBox_Delete"), "on", "Button_Delete", null);
                Assert.DoesNotContain("<td>" + list[1] + "</td>", admin.Page);
            }
        }

        [Fact]
        public void Notices_are_added_selected_archived_and_deleted()
        {
            string title = "اعلان " + Suffix;
            Browser admin = Admin(ShopSite, "ManagmentNotic.aspx");
            // The text has a blank line and leading spaces, to check that it comes back unchanged.
            admin.Post("TextBox_Title", title, "Editor", "متن\r\n\r\n  دوم", "Button_Save1", null);
            Assert.Contains("اطلاعيه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            // The fourth cell of the row, index 3 after splitting on "</td>", holds the archive
            // tick, and a new notice is not archived.
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, title), "</td>")[3]);

            admin.Post(Field(Row(admin.Page, title), "ctl00"), null);
            Assert.Contains("value=\"" + title + "\"", admin.Page);
            // The editor holds the text exactly as it was posted, line breaks and spaces included.
            Assert.Contains(">متن\r\n\r\n  دوم</textarea>", admin.Page);
            admin.Post("TextBox_Title", title + " ب", "Editor", "متن دوم", "CheckBoxArchived", "on", "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // After the update with CheckBoxArchived on, the same cell is ticked.
            Assert.Contains("checked", Regex.Split(Row(admin.Page, title + " ب"), "</td>")[3]);

            admin.Post(Field(Row(admin.Page, title + " ب"), "CheckBox_Delete"), "on", "Button_Delete", null);
            Assert.DoesNotContain(title, admin.Page);
        }

        [Fact]
        public void Sayings_are_added_selected_updated_enabled_disabled_and_deleted()
        {
            string saying = "سخن " + Suffix + " ب";
            Browser admin = Admin(ShopSite, "ManagmentPronunciations.aspx");
            // The saying is saved active.
            admin.Post("TextBox_Name", "سخن " + Suffix, "CheckBoxIsActive", "on", "Button_Save1", null);
            Assert.Contains("گزينه مورد نظر در نرم افزار ثبت شد.", admin.Page);
            admin.Post(Field(Row(admin.Page, "سخن " + Suffix), "ctl00"), null);
            Assert.Contains("value=\"سخن " + Suffix + "\"", admin.Page);
            admin.Post("TextBox_Name", saying, "Button_Update", null);
            Assert.Contains("گزينه مورد نظر با موفقيت بروز رساني شد", admin.Page);
            // The Update posted no CheckBoxIsActive, and the row's third cell (index 2) shows the
            // saying inactive.
            Assert.DoesNotContain("checked", Regex.Split(Row(admin.Page, saying), "</td>")[2]);

            // Each action, whether the row is ticked for it, and whether the saying is active after it.
            foreach (string[] action in new[] { new[] { "3", "ticked", "active" }, new[] { "2", "ticked", "" }, new[] { "1", "", "active" },
                new[] { "0", "", "" }, new[] { "1", "", "active" } })
            {
                // The name "none" matches no checkbox, so no row is ticked while the post keeps
                // the same fields.
                string tick = action[1] != "" ? Field(Row(admin.Page, saying), "CheckBoxState") : "none";
                admin.Post(tick, "on", "DropDownListActions", action[0], "Button_Actions", null);
                // The third cell is ticked exactly when the table says the saying should be
                // active.
                Assert.Equal(action[2] != "", Regex.Split(Row(admin.Page, saying), "</td>")[2].Contains("checked"));
            }
            // Action 4, posted with the row ticked, deletes the saying.
            admin.Post(Field(Row(admin.Page, saying), "CheckBoxState"), "on", "DropDownListActions", "4", "Button_Actions", null);
            Assert.DoesNotContain(saying, admin.Page);
        }

        [Fact]
        public void Administrator_changes_the_password_through_Redirect()
        {
            // The password changes for a moment only: the other tests sign in with Global's.
            string changed = AdminPassword + "2";
            Browser admin = Admin(ShopSite, "Managment.aspx");
            admin.Get("Redirect.aspx");
            // Redirect.aspx sends the administrator to the password page.
            Assert.Equal("/ChangePassword.aspx", admin.Url.AbsolutePath);
            admin.Post("CurrentPassword", AdminPassword, "NewPassword", changed, "ConfirmNewPassword", changed, "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", admin.Page);

            // The changed password must work on a new login.
            admin = LogIn(ShopSite, "Admin", changed);
            // The original password is set back.
            admin.Post("CurrentPassword", changed, "NewPassword", AdminPassword, "ConfirmNewPassword", AdminPassword, "ChangePasswordPushButton", null);
            Assert.Contains("Your password has been changed", admin.Page);
            // The original password signs in again and lands on the password page.
            Assert.Equal("/ChangePassword.aspx", LogIn(ShopSite, "Admin", AdminPassword).Url.AbsolutePath);
        }
    }
}
