/*
 * Fills the footer on first load by fetching the footer configuration record through the business
 * layer and writing its content, plus a fixed support link, into two literals.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using Repair_BLL;
using Repair_Model;

public partial class MyFooter : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.FOOTER_INFO);
            // The stored content is assigned unencoded, so any markup in it renders as HTML.
            this.litFooter.Text = model.cg_content;

            this.litCompany.Text = "<a href='http://www.dorvivia.example/'  target='_blank'>示例科技提供技术支持</a>";
        }

    }
}
