using System;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.ContactUs;

namespace PRIVOMEX.UI.Admin
{
    /// <summary>
    /// Lists received contact messages in a grid, bolds the unread ones and shows the total message
    /// count. Ticked rows are deleted through the ContactUs business class, after which the grid
    /// and the count are refreshed.
    /// </summary>
    public class MessagesInbox : BasePage
    {
        protected Literal ltrCount;
        protected ObjectDataSource ods_Inbox;
        protected GridView grv_Inbox;
        protected Button Button_Delete;

        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in grv_Inbox.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var deleteBox = (CheckBox) row.FindControl("CheckBox_Delete");
                    if (deleteBox.Checked)
                    {
                        // The id comes from the row's ltr_ID literal and must parse as an integer.
                        var id = (Literal) row.FindControl("ltr_ID");

                        PRIVOMEX.BLL.ContactUs.ContactUs.Delete(int.Parse(id.Text));
                    }
                }
            }
            // Rebinds so deleted messages disappear, and counts the total again: the one set during
            // load still holds them.
            grv_Inbox.DataBind();
            ltrCount.Text = string.Format("تعداد کل پيام هاي دريافتي تاکنون : {0} پيام", PRIVOMEX.BLL.ContactUs.ContactUs.GetMessages().Count);
        }

        /// <summary>
        /// Rows whose bound CheckBox_IsRead is unticked are drawn bold, marking unread messages.
        /// </summary>
        protected void GrvInboxRowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                var isReadBox = (CheckBox) row.FindControl("CheckBox_IsRead");
                if (isReadBox.Checked)
                    row.Font.Bold = false;
                else
                    row.Font.Bold = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "پيام هاي دريافتي");
            // Counts by fetching the whole message list on every request, postbacks included.
            ltrCount.Text = string.Format("تعداد کل پيام هاي دريافتي تاکنون : {0} پيام", PRIVOMEX.BLL.ContactUs.ContactUs.GetMessages().Count);
        }
    }
}
