// Stand-in for the third-party SafaLogin control (not available here): the login box the login pages
// host. System.Web's own Login control does the work (Membership, forms authentication, redirect).
using System;
using System.Web.UI.WebControls;

namespace Dravalin.Compnent.Authenticate
{
    public class SafaLogin : Login
    {
    }
}
