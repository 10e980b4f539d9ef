/*
 * Admin page for product categories. A grid lists them, and selecting a row loads its name,
 * priority, image and id into the edit form. The buttons then insert, update or delete through
 * ProductCategories. The literal ltr_Id carries the selected category's id across postbacks and
 * decides which record Update changes; an empty value means nothing is selected. After each
 * successful change the form is cleared, the grid selection is reset to -1 and the grid is
 * rebound, so it shows the stored data with no stale selection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Shops;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentCategories : PRIVOMEX.BasePage
    {
        protected GridView GridView_Categories;
        protected ObjectDataSource ObjectDataSource_Categories;
        protected TextBox TextBox_Title;
        protected TextBox TextBox_Priority;
        protected FileUpload FileUploadImage;
        protected Image ImageCategory;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        #region Event Handlers
        /// <summary>
        /// Deletes every data row whose CheckBox_Delete is ticked, using the id in that row's
        /// Ltr_Id literal (not the page-level ltr_Id). It then clears the form and selection and
        /// rebinds, so the removed rows disappear from the grid.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in this.GridView_Categories.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBox cbDelete = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (cbDelete.Checked)
                    {
                        Literal ltrId = (Literal)row.FindControl("Ltr_Id");
                        ProductCategories.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            TextBox_Title.Text = string.Empty;
            TextBox_Priority.Text = string.Empty;
            ImageCategory.ImageUrl = string.Empty;
            ltr_Id.Text = string.Empty;
            this.GridView_Categories.SelectedIndex = -1;
            this.GridView_Categories.DataBind();

        }
        /// <summary>
        /// Inserts a new category from the form. An uploaded image is required: without one a
        /// message is shown and nothing is saved.
        /// </summary>
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                ProductCategories category = new ProductCategories();
                category.CategoryName = TextBox_Title.Text;
                // int.Parse throws on an empty or non-numeric priority, and the catch below turns
                // that into the failure message.
                category.Priority = int.Parse(TextBox_Priority.Text);
                if (FileUploadImage.HasFile)
                    category.CategoryImage = FileUploadImage.FileBytes;
                else
                {
                    this.Label_Message.Text = "برای گروه لطفا یک تصویر وارد نمایید";
                    return;
                }
                // A positive result means the category was stored, -1 means it already exists, and
                // any other value is a failed insert.
                int response = category.Insert();

                if (response > 0)
                {
                    Label_Message.Text = "گزینه مورد نظر در نرم افزار ثبت شد.";
                    TextBox_Title.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    this.GridView_Categories.SelectedIndex = -1;
                    this.GridView_Categories.DataBind();

                }
                else if (response == -1)
                    Label_Message.Text = "گزینه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }
        /// <summary>
        /// Updates the category whose id is in ltr_Id, and does nothing when no row is selected.
        /// Priority goes through TryParse, so bad input shows the failure message instead of
        /// throwing.
        /// </summary>
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            if (this.ltr_Id.Text != "")
            {
                ProductCategories category = new ProductCategories();
                category.Id = int.Parse(this.ltr_Id.Text);
                category.CategoryName = this.TextBox_Title.Text;
                int priority;
                if (!int.TryParse(this.TextBox_Priority.Text, out priority))
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                    return;
                }
                category.Priority = priority;
                // Without a new upload, the stored image is read back by id and passed to Update,
                // so the existing picture is sent again.
                category.CategoryImage = (this.FileUploadImage.HasFile) ? FileUploadImage.FileBytes : ProductCategories.GetImageToByteArray(category.Id);
                if (category.Update())
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";
                    ltr_Id.Text = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    this.GridView_Categories.SelectedIndex = -1;
                    GridView_Categories.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }

            }
        }
        /// <summary>
        /// For Select, CommandArgument carries the category id. The loaded category fills the form,
        /// and its image is shown through a handler URL with the id in catId rather than from the
        /// bytes. An unknown id leaves the form as it was.
        /// </summary>
        protected void GridView_Categories_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                int categoryId = Convert.ToInt32(e.CommandArgument);
                ProductCategories category = ProductCategories.GetCategoryById(categoryId);
                if (category == null)
                    return;
                TextBox_Title.Text = category.CategoryName;
                ImageCategory.ImageUrl = "~/Handler/CategoryHandler.ashx?catId=" + category.Id;
                ltr_Id.Text = category.Id.ToString();
                this.TextBox_Priority.Text = category.Priority.ToString();
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت گروه های کالایی");
        }
        #endregion
    }
}
