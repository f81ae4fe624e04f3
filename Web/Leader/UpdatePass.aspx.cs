/*
 * Changes a leader's login name and password once the two new-password entries match, the old
 * credentials log in again and the new name passes an existence check; success redirects to a
 * completion page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Repair_BLL;
using Repair_Common;
using Repair_Model;

public partial class Leader_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before the click handler, so this call comes first on every request,
        // postbacks included.
        SOLLAZO_Leader_BLL.NotLoginBack();
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string old_pass = txtPass.Text.Trim();
        string oldUser = txtUser.Text.Trim();
        string NewUser = txtNewUser.Text.Trim();
        string NewPass = txtNewPass.Text.Trim();
        string NewPass2 = txtNewPass2.Text.Trim();

        if (NewPass != NewPass2)
        {
            MessageBox.Show(this, "两次密码输入不一致！");
            return;
        }

        SOLLAZO_Leader_BLL Leader_BLL = new SOLLAZO_Leader_BLL();
        // A null model means the old name and password did not match a login.
        SOLLAZO_Leader_Model Leader_Model = Leader_BLL.LoginModel(oldUser, old_pass);
        if (Leader_Model != null)
        {
            if (Leader_BLL.isExistUser(NewUser, Leader_Model.l_id))
            {
                MessageBox.Show(this, "用户名已存在请重新填写！");
                return;
            }

            // On success the redirect is called with true, which ends the response at once, so
            // nothing after it runs.
            if (Leader_BLL.UpdateUserAndPass(Leader_Model.l_id, NewUser, NewPass))
            {
                //修改成功
                Response.Redirect("/Leader/UpdatePassComplete.aspx", true);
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
