/*
 * Changes a logged-in user's login name and password together. Page_Load sends visitors who are
 * not logged in away. On submit, the two new passwords must match, then LoginModel re-checks the
 * current name and password. After that, the new name is checked with isExistUserName, and the new
 * name and encrypted password are saved in one call. Each failure shows a message and leaves the
 * page in place.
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
using System.Data.SqlClient;

/// <summary>
/// 修改密码
/// </summary>
public partial class user_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登陆，如果不是，跳到首页
        SOLLAZO_User_BLL.NotLoginBack();
    }
    //提交验证
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        //获取登陆名及密码

        string pass = txtPass.Text.Trim();
        // All inputs are trimmed, so surrounding spaces in names and passwords are dropped.
        string user = txtUser.Text.Trim();
        string newUser = txtNewUser.Text.Trim();
        string newPassword = txtNewPass.Text.Trim();
        string newPassword2 = txtNewPass2.Text.Trim();
        // This is checked first, so a mismatch returns before any login check or data access.
        if (newPassword != newPassword2)
        {
            MessageBox.Show(this, "两次密码输入不一致！");
            return;
        }
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        //检测登陆验证
        SOLLAZO_User_Model model = bll.LoginModel(user, pass);
        //如果登陆没出问题
        if (model != null)
        {
            // The current u_id is passed with the new name. A true result stops before anything is
            // updated.
            if (bll.isExistUserName(model.u_id, newUser))
            {
                MessageBox.Show(this, "用户名已存在请重新填写！");
                return;
            }

            // Only the EncryptPass output of the new password is passed to the update.
            if (bll.UpdateUserAndPass(model.u_id, newUser, SOLLAZO_User_BLL.EncryptPass(newPassword)))
            {
                // Passing true ends the response here, so the page does no further processing.
                Response.Redirect("/user/UpdatePassComplete.aspx", true);
                return;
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
