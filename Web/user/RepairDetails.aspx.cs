/*
 * Shows one repair request chosen by the id query value: its text fields, the priority label, and
 * the evaluation text or a not-evaluated placeholder. It also shows the photos, the assigned
 * leader's name and the process steps. Without an id nothing is loaded. The three score fields are
 * public strings set from the model.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Model;

public partial class RepairPerson_RepairDetails : System.Web.UI.Page
{
    /// <summary>
    /// Score strings hold "-1" when the column is null, otherwise the stored number as text.
    /// </summary>
    public string quality = string.Empty;
    public string attitude = string.Empty;
    public string speed = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            // new Guid throws FormatException when the id is not in GUID form.
            Guid id = new Guid(Request["id"].ToString());
            SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
            SOLLAZO_Repair_Model repairModel = repairBll.GetModel(id);
            //标题、优先级、联系人、电话、地址、详情、评价、创建时间、更新时间
            litTitle.Text = repairModel.r_title;
            litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(repairModel.r_priority);
            litlinkMan.Text = repairModel.r_linkMan;
            litphone.Text = repairModel.r_phone;
            litaddress.Text = repairModel.r_address;
            litDetails.Text = repairModel.r_description;
            if (repairModel.DBNull_r_eContent)
            {
                litEvaluation.Text = "未评价";
            }
            else
            {
                litEvaluation.Text = repairModel.r_eContent;
            }
            //是否可以为空
            speed = repairModel.DBNull_r_speed ? "-1" : repairModel.r_speed.ToString();
            attitude = repairModel.DBNull_r_attitude ? "-1" : repairModel.r_attitude.ToString();
            quality = repairModel.DBNull_r_quality ? "-1" : repairModel.r_quality.ToString();

            //照片
            SOLLAZO_RepairPhoto_BLL repairphotoBll = new SOLLAZO_RepairPhoto_BLL();
            rptPhoto.DataSource = repairphotoBll.RepairPhoto(repairModel.r_id);
            rptPhoto.DataBind();

            //领导
            SOLLAZO_Leader_BLL leaderBll;
            SOLLAZO_Leader_Model leaderModel;
            // Only assigned requests look up a leader; NOTASSIGNED ones show the placeholder
            // without a query.
            if (repairModel.r_state != (int)RepairState.NOTASSIGNED)
            {
                leaderBll = new SOLLAZO_Leader_BLL();
                leaderModel = leaderBll.GetModel(repairModel.r_lid);
                litLeader.Text = (leaderModel.l_name);
            }
            else
            {
                litLeader.Text = "未指派";
            }
            //维修过程
            SOLLAZO_Process_BLL processBll = new SOLLAZO_Process_BLL();
            rptProcess.DataSource = processBll.RepairProcess(repairModel.r_id);
            rptProcess.DataBind();

        }

    }
}
