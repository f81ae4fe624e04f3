/*
 * Resets an administrator password from a user name, a security-question answer and the image code
 * from ValidCode.aspx. Fields are checked for emptiness in order, then the session code is
 * consumed and compared exactly. Only on a match does SOLLAZO_SystemAdmin_BLL.ResetPass run, and
 * its out parameter supplies the new password shown to the user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_Common;
using _25175RegisterClient;

public partial class sysadmin_Reset : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {


    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Inputs are used as typed, without trimming.
        string username = txtUsername.Text;
        string valid = txtValid.Text;
        string answer = txtPassword2.Text;

        if (string.IsNullOrEmpty(username))
        {
            MessageBox.Show(this, "请输入管理员帐号");
            return;
        }
        if (string.IsNullOrEmpty(answer))
        {
            MessageBox.Show(this, "请输入问题答案");
            return;
        }
        if (string.IsNullOrEmpty(valid))
        {
            MessageBox.Show(this, "请输入验证码");
            return;
        }
        // A missing session code means no image was loaded or its code was already used. The code
        // is removed before comparing, so each image serves one submission.
        if (Session["sysCheckCode"] != null)
        {
            string sysCheckCode = Session["sysCheckCode"].ToString();
            Session.Remove("sysCheckCode");
            // Equals is case-sensitive, unlike the lower-cased comparison on the login page; the
            // generated code holds only digits.
            if (sysCheckCode.Equals(valid))
            {

                Repair_BLL.SOLLAZO_SystemAdmin_BLL bll = new Repair_BLL.SOLLAZO_SystemAdmin_BLL();
                string newPass;
                if (bll.ResetPass(username, answer, out newPass))
                {
                    MessageBox.Show(this, "密码已重置为" + newPass);
                    return;
                }
                else
                {
                    MessageBox.Show(this, "重置失败，用户名或答案出错");
                    return;
                }

            }
            MessageBox.Show(this, "验证码输入失败");
        }
        else
        {
            MessageBox.Show(this, "验证码已过期");
        }
    }
}
