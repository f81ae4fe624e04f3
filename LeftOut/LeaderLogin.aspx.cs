/*
 * Runs a leader sign-in page. On first load it fills the user name from an encrypted cookie and
 * shows an image whose URL comes from a config record. On submit it checks the captcha stored in
 * session, then the credentials, and on success stores the leader id in session and redirects to
 * the repair list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Repair_BLL;
using Repair_Common;
using Repair_Model;

public partial class Order_admin_index_LeaderLogin : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //读取cookies
            string savedUser = CookieEncrypt.GetEncryptedCookieValue("leaderLogin");
            txtUser.Text = savedUser;

            SOLLAZO_Config_BLL cfgbll = new SOLLAZO_Config_BLL();
            SOLLAZO_Config_Model cfgmodel = cfgbll.GetModel(SOLLAZO_Config_BLL.RCODE);
            imgRcode.ImageUrl = cfgmodel.cg_content;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // 验证码输入不能为空
        string valid = txtValid.Text;
        if (valid == string.Empty)
        {
            StaticOper.MessagePop(this, " 请填写验证码 ！");
            return;
        }
        // 验证码输入比较不一致的情况
        if (Session["CheckCode"] != null)
        {
            string sessionCode = Session["CheckCode"].ToString();
            // The stored code is removed before the comparison, so each code works for one attempt
            // only, even when that attempt fails.
            Session.Remove("CheckCode");
            // The comparison ignores case, so "Ab3" matches "aB3".
            if (valid.ToLower() != sessionCode.ToLower())
            {
                StaticOper.MessagePop(this, " 验证码输入失败 ！");
                return;
            }
        }
        else
        {
            // A missing session code is treated the same as a wrong entry.
            StaticOper.MessagePop(this, " 验证码输入失败 ！");
            return;
        }

        string password = txtPass.Text.Trim();
        string username = txtUser.Text.Trim();

        SOLLAZO_Leader_BLL leaderBll = new SOLLAZO_Leader_BLL();
        // Both values were trimmed, so an all-space entry counts as empty.
        if (password == string.Empty || username == string.Empty)
        {
            MessageBox.Show(this, "用户名和密码不能为空！");
            return;
        }

        SOLLAZO_Leader_Model leaderModel = leaderBll.LoginModel(username, password);
        if (leaderModel != null)
        {
            // 保存用户名到cookies
            if (cbSaveLoginInfo.Checked)
            {
                // Only the user name is kept in the cookie, for five years.
                DateTime expires = DateTime.Now.AddYears(5);
                CookieEncrypt.SetEncryptedCookie("leaderLogin", leaderModel.l_user, expires);
            }
            //写会话
            Session[SOLLAZO_Leader_BLL.Admin] = leaderModel.l_id.ToString();
            // 跳转至列表页
            Response.Redirect("/Leader/SOLLAZO_Repair/RepairList.aspx", true);
        }
        else
        {
            // A null model from LoginModel means the login was rejected.
            MessageBox.Show(this, "用户登录失败！");
        }
    }
}
