/*
 * Handles the repair-user login form. The submit handler checks the captcha against the code held
 * in session, then the user name and password. It accepts the account only when the user business
 * layer finds it and its verify flag equals VERIFY_OK. Success stores the account id in session
 * and redirects to the user area; each failed check shows a message and stops.
 */
using System;
using System.Web.UI;
using Repair_BLL;
using Repair_Common;
using Repair_Model;

/// <summary>
/// 报修用户登录
/// </summary>
public partial class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string checkCode = txtValid.Text;
        if (checkCode == string.Empty)
        {
            StaticOper.MessagePop(this, " 请填写验证码 ！");
            return;
        }
        string sessionCode = Convert.ToString(Session["CheckCode"]);
        // Removed before comparing, so each code serves one attempt; a retry finds an empty value
        // and fails.
        Session.Remove("CheckCode");
        if (sessionCode == string.Empty || checkCode.ToLower() != sessionCode.ToLower())
        {
            StaticOper.MessagePop(this, " 验证码输入失败 ！");
            return;
        }

        string pass = txtPass.Text.Trim();
        string user = txtUser.Text.Trim();
        if (pass == string.Empty || user == string.Empty)
        {
            MessageBox.Show(this, "用户名和密码不能为空！");
            return;
        }

        SOLLAZO_User_Model model = new SOLLAZO_User_BLL().LoginModel(user, pass);
        if (model == null)
        {
            MessageBox.Show(this, "用户登录失败！");
            return;
        }
        if (model.u_verify != (int)UserVerify.VERIFY_OK)
        {
            MessageBox.Show(this, "账号尚未通过管理员审核！");
            return;
        }
        Session[SOLLAZO_User_BLL.Admin] = model.u_id.ToString();
        Response.Redirect("/user/Default.aspx", true);
    }
}
