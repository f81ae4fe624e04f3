/*
 * Footer control that, on first load, fills one literal with the footer configuration content and
 * the other with a fixed support link.
 */
using System;
using Repair_Model;
using Repair_BLL;

public class leader_MyFooter : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Literal litFooter;
    protected System.Web.UI.WebControls.Literal litCompany;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.FOOTER_INFO);
            // cg_content is written into the literal as it is stored.
            litFooter.Text = model.cg_content;
            this.litCompany.Text = "<a href='http://www.vendor.example/'  target='_blank'>示例网络提供技术支持</a>";
        }
    }

}
