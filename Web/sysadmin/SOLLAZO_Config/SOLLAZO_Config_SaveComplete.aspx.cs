/*
 * Does nothing on load; the Update page redirects here after a successful save.
 */
using System;
using System.Web.UI;

public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_SaveComplete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
