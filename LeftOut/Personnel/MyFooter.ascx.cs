/*
 * User control that fills a page footer on the first request, taking the footer text from the
 * configuration entry keyed by the footer constant and adding a fixed technical-support link.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;

public class RepairPerson_MyFooter : System.Web.UI.UserControl
{
    protected Literal litFooter;
    protected Literal litCompany;

    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postback the literals keep their text through view
        // state.
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL ConfigBLL = new SOLLAZO_Config_BLL();

            Repair_Model.SOLLAZO_Config_Model config_Model = ConfigBLL.GetModel(SOLLAZO_Config_BLL.FOOTER_INFO);
            // Literal output is not encoded, so the stored content renders as markup.
            litFooter.Text = config_Model.cg_content;
            litCompany.Text = "<a href='http://www.supportco.example/'  target='_blank'>示例科技提供技术支持</a>";
        }
    }

}
