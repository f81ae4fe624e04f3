/*
 * On first page load, fills the footer with HTML read from the footer configuration entry and adds
 * a fixed technical-support link; postbacks skip the lookup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class user_MyFooter : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Repair_BLL.SOLLAZO_Config_BLL configBll = new Repair_BLL.SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model config_model = configBll.GetModel(Repair_BLL.SOLLAZO_Config_BLL.FOOTER_INFO);
            // The stored content is written as raw text, so any markup in it renders on the page.
            litFooter.Text = config_model.cg_content;
            litCompany.Text = "<a href='http://www.vendor.example/'  target='_blank'>示例网络提供技术支持</a>";
        }
    }
}
