/*
 * Admin page for adding, editing and deleting products. Selecting a grid row loads that product
 * into the form and puts its id in ltr_Id. The update handler acts only while ltr_Id holds an id,
 * while saving ignores it and always inserts a new product. Save and update check the category,
 * then price and discount through ReadPriceAndDiscount, before anything is written. Every
 * successful write or delete empties the form, clears ltr_Id and the grid selection, and rebinds
 * the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRIVOMEX.BLL.Shops;
using PRIVOMEX;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentProducts : BasePage
    {
        protected GridView GridView_Products;
        protected ObjectDataSource ObjectDataSourceProducts;
        protected ObjectDataSource ObjectDataSource_Categories;
        protected TextBox TextBox_Title;
        protected DropDownList DropDownList_Category;
        protected TextBox TextBoxPrice;
        protected TextBox TextBoxDiscount;
        protected CheckBox CheckBoxIsActive;
        protected FileUpload FileUploadImage;
        protected Image ImageProduct;
        protected HtmlTextArea Editor;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        /// <summary>
        /// Deletes every ticked product row, taking each id from the row's Ltr_Id literal.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow r in GridView_Products.Rows)
            {
                if (r.RowType == DataControlRowType.DataRow)
                {
                    CheckBox chkdelete = (CheckBox)r.FindControl("CheckBox_Delete");
                    if (chkdelete.Checked)
                    {
                        Literal id = (Literal)r.FindControl("Ltr_Id");
                        Products.Delete(int.Parse(id.Text));
                    }
                }
            }

            // The form is emptied because it may show a product just deleted; ltr_Id is cleared
            // too, so update cannot target a removed id.
            TextBox_Title.Text = string.Empty;
            ImageProduct.ImageUrl = string.Empty;
            TextBoxDiscount.Text = string.Empty;
            TextBoxPrice.Text = string.Empty;            
            Editor.InnerHtml=string.Empty;
            CheckBoxIsActive.Checked = false;
            ImageProduct.ImageUrl = string.Empty;
            ltr_Id.Text = string.Empty;
            GridView_Products.SelectedIndex = -1;
            GridView_Products.DataBind();
        }
        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            Products pr = new Products();
            pr.ProductName = TextBox_Title.Text;
            // With no category chosen the insert stops before the price, discount and image are
            // read, and the partly filled product is dropped.
            if (DropDownList_Category.SelectedIndex == -1)
            {
                Label_Message.Text = "لطفا یک گروه محصولات انتخاب نمایید";
                return;
            }
            pr.CategoryId = int.Parse(DropDownList_Category.SelectedItem.Value);
            // Price and discount are checked before the image, so a bad number is reported even
            // when no file was uploaded.
            if (!ReadPriceAndDiscount(pr, "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.")) return;
            // An image is required for a new product; only update may go without a new upload.
            if (FileUploadImage.HasFile) pr.ProductImage = FileUploadImage.FileBytes;
            else { Label_Message.Text = "برای محصول لطفا یک تصویر وارد نمایید"; return; }
            pr.Description = Editor.InnerHtml;
            pr.IsActive = CheckBoxIsActive.Checked;
            // Insert's result picks the message: a positive value is success, -1 means the product
            // is already recorded, and any other value, such as 0, is a failure.
            int s = pr.Insert();
            if (s > 0)
            {
                Label_Message.Text = "گزینه مورد نظر در نرم افزار ثبت شد.";
                TextBox_Title.Text = string.Empty;
                ImageProduct.ImageUrl = string.Empty;
                TextBoxDiscount.Text = string.Empty;
                TextBoxPrice.Text = string.Empty;
                Editor.InnerHtml = string.Empty;
                CheckBoxIsActive.Checked = false;
                ImageProduct.ImageUrl = string.Empty;
                ltr_Id.Text = string.Empty;
                // Clearing the selection before the rebind keeps the grid from highlighting a row
                // unrelated to the emptied form.
                GridView_Products.SelectedIndex = -1;
                GridView_Products.DataBind();
                return;
            }
            if (s == -1) { Label_Message.Text = "گزینه مورد نظر قبلا در نرم افزار ثبت شده است."; return; }
            Label_Message.Text = "گزینه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
        }
        /// <summary>
        /// Price and discount must be numbers, the discount 0 to 255; otherwise the message is shown,
        /// the product is left as it was and false comes back, so nothing is saved.
        /// </summary>
        private bool ReadPriceAndDiscount(Products product, string failureMessage)
        {
            decimal price;
            byte discount;
            if (!decimal.TryParse(TextBoxPrice.Text, out price) || !byte.TryParse(TextBoxDiscount.Text, out discount))
            {
                Label_Message.Text = failureMessage;
                return false;
            }
            product.Price = price;
            product.Discount = discount;
            return true;
        }
        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // Without a selected product there is nothing to update, and the click does nothing,
            // not even a message.
            if (ltr_Id.Text != "")
            {
                Products product = new Products();
                // The id comes from the literal set when a row was selected, so the update targets
                // that product.
                product.Id = int.Parse(ltr_Id.Text);
                product.ProductName = TextBox_Title.Text;
                if (DropDownList_Category.SelectedIndex == -1)
                {
                    Label_Message.Text = "لطفا یک گروه محصولات انتخاب نمایید";
                    return;
                }
                product.CategoryId = int.Parse(DropDownList_Category.SelectedItem.Value);
                if (!ReadPriceAndDiscount(product, "گزينه مورد نظر به دليل خطا بروز رساني نشد")) return;
                product.Description = Editor.InnerHtml;
                product.IsActive = CheckBoxIsActive.Checked;

                // With no new upload the stored large image is read back and written again,
                // so updating never clears the image.
                product.ProductImage = FileUploadImage.HasFile ?FileUploadImage.FileBytes : Products.GetImageToByteArray(product.Id, ImageSize.Large);

                // On success the form and ltr_Id are emptied, so a second update click is ignored
                // until another row is selected.
                if (product.Update())
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد";

                    ltr_Id.Text = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    ImageProduct.ImageUrl = string.Empty;
                    TextBoxDiscount.Text = string.Empty;
                    TextBoxPrice.Text = string.Empty;
                    Editor.InnerHtml = string.Empty;
                    ImageProduct.ImageUrl = string.Empty;
                    CheckBoxIsActive.Checked = false;
                    GridView_Products.SelectedIndex = -1;
                    GridView_Products.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }

            }
        }
        /// <summary>
        /// Handles the grid's Select command, whose argument carries the product id; for example
        /// "12" loads product 12. A product that is not found leaves the form unchanged.
        /// </summary>
        protected void GridView_Products_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                int productId = Convert.ToInt32(e.CommandArgument);
                Products pro = Products.GetProductById(productId);
                if(pro==null)return;
                TextBox_Title.Text = pro.ProductName;
                // The preview uses the handler's small size, while update rereads the large image
                // when no new file is sent.
                ImageProduct.ImageUrl = string.Format("~/Handler/ProductHandler.ashx?Id={0}&Size=S", pro.Id);
                // Storing the id here is what lets Button_Update_Click act on this product.
                ltr_Id.Text = pro.Id.ToString();
                DropDownList_Category.SelectedValue = pro.CategoryId.ToString();
                TextBoxPrice.Text = pro.Price.ToString();
                TextBoxDiscount.Text = pro.Discount.ToString();
                Editor.InnerHtml = pro.Description; 
                CheckBoxIsActive.Checked = pro.IsActive;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت محصولات");
        }
    }
}
