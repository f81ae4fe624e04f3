using System;

public class user_MyHeader : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Image imgBanner;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postbacks the Image keeps its URL through view state.
        if(!IsPostBack)
        {
            Repair_BLL.SOLLAZO_Config_BLL bll = new Repair_BLL.SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model model = bll.GetModel(Repair_BLL.SOLLAZO_Config_BLL.BANNER);
            // The banner image URL comes from the cg_content of the config record with the BANNER
            // key.
            this.imgBanner.ImageUrl = model.cg_content;

        }
    }
}
