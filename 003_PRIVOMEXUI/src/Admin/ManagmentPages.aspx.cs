/*
 * Admin page for site pages. It follows the same select, edit and save pattern, with parent
 * selection and menu positions added. ltr_Id holds the selected page's id, and an empty value
 * means a new page. ltr_OldParentId keeps the parent the page had when it was selected, so Update
 * can receive it next to the newly chosen ParentId. The SelectParent image's onclick script is
 * rewritten on every select and reset. Its third argument is the selected page's id, or '0' when
 * no page is selected. Menu positions are stored as one byte of flags: save and update build it
 * from CheckBoxList_Position, and select spreads it back over the list.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI.Admin
{
    public class ManagmentPages : BasePage
    {
        protected GridView GridView_Pages;
        protected ObjectDataSource ObjectDataSource_Pages;
        protected TextBox TextBox_Title;
        protected TextBox TextBox_ParentName;
        protected HtmlImage SelectParent;
        protected TextBox TextBox_ParentId;
        protected Literal ltr_OldParentId;
        protected TextBox TextBox_Name;
        protected TextBox TextBox_Keyword;
        protected HtmlTextArea Editor;
        protected TextBox TextBox_Priority;
        protected CheckBox CheckBox_isListed;
        protected CheckBoxList CheckBoxList_Position;
        protected Label Label_Message;
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        /// <summary>
        /// Deletes each data row whose CheckBox_Delete is ticked, taking the id from its Ltr_Pid
        /// literal. It then clears every editing field, because a deleted page may have been the
        /// one being edited.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Pages.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var chk = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (chk.Checked)
                    {
                        var ltrId = (Literal)row.FindControl("Ltr_Pid");
                        PRIVOMEX.BLL.Pages.Pages.Delete(int.Parse(ltrId.Text));
                    }
                }
            }
            Editor.InnerHtml = string.Empty;
            TextBox_Title.Text = string.Empty;
            TextBox_Keyword.Text = string.Empty;
            TextBox_Priority.Text = string.Empty;
            TextBox_Name.Text = string.Empty;
            ltr_Id.Text = string.Empty;
            TextBox_ParentId.Text = string.Empty;
            TextBox_ParentName.Text = string.Empty;
            // The script names the client ids these textboxes render with inside the master page's
            // cph1 placeholder. Renaming either control or the placeholder means changing this
            // string here and in the other handlers. '0' is passed because no page is selected any
            // more.
            SelectParent.Attributes.Add("onclick", "ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId', '0');");
            GridView_Pages.DataBind();
            GridView_Pages.SelectedIndex = -1;

        }



        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                // Each ticked position item adds its value to this byte. With item values 1, 2, 4
                // and 8, ticking the second and third items gives 2 + 4 = 6. The result is cast to
                // PositionInMenu, and reading it back in GridView_Pages_RowCommand assumes item i
                // has value 2^i.
                byte position = 0;
                var page = new Pages();
                page.PageContent = Editor.InnerHtml;
                page.PageTitle = TextBox_Title.Text;
                page.PageKeyword = TextBox_Keyword.Text;
                page.PageName = TextBox_Name.Text;
                page.IsListed = CheckBox_isListed.Checked;
                // int.Parse throws on an empty or non-numeric priority or parent id. The catch
                // below turns that into the error message.
                page.Priority = int.Parse(TextBox_Priority.Text);
                page.ParentId = int.Parse(TextBox_ParentId.Text);
                foreach (ListItem item in CheckBoxList_Position.Items)
                {
                    if (item.Selected)
                    {
                        position += byte.Parse(item.Value);
                    }
                }
                page.PagePosition = (PRIVOMEX.PositionInMenu)position;
                var result = page.Insert();
                if (result > 0)
                {
                    Label_Message.Text = "صفحه مورد نظر  در نرم افزار ثبت شد.";
                    Editor.InnerHtml = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    TextBox_Keyword.Text = string.Empty;
                    TextBox_Name.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    // The old parent is cleared so a later save or update does not reuse the
                    // previous selection's value.
                    ltr_OldParentId.Text = string.Empty;
                    TextBox_ParentId.Text = "";
                    TextBox_ParentName.Text = "";
                    SelectParent.Attributes.Add("onclick", "ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId','0');");
                    GridView_Pages.SelectedIndex = -1;
                    GridView_Pages.DataBind();
                }
                else if (result == -1)
                {
                    Label_Message.Text = "صفحه مورد نظر قبلا در نرم افزار ثبت شده است.";
                }
                else
                {
                    Label_Message.Text = "صفحه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
                }
            }
            catch (Exception)
            {
                Label_Message.Text = "صفحه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {

            // Only runs when a page has been selected, because ltr_Id is filled only by the Select
            // command.
            if (ltr_Id.Text != "")
            {

                // Compares the raw text of both ids and stops early, so a page cannot be saved as
                // its own parent.
                if (TextBox_ParentId.Text == ltr_Id.Text)
                {
                    Label_Message.Text = "لطفا صفحه ديگري را به عنوان والد اين صفحه انتخاب نماييد<br/> يک صفحه نمي تواند والد خودش باشد";
                    return;
                }
                int priority, parentId;
                // TryParse rejects an empty or non-numeric priority or parent id before any page
                // object is built.
                if (!int.TryParse(TextBox_Priority.Text, out priority) || !int.TryParse(TextBox_ParentId.Text, out parentId))
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                    return;
                }
                var page = new PRIVOMEX.BLL.Pages.Pages();
                page.PageId = int.Parse(ltr_Id.Text);
                page.PageName = TextBox_Name.Text;
                page.PageTitle = TextBox_Title.Text;
                page.PageContent = Editor.InnerHtml;
                page.PageKeyword = TextBox_Keyword.Text;
                page.Priority = priority;
                page.IsListed = CheckBox_isListed.Checked;
                byte position = 0;
                foreach (ListItem item in CheckBoxList_Position.Items)
                {
                    if (item.Selected)
                    {
                        position += byte.Parse(item.Value);
                    }
                }
                page.PagePosition = (PRIVOMEX.PositionInMenu)position;
                page.ParentId = parentId;
                // Update receives the parent recorded at selection time as its argument, and the
                // newly chosen parent through ParentId.
                var result = page.Update(int.Parse(ltr_OldParentId.Text));
                if (result)
                {
                    Label_Message.Text = "گزينه مورد نظر با موفقيت بروز رساني شد.";
                    Editor.InnerHtml = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    TextBox_Keyword.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    TextBox_Name.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    TextBox_ParentId.Text = string.Empty;
                    TextBox_ParentName.Text = string.Empty;
                    ltr_OldParentId.Text = string.Empty;
                    GridView_Pages.SelectedIndex = -1;
                    GridView_Pages.DataBind();
                }
                else
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                }
            }

        }

        protected void GridView_Pages_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {

                // The Select argument is the page id. If no page matches, the form is left
                // unchanged.
                var pid = Convert.ToInt32(e.CommandArgument);
                var page = PRIVOMEX.BLL.Pages.Pages.GetPageById(pid);
                if (page == null) return;
                TextBox_Keyword.Text = page.PageKeyword;
                TextBox_Name.Text = page.PageName;
                TextBox_Title.Text = page.PageTitle;
                Editor.InnerHtml = page.PageContent;
                ltr_Id.Text = page.PageId.ToString();
                TextBox_Priority.Text = page.Priority.ToString();
                CheckBox_isListed.Checked = page.IsListed;
                // A ParentId of 0 means the page hangs directly under the main menu. It shows
                // fixed text instead of looking up a parent page.
                if (page.ParentId != 0)
                {
                    TextBox_ParentName.Text = PRIVOMEX.BLL.Pages.Pages.GetPageById(page.ParentId).PageTitle;
                }
                else
                {
                    TextBox_ParentName.Text = "منوي اصلي";
                }
                TextBox_ParentId.Text = page.ParentId.ToString();
                // Held apart from the editable TextBox_ParentId, so Button_Update_Click can still
                // pass the parent the page had when it was loaded.
                ltr_OldParentId.Text = page.ParentId.ToString();
                // Passes this page's id as the third argument of the parent picker script.
                SelectParent.Attributes.Add("onclick", string.Format("ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId', '{0}');", page.PageId));
                // Bits 0 to 3 of the position map to the first four checkbox items, e.g. 6 selects
                // items 1 and 2. Ticks left from an earlier selection are cleared first.
                CheckBoxList_Position.ClearSelection();
                for (byte i = 0; i < 4; i++)
                {
                    //if Page Position AND 2^i == 2^i
                    byte position = (byte)page.PagePosition;
                    // Math.Pow returns a double, but for i from 0 to 3 it is exactly 1, 2, 4 or 8,
                    // so the byte cast loses nothing.
                    byte Exponent = (byte)Math.Pow(2, i);
                    if ((position & Exponent) == Exponent)
                    {
                        //i'th item in checkBoxList is selecteted.
                        CheckBoxList_Position.Items[i].Selected = true;
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", "مديريت صفحات");
        }
    }
}
