/*
 * Header control that, on the first request only, shows the pending count for the current login
 * key and sets the banner image from a config entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Repair_Model;

public class leader_MainHeader : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Image imgBanner;
    protected System.Web.UI.WebControls.Literal litState;
    protected System.Web.UI.WebControls.Literal litState_1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Repair_BLL.SOLLAZO_Leader_BLL.GetLoginKey();
        // Both steps are skipped on postback, so the count and banner are not looked up again
        // then.
        if (!IsPostBack)
        {
            StateNumber();

            //绑定banner
            Repair_BLL.SOLLAZO_Config_BLL bll = new Repair_BLL.SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model model = bll.GetModel(Repair_BLL.SOLLAZO_Config_BLL.BANNER);

            imgBanner.ImageUrl = model.cg_content;
        }
    }

    private void StateNumber()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        // The count is fetched by the key that GetLoginKey returns.
        int number = bll.GetStatePendingNumber(Repair_BLL.SOLLAZO_Leader_BLL.GetLoginKey());

        litState_1.Text = number.ToString();

        // Both literals get the same text, so one count appears in two places.
        litState.Text = litState_1.Text;
    }
}
