/*
 * Fills the page footer on first load: footer text comes from a configuration record looked up by
 * a key constant, and a fixed technical-support link is written beside it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Repair_BLL;
using Repair_Model;
public class RepairPerson_MyFooter : System.Web.UI.UserControl
{
    protected Literal litFooter;
    protected Literal litCompany;

    #region 初始化
    /// <summary>
    /// Profile属性的强类型实例
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }

    /// <summary>
    /// ApplicationInstance属性的强类型实例
    /// </summary>
    protected HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
    #endregion

    #region Page_Load
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip both assignments.
        if (!this.IsPostBack)
        {
            SOLLAZO_Config_BLL cbll = new SOLLAZO_Config_BLL();
            // Expects a record under the footer key; its content goes into the Literal and is
            // emitted as markup.
            SOLLAZO_Config_Model cModel = cbll.GetModel(SOLLAZO_Config_BLL.FOOTER_INFO);
            litFooter.Text = cModel.cg_content;

            #region 技术支持信息
            // Fixed markup rather than config; the link opens in a new window.
            litCompany.Text = "<a href='http://www.support-vendor.example/'  target='_blank'>示例科技提供技术支持</a>";
             
            #endregion
        }
    }
    #endregion
}
