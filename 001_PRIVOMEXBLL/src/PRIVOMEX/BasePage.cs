using System;
using System.Web.UI;

namespace PRIVOMEX
{
    /// <summary>
    /// Base of every page of the sites; the pages use only what Page itself offers.
    /// </summary>
    public class BasePage : Page
    {
    }
}
