/*
 * Lets a signed-in user view and edit the properties stored in the ASP.NET profile. On the first
 * request the text boxes are filled from the profile, and later postbacks keep what the user
 * typed. Saving writes each text box into its profile property, stores the user name from the
 * signed-in identity, saves the profile and transfers to EditProfile.aspx. Cancelling reloads the
 * stored values over the user's edits.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI
{
    public class ChangeProfile : PRIVOMEX.BasePage
    {
        protected ChangePassword ChangePassword1;
        protected Literal ltrUserName;
        protected TextBox TextBox_FirstName;
        protected RequiredFieldValidator rfv1;
        protected TextBox TextBox_LastName;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected TextBox TextBox_Address;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox TextBox_Mobile;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox TextBox_City;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox TextBox_PostCode;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox TextBox_Tel;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected TextBox TextBox_Email;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator rev1;
        protected ValidationSummary vs;
        protected Button Button_SaveChanges;
        protected Button Button_CancelChanges;

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "ویرایش مشخصات کاربری");
            // Filling only on the first request matters: doing it on a postback would overwrite
            // the user's edits before the save handler reads them.
            if (!IsPostBack)
            {              
                //تمام مشخصات کاربران
                DisplayProfilePropertis();
            }
        }


        protected void Button_SaveChanges_Click(object sender, EventArgs e)
        {
            //تغيير مشخصات کاربران مربوط به آدرس
            HttpContext.Current.Profile["Address"] = TextBox_Address.Text;
                    //تغيير مشخصات کاربران مربوط به شهر
            HttpContext.Current.Profile["City"] = TextBox_City.Text;
                    //تغيير مشخصات کاربران مربوط به نام
            HttpContext.Current.Profile["FirstName"] = TextBox_FirstName.Text;
                    //تغيير مشخصات کاربران مربوط به نام خانوادگی
            HttpContext.Current.Profile["LastName"] = TextBox_LastName.Text;
                    //تغيير مشخصات کاربران مربوط به کد پستی
            HttpContext.Current.Profile["PostCode"] = TextBox_PostCode.Text;
                    //تغيير مشخصات کاربران مربوط به موبايل
            HttpContext.Current.Profile["Mobile"] = TextBox_Mobile.Text;
                    //تغيير مشخصات کاربران مربوط به تلفن
            HttpContext.Current.Profile["Tel"] = TextBox_Tel.Text;
                    //تغيير مشخصات کاربران مربوط به پست الکترونيکی
            HttpContext.Current.Profile["Email"] = TextBox_Email.Text;
            // UserName comes from the signed-in identity, not from a text box, so it cannot be
            // edited on this form.
            HttpContext.Current.Profile["UserName"] = User.Identity.Name;

            // Save writes the changed properties to the profile store.
            HttpContext.Current.Profile.Save();

            // Server.Transfer stops processing this request here and runs EditProfile.aspx on the
            // server, without a browser redirect.
            Server.Transfer("EditProfile.aspx");

           
        }

        #region Helpers

        /// <summary>
        /// Copies each profile property into its control. ToString is called directly on every
        /// value, so each property is expected to be non-null.
        /// </summary>
        private void DisplayProfilePropertis()
        {
            TextBox_Address.Text = HttpContext.Current.Profile["Address"].ToString();
            TextBox_City.Text = HttpContext.Current.Profile["City"].ToString();
            TextBox_Email.Text = HttpContext.Current.Profile["Email"].ToString();
            TextBox_FirstName.Text = HttpContext.Current.Profile["FirstName"].ToString();
            TextBox_LastName.Text = HttpContext.Current.Profile["LastName"].ToString();
            TextBox_PostCode.Text = HttpContext.Current.Profile["PostCode"].ToString();
            TextBox_Mobile.Text = HttpContext.Current.Profile["Mobile"].ToString();
            TextBox_Tel.Text = HttpContext.Current.Profile["Tel"].ToString();
            ltrUserName.Text = HttpContext.Current.Profile["UserName"].ToString();
        }

        #endregion

        /// <summary>
        /// Discards the typed changes by loading the stored profile values into the form again.
        /// </summary>
        protected void Button_CancelChanges_Click(object sender, EventArgs e)
        {
            DisplayProfilePropertis();
        }
    }
}
