/*
 * Lets a signed-in user change both login name and password. The submit handler checks that the
 * two new passwords match, then re-verifies the old name and password through LoginModel. It
 * rejects a new name that isExistUserName reports for the user's u_id, then stores the name with
 * the EncryptPass result and redirects to the completion page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_Model;
using Repair_Common;

public partial class user_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string oldPass = txtPass.Text.Trim();
        string oldUser = txtUser.Text.Trim();
        string newUser = txtNewUser.Text.Trim();
        string newPass = txtNewPass.Text.Trim();
        string newPass2 = txtNewPass2.Text.Trim();
        // All five inputs are trimmed first, so passwords that differ only in outer spaces count
        // as equal. A mismatch stops before any database call.
        if (newPass != newPass2)
        {
            MessageBox.Show(this, "两次密码输入不一致！");
            return;
        }

        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        SOLLAZO_User_Model userModel = userBll.LoginModel(oldUser, oldPass);
        if (userModel != null)
        {
            if (userBll.isExistUserName(userModel.u_id, newUser))
            {
                MessageBox.Show(this, "用户名已存在请重新填写！");
                return;
            }

            // Only the EncryptPass output is passed on; the plain new password never reaches
            // UpdateUserAndPass.
            if (userBll.UpdateUserAndPass(userModel.u_id, newUser, SOLLAZO_User_BLL.EncryptPass(newPass)))
            {
                Response.Redirect("/user/UpdatePassComplete.aspx", true);
            }
            else
            {
                MessageBox.Show(this, "修改密码失败！");
            }

        }
        else
        {
            MessageBox.Show(this, "登陆用户名或密码失败！");
        }
    }
}
