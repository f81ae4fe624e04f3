/*
 * Shows one user's details so an admin can approve or reject that user, then records the decision.
 * Page_Load reads the "id" request value, loads the user through SOLLAZO_User_BLL, fills the
 * literals with HTML-encoded fields, and keeps the id in ViewState. Each button handler reads that
 * id back and sends an update carrying a verify value. On success it redirects to the list page;
 * on failure it shows a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Model;
using System.Security.Cryptography;
using Repair_Common;

public partial class sysadmin_SOLLAZO_User_RepairUserVerify : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            string Id = Request["id"].ToString();
            SOLLAZO_User_BLL getUserBll = new SOLLAZO_User_BLL();
            SOLLAZO_User_Model getUserModel = getUserBll.GetModel(new Guid(Id));
            this.litName.Text = HttpUtility.HtmlEncode(getUserModel.u_name);
            this.litSex.Text = HttpUtility.HtmlEncode(getUserModel.u_sex);
            // The date is formatted as yyyy-MM-dd rather than HTML-encoded like the other fields.
            this.litDate.Text = getUserModel.u_beiginDate.ToString("yyyy-MM-dd");
            this.litPhone.Text = HttpUtility.HtmlEncode(getUserModel.u_phone);
            this.litEmail.Text = HttpUtility.HtmlEncode(getUserModel.u_email);
            this.litIDNumber.Text = HttpUtility.HtmlEncode(getUserModel.u_idNumber);
            this.litAddress.Text = HttpUtility.HtmlEncode(getUserModel.u_address);

            // The click handlers run on postback and rebuild the Guid from this ViewState entry,
            // so they depend on an earlier load having had a non-empty id.
            ViewState["key"] = Id;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Guid userId =new Guid(ViewState["key"].ToString());

        SOLLAZO_User_BLL updataBll = new SOLLAZO_User_BLL();
        // Only u_id and u_verify are set on this fresh model, and the other fields keep their
        // defaults when it is passed to Update.
        SOLLAZO_User_Model updataModel = new SOLLAZO_User_Model();

        updataModel.u_id = userId;
        updataModel.u_verify = (int)UserVerify.VERIFY_OK;

        bool flag = updataBll.Update(updataModel);

        if (flag)
        {
            // Passing true ends the response, so the return after it is not reached. Approval
            // opens the list with u_verify=-1, while rejection uses 0.
            Response.Redirect("RepairUserList.aspx?u_verify=-1", true);
            return;
        }
        else
        {
            MessageBox.Show(this, "设置审核失败！");
            return;
        }
    }
    protected void btnNotSubmit_Click(object sender, EventArgs e)
    {
        Guid userId =new Guid(ViewState["key"].ToString());

        SOLLAZO_User_BLL updataBll = new SOLLAZO_User_BLL();
        SOLLAZO_User_Model updataModel = new SOLLAZO_User_Model();

        updataModel.u_id = userId;
        updataModel.u_verify = (int)UserVerify.VERIFY_NO;

        bool flag = updataBll.Update(updataModel);

        if (flag)
        {
            Response.Redirect("RepairUserList.aspx?u_verify=0", true);
            return;
        }
        else
        {
            MessageBox.Show(this, "设置审核失败！");
            return;
        }
    }
}
