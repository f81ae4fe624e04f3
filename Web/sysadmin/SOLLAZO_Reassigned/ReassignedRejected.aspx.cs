/*
 * Shows one reassignment request with its repair order and lets the user reject the reassignment
 * with a reason. On load, the "id" query value is parsed as a Guid and stored in ViewState. That
 * key fetches the reassignment record, whose rd_lid and rd_rid fetch the leader and the repair
 * record; their fields fill the literals and the photo repeater. The submit handler reads the key
 * back from ViewState and passes it, with the typed reason, to ReassignedRejected.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class sysadmin_SOLLAZO_ReassignedRejected_ReassignedRejected : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected sysadmin_MainHeader MainHeader1;
    protected TextBox txtName;
    protected TextBox txtWhy;
    protected Literal litWhy;
    protected RequiredFieldValidator rfvLeader;
    protected Button btnSubmit;
    protected Literal litTitle;
    protected Literal litPriority;
    protected Literal litSate;
    protected Literal litName;
    protected Literal litPhone;
    protected Literal litAddress;
    protected Literal litDetails;
    protected Repeater rptPhoto;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            Guid key = new Guid(Request["id"].ToString());
            // The key is kept in ViewState so btnSubmit_Click can rebuild the same Guid from the
            // page's own state.
            ViewState["key"] = key.ToString();
            Repair_BLL.SOLLAZO_Reassigned_BLL rbll = new Repair_BLL.SOLLAZO_Reassigned_BLL();
            Repair_Model.SOLLAZO_Reassigned_Model rm = rbll.GetModel(key);
            // Free-text fields are HTML-encoded because Literal renders its Text as raw markup;
            // the priority and state labels come from BLL helpers that return markup and are
            // assigned unencoded.
            litWhy.Text = HttpUtility.HtmlEncode(rm.rd_why);
            Repair_BLL.SOLLAZO_Leader_BLL lbll = new Repair_BLL.SOLLAZO_Leader_BLL();
            Repair_Model.SOLLAZO_Leader_Model lm = lbll.GetModel(rm.rd_lid);
            txtName.Text = lm.l_name;
            Repair_BLL.SOLLAZO_Repair_BLL repairbll = new Repair_BLL.SOLLAZO_Repair_BLL();
            Repair_Model.SOLLAZO_Repair_Model repairmodel = repairbll.GetModel(rm.rd_rid);
            litTitle.Text = HttpUtility.HtmlEncode(repairmodel.r_title);
            litPriority.Text = Repair_BLL.SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(repairmodel.r_priority);
            litName.Text = HttpUtility.HtmlEncode(repairmodel.r_linkMan);
            litPhone.Text = HttpUtility.HtmlEncode(repairmodel.r_phone);
            litAddress.Text = HttpUtility.HtmlEncode(repairmodel.r_address);
            litDetails.Text = HttpUtility.HtmlEncode(repairmodel.r_description);
            litSate.Text = Repair_BLL.SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel(repairmodel.r_state);
            Repair_BLL.SOLLAZO_RepairPhoto_BLL photobll = new Repair_BLL.SOLLAZO_RepairPhoto_BLL();
            // Photos are looked up by the repair's r_id, not by the reassignment key.
            rptPhoto.DataSource = photobll.RepairPhoto(repairmodel.r_id);
            rptPhoto.DataBind();

        }
        else
        {
            // A missing or empty id sends the user back to the list without loading any record.
            Response.Redirect("ReassignedList.aspx", true);
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Guid key = new Guid(ViewState["key"].ToString());
        string why = txtWhy.Text.ToString();
        Repair_BLL.SOLLAZO_Reassigned_BLL bll = new Repair_BLL.SOLLAZO_Reassigned_BLL();
        bool result = bll.ReassignedRejected(key, why);
        // When the rejection returns false, no redirect happens and the page renders again.
        if (result == true)
        {
            Response.Redirect("ReassignedList.aspx?state=0", true);
        }
    }
}
