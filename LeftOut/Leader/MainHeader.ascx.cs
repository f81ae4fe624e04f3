/*
 * Header user control that, on first load only, shows the logged-in leader's pending count in two
 * literals and sets the banner image from a configuration entry. The login key lookup runs on
 * every request, postbacks included.
 */
using System;
using Repair_Model;
using Repair_BLL;
using Repair_Common;

public class sysadmin_MainHeader : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Image imgBanner;
    protected System.Web.UI.WebControls.Literal litState;
    protected System.Web.UI.WebControls.Literal litState_1;

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Leader_BLL.GetLoginKey();

        if (!IsPostBack)
        {
            StateNumber();
            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.BANNER);

            imgBanner.ImageUrl = model.cg_content;
        }
    }

    private void StateNumber()
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Int32 number = bll.GetStatePendingNumber(SOLLAZO_Leader_BLL.GetLoginKey());
        this.litState_1.Text = number.ToString();
        // Both literals show the same count, copied from litState_1.
        this.litState.Text = this.litState_1.Text;
    }
}
