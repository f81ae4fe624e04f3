/*
 * User control that, on first load, fills the footer from the stored footer configuration record
 * and a fixed support link; postbacks skip the lookup.
 */
using System;
using System.Web;
using System.Web.Profile;
using Repair_BLL;
using Repair_Model;

public class leader_MyFooter : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Literal litFooter;
    protected System.Web.UI.WebControls.Literal litCompany;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL sollazo_config_bll = new SOLLAZO_Config_BLL();
            // The record's cg_content goes into the Literal as given, so it can hold markup.
            SOLLAZO_Config_Model model = sollazo_config_bll.GetModel(SOLLAZO_Config_BLL.FOOTER_INFO);
            litFooter.Text = model.cg_content;
            // Fixed link markup, opened in a new window.
            litCompany.Text = "<a href='http://www.vendor.example/'  target='_blank'>示例科技提供技术支持</a>";
        }
    }
}
