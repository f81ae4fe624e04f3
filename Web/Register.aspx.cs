/*
 * Handles self-registration of a user. The first load shows notice text from a config entry.
 * Submit calls Save only when the form's validators pass, and then redirects on code 1 or shows a
 * save error on 2. Save shows its own message for code 3. Otherwise it builds a new user record
 * and adds it through the user BLL.
 */
using System;
using System.Web.UI;
using Repair_BLL;
using Repair_Common;
using Repair_Model;

public partial class Register : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SOLLAZO_Config_BLL configBll = new SOLLAZO_Config_BLL();
            litRegister.Text = configBll.GetModel(SOLLAZO_Config_BLL.ZHU_CE_XU_ZHI).cg_content;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // IsValid covers the required, regular-expression and compare validators on the form, so
        // failing input stops here with no extra message.
        if (!Page.IsValid)
        {
            return;
        }
        int result = Save();
        if (result == 1)
        {
            Response.Redirect("RegisterComplete.aspx", true);
            return;
        }
        // Code 3 gets no message here because Save has already shown one.
        if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    /// <summary>
    /// 保存注册信息：1 成功，2 保存失败，3 输入有误
    /// </summary>
    private int Save()
    {
        // The checks run in this order and stop at the first field that is too long, e.g. a
        // 60-character ID number is reported even if the address is also too long.
        if (txtu_idNumber.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "身份证号码最多只能填写50个字符！当前" + txtu_idNumber.Text.Length + "字符");
            return 3;
        }
        if (txtu_address.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "所在地址最多只能填写255个字符！当前" + txtu_address.Text.Length + "字符");
            return 3;
        }
        if (txtu_name.Text.Length > 10)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写10个字符！当前" + txtu_name.Text.Length + "字符");
            return 3;
        }
        if (txtu_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtu_user.Text.Length + "字符");
            return 3;
        }
        if (txtu_pass.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "密码最多只能填写255个字符！当前" + txtu_pass.Text.Length + "字符");
            return 3;
        }
        if (txtu_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "手机号码最多只能填写50个字符！当前" + txtu_phone.Text.Length + "字符");
            return 3;
        }
        if (txtu_email.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "电子邮箱最多只能填写50个字符！当前" + txtu_email.Text.Length + "字符");
            return 3;
        }

        // Each stored value first goes through PageValidate.InputText with a maximum length.
        string idNumber = PageValidate.InputText(txtu_idNumber.Text, 50);
        string address = PageValidate.InputText(txtu_address.Text, 255);
        bool isLogin = false;
        DateTime createDate = DateTime.Now;
        DateTime updateDate = DateTime.Now;
        string name = PageValidate.InputText(txtu_name.Text, 255);
        string userName = PageValidate.InputText(txtu_user.Text, 50);
        string pass = PageValidate.InputText(txtu_pass.Text, 255);
        // If the male radio button is not checked, including when neither is checked, the value is
        // female.
        string sex = txtu_nan.Checked ? "男" : "女";
        DateTime beginDate;
        // TryParse uses the server's current culture. A failure returns 3 before any database
        // lookup.
        if (!DateTime.TryParse(txtu_beiginDate.Text, out beginDate))
        {
            MessageBox.Show(this.Page, "日期格式不正确，请重新填写！");
            return 3;
        }
        string phone = PageValidate.InputText(txtu_phone.Text, 50);
        string email = PageValidate.InputText(txtu_email.Text, 50);

        SOLLAZO_User_Model model = new SOLLAZO_User_Model();
        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        // The duplicate check uses the processed user name, the same value that is stored below.
        if (userBll.isExistUserName(userName))
        {
            MessageBox.Show(this.Page, "用户名已存在，请重新填写！");
            return 3;
        }

        // Each account gets a fresh Guid key, starts not logged in with both dates set to now, and
        // is marked NOT_VERRIFY.
        model.u_id = Guid.NewGuid();
        model.u_idNumber = idNumber;
        model.u_address = address;
        model.u_islogin = isLogin;
        model.u_cdate = createDate;
        model.u_udate = updateDate;
        model.u_name = name;
        model.u_user = userName;
        // The password is stored only after it passes through EncryptPass.
        model.u_pass = SOLLAZO_User_BLL.EncryptPass(pass);
        model.u_sex = sex;
        model.u_beiginDate = beginDate;
        model.u_phone = phone;
        model.u_email = email;
        model.u_verify = (int)UserVerify.NOT_VERRIFY;

        // If Add returns false, Save returns 2; if it returns true, Save returns 1.
        bool saved = userBll.Add(model);
        if (!saved)
        {
            return 2;
        }
        return 1;
    }
}
