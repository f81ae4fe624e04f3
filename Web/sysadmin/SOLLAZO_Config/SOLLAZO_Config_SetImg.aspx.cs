/*
 * Lets an admin replace the banner image stored in the BANNER configuration entry. On first load,
 * ShowImg shows the stored path. On submit, the file extension is checked and the record gets a
 * new unique path. Only when that update succeeds is the file saved and the old image deleted.
 */
using Repair_BLL;
using Repair_Common;
using Repair_Model;
using System;
using System.IO;
using System.Web.UI;

public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_SetImg : System.Web.UI.Page
{
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
        if (this.fuImg.HasFile)
        {
            // Lowercased so a name like Photo.PNG is checked as .png.
            string extension = System.IO.Path.GetExtension(this.fuImg.FileName).ToLower();
            if (SOLLAZO_Config_BLL.allowImgList.Contains(extension))
            {
                SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.BANNER);
                string oldFile = string.Empty;
                try
                {
                    // If the lookup or MapPath throws, oldFile stays empty, so File.Exists below
                    // is false and nothing is deleted.
                    oldFile = string.Format(base.Server.MapPath(string.Format("~{0}", model.cg_content)), new object[0]);
                }
                catch (Exception)
                {
                }
                // A fresh GUID name, e.g. /control/upload/banner/{guid}.jpg, never matches the old
                // path, so deleting the old file cannot remove the new upload.
                string imgPath = string.Format("/control/upload/banner/{0}{1}", Guid.NewGuid(), extension);
                string filename = base.Server.MapPath(string.Format("~{0}", imgPath));
                SOLLAZO_Config_Model newModel = new SOLLAZO_Config_Model();
                newModel.cg_id = SOLLAZO_Config_BLL.BANNER;
                newModel.cg_content = imgPath;
                newModel.cg_udate = DateTime.Now;
                if (bll.Update(newModel))
                {
                    this.fuImg.SaveAs(filename);
                    if (System.IO.File.Exists(oldFile))
                    {
                        System.IO.File.Delete(oldFile);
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
        SOLLAZO_Config_BLL bll = new SOLLAZO_Config_BLL();
        SOLLAZO_Config_Model model = bll.GetModel(SOLLAZO_Config_BLL.BANNER);
        this.imgBanner.ImageUrl = model.cg_content;
    }
}
