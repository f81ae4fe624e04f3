/*
 * Handles administrator sign-in in two stages. Page_Load runs on every request, so the product
 * type in info and the key-file path are set before btnLogin_Click uses them. The click first
 * checks the licence online through RegisterClient.CheckKeyOnline. Only when that returns "true"
 * does it check the one-time image code stored by ValidCode.aspx, then the user name and password
 * through SOLLAZO_SystemAdmin_BLL.LoginModel. On success it stores the admin ID in session and
 * redirects.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Common;
using Repair_Model;
using _25175RegisterClient;

public partial class sysadmin_Login : System.Web.UI.Page
{
    /// <summary>
    /// Page fields are rebuilt for each request, so these values live only for the current
    /// postback.
    /// </summary>
    RegisterInfo info = new RegisterInfo();
    string filename = "info.key";
    string filepath = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        _25175RegisterClient.RegisterClient _talnorex = new _25175RegisterClient.RegisterClient();
        info.SysType = "A003"; //产品类型
        // The key file is expected at the physical site root under the name info.key.
        filepath = Server.MapPath("/") + "/" + filename;
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // Starts true, but every branch below except the "true" reply sets it false. Only an exact
        // "true" lets login proceed, and an exception during the check also blocks it.
        bool ischeck = true;
        _25175RegisterClient.RegisterClient _talnorex = new _25175RegisterClient.RegisterClient();
        #region 授权验证

        try
        {
            string msg = _talnorex.CheckKeyOnline(info.SysType, filepath);
            // Each ErrN code shows its own popup. Err4 and Err5 share the expiry message, and Err2
            // and Err6 share the unlicensed message.
            switch (msg)
            {
                case "Err0":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 连接服务器异常！");
                    break;
                case "Err1":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 提交验证的资料不完整！");
                    break;
                case "Err2":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 本软件未授权！");
                    break;
                case "Err3":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 授权检查失败！");
                    break;
                case "Err4":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 授权已到期！");
                    break;
                case "Err5":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 授权已到期！");
                    break;
                case "Err6":
                    ischeck = false;
                    StaticOper.MessagePop(this, " 本软件未授权！");
                    break;
                case "true":
                    ischeck = true;
                    break;
                default:
                    ischeck = false;
                    StaticOper.MessagePop(this, " 验证出现未知错误！");
                    break;
            }
        }
        catch (Exception)
        {
            ischeck = false;
            StaticOper.MessagePop(this, " 授权验证失败！");

        }
        #endregion

        if (ischeck == true)
        {
            string Valid = txtValid.Text;
            if (Valid == string.Empty)
            {
                StaticOper.MessagePop(this, " 请填写验证码 ！");
                return;
            }
            // The code is removed as soon as it is read, so each image serves one attempt. A wrong
            // guess, or a later rejection for empty credentials, needs a fresh image. The
            // comparison ignores case.
            if (Session["sysCheckCode"] != null)
            {
                string sysCheckCode = Session["sysCheckCode"].ToString();
                Session.Remove("sysCheckCode");
                if (Valid.ToLower() != sysCheckCode.ToLower())
                {
                    StaticOper.MessagePop(this, " 验证码输入失败 ！");
                    return;
                }

            }
            else
            {
                StaticOper.MessagePop(this, " 验证码输入失败 ！");
                return;
            }
            // Both fields are trimmed, so surrounding spaces never reach LoginModel and
            // whitespace-only input counts as empty.
            string name = txtUsername.Text.Trim();
            string psw = txtPassword.Text.Trim();
            var bll = new SOLLAZO_SystemAdmin_BLL();
            if (psw == string.Empty || name == string.Empty)
            {
                Repair_Common.MessageBox.Show(this, "用户名和密码不能为空！");
                return;
            }

            var model = bll.LoginModel(name, psw);
            if (model != null)
            {
                // The session key named by SOLLAZO_SystemAdmin_BLL.Admin holds sa_id as a string;
                // Redirect with true ends the response here.
                Session[SOLLAZO_SystemAdmin_BLL.Admin] = model.sa_id.ToString();
                Response.Redirect("/sysadmin/Dashboard.aspx", true);
            }
            else
            {
                MessageBox.Show(this, "用户登录失败！");
            }
        }
    }
}
