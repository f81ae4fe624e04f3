/*
 * Code-behind for a page where a logged-in user files a repair request. On the first load it shows
 * a configured notice and fills the contact name and phone from the current user's record. On
 * submit, Save checks field lengths, builds a new repair record in the not-assigned state, writes
 * any uploaded photos to disk, then stores the record together with its photo list. Save returns 1
 * on success, 2 when storing fails and 3 when input was rejected and a message was already shown;
 * the click handler redirects on 1 and shows an error on 2.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_Model;
using Repair_BLL;
using Repair_Common;

public class user_Repair : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected RepairPerson_MyHeader MyHeader1;
    protected RequiredFieldValidator rfvr_title;
    protected TextBox txtr_title;
    protected DropDownList ddlPriority;
    protected RequiredFieldValidator rfvr_linkMan;
    protected TextBox txtr_linkMan;
    protected RequiredFieldValidator rfvr_phone;
    protected TextBox txtr_phone;
    protected RequiredFieldValidator rfvr_address;
    protected TextBox txtr_address;
    protected RequiredFieldValidator rfvr_description;
    protected TextBox txtr_description;
    protected Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm createNote;
    protected Literal litRepairNote;
    protected RepairPerson_MyFooter MyFooter1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first on every request, before any form setup.
        SOLLAZO_User_BLL.NotLoginBack();

        // Filling only outside postbacks keeps the user's edits when the form is submitted.
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL configBLL = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model configModel = configBLL.GetModel(SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI);
            this.litRepairNote.Text = configModel.cg_content;

            SOLLAZO_User_BLL userBLL = new SOLLAZO_User_BLL();
            SOLLAZO_User_Model userModel = userBLL.GetModel(SOLLAZO_User_BLL.GetLoginKey());
            this.txtr_linkMan.Text = userModel.u_name;
            this.txtr_phone.Text = userModel.u_phone;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = this.Save();
        // A result of 3 matches neither branch, so the page stays as it is with the message Save
        // already showed.
        if (result == 1)
        {
            Response.Redirect("/user/Default.aspx?state=-1");
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// 保存
    /// </summary>
    private int Save()
    {
        // Each limit is checked on the raw text and reports its current length; for example, a
        // 300-character title makes Save return 3 before any file or record is written.
        if (this.txtr_title.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "标题最多只能填写255个字符！当前" + this.txtr_title.Text.Length + "字符");
            return 3;
        }
        if (this.txtr_linkMan.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系人最多只能填写50个字符！当前" + this.txtr_linkMan.Text.Length + "字符");
            return 3;
        }
        if (this.txtr_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系人电话最多只能填写50个字符！当前" + this.txtr_phone.Text.Length + "字符");
            return 3;
        }
        if (this.txtr_address.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "报修地址最多只能填写50个字符！当前" + this.txtr_address.Text.Length + "字符");
            return 3;
        }
        if (this.txtr_description.Text.Length > 500)
        {
            MessageBox.Show(this.Page, "报修描述最多只能填写500个字符！当前" + this.txtr_description.Text.Length + "字符");
            return 3;
        }

        // Two separate DateTime.Now reads, so creation and update stamps start (nearly) equal.
        DateTime cdate = DateTime.Now;
        DateTime udate = DateTime.Now;
        Guid uid = SOLLAZO_User_BLL.GetLoginKey();
        string title = PageValidate.InputText(this.txtr_title.Text, 255);
        int priority = Convert.ToInt32(this.ddlPriority.SelectedValue);
        string linkMan = PageValidate.InputText(this.txtr_linkMan.Text, 50);
        string phone = PageValidate.InputText(this.txtr_phone.Text, 50);
        string address = PageValidate.InputText(this.txtr_address.Text, 50);
        string description = PageValidate.InputText(this.txtr_description.Text, 500);

        SOLLAZO_Repair_Model repairModel = new SOLLAZO_Repair_Model();
        SOLLAZO_Repair_BLL repairBLL = new SOLLAZO_Repair_BLL();

        // The id is created here so each photo row can point to it through rp_rid before the
        // record is stored.
        repairModel.r_id = Guid.NewGuid();
        repairModel.r_state = (int)RepairState.NOTASSIGNED;
        repairModel.r_cdate = cdate;
        repairModel.r_udate = udate;
        repairModel.r_uid = uid;
        repairModel.r_title = title;
        repairModel.r_priority = priority;
        repairModel.r_linkMan = linkMan;
        repairModel.r_phone = phone;
        repairModel.r_address = address;
        repairModel.r_description = description;
        string findex = Convert.ToString(Request["findex"]);

        // findex is a comma-separated list of keys, and each key k names the upload field
        // "file"+k; for example, "1,,3" yields keys "1" and "3" and reads Request.Files["file1"]
        // and ["file3"].
        string[] filekeys = findex.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (filekeys.Length > 0)
        {
            List<SOLLAZO_RepairPhoto_Model> repairPhotoList = new List<SOLLAZO_RepairPhoto_Model>();
            foreach (string filekey in filekeys)
            {
                //判断文件是否允许
                HttpPostedFile httpImgFile = Request.Files[string.Format("file{0}", filekey)];
                // The lowercased extension, such as ".jpg" from "Photo.JPG", is both the type that
                // is checked and the suffix of the saved file.
                string fileType = System.IO.Path.GetExtension(httpImgFile.FileName).Trim().ToLower();
                if (!SOLLAZO_RepairPhoto_BLL.IsAllowImg(fileType))
                {
                    //回滚已保存的文件
                    foreach (SOLLAZO_RepairPhoto_Model savedPhoto in repairPhotoList)
                    {
                        System.IO.File.Delete(Server.MapPath(string.Format("~/{0}", savedPhoto.rp_path)));
                    }
                    MessageBox.Show(this, "图片格式无效！");
                    return 3;
                }

                //保存文件（使用GUID字符串作为图片的名字）
                SOLLAZO_RepairPhoto_BLL rpBLL = new SOLLAZO_RepairPhoto_BLL();
                Guid rpid = Guid.NewGuid();
                string saveDir = rpBLL.GetSaveDir();
                string physicalDir = Server.MapPath(string.Format("~/{0}", saveDir));
                if (!System.IO.Directory.Exists(physicalDir))
                {
                    System.IO.Directory.CreateDirectory(physicalDir);
                }
                // The file is named by the photo id plus extension; the physical path is used for
                // SaveAs, while the app-relative savePath is stored and later mapped back through
                // "~/".
                string physicalPath = string.Format("{0}/{1}{2}", physicalDir, rpid, fileType);
                httpImgFile.SaveAs(physicalPath);
                string savePath = string.Format("{0}/{1}{2}", saveDir, rpid, fileType);

                SOLLAZO_RepairPhoto_Model repairPhoto = new SOLLAZO_RepairPhoto_Model();
                repairPhoto.rp_id = rpid;
                repairPhoto.rp_rid = repairModel.r_id;
                repairPhoto.rp_path = savePath;
                repairPhoto.rp_cdate = DateTime.Now;

                repairPhotoList.Add(repairPhoto);
            }

            // Every photo file is already on disk at this point, so a failed add must remove them
            // below.
            bool addResult = repairBLL.AddRepair(repairModel, repairPhotoList);

            if (!addResult)
            {
                //回滚文件
                foreach (SOLLAZO_RepairPhoto_Model repairPhoto in repairPhotoList)
                {
                    string physicalPath = Server.MapPath(string.Format("~/{0}", repairPhoto.rp_path));
                    // The existence check skips files that are not present.
                    if (System.IO.File.Exists(physicalPath))
                    {
                        System.IO.File.Delete(physicalPath);
                    }
                }
            }

            if (!addResult)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            // With no photo keys, the overload without a photo list is used and nothing touches
            // the file system.
            return repairBLL.AddRepair(repairModel) ? 1 : 2;
        }
    }
}
