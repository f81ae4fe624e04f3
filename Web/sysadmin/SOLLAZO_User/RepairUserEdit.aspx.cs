/*
 * Edits one existing user record through a load-then-save cycle. On the first request, Page_Load
 * reads the "id" query value, keeps it in ViewState, loads the record through the BLL and fills
 * the form, showing empty text wherever a DBNull flag is set. On submit, Save checks the input,
 * builds a fresh model keyed by that stored id and calls Update. btnSubmit_Click then acts on
 * Save's result code. Page_Load must have stored the key before Save runs, because Save builds the
 * Guid from it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Repair_Common;
using Repair_BLL;
using Repair_Model;

public partial class sysadmin_SOLLAZO_User_RepairUserEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Without an id the page writes a message and ends the response, so no form is shown.
            if (Request["id"] != null)
            {
                // ViewState carries the id across postbacks for Save; new Guid throws a
                // FormatException if the value is not in GUID form.
                this.ViewState["key"] = Request["id"].ToString();
                SOLLAZO_User_BLL Bll = new SOLLAZO_User_BLL();
                SOLLAZO_User_Model Model = Bll.GetModel(new Guid(this.ViewState["key"].ToString()));
                this.txtu_idNumber.Text = Model.DBNull_u_idNumber ? string.Empty : Model.u_idNumber;
                this.txtu_address.Text = Model.DBNull_u_address ? string.Empty : Model.u_address;
                this.txtu_name.Text = Model.DBNull_u_name ? string.Empty : Model.u_name;
                this.txtu_user.Text = Model.DBNull_u_user ? string.Empty : Model.u_user;
                this.txtu_pass.Text = Model.DBNull_u_pass ? string.Empty : Model.u_pass;
                // Any other stored value, null included, checks the txtu_nv radio instead.
                if (Model.u_sex == "男")
                {
                    txtu_nan.Checked = true;
                }
                else
                {
                    txtu_nv.Checked = true;
                }
                // The date is shown in yyyy-MM-dd form, so a stored 5 March 2020 appears as
                // 2020-03-05.
                this.txtu_beiginDate.Text = Model.DBNull_u_beiginDate ? string.Empty : Model.u_beiginDate.ToString("yyyy-MM-dd");
                this.txtu_phone.Text = Model.DBNull_u_phone ? string.Empty : Model.u_phone;
                this.txtu_email.Text = Model.DBNull_u_email ? string.Empty : Model.u_email;
            }
            else
            {
                Response.Write("无效参数！");
                Response.End();

            }

        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int isSave = this.Save();
        // Code 3 needs no handling here, because Save has already shown its own message.
        if (isSave == 1)
        {
            Response.Redirect("RepairUserComplete.aspx", true);
        }
        else if (isSave == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    #region 数据保存
    /// <summary>
    /// Returns 1 when saved, 2 when Update fails, and 3 when input is rejected after a message.
    /// </summary>
    private int Save()
    {
        // The length checks run in order and stop at the first failure, so only one message is
        // shown per submit.
        if (txtu_idNumber.Text.Length > 50)
        {
        Repair_Common.MessageBox.Show(Page, "身份证号码最多只能填写50个字符！当前" + txtu_idNumber.Text.Length + "字符");
            return 3;
        }
        if (txtu_address.Text.Length > 255)
        {
        Repair_Common.MessageBox.Show(Page, "所在地址最多只能填写255个字符！当前" + txtu_address.Text.Length + "字符");
            return 3;
        }
        if (txtu_name.Text.Length > 10)
        {
        Repair_Common.MessageBox.Show(Page, "姓名最多只能填写10个字符！当前" + txtu_name.Text.Length + "字符");
            return 3;
        }
        if (txtu_user.Text.Length > 50)
        {
        Repair_Common.MessageBox.Show(Page, "用户名最多只能填写50个字符！当前" + txtu_user.Text.Length + "字符");
            return 3;
        }
        if (txtu_pass.Text.Length > 255)
        {
        Repair_Common.MessageBox.Show(Page, "密码最多只能填写255个字符！当前" + txtu_pass.Text.Length + "字符");
            return 3;
        }
        if (txtu_phone.Text.Length > 50)
        {
        Repair_Common.MessageBox.Show(Page, "手机号码最多只能填写50个字符！当前" + txtu_phone.Text.Length + "字符");
            return 3;
        }
        if (txtu_email.Text.Length > 50)
        {
        Repair_Common.MessageBox.Show(Page, "电子邮箱最多只能填写50个字符！当前" + txtu_email.Text.Length + "字符");
            return 3;
        }
        string u_sex;
        u_sex = txtu_nan.Checked ? "男" : "女";
        string u_idNumber = PageValidate.InputText(txtu_idNumber.Text, 50);
        string u_address = PageValidate.InputText(txtu_address.Text, 255);
        // Every save sets u_islogin to false and stamps u_udate with the server's current time.
        bool u_islogin = false;
        DateTime u_udate = DateTime.Now;
        string u_name = PageValidate.InputText(txtu_name.Text, 255);
        string u_user = PageValidate.InputText(txtu_user.Text, 50);
        string u_pass = PageValidate.InputText(txtu_pass.Text, 255);
        DateTime u_beiginDate;
        // TryParse uses the current culture, and empty text fails, so a start date is required.
        if (!DateTime.TryParse(txtu_beiginDate.Text, out u_beiginDate))
        {
            Repair_Common.MessageBox.Show(Page, "日期格式不正确，请重新填写！");
            return 3;
        }
        string u_phone = PageValidate.InputText(txtu_phone.Text, 50);
        string u_email = PageValidate.InputText(txtu_email.Text, 50);
        SOLLAZO_User_Model Model = new SOLLAZO_User_Model();
        SOLLAZO_User_BLL Bll = new SOLLAZO_User_BLL();
        // The model is built fresh rather than loaded, so any field not assigned below keeps its
        // default value.
        Model.u_id = new Guid(this.ViewState["key"].ToString());
        // The name check runs before any field is copied, so a clash returns without calling
        // Update.
        if (Bll.isExistUserName(Model.u_id, u_user))
        {
            Repair_Common.MessageBox.Show(Page, "用户名已存在，请重新填写！");
            return 3;
        }
        Model.u_idNumber = u_idNumber;
        Model.u_address = u_address;
        Model.u_islogin = u_islogin;
        Model.u_udate = u_udate;
        Model.u_name = u_name;
        Model.u_user = u_user;
        // An empty box leaves u_pass unassigned; only non-empty text is encrypted and stored.
        if (u_pass != string.Empty)
        {
            Model.u_pass = SOLLAZO_User_BLL.EncryptPass(u_pass);
        }
        Model.u_sex = u_sex;
        Model.u_beiginDate = u_beiginDate;
        Model.u_phone = u_phone;
        Model.u_email = u_email;
        bool isSave = Bll.Update(Model);
        if (!isSave) { return 2; }
        return 1;
    }
    #endregion
}
