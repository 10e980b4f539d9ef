/*
 * Lets a visitor submit a question. On load, the intro text, title and keywords come from the page
 * record keyed "EnterQuestion.aspx", and a view is counted. Save converts the typed text with
 * Helpers.ConvertToHtml, inserts it as a new FAQ entry and reports the outcome in Label_Message.
 */
using System;
using PRIVOMEX.BLL.FAQ;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI
{
    public partial class EnterQuestion : BasePage
    {

        #region Events

        protected void Button_Save_Click(object sender, EventArgs e)
        {
            // Page.IsValid reflects the page's validators, such as the required-field validator on
            // the question box; an invalid page does nothing.
            if (!Page.IsValid) return;
            try
            {
                if (string.IsNullOrEmpty(this.TextBox_Question.Text))
                {
                    this.Label_Message.Text = "لطفا قسمت هاي مشخص شده فرم را تکميل نماييد";
                    return;
                }
                FAQs faq = new FAQs();
                faq.Question = Helpers.ConvertToHtml(TextBox_Question.Text);
                // A positive result stores the question and clears the box. -1 shows the
                // already-registered message, and any other value or an exception shows the error
                // message.
                int result = faq.Insert();
                if (result > 0)
                {
                    this.Label_Message.Text = "سوال مورد نظر در نرم افزار ثبت شد.";
                    this.TextBox_Question.Text = string.Empty;
                }
                else if (result == -1)
                {
                    this.Label_Message.Text = "سوال مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    this.Label_Message.Text = "سوال مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }

            }
            catch (Exception)
            {
                this.Label_Message.Text = "سوال مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }


        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Pages page = Pages.GetPageById("EnterQuestion.aspx");
            if (page == null)
                return;
            // The stored content is HTML-decoded and rendered as markup in the literal.
            ltr_Content.Text = Server.HtmlDecode(page.PageContent);
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", page.PageTitle);
            Page.Title = string.Format("www.site.example :: {0} :: سامانه نمونه ", page.PageTitle);
            page.IncrementViewCount();
            Helpers.AddKeywords(Header, page.PageKeyword);
        }


        #endregion
    }
}
