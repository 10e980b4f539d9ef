using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using PRIVOMEX.DAL;
using Xunit;

namespace PRIVOMEX.Tests
{
    /// <summary>
    /// What the tests over HTTP share, on the sites scripts/test starts (scripts/start-shop,
    /// scripts/start-portal): a browser, signing in, the admin pages' grid rows, the data layer on a
    /// site's database and the picture the tests store.
    /// </summary>
    public abstract class SiteTests
    {
        internal const string ShopSite = "http://127.0.0.1:8005/", PortalSite = "http://127.0.0.1:8004/";
        // The databases the sites' web.config files name.
        internal const string ShopDatabase = "PRIVOMEXShop", PortalDatabase = "PRIVOMEXPortal";
        // The account and password Global creates at the first start.
        internal const string AdminPassword = "<ADMIN_PASSWORD>";
        // A 1x1 GIF: the picture the tests upload and store.
        internal static readonly byte[] Picture = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");

        /// <summary>
        /// A visitor with cookies. Post sends the current page's form back: its hidden fields
        /// (__VIEWSTATE...) as they came, and each named field (the end of its control name) with a value;
        /// a button is named with null, which sends its own caption (an image button its click), a radio
        /// button with the value it sends.
        /// </summary>
        internal class Browser
        {
            private readonly HttpClient client;
            public string Page;
            public Uri Url;

            public Browser() : this(ShopSite)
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
        /// Logs in through the site's login page and returns the browser where the login sent it.
        /// </summary>
        internal static Browser LogIn(string site, string userName, string password)
        {
            Browser browser = new Browser(site);
            browser.Get("Login.aspx");
            browser.Post("UserName", userName, "Password", password, "LoginButton", null);
            return browser;
        }

        /// <summary>
        /// Signs in as the Admin account and opens the site's admin page (under Admin/).
        /// </summary>
        internal static Browser Admin(string site, string page)
        {
            Browser admin = LogIn(site, "Admin", AdminPassword);
            admin.Get("Admin/" + page);
            return admin;
        }

        /// <summary>
        /// Where the current page's link with this text leads, as a browser resolves it.
        /// </summary>
        internal static string Href(Browser browser, string text)
        {
            Match link = Regex.Match(browser.Page, "<a [^>]*href=[\"']([^\"']*)[\"'][^>]*>" + Regex.Escape(text) + "</a>");
            Assert.True(link.Success, "No link " + text + " on " + browser.Url);
            return new Uri(browser.Url, HttpUtility.HtmlDecode(link.Groups[1].Value)).AbsoluteUri;
        }

        /// <summary>
        /// Points a provider (built from the tests' settings) at a site's database (catalog).
        /// </summary>
        internal static T OnDatabase<T>(T provider, string catalog) where T : DataAccess
        {
            typeof(DataAccess).GetProperty("ConnectionString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(provider,
                "Data Source=127.0.0.1,1433;Initial Catalog=" + catalog + ";User ID=privomex;Password=privomex", null);
            return provider;
        }

        /// <summary>
        /// The grid row (its markup) with a cell, or a cell's link, that holds text.
        /// </summary>
        internal static string Row(string page, string text)
        {
            Match row = Regex.Match(page, "<tr[^>]*>(?:(?!</?tr[ >]).)*(?:<td>|\">)" + Regex.Escape(text) + "</(?:td|a)>(?:(?!</tr>).)*", RegexOptions.Singleline);
            Assert.True(row.Success, text + " is not listed");
            return row.Value;
        }

        /// <summary>
        /// The end of the name of the row's field whose id is id (ctl00: the row's first unnamed button),
        /// as Browser.Post takes it.
        /// </summary>
        internal static string Field(string row, string id)
        {
            return Regex.Match(row, "name=\"[^\"]*\\$(\\w+\\$ctl\\d+\\$" + id + ")\"").Groups[1].Value;
        }

        /// <summary>
        /// The record id the row shows after its tick box.
        /// </summary>
        internal static string Id(string row)
        {
            return Regex.Match(row, " />\\s*(\\d+)\\s*<input").Groups[1].Value;
        }
    }
}
