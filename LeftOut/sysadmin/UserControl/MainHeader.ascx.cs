/*
 * Builds the admin header: each load calls the leader login-key lookup, and only the first,
 * non-postback load fills the pending-count literals and sets the banner image URL from the banner
 * config record's content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Repair_Model;
using Repair_BLL;

public class sysadmin_MainHeader : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Image imgBanner;
    protected System.Web.UI.WebControls.Literal litState;
    protected System.Web.UI.WebControls.Literal litState_1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Leader_BLL.GetLoginKey();

        // Postbacks skip this block, so the count and banner keep the values saved in view state
        // from the first render.
        if (!IsPostBack)
        {
            StateNumber();

            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.BANNER);
            imgBanner.ImageUrl = model.cg_content;
        }
    }

    // 读取状态栏数字
    private void StateNumber()
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        int number = bll.GetStatePendingNumber(SOLLAZO_Leader_BLL.GetLoginKey());
        litState_1.Text = number.ToString();
        // Both literals show the same number; litState copies the text already formatted for
        // litState_1.
        litState.Text = litState_1.Text;
    }
}
