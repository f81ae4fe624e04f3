/*
 * Handles the leader login form. It checks that name and password are filled in, then compares the
 * typed check code with the one ValidCode stored in session. It then asks the business layer for a
 * matching leader; on success it stores that leader's id in session and redirects to the repair
 * list, ending the response.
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

public class Order_admin_index_Login : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.TextBox txtUsername;
    protected System.Web.UI.WebControls.TextBox txtPassword;
    protected System.Web.UI.WebControls.TextBox txtValid;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string strPwd = txtPassword.Text.Trim();
        string strCode = txtValid.Text.Trim();

        string strName = txtUsername.Text.Trim();
        string showCode = Convert.ToString(Session["CheckCode"]);

        SOLLAZO_Leader_BLL bll = new SOLLAZO_Leader_BLL();

        if (strPwd == string.Empty || strName == string.Empty)
        {
            MessageBox.Show(this, "用户名和密码不能为空！");
            return;
        }

        // The stored code is removed before comparing, so each generated code allows one attempt,
        // and a missing code reads as empty and is rejected. The empty-field return above leaves
        // the code in place.
        Session.Remove("CheckCode");
        if (showCode == string.Empty || !string.Equals(strCode, showCode, StringComparison.OrdinalIgnoreCase))
        {
            MessageBox.Show(this, "验证码错误！");
            return;
        }

        SOLLAZO_Leader_Model model = bll.LoginModel(strName, strPwd);

        if (model != null)
        {
            Session[SOLLAZO_Leader_BLL.Admin] = model.l_id.ToString();
            Response.Redirect("/Leader/SOLLAZO_Repair/RepairList.aspx", true);
        }
        else
        {
            MessageBox.Show(this, "用户登录失败！");

        } 
        
    }
}
