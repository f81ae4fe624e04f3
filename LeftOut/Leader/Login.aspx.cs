/*
 * Handles leader sign-in: the click handler trims the entered name and password, rejects empty
 * ones, checks the typed verification code against the one held in session, then asks the business
 * layer for a matching leader. On success it stores the leader's id in session and redirects to
 * the repair list; otherwise it shows an error message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Common;
using Repair_Model;
public class Order_admin_index_Login : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txtUsername;
    protected TextBox txtPassword;
    protected TextBox txtValid;
    protected Button btnSubmit;
    protected HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }


    protected void btnLogin_Click(object sender, EventArgs e)
    {

        string password = txtPassword.Text.Trim();
        string username = txtUsername.Text.Trim();//写入数据库中的管理员用户名
        SOLLAZO_Leader_BLL bll = new SOLLAZO_Leader_BLL();
       
        if (username == string.Empty || password == string.Empty)
        {
            MessageBox.Show(this, "用户名和密码不能为空！");
            return;
        }
        string showCode = Convert.ToString(Session["CheckCode"]);
        // The code is removed before comparing, so each issued code allows one attempt and a retry
        // needs a new code.
        Session.Remove("CheckCode");
        // A missing or expired session code reads as empty and always fails; case is ignored, so
        // "aB3" matches "Ab3".
        if (showCode == string.Empty || !string.Equals(txtValid.Text.Trim(), showCode, StringComparison.OrdinalIgnoreCase))
        {
            MessageBox.Show(this, "验证码错误！");
            return;
        }
        else

        {
            SOLLAZO_Leader_Model leaderModel = bll.LoginModel(username, password);
            // A null result means no matching leader; the id is stored as text under the business
            // layer's Admin key.
            if (leaderModel != null)
            {
                //将用户信息保存到当前session
                Session[SOLLAZO_Leader_BLL.Admin] = leaderModel.l_id.ToString();
                //重定向到首页
                
              
                Response.Redirect(string.Format("/Leader/SOLLAZO_Repair/RepairList.aspx"), true);
            }
            else
            {
                MessageBox.Show(this, "用户登录失败！");
            }
        }
    }
   


}
