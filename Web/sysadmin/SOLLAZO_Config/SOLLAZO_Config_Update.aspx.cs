using Repair_BLL;
using Repair_Common;
using Repair_Model;
using System;
using System.Web.UI;

public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_Update : System.Web.UI.Page
{
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        string text = this.txtContent.Text.Trim();
        SOLLAZO_Config_BLL n_bll = new SOLLAZO_Config_BLL();
        SOLLAZO_Config_Model n_model = new SOLLAZO_Config_Model();
        n_model.cg_id = new Guid(this.ViewState["key"].ToString());
        n_model.cg_content = text;
        n_model.cg_udate = DateTime.Now;
        if (n_bll.Update(n_model))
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
            string str = base.Request["id"];
            Guid empty = Guid.Empty;
            switch (str)
            {
                case "zcxz":
                    empty = SOLLAZO_Config_BLL.ZHU_CE_XU_ZHI;
                    break;
                case "fzrxz":
                    empty = SOLLAZO_Config_BLL.FU_ZHE_REN_XU_ZHI;
                    break;
                case "bxxz":
                    empty = SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI;
                    break;
                case "pjxz":
                    empty = SOLLAZO_Config_BLL.PING_JIA_XU_ZHI;
                    break;
                case "footer":
                    empty = SOLLAZO_Config_BLL.FOOTER_INFO;
                    break;
                default:
                    base.Response.Write("无效参数！");
                    base.Response.End();
                    break;
            }
            this.ViewState["key"] = empty;
            SOLLAZO_Config_BLL n_bll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model model = n_bll.GetModel(empty);
            this.txtContent.Text = model.cg_content;
            this.litTitle.Text = model.cg_title;
            this.Title = model.cg_title;
        }
    }
}
