/*
 * Loads all links, sorts them by group in descending order with LinkComparer, and binds the sorted
 * list to GridView1 on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Collections.Generic;


using PRIVOMEX.BLL.Links;

namespace PRIVOMEX.UI
{
   public class WebForm1 : System.Web.UI.Page
   {
      protected HtmlForm form1;
      protected GridView GridView1;

      #region "Page"

      protected void Page_Load(object sender, EventArgs e)
      {
         List<Links> list = Links.GetLinks();
         LinkComparer cmp = new LinkComparer(CompareField.Group, CompareType.Descending);
         // The sort reorders the list in place before binding, so the grid shows the comparer's
         // order.
         list.Sort(cmp);

         GridView1.DataSource = list;
         GridView1.DataBind();

      }

      #endregion "Page"

   }
}
