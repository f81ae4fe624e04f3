using Repair_BLL;
using Repair_Common;
using Repair_Model;
using System;
using System.IO;
using System.Web.UI;

public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_SetRCode : System.Web.UI.Page
{
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        SOLLAZO_Config_BLL n_bll = new SOLLAZO_Config_BLL();
        if (this.fuImg.HasFile)
        {
            string extension = System.IO.Path.GetExtension(this.fuImg.FileName).ToLower();
            if (SOLLAZO_Config_BLL.allowImgList.Contains(extension))
            {
                SOLLAZO_Config_Model model = n_bll.GetModel(SOLLAZO_Config_BLL.RCODE);
                string str2 = string.Empty;
                try
                {
                    str2 = string.Format(base.Server.MapPath(string.Format("~{0}", model.cg_content)), new object[0]);
                }
                catch (Exception)
                {
                }
                string str3 = string.Format("/control/upload/rcode/{0}{1}", Guid.NewGuid(), extension);
                string filename = base.Server.MapPath(string.Format("~{0}", str3));
                SOLLAZO_Config_Model n_model2 = new SOLLAZO_Config_Model();
                n_model2.cg_id = SOLLAZO_Config_BLL.RCODE;
                n_model2.cg_content = str3;
                n_model2.cg_udate = DateTime.Now;
                if (n_bll.Update(n_model2))
                {
                    this.fuImg.SaveAs(filename);
                    if (System.IO.File.Exists(str2))
                    {
                        System.IO.File.Delete(str2);
                    }
                    this.ShowImg();
                }
                else
                {
                    MessageBox.Show(this, "保存失败！");
                }
            }
            else
            {
                MessageBox.Show(this, "无效的图片格式！");
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!base.IsPostBack)
        {
            this.ShowImg();
        }
    }

    private void ShowImg()
    {
        SOLLAZO_Config_BLL n_bll = new SOLLAZO_Config_BLL();
        SOLLAZO_Config_Model model = n_bll.GetModel(SOLLAZO_Config_BLL.RCODE);
        this.imgRCODE.ImageUrl = model.cg_content;
    }
}
