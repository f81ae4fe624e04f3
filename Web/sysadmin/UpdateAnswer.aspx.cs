/*
 * Lets the logged-in admin replace the stored sa_note answer. The record is loaded by the key from
 * GetLoginKey, and the answer is updated only if the old answer typed in matches.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class sysadmin_UpdateAnswer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Guid key = Repair_BLL.SOLLAZO_SystemAdmin_BLL.GetLoginKey();
        Repair_BLL.SOLLAZO_SystemAdmin_BLL sa_Bll=new Repair_BLL.SOLLAZO_SystemAdmin_BLL();
        var sa_Model = sa_Bll.GetModel(key);
        //密码校验
        string pass = this.txtPass.Text;
        string newPass = txtNewPass.Text;
        // An exact, case-sensitive comparison with no trimming; the new answer is also saved
        // untrimmed.
        if (pass.Equals(sa_Model.sa_note))
        {
            sa_Model.sa_note = newPass;
            if (sa_Bll.Update(sa_Model))
            {
                Repair_Common.MessageBox.Show(this, "保存成功");
            }
            else
            {
                Repair_Common.MessageBox.Show(this, "保存失败");
            }
        }
        else
        {
            Repair_Common.MessageBox.Show(this, "原问题答案错误");
        }

    }
}
