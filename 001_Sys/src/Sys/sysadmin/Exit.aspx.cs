using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;

public partial class sysadmin_Exit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.Exit();
    }
}
