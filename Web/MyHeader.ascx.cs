/*
 * Sets the header banner image on the first load of the page, taking its URL from the config
 * record stored under the BANNER key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;

public class MyHeader : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Image imgBanner;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this, so the config lookup runs only on the initial request.
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.BANNER);

            imgBanner.ImageUrl = model.cg_content;
        }
    }
}
