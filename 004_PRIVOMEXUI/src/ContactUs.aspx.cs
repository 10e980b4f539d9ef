/*
 * Contact form that stores a visitor's name, email, subject and body. It sits below a content
 * block loaded from the page stored as "Contactus.aspx". Submitting first depends on the page
 * validators, and the code then also requires a subject and a body.
 */
using System;

namespace PRIVOMEX.UI
{
    public class ContactUs : BasePage
    {
        protected System.Web.UI.WebControls.Literal ltr_Content;
        protected System.Web.UI.WebControls.TextBox TextBox_Name;
        protected System.Web.UI.WebControls.TextBox TextBox_Email;
        protected System.Web.UI.WebControls.RegularExpressionValidator rf1;
        protected System.Web.UI.WebControls.TextBox TextBox_Subject;
        protected System.Web.UI.WebControls.RequiredFieldValidator rs3;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox TextBox_Body;
        protected System.Web.UI.WebControls.Label Label_Message;
        protected System.Web.UI.WebControls.ValidationSummary vs;
        protected System.Web.UI.WebControls.Button Button_Submit;
        protected void Button_Submit_Click(object sender, System.EventArgs e)
        {
            // IsValid reflects the validators that ran before this handler. When it is false
            // nothing is stored, and the validation summary reports the errors.
            if (this.Page.IsValid)
            {
                // Subject and body are checked here whatever the validators cover. Name and email
                // are not checked in code.
                if (String.IsNullOrEmpty(TextBox_Body.Text) || String.IsNullOrEmpty(TextBox_Subject.Text))
                {
                    this.Label_Message.Text = "لطفا قسمت هاي مشخص شده فرم را تکميل نماييد";
                }
                else
                {
                    PRIVOMEX.BLL.ContactUs.ContactUs contactus = new PRIVOMEX.BLL.ContactUs.ContactUs();
                    // Only the body goes through ConvertToHtml. The other three fields are stored
                    // as typed.
                    contactus.Body = PRIVOMEX.Helpers.ConvertToHtml(TextBox_Body.Text);
                    contactus.Email = TextBox_Email.Text;
                    contactus.Subject = TextBox_Subject.Text;
                    contactus.UserName = TextBox_Name.Text;
                    // A result above zero counts as sent and clears all four fields. Otherwise the
                    // fields keep their text, so the visitor can send again.
                    if (contactus.Insert() > 0)
                    {
                        this.Label_Message.Text = "پيغام شما با موفقيت ارسال شد";
                        this.TextBox_Name.Text = "";
                        this.TextBox_Email.Text = "";
                        this.TextBox_Body.Text = "";
                        this.TextBox_Subject.Text = "";
                    }
                    else this.Label_Message.Text = "ارسال پيام با شکست مواجه شد لطفا دوباره سعي نماييد";
                }
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If no page is stored under this name, the content, title and keywords keep their
            // markup defaults and no view is counted.
            PRIVOMEX.BLL.Pages.Pages page = PRIVOMEX.BLL.Pages.Pages.GetPageById("Contactus.aspx");
            if (page != null)
            {
                this.ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                PRIVOMEX.Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
                this.Page.Title = string.Format("www.webcompany.example :: {0} :: شرکت نمونه ", page.PageTitle);
                if (!string.IsNullOrEmpty(page.PageKeyword)) PRIVOMEX.Helpers.AddKeywords(Header, page.PageKeyword);
                page.IncrementViewCount();
            }
        }
    }
}
