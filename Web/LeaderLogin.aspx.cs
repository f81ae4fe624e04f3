/*
 * Runs the leader login page. On the first load it fills the user box from an encrypted cookie and
 * shows an image whose URL comes from a config entry. On submit it checks a one-time check code
 * held in session, then the user name and password. On success it stores the leader id in session
 * and redirects.
 */
using System;
using System.Web.UI;
using Repair_BLL;
using Repair_Common;
using Repair_Model;

public partial class Order_admin_index_LeaderLogin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first load sets these, so a postback keeps whatever the user typed.
        if (!IsPostBack)
        {
            string savedUser = CookieEncrypt.GetEncryptedCookieValue("leaderLogin");
            txtUser.Text = savedUser;
            SOLLAZO_Config_BLL configBll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model codeConfig = configBll.GetModel(SOLLAZO_Config_BLL.RCODE);
            imgRcode.ImageUrl = codeConfig.cg_content;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string checkCode = txtValid.Text;
        if (checkCode == string.Empty)
        {
            StaticOper.MessagePop(this, " 请填写验证码 ！");
            return;
        }
        if (Session["CheckCode"] != null)
        {
            string sessionCode = Session["CheckCode"].ToString();
            // The code is removed before it is compared, so each session code can be tried only
            // once, right or wrong.
            Session.Remove("CheckCode");
            // The comparison ignores case, e.g. "aB3d" matches "AB3D".
            if (checkCode.ToLower() != sessionCode.ToLower())
            {
                StaticOper.MessagePop(this, " 验证码输入失败 ！");
                return;
            }
        }
        else
        {
            // With no code in session, for example after the session expired, the login fails.
            StaticOper.MessagePop(this, " 验证码输入失败 ！");
            return;
        }

        string pass = txtPass.Text.Trim();
        string user = txtUser.Text.Trim();
        SOLLAZO_Leader_BLL leaderBll = new SOLLAZO_Leader_BLL();
        if (pass == string.Empty || user == string.Empty)
        {
            MessageBox.Show(this, "用户名和密码不能为空！");
            return;
        }

        // A null result means the name and password matched no leader.
        SOLLAZO_Leader_Model leader = leaderBll.LoginModel(user, pass);
        if (leader != null)
        {
            if (cbSaveLoginInfo.Checked)
            {
                // The cookie holds only the user name and lasts five years; Page_Load reads it
                // back on the next first load.
                DateTime expires = DateTime.Now.AddYears(5);
                CookieEncrypt.SetEncryptedCookie("leaderLogin", leader.l_user, expires);
            }
            Session[SOLLAZO_Leader_BLL.Admin] = leader.l_id.ToString();
            // Passing true ends the response here, so the failure message below is reached only
            // when no leader was found.
            Response.Redirect("/Leader/SOLLAZO_Repair/RepairList.aspx", true);
            return;
        }
        MessageBox.Show(this, "用户登录失败！");
    }
}
