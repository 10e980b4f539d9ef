/*
 * Pop-up picker that shows the site's pages as a tree under a fixed root node with value "0" and
 * hands the chosen node's title and id back to the opening window. The tree is built only on the
 * first request and only when a PId query value is given, and the page with that id is left out.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PRIVOMEX.BLL.Pages;

namespace PRIVOMEX.UI.Admin
{
    public partial class PagesList : BasePage
    {
        /// <summary>
        /// Recursively adds the child pages of nodeId under node, going deeper only into children
        /// flagged HasChild.
        /// </summary>
        public void AddNode(ref TreeNode node, bool hasChild, int nodeId)
        {
            if (node != null)
            {
                List<Pages> pages = Pages.GetChildPages(nodeId, true);
                foreach (Pages item in pages)
                {
                    TreeNode newNode = new TreeNode(item.PageTitle, item.PageId.ToString());
                    node.ChildNodes.Add(newNode);
                    if (item.HasChild)
                        AddNode(ref newNode, item.HasChild, item.PageId);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            if (String.IsNullOrEmpty(Request.QueryString["PId"])) return;

            TreeView_PageList.Nodes.Clear();
            TreeNode rootNode = new TreeNode("منوي اصلي", "0");
            rootNode.Expanded = true;
            TreeView_PageList.Nodes.Add(rootNode);

            List<Pages> pages = Pages.GetRootPages();

            foreach (Pages page in pages)
            {

                int pageId = int.Parse(Request.QueryString["PId"]);
                // A root page whose id equals PId is skipped together with its whole subtree; only
                // root-level pages are compared with PId.
                if (Pages.GetPages(true).Count >= 1 && pages.Count >= 1 && pageId == page.PageId) continue;
                TreeNode newNode = new TreeNode(page.PageTitle, page.PageId.ToString());
                rootNode.ChildNodes.Add(newNode);
                if (page.HasChild)
                    AddNode(ref newNode, page.HasChild, page.PageId);
            }
        }
        /// <summary>
        /// Each new selection rewrites the button's client script, so a click passes the latest
        /// node's title and value to GetArray and closes the window.
        /// </summary>
        protected void TreeView_PageList_SelectedNodeChanged(object sender, EventArgs e)
        {
            // The title and id go into the script as string literals, escaped as such.
            ButtonSelect.OnClientClick = @"GetArray('" + HttpUtility.JavaScriptStringEncode(TreeView_PageList.SelectedNode.Text) + @"','" +
                                         HttpUtility.JavaScriptStringEncode(TreeView_PageList.SelectedNode.Value) + @"');window.close();";
        }
    }
}
