/*
 * Shows one repair request, found by the id query value, with its photos and current leader, and
 * assigns it to the leader picked in hfLeader when the form is submitted. Page_Load keeps the id
 * in ViewState so that btnSubmit_Click can rebuild the Guid on postback. On success the user is
 * redirected to the list filtered by state -1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_Common;
using Repair_DAL;
using Repair_Model;

public partial class sysadmin_RepairAssigned : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            /*
             *获取key及报修信息，加载报修信息...
             */
            Guid key = new Guid(Request["id"].ToString());
            // Page_Load also runs on postback before the click handler, so this key is written
            // again each time. btnSubmit_Click relies on it being present.
            this.ViewState["key"] = Request["id"].ToString();
            SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
            SOLLAZO_Repair_Model repairModel = repair.GetModel(key);
            /*
             *显示报修信息...
             */
            litTitle.Text = HttpUtility.HtmlEncode(repairModel.r_title);
            litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(repairModel.r_priority);
            litName.Text = HttpUtility.HtmlEncode(repairModel.r_linkMan);
            litPhone.Text = HttpUtility.HtmlEncode(repairModel.r_phone);
            litAddress.Text = HttpUtility.HtmlEncode(repairModel.r_address);
            litDetails.Text = HttpUtility.HtmlEncode(repairModel.r_description);
            /*
             *显示图片...
             */
            SOLLAZO_RepairPhoto_BLL photo = new SOLLAZO_RepairPhoto_BLL();
            rptPhoto.DataSource = photo.RepairPhoto(repairModel.r_id);
            rptPhoto.DataBind();
            // r_lid is only looked up for requests that have left the NOTASSIGNED state.
            if (repairModel.r_state != (int)RepairState.NOTASSIGNED)//不是新申请的需要显示当前的负责人
            {
                SOLLAZO_Leader_BLL leader = new SOLLAZO_Leader_BLL();
                SOLLAZO_Leader_Model leaderModel = leader.GetModel(repairModel.r_lid);
                litLeader.Text = leaderModel.l_name;
            }
            else
            {
                litLeader.Text = "未指派";
            }
        }
    }
    /// <summary>
    /// 指派按钮
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        // hfLeader.Value must hold a Guid string; an empty or malformed value throws
        // FormatException before any update is made.
        Guid lid = new Guid(hfLeader.Value);//负责人ID
        Guid rid = new Guid(this.ViewState["key"].ToString());//报修ID
        bool isOk = repair.AssignedLeader(lid, rid);
        // When AssignedLeader returns false, the handler does nothing further and the page
        // re-renders.
        if (isOk)
        {
            Response.Redirect("RepairList.aspx?state=-1",true);
        }
    }
}
