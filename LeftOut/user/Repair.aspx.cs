/*
 * Lets a logged-in user file a repair request with optional photos. On first load, Page_Load shows
 * the configured notice and fills the contact fields from the user's record. On submit,
 * btnSubmit_Click calls Save, which checks field lengths, builds the repair model and writes each
 * listed upload to disk before passing the model to the repair business layer. Save returns 1 on
 * success, 2 when storing fails and 3 when it has already shown its own message.
 */
using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Repair_BLL;
using Repair_Model;
using Repair_Common;

/* -------------------------------------------------------------------
 * 参数操作	方法			返回值	说明		功能
 * ------------------------------------------------------------------
 * POST		btnSubmit_Click	不返回值	 page_load	提交数据操作
 * post		Save()			1添加成功	无			保存报修信息
------------------------------------------------------------------- */

public partial class user_Repair : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // 判断是否已经登陆
        SOLLAZO_User_BLL.NotLoginBack();

        // The notice and contact prefill run only on the first GET, so text the user edits is not
        // overwritten on postback.
        if (!IsPostBack)
        {
            // 输出注意事项
            SOLLAZO_Config_BLL configBll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model configModel = configBll.GetModel(SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI);
            litRepairNote.Text = configModel.cg_content;

            // 如果登录则自动填写联系人与电话
            SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
            // The key from GetLoginKey selects the user record, so the name and phone reflect
            // whoever is logged in now.
            SOLLAZO_User_Model userModel = userBll.GetModel(SOLLAZO_User_BLL.GetLoginKey());
            txtr_linkMan.Text = userModel.u_name;
            txtr_phone.Text = userModel.u_phone;
        }
    }

    /* --------------------------------------------------------------------
     * Function Name    : btnSubmit_Click
     * Function Function: 提交数据操作
     ---------------------------------------------------------------------*/
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        // Result 3 falls through silently because Save has already shown the specific message.
        if (result == 1)
        {
            // The second argument true ends the response right after the redirect is issued.
            Response.Redirect("/user/Default.aspx?state=-1", true);
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// 保存报修信息
    /// </summary>
    private int Save()
    {
        // The limits checked here match the lengths passed to PageValidate.InputText below, so
        // over-long input is reported with its length instead of being stored.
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

        DateTime currentDt = DateTime.Now;
        DateTime updateDt = DateTime.Now;

        // 获得登录用户信息作为报修人
        Guid uid = SOLLAZO_User_BLL.GetLoginKey();

        string title = PageValidate.InputText(txtr_title.Text, 255);
        int priority = Convert.ToInt32(ddlPriority.SelectedValue);
        string linkMan = PageValidate.InputText(this.txtr_linkMan.Text, 50);
        string phone = PageValidate.InputText(this.txtr_phone.Text, 50);
        string address = PageValidate.InputText(this.txtr_address.Text, 50);
        string description = PageValidate.InputText(this.txtr_description.Text, 500);

        SOLLAZO_Repair_Model model = new SOLLAZO_Repair_Model();
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();

        // The repair id is created before the photo loop because each photo row stores it as
        // rp_rid.
        model.r_id = Guid.NewGuid();
        model.r_state = (int)RepairState.NOTASSIGNED;     // 未提交状态
        model.r_cdate = currentDt;
        model.r_udate = updateDt;
        model.r_uid = uid;
        model.r_title = title;
        model.r_priority = priority;
        model.r_linkMan = linkMan;
        model.r_phone = phone;
        model.r_address = address;
        model.r_description = description;

        // 接收文件索引
        string[] findex = Convert.ToString(Request["findex"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        // findex is a comma-separated list of upload indices; for example "0,2," splits to "0" and
        // "2" because empty entries are dropped, and these select the form files "file0" and
        // "file2".
        if (findex.Length > 0)
        {
            List<SOLLAZO_RepairPhoto_Model> photoList = new List<SOLLAZO_RepairPhoto_Model>();
            foreach (string index in findex)
            {
                HttpPostedFile file = Request.Files["file" + index];

                // The extension is trimmed and lower-cased, so "Photo.JPG" yields ".jpg" before
                // IsAllowImg checks it.
                string extension = System.IO.Path.GetExtension(file.FileName).Trim().ToLower();
                // A rejected file stops the whole submission, and the files from earlier indices
                // that were already saved are deleted so none are left without a repair row.
                if (!SOLLAZO_RepairPhoto_BLL.IsAllowImg(extension))
                {
                    // 删除已保存的图片
                    foreach (SOLLAZO_RepairPhoto_Model saved in photoList)
                    {
                        System.IO.File.Delete(Server.MapPath(string.Format("~/{0}", saved.rp_path)));
                    }
                    MessageBox.Show(this, "图片格式无效！");
                    return 3;
                }

                SOLLAZO_RepairPhoto_BLL photoBll = new SOLLAZO_RepairPhoto_BLL();

                Guid photoGuid = Guid.NewGuid();
                // GetSaveDir gives a web-relative folder, which is mapped to a physical path here
                // and stored as-is in rp_path.
                string dir = photoBll.GetSaveDir();

                // 组合物理目录 Ex.D:/...../upload
                string physicalDir = Server.MapPath(string.Format("~/{0}", dir));
   
                // The folder is created on demand so the first upload into a new save directory
                // can be written.
                if (!System.IO.Directory.Exists(physicalDir))
                {
                    // /.../../upload/ 
                    System.IO.Directory.CreateDirectory(physicalDir);
                }

                // d98e20ef-f84a-4296-9edc-ea3b5ed30ab3.jpg
                string newFileName = string.Format("{0}/{1}{2}", physicalDir, photoGuid, extension);
                // The file is named after the photo's new GUID plus the original extension, so
                // uploads with the same name never collide.
                file.SaveAs(newFileName);

                // 构建图片表添加实例
                string webDir = string.Format("{0}/{1}{2}", dir, photoGuid, extension);
                SOLLAZO_RepairPhoto_Model photo = new SOLLAZO_RepairPhoto_Model();
                photo.rp_id = photoGuid;
                photo.rp_rid = model.r_id;
                // rp_path keeps the web-relative path, which the cleanup code turns back into a
                // disk path with "~/" and MapPath.
                photo.rp_path = webDir;
                photo.rp_cdate = DateTime.Now;

                photoList.Add(photo);             // 放进数组，后面准备添加
            }

            // The repair and all its photo rows are handed over in a single call.
            bool result = bll.AddRepair(model, photoList);     // 添加报修单
            // If storing fails, the files already written are removed. The existence check keeps a
            // missing file from causing an error during cleanup.
            if (!result)
            {
                foreach (SOLLAZO_RepairPhoto_Model photo in photoList)
                {
                    string physicalPath = Server.MapPath(string.Format("~/{0}", photo.rp_path));
                    if (System.IO.File.Exists(physicalPath))
                    {
                        System.IO.File.Delete(physicalPath);
                    }
                }
            }

            if (!result)
            {
                return 2;
            }
        }
        else
        {
            // Without uploads, the overload without a photo list is used.
            if (!bll.AddRepair(model))       // 添加报修单
            {
                return 2;
            }
        }

        return 1;
    }
}
