/*
 * Page_Load is empty, so this page adds nothing beyond the base Page behaviour and its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_Common;
using Repair_DAL;


public partial class sysadmin_RepairCompleteList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
