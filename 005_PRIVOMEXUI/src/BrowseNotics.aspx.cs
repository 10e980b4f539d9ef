/*
 * Public notices page. On load it joins the titles of the active notices into the page keywords
 * and sets the page title. While the grid binds, each data row is shown in bold unless its
 * CheckBox_IsListed box is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL;
using PRIVOMEX.BLL.Notics;

namespace PRIVOMEX.UI
{
    public partial class BrowseNotics : BasePage
    {
        #region Web_Data

        protected void grv_Notics_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.DataRow)
            {
                Label label = (Label)row.FindControl("Label_NoticId");
                HyperLink link = (HyperLink)row.FindControl("HyperLink_Notics");
                CheckBox isReaded = (CheckBox)row.FindControl("CheckBox_IsListed");
                row.Font.Bold = !isReaded.Checked;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            List<Notics> notics = Notics.GetActiveNotics();
            if (notics.Count > 0)
            {
                // Aggregate appends each title followed by a comma, so titles A and B give "A,B,"
                // with a trailing comma. When there are no active notices, no keywords are added.
                string concatTitles = notics.Aggregate("" , (current, item) => current + (item.Title + ","));
                Helpers.AddKeywords(Header, concatTitles);
            }
            Helpers.InitialaizedPageTitle(this, "lbl_PageTitle", "اعلانات");
        }

        #endregion
    }
}
