/*
 * Admin inbox for contact messages. Messages are listed in grv_Inbox through ods_Inbox, and ticked
 * messages are deleted through the ContactUs business class. Unread messages are shown in bold.
 * The total in ltrCount is computed on load and computed again after a delete.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PRIVOMEX.UI.Admin
{
    public class MessagesInbox : BasePage
    {
        protected Literal ltrCount;
        protected ObjectDataSource ods_Inbox;
        protected GridView grv_Inbox;
        protected Button Button_Delete;

        /// <summary>
        /// Deletes each data row whose CheckBox_Delete is ticked, using the id in the row's ltr_ID
        /// literal.
        /// </summary>
        protected void Button_Delete_Click(object sender, EventArgs e)
        {
            foreach (GridViewRow row in grv_Inbox.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var chk = (CheckBox)row.FindControl("CheckBox_Delete");
                    if (chk.Checked)
                    {
                        var ltrId = (Literal)row.FindControl("ltr_ID");
                        PRIVOMEX.BLL.ContactUs.ContactUs.Delete(int.Parse(ltrId.Text));
                    }

                }
            }
            // Rebinding drops the deleted rows from the grid, and the total is counted again.
            grv_Inbox.DataBind();
            // Page_Load has already filled this count before the click handler runs, so it is set
            // again to exclude the deleted messages.
            ltrCount.Text = string.Format("تعداد کل پيام هاي دريافتي تاکنون : {0} پيام", PRIVOMEX.BLL.ContactUs.ContactUs.GetMessages().Count);
        }

        /// <summary>
        /// A row is bold when its bound CheckBox_IsRead is unticked, so unread messages stand out.
        /// </summary>
        protected void GrvInboxRowDataBound(object sender, GridViewRowEventArgs e)
        {
            var row = e.Row;

            if (row.RowType == DataControlRowType.DataRow)
            {

                var isRead = (CheckBox)row.FindControl("CheckBox_IsRead");
                if (isRead.Checked)
                {
                    row.Font.Bold = false;
                }
                else
                {
                    row.Font.Bold = true;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PRIVOMEX.Helpers.InitialaizedPageTitle(Page, "lbl_PageTitle", "پيام هاي دريافتي");
            ltrCount.Text = string.Format("تعداد کل پيام هاي دريافتي تاکنون : {0} پيام", PRIVOMEX.BLL.ContactUs.ContactUs.GetMessages().Count);

        }
    }
}
