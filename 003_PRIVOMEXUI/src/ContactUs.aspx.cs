/*
 * Public contact form. Page_Load fills the intro, heading, title and keywords from the stored page
 * record named Contactus.aspx and counts a view. The submit handler turns the form into a
 * ContactUs message and inserts it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI
{
    public class ContactUs : BasePage
    {
        protected Literal ltr_Content;
        protected TextBox TextBox_Name;
        protected TextBox TextBox_Email;
        protected RegularExpressionValidator rf1;
        protected TextBox TextBox_Subject;
        protected RequiredFieldValidator rs3;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox_Body;
        protected Label Label_Message;
        protected ValidationSummary vs;
        protected Button Button_Submit;

        /// <summary>
        /// Runs only when the page validators pass. Body and subject are then checked for emptiness
        /// again here before anything is stored.
        /// </summary>
        protected void Button_Submit_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                if (string.IsNullOrEmpty(TextBox_Body.Text) || string.IsNullOrEmpty(TextBox_Subject.Text))
                {
                    Label_Message.Text = "لطفا قسمت هاي مشخص شده فرم را تکميل نماييد";
                }
                else
                {
                    var message = new BLL.ContactUs.ContactUs
                    {
                        Body = Helpers.ConvertToHtml(TextBox_Body.Text),
                        Email = TextBox_Email.Text,
                        Subject = TextBox_Subject.Text,
                        UserName = TextBox_Name.Text
                    };
                    // Insert reports success with a value above zero, and only then are the fields
                    // cleared. On failure the typed text stays in the form so the visitor can
                    // resend it.
                    var result = message.Insert();
                    if (result > 0)
                    {
                        Label_Message.Text = "پيغام شما با موفقيت ارسال شد";
                        TextBox_Name.Text = "";
                        TextBox_Email.Text = "";
                        TextBox_Body.Text = "";
                        TextBox_Subject.Text = "";

                    }
                    else
                    {
                        Label_Message.Text = "ارسال پيام با شکست مواجه شد لطفا دوباره سعي نماييد";
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            var page = PRIVOMEX.BLL.Pages.Pages.GetPageById("Contactus.aspx");
            if (page != null)
            {
                // The stored content is HTML-decoded before display, as on the other public pages.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سايت نمونه ", page.PageTitle);
                if (!string.IsNullOrEmpty(page.PageKeyword))
                {
                    PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
                }
                page.IncrementViewCount();

            }
        }
    }
}
