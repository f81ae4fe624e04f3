/*
 * Edits an existing leader record. On the first request, Page_Load reads the id from the query
 * string, keeps it in ViewState and fills the form from the stored model. On postback, Save reruns
 * the create page's checks, reads the key back from ViewState and calls the business layer's
 * Update. The save therefore depends on Page_Load having stored the key on the initial GET.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LeaderBll = Repair_BLL.SOLLAZO_Leader_BLL;
using LeaderModel = Repair_Model.SOLLAZO_Leader_Model;

public partial class sysadmin_LeaderEdit : System.Web.UI.Page
{
    private const int SaveSucceeded = 1;
    private const int SaveFailed = 2;
    private const int InputInvalid = 3;

    /// <summary>
    /// Loading happens only when the request is not a postback, so values the user typed are not
    /// overwritten when the form is submitted.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // The key is kept in ViewState so Save can recover it on postback, where the form
                // may not carry the query string.
                ViewState["key"] = Request["id"].ToString();
                LeaderBll bll = new LeaderBll();
                // new Guid throws on an id that is not in Guid format; nothing here catches it.
                var model = bll.GetModel(new Guid(ViewState["key"].ToString()));
                // Each DBNull_ flag turns a database null into an empty text box rather than
                // showing the model's default value.
                this.txtl_idNumber.Text = model.DBNull_l_idNumber ? string.Empty : model.l_idNumber;

                this.txtl_address.Text = model.DBNull_l_address ? string.Empty : model.l_address;

                this.txtl_email.Text = model.DBNull_l_email ? string.Empty : model.l_email;

                this.txtl_specialty.Text = model.DBNull_l_specialty ? string.Empty : model.l_specialty;

                this.txtl_note.Text = model.DBNull_l_note ? string.Empty : model.l_note;

                this.txtl_number.Text = model.DBNull_l_number ? string.Empty : model.l_number;

                this.txtl_name.Text = model.DBNull_l_name ? string.Empty : model.l_name;

                this.txtl_user.Text = model.DBNull_l_user ? string.Empty : model.l_user;

                // The stored password is written back into the text box, so saving without
                // touching it keeps the same value.
                this.txtl_pass.Text = model.DBNull_l_pass ? string.Empty : model.l_pass;

                string sex = model.DBNull_l_sex ? string.Empty : model.l_sex;
                // Only the exact stored value 男 selects rbNan. Null, empty or any other value
                // selects rbNv.
                if (sex == "男")
                {
                    rbNan.Checked = true;
                }
                else
                {
                    rbNv.Checked = true;
                }

                // The yyyy-MM-dd format shown here is read back by DateTime.TryParse in Save.
                this.txtl_beginDate.Text = model.DBNull_l_beginDate ? string.Empty : model.l_beginDate.ToString("yyyy-MM-dd");

                this.txtl_phone.Text = model.DBNull_l_phone ? string.Empty : model.l_phone;

            }
            else
            {
                // Without an id the page writes a plain message and Response.End stops the rest of
                // the page from rendering.
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int ret = Save();
        if (ret == SaveSucceeded)
        {
            // A successful edit goes to LeaderComplete.aspx, not back to the list as after a
            // create.
            Response.Redirect("LeaderComplete.aspx", true);
        }
        else if (ret == SaveFailed)
        {
            Repair_Common.MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// Uses the same limits, messages and order of checks as the create page; only the key source,
    /// the uniqueness calls and the final Update differ.
    /// </summary>
    private int Save()
    {
        if (txtl_number.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "编号最多只能填写50个字符！当前" + txtl_number.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_idNumber.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "身份证号码最多只能填写50个字符！当前" + txtl_idNumber.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_address.Text.Length > 255)
        {
            Repair_Common.MessageBox.Show(Page, "所在地址最多只能填写255个字符！当前" + txtl_address.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_email.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "电子邮箱最多只能填写50个字符！当前" + txtl_email.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_specialty.Text.Length > 255)
        {
            Repair_Common.MessageBox.Show(Page, "专长最多只能填写255个字符！当前" + txtl_specialty.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_note.Text.Length > 500)
        {
            Repair_Common.MessageBox.Show(Page, "备注最多只能填写500个字符！当前" + txtl_note.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_name.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "姓名最多只能填写50个字符！当前" + txtl_name.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_user.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "用户名最多只能填写50个字符！当前" + txtl_user.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_pass.Text.Length > 255)
        {
            Repair_Common.MessageBox.Show(Page, "密码最多只能填写255个字符！当前" + txtl_pass.Text.Length + "字符");
            return InputInvalid;
        }
        else if (txtl_phone.Text.Length > 50)
        {
            Repair_Common.MessageBox.Show(Page, "手机号码最多只能填写50个字符！当前" + txtl_phone.Text.Length + "字符");
            return InputInvalid;
        }

        string l_idNumber = Repair_Common.PageValidate.InputText(txtl_idNumber.Text, 50);
        string l_address = Repair_Common.PageValidate.InputText(txtl_address.Text, 255);
        string l_email = Repair_Common.PageValidate.InputText(txtl_email.Text, 50);
        string l_specialty = Repair_Common.PageValidate.InputText(txtl_specialty.Text, 255);
        string l_note = Repair_Common.PageValidate.InputText(txtl_note.Text, 500);
        // On update, the creation timestamp is also set to the current time, the same as the
        // update timestamp.
        DateTime l_cdate = DateTime.Now;
        DateTime l_udate = DateTime.Now;


        string l_number = Repair_Common.PageValidate.InputText(txtl_number.Text, 50);
        string l_name = Repair_Common.PageValidate.InputText(txtl_name.Text, 50);
        string l_user = Repair_Common.PageValidate.InputText(txtl_user.Text, 50);
        string l_pass = Repair_Common.PageValidate.InputText(txtl_pass.Text, 255);
        string l_sex = rbNan.Checked ? "男" : "女";
        DateTime l_beginDate;
        if (!DateTime.TryParse(txtl_beginDate.Text, out l_beginDate))
        {
            Repair_Common.MessageBox.Show(Page, "日期格式不正确，请重新填写！");
            return InputInvalid;
        }
        string l_phone = Repair_Common.PageValidate.InputText(txtl_phone.Text, 50);
        LeaderModel model = new LeaderModel();
        LeaderBll bll = new LeaderBll();

        // The id is set before the uniqueness checks because both checks take it as a second
        // argument alongside the value being tested.
        model.l_id = new Guid(ViewState["key"].ToString());

        if (bll.isExistNumber(l_number, model.l_id))
        {
            Repair_Common.MessageBox.Show(Page, "编号已存在，请重新填写！");
            return InputInvalid;
        }
        if (bll.isExistUser(l_user, model.l_id))
        {
            Repair_Common.MessageBox.Show(Page, "用户名已存在请重新填写！");
            return InputInvalid;
        }

        model.l_idNumber = l_idNumber;

        model.l_address = l_address;

        model.l_email = l_email;

        model.l_specialty = l_specialty;

        model.l_note = l_note;

        model.l_number = l_number;

        model.l_name = l_name;

        model.l_user = l_user;

        model.l_pass = l_pass;

        model.l_sex = l_sex;

        model.l_beginDate = l_beginDate;

        model.l_phone = l_phone;

        model.l_cdate = l_cdate;

        model.l_udate = l_udate;

        // Update receives a fully populated model with the original key; a false result shows the
        // generic save-failed message.
        bool ret = bll.Update(model);
        if (!ret)
        {
            return SaveFailed;
        }
        else
        {
            return SaveSucceeded;
        }
    }

}
