/*
 * Changes the admin's user name and password together. It first checks the current credentials
 * with LoginModel, then stores the new user name and the EncryptPass result of the new password
 * for that record's sa_id, and redirects on success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;

public partial class sysadmin_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Every input is trimmed, so leading and trailing spaces never become part of the stored
        // credentials.
        string pass = this.txtPass.Text.Trim();
        string user=this.txtUser.Text.Trim();
        string newUser = this.txtNewUser.Text.Trim();
        string newPass = this.txtNewPass.Text.Trim();
        string newPass2 = this.txtNewPass2.Text.Trim();

        // The confirmation check comes before any database call, so a mismatch leaves the data
        // untouched.
        if (newPass != newPass2)
        {
            Repair_Common.MessageBox.Show(this, "两次密码输入不一致！");
            return;
        }

        SOLLAZO_SystemAdmin_BLL bll=new SOLLAZO_SystemAdmin_BLL();
        var model = bll.LoginModel(user, pass);
       
        if (model != null)
        {
            //存在 修改成功后跳转
            if (bll.UpdateUserAndPass(model.sa_id, newUser, SOLLAZO_SystemAdmin_BLL.EncryptPass(newPass)))
            {
                // Passing true ends the response after the redirect, so no code after this line
                // runs.
                Response.Redirect("/sysadmin/UpdatePassComplete.aspx", true);
            }
            else
            {//提示失败
                Repair_Common.MessageBox.Show(this, "修改密码失败！");
            }

        }
        else
        {//提示登陆失败
            Repair_Common.MessageBox.Show(this, "登陆用户名或密码失败！");
        }
    }
}
