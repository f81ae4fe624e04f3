/*
 * Lets a logged-in user submit a leave request. On first load the contact fields are prefilled
 * from the user's record. On submit, Save checks lengths, parses the two times and calls the leave
 * business layer's Add. Save returns 1 on success, which redirects to the user's leave list, 2
 * when Add fails, and 3 after it has shown a length message.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Repair_BLL;
using Repair_Model;
using Repair_Common;

// 提交请假信息

public partial class user_Leave : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // 判断是否已经登陆
        SOLLAZO_User_BLL.NotLoginBack();

        // The prefill runs only on the first GET so that edits survive postbacks.
        if (!IsPostBack)
        {
            Guid uid = SOLLAZO_User_BLL.GetLoginKey();
            SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
            SOLLAZO_User_Model model = new SOLLAZO_User_Model();

            // The model created above is replaced by the one GetModel returns.
            model = bll.GetModel(uid);

            // 填入联系人与联系人电话
            txtle_phone.Text = model.u_phone;
            txtle_name.Text = model.u_name;
        }
    }

    /* --------------------------------------------------------------------
     * Function Name    : btnSubmit_Click
     * Function Function: 提交数据操作
     ---------------------------------------------------------------------*/
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        // Result 3 needs no handling here because Save has already shown its message.
        if (result == 1)
        {
            Response.Redirect("/user/MyLeave.aspx", true);
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// 保存请假信息
    /// </summary>
    private int Save()
    {
        // Each limit matches the length given to PageValidate.InputText for the same field, and
        // the message reports the current length.
        if (this.txtle_title.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "标题最多只能填写50个字符！当前" + this.txtle_title.Text.Length + "字符");
            return 3;
        }
        if (this.txtle_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系电话最多只能填写50个字符！当前" + this.txtle_phone.Text.Length + "字符");
            return 3;
        }
        if (this.txtle_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "联系人最多只能填写50个字符！当前" + this.txtle_name.Text.Length + "字符");
            return 3;
        }
        if (this.txtle_remark.Text.Length > 200)
        {
            MessageBox.Show(this.Page, "请假理由最多只能填写200个字符！当前" + this.txtle_remark.Text.Length + "字符");
            return 3;
        }

        DateTime currentDt = DateTime.Now;
        DateTime updateDt = DateTime.Now;
        string title = PageValidate.InputText(txtle_title.Text, 50);

        // 获得登录用户信息作为请假人
        Guid uid = SOLLAZO_User_BLL.GetLoginKey();
        string phone = PageValidate.InputText(txtle_phone.Text, 50);
        string name = PageValidate.InputText(txtle_name.Text, 50);

        // DateTime.Parse reads the text using the server's current culture. Text that is not a
        // date throws here, and no range or order between the two times is checked.
        DateTime time1 = DateTime.Parse(txtle_time1.Text);
        DateTime time2 = DateTime.Parse(txtle_time2.Text);

        string remark = PageValidate.InputText(txtle_remark.Text, 200);
                
        SOLLAZO_Leave_Model model = new SOLLAZO_Leave_Model();
        SOLLAZO_Leave_BLL bll = new SOLLAZO_Leave_BLL();

        // A fresh GUID identifies each leave record, and both the created and updated times start
        // at submission time.
        model.le_id = Guid.NewGuid();
        model.le_cdate = currentDt;
        model.le_udate = updateDt;
        model.le_title = title;
        model.le_uid = uid;
        model.le_phone = phone;
        model.le_name = name;
        model.le_time1 = time1;
        model.le_time2 = time2;
        model.le_remark = remark;

        bool result = bll.Add(model);
        if (!result)
        {
            return 2;
        }
        return 1;
    }
}
