/*
 * Runs an admin page that manages site pages: a grid lists them and a form edits the name, title,
 * keywords, HTML content, priority, listing flag, parent page and menu positions. Selecting a row
 * fills every field, records the current parent in ltr_OldParentId and points the parent picker at
 * that page's id. Save builds a new page from the form, Update rewrites the selected page and
 * passes the parent it had when selected, and Delete removes ticked rows. The menu positions
 * travel as a byte of flags summed from the checkbox list values.
 */
using System;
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
        /// <summary>
        /// Holds the chosen parent's id as text; 0 stands for the top level, as the row command
        /// shows.
        /// </summary>
        protected TextBox TextBox_ParentId;
        /// <summary>
        /// Parent id captured when the row was selected; Update hands it to Pages.Update next to
        /// the new ParentId.
        /// </summary>
        protected Literal ltr_OldParentId;
        protected TextBox TextBox_Name;
        protected TextBox TextBox_Keyword;
        protected HtmlTextArea Editor;
        protected TextBox TextBox_Priority;
        protected CheckBox CheckBox_isListed;
        /// <summary>
        /// Each item's Value must parse as a byte; values are summed into the PositionInMenu flags.
        /// </summary>
        protected CheckBoxList CheckBoxList_Position;
        protected Label Label_Message;
        /// <summary>
        /// Id of the selected page; empty means Update does nothing.
        /// </summary>
        protected Literal ltr_Id;
        protected Button Button_Save1;
        protected Button Button_Update;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in GridView_Pages.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    // This grid uses the control ids CheckBox_Delete and Ltr_Pid rather than the
                    // names used by the other admin grids.
                    var deleteBox = (CheckBox) row.FindControl("CheckBox_Delete");
                    if (deleteBox.Checked)
                    {
                        var id = (Literal) row.FindControl("Ltr_Pid");

                        Pages.Delete(int.Parse(id.Text));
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
            // Resets the parent picker script to its '0' argument, the value used when no page is
            // selected; the two ids passed must match the rendered client ids of the parent name
            // and id boxes.
            SelectParent.Attributes.Add("onclick", "ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId', '0');");

            GridView_Pages.DataBind();
            GridView_Pages.SelectedIndex = -1;
        }

        protected void Button_Save1_Click(object sender, EventArgs e)
        {
            try
            {
                // Sum of the ticked position values, e.g. items with values 1 and 4 ticked give 5.
                byte cbSelected = 0;
                var page = new Pages();
                page.PageContent = Editor.InnerHtml;
                page.PageTitle = TextBox_Title.Text;
                page.PageKeyword = TextBox_Keyword.Text;
                page.PageName = TextBox_Name.Text;
                page.IsListed = CheckBox_isListed.Checked;
                // Priority and parent id are parsed strictly; an empty or non-numeric box throws
                // and the catch reports the failure.
                page.Priority = int.Parse(TextBox_Priority.Text);
                page.ParentId = int.Parse(TextBox_ParentId.Text);
                foreach (ListItem li in CheckBoxList_Position.Items)
                    if (li.Selected)
                        cbSelected += byte.Parse(li.Value);

                page.PagePosition = (PositionInMenu) cbSelected;
                // Positive means inserted, -1 has its own message, anything else or an exception
                // shows the shared failure text.
                int result = page.Insert();

                if (result > 0)
                {
                    Label_Message.Text = "صفحه مورد نظر  در نرم افزار ثبت شد.";
                    Editor.InnerHtml = string.Empty;
                    TextBox_Title.Text = string.Empty;
                    TextBox_Keyword.Text = string.Empty;
                    TextBox_Name.Text = string.Empty;
                    TextBox_Priority.Text = string.Empty;
                    ltr_Id.Text = string.Empty;
                    ltr_OldParentId.Text = string.Empty;
                    TextBox_ParentId.Text = "";
                    TextBox_ParentName.Text = "";
                    // Puts the parent picker back to its '0' argument after a successful insert.
                    SelectParent.Attributes.Add("onclick", "ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId','0');");
                    GridView_Pages.SelectedIndex = -1;
                    GridView_Pages.DataBind();
                }
                else if (result == -1)
                    Label_Message.Text = "صفحه مورد نظر قبلا در نرم افزار ثبت شده است.";
                else
                    Label_Message.Text = "صفحه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
            catch (Exception)
            {
                Label_Message.Text = "صفحه مورد نظر به دليل خطا، در نرم افزار ثبت نشد.";
            }
        }

        protected void Button_Update_Click(object sender, EventArgs e)
        {
            // The whole update is skipped when no page was selected.
            if (ltr_Id.Text != "")
            {
                // Compares the ids as text, so picking a page as its own parent, e.g. "12" and
                // "12", is refused before any parsing.
                if (TextBox_ParentId.Text == ltr_Id.Text)
                {
                    Label_Message.Text = "لطفا صفحه ديگري را به عنوان والد اين صفحه انتخاب نماييد<br/> يک صفحه نمي تواند والد خودش باشد";
                    return;
                }
                int priority, parentId;
                // Unlike Save, bad priority or parent text is caught here with TryParse and
                // reported without an exception.
                if (!int.TryParse(TextBox_Priority.Text, out priority) || !int.TryParse(TextBox_ParentId.Text, out parentId))
                {
                    Label_Message.Text = "گزينه مورد نظر به دليل خطا بروز رساني نشد";
                    return;
                }
                var page = new Pages();
                page.PageId = int.Parse(ltr_Id.Text);
                page.PageName = TextBox_Name.Text;
                page.PageTitle = TextBox_Title.Text;
                page.PageContent = Editor.InnerHtml;
                page.PageKeyword = TextBox_Keyword.Text;
                page.Priority = priority;
                page.IsListed = CheckBox_isListed.Checked;
                byte cbSelected = 0;
                foreach (ListItem li in CheckBoxList_Position.Items)
                    if (li.Selected)
                        cbSelected += byte.Parse(li.Value);

                page.PagePosition = (PositionInMenu) cbSelected;
                page.ParentId = parentId;

                // The old parent id comes from ltr_OldParentId, which the row command fills on
                // selection.
                bool result = page.Update(int.Parse(ltr_OldParentId.Text));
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
                // The command argument is taken as the page id to load, not a row index.
                var commandArg = Convert.ToInt32(e.CommandArgument);
                Pages page = Pages.GetPageById(commandArg);
                if (page == null) return;

                TextBox_Keyword.Text = page.PageKeyword;
                TextBox_Name.Text = page.PageName;
                TextBox_Title.Text = page.PageTitle;
                Editor.InnerHtml = page.PageContent;
                ltr_Id.Text = page.PageId.ToString();
                TextBox_Priority.Text = page.Priority.ToString();
                CheckBox_isListed.Checked = page.IsListed;
                // A ParentId of 0 shows a fixed label; any other value is looked up to show that
                // parent's title.
                if (page.ParentId != 0)
                    TextBox_ParentName.Text = Pages.GetPageById(page.ParentId).PageTitle;
                else
                    TextBox_ParentName.Text = "منوي اصلي";
                TextBox_ParentId.Text = page.ParentId.ToString();
                // Remembers the parent at selection time so Update can pass both the old and the
                // new parent.
                ltr_OldParentId.Text = page.ParentId.ToString();
                // Passes the selected page's id as the picker's third argument in place of the '0'
                // used when nothing is selected.
                SelectParent.Attributes.Add("onclick", string.Format("ShowDIA('ctl00_cph1_TextBox_ParentName','ctl00_cph1_TextBox_ParentId', '{0}');", page.PageId));
                // Ticks the first four checkboxes from the bits of the position value, e.g. 5
                // ticks items 0 and 2. The list must have at least four items in bit order; ticks
                // left from an earlier selection are cleared first.
                CheckBoxList_Position.ClearSelection();
                byte i = 0;
                while (i < 4)
                {
                    byte value = (byte) page.PagePosition;
                    var pow = (byte) Math.Pow(2, i);
                    if ((value & pow) == pow)
                        CheckBoxList_Position.Items[i].Selected = true;
                    i++;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "مديريت صفحات");
        }
    }
}
