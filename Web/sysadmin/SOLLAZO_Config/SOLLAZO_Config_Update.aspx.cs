/*
 * Edits one of five text configuration entries, chosen by the id query value. First load maps id
 * to a config key, fills the text box and title from that record, and keeps the key in ViewState.
 * The button click reads the key back, saves the trimmed text with the current time, and redirects
 * to the save-complete page on success.
 */
using Repair_BLL;
using Repair_Common;
using Repair_Model;
using System;
using System.Web.UI;

public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_Update : System.Web.UI.Page
{
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        string content = this.txtContent.Text.Trim();
        SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
        SOLLAZO_Config_Model model = new SOLLAZO_Config_Model();
        // ViewState holds the Guid set on first load; ToString and the Guid constructor turn it
        // back into the key on postback.
        model.cg_id = new Guid(this.ViewState["key"].ToString());
        model.cg_content = content;
        model.cg_udate = DateTime.Now;
        if (bll.Update(model))
        {
            base.Response.Redirect("SOLLAZO_Config_SaveComplete.aspx", true);
        }
        else
        {
            MessageBox.Show(this, "错误：保存失败！");
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!base.IsPostBack)
        {
            string id = base.Request["id"];
            Guid configId = Guid.Empty;
            switch (id)
            {
                case "zcxz":
                    configId = SOLLAZO_Config_BLL.ZHU_CE_XU_ZHI;
                    break;
                case "fzrxz":
                    configId = SOLLAZO_Config_BLL.FU_ZHE_REN_XU_ZHI;
                    break;
                case "bxxz":
                    configId = SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI;
                    break;
                case "pjxz":
                    configId = SOLLAZO_Config_BLL.PING_JIA_XU_ZHI;
                    break;
                case "footer":
                    configId = SOLLAZO_Config_BLL.FOOTER_INFO;
                    break;
                default:
                    base.Response.Write("无效参数！");
                    // Response.End stops the request here, so an unknown id such as abc never
                    // reaches the lookup below.
                    base.Response.End();
                    break;
            }
            this.ViewState["key"] = configId;
            SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = bll.GetModel(configId);
            this.txtContent.Text = model.cg_content;
            this.litTitle.Text = model.cg_title;
            this.Title = model.cg_title;
        }
    }
}
