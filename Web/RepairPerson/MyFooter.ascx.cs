/*
 * Fills the repair-person footer on first page load. The footer text comes from the configuration
 * record fetched by the FOOTER_INFO key, and the company literal gets a fixed support link.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class RepairPerson_MyFooter : System.Web.UI.UserControl
{
    protected Literal litFooter;
    protected Literal litCompany;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipped on postbacks, so the configuration is read once per initial request.
        if (!IsPostBack)
        {
            Repair_BLL.SOLLAZO_Config_BLL bll = new Repair_BLL.SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model model = bll.GetModel(Repair_BLL.SOLLAZO_Config_BLL.FOOTER_INFO);
            // The stored content is assigned as-is, so any markup it holds reaches the page.
            litFooter.Text = model.cg_content;
            litCompany.Text = "<a href='http://www.vendor.example/'  target='_blank'>示例科技提供技术支持</a>";
        }
    }
}
