/*
 * Code-behind for the public member search page. Page_Load fills the content, title and keywords
 * from a stored page record and raises its view count. The search button copies the search boxes
 * into a Members object, runs FindMembers and binds the result to grv_Members. Row binding then
 * highlights used quota that equals the quota, builds the name link text, and points the group
 * link at that group's member list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;
using PRIVOMEX.BLL.Members;

namespace PRIVOMEX.UI
{
    public class Search : BasePage
    {
        protected Literal ltr_Content;
        protected TextBox TextBoxFirstName;
        protected TextBox TextBoxLastName;
        protected DropDownList DropDownListGroups;
        protected ObjectDataSource ObjectDataSourceGroups;
        protected DropDownList DropDownListDegrees;
        protected ObjectDataSource ObjectDataSourceDegrees;
        protected TextBox TextBoxStudyPlace;
        protected TextBox TextBoxTel;
        protected TextBox TextBoxWebSite;
        protected TextBox TextBoxEmail;
        protected TextBox TextBoxAddress;
        protected TextBox TextBoxGrade;
        protected TextBox TextBoxLicenceId;
        protected TextBox TextBoxOrderId;
        protected TextBox TextBoxQuotaMin;
        protected TextBox TextBoxQuotaMax;
        protected ImageButton imgBtnSearch;
        protected Label Label_Message;
        protected GridView grv_Members;

        #region Function

        /// <summary>
        /// Runs once per row. Non-data rows are skipped because only data rows carry the template
        /// controls looked up below.
        /// </summary>
        protected void grv_Members_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GridViewRow Row = e.Row;
            if (Row.RowType != DataControlRowType.DataRow) return;
            using (Literal ltr_quota= (Literal)Row.FindControl("Ltr_Quota"))
            using (Label lbl_quotaUsed = (Label)Row.FindControl("lbl_QuotaUsed"))
            {
                // The two values are compared as text, so "5" matches "5" but "05" does not match
                // "5". A match shows the used quota in bold red.
                if (lbl_quotaUsed.Text == ltr_quota.Text)
                {
                    lbl_quotaUsed.Font.Bold = true;
                    lbl_quotaUsed.ForeColor = System.Drawing.Color.Red;
                }
            }

            using (Literal ltr_fn = (Literal)Row.FindControl("Ltr_FirstName"))
            using (Literal ltr_ln = (Literal)Row.FindControl("Ltr_LastName"))
            using (HyperLink link_name = (HyperLink)Row.FindControl("link_Name"))
            {
                // The name is HTML-encoded because it becomes link text. A missing link control
                // skips this, but the two name literals are read without a check.
                if (link_name != null) link_name.Text = Server.HtmlEncode(ltr_fn.Text + " " + ltr_ln.Text);
            }
            using (HyperLink link_Group = (HyperLink)Row.FindControl("linkGroup"))
            {
                if (link_Group != null)
                {
                    // Empty group text gets a fixed placeholder label and no URL. Otherwise the
                    // link goes to ~/{id}/BrowseMembers.aspx, so group id 7 gives
                    // ~/7/BrowseMembers.aspx.
                    if (string.IsNullOrEmpty(link_Group.Text))
                    {
                        link_Group.Text = "انتخاب نشده";
                    }
                    else
                    {
                        using (Literal ltr_GroupId = (Literal)Row.FindControl("Ltr_GroupId"))
                        {
                            if (ltr_GroupId != null) link_Group.NavigateUrl = string.Format("~/{0}/BrowseMembers.aspx", ltr_GroupId.Text);
                        }
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Content comes from the page record keyed by "Search.aspx". When there is none, the
            // page keeps its markup defaults and no view is counted.
            BLL.Pages.Pages page = BLL.Pages.Pages.GetPageById("Search.aspx");
            if (page == null) return;
            
                // HtmlDecode turns the stored text back into markup, which the literal then writes
                // out as HTML.
                ltr_Content.Text = Server.HtmlDecode(page.PageContent);
                Helpers.InitialaizedPageTitle(this, "lbl_PageTitle",page.PageTitle);
                Page.Title = string.Format("www.site.example :: {0} :: سايت نمونه ",page.PageTitle);
                // The count rises on first loads and on search postbacks alike, because Page_Load
                // has no IsPostBack check.
                page.IncrementViewCount();
                if (!string.IsNullOrEmpty(page.PageKeyword))
                    Helpers.AddKeywords(Header, page.PageKeyword);
        }

        protected void imgBtnSearch_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                
                
                // Text boxes are passed as typed, empty included. The numeric fields are set only
                // when their box has text, so otherwise they keep the defaults a new Members
                // object has.
                BLL.Members.Members members=new BLL.Members.Members();
                // A group is taken only when the dropdown has items. Otherwise GroupId keeps its
                // default.
                if(DropDownListGroups.Items.Count>0)
                members.GroupId = Convert.ToInt32(DropDownListGroups.SelectedValue);
                members.FirstName = TextBoxFirstName.Text;
                members.LastName = TextBoxLastName.Text;
                members.OrderId = TextBoxOrderId.Text;
                members.LicenceId = TextBoxLicenceId.Text;
                if (!string.IsNullOrEmpty(TextBoxGrade.Text))
                    members.Grade = Convert.ToByte(TextBoxGrade.Text);
                // The minimum and maximum quota boxes travel in Quota and QuotaUsed.
                // Convert.ToByte limits both to 0–255, and 300 raises the OverflowException
                // handled below.
                if (!string.IsNullOrEmpty(TextBoxQuotaMin.Text))
                    members.Quota = Convert.ToByte(TextBoxQuotaMin.Text);
                if (!string.IsNullOrEmpty(TextBoxQuotaMax.Text))
                    members.QuotaUsed = Convert.ToByte(TextBoxQuotaMax.Text);

                // The address goes through the same ConvertToHtml call that the profile page uses
                // when a member saves an address.
                members.Address = Helpers.ConvertToHtml(TextBoxAddress.Text);
                members.Tel = TextBoxTel.Text;
                members.WebSite = TextBoxWebSite.Text;
                if (DropDownListDegrees.Items.Count > 0)
                    members.DegreeId = Convert.ToInt32(DropDownListDegrees.SelectedValue);
                members.StudyingPlace = TextBoxStudyPlace.Text;
                members.Email = TextBoxEmail.Text;
                var result = members.FindMembers();
                grv_Members.DataSource = result;
                grv_Members.DataBind();
            }
            catch (Exception ex)
            {
                // Only a number that does not convert is the visitor's to correct; the grid keeps no
                // earlier results.
                Label_Message.Text = ex is FormatException || ex is OverflowException ? "لطفا برای جستجو داده های درست وارد نمایید" : "جستجو به دليل خطا انجام نشد";
                grv_Members.DataSource = null;
                grv_Members.DataBind();
            }
          }
        #endregion
    }
}
