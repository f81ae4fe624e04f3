/*
 * On first load, reads the banner config entry and sets its content as the header image URL.
 */
using System;
using System.Web.UI;
using Repair_BLL;
using System.Web.UI.WebControls;
using Repair_Model;

public class RepairPerson_MyHeader : System.Web.UI.UserControl
{
    protected Image imgBanner;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the lookup, since the Image control keeps its URL in view state.
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL configBll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model configModel = configBll.GetModel(SOLLAZO_Config_BLL.BANNER);
            imgBanner.ImageUrl = configModel.cg_content;
        }
    }
}
