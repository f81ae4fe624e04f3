/*
 * Shows the full record of one repair request: its fields, evaluation text and scores, photos,
 * leader, progress entries, cost rows with their total, and reassignment history. Page_Load loads
 * the model by the id query value. If a model is found, it shows the action links that fit the
 * current state, then binds each section in turn. ShowRepairCost also adds up the public sumAmount
 * while it walks the cost table. Nothing is shown when id is absent or no model is found.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_DAL;
using Repair_Common;
using Repair_Model;

public partial class sysadmin_RepairDetails : System.Web.UI.Page
{
    /// <summary>
    /// Sum of c_amounts over the bound cost rows. ShowRepairCost fills it during Page_Load, and it
    /// stays 0 when there are no rows.
    /// </summary>
    public decimal sumAmount = 0.0M;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            Guid id = new Guid(Request["id"].ToString());
            SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
            SOLLAZO_Repair_Model model = repair.GetModel(id);
            if (model != null)
            {
                // The three link checks are independent. A PROCESSING request shows only the state
                // link, and a COMPLETE one only the cost link.
                if (model.r_state == (int)RepairState.PENGDING || model.r_state == (int)RepairState.PROCESSING)
                {
                    hlsetState.NavigateUrl = string.Format("/sysadmin/SOLLAZO_Repair/RepairState.aspx?id={0}",model.r_id);
                    hlsetState.Visible = true;
                }
                if (model.r_state == (int)RepairState.NOTASSIGNED)
                {
                    hlrepairAssigned.NavigateUrl = string.Format("/sysadmin/SOLLAZO_Repair/RepairAssigned.aspx?id={0}",model.r_id);
                    hlrepairAssigned.Visible = true;
                }
                if (model.r_state == (int)RepairState.COMPLETE || model.r_state == (int)RepairState.COMPLETE_EVALUATION)
                {
                    hlcostCreate.NavigateUrl = string.Format("/sysadmin/SOLLAZO_Cost/SOLLAZO_Cost_Create.aspx?id={0}", model.r_id);
                    hlcostCreate.Visible = true;
                }


                litTitle.Text = HttpUtility.HtmlEncode(model.r_title);
                litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(model.r_priority);
                litlinkMan.Text = HttpUtility.HtmlEncode(model.r_linkMan);
                litphone.Text = HttpUtility.HtmlEncode(model.r_phone);
                litaddress.Text = HttpUtility.HtmlEncode(model.r_address);
                litDetails.Text = HttpUtility.HtmlEncode(model.r_description);
                // When the evaluation content is null in the database, a fixed placeholder text is
                // shown instead.
                if (model.DBNull_r_eContent)
                {
                    litEvaluation.Text = "未评价";
                }
                else
                {
                    litEvaluation.Text = HttpUtility.HtmlEncode(model.r_eContent);
                }

                // A database-null score is written as -1 into each hidden field.
                hfSpeed.Value = model.DBNull_r_speed ? "-1" : model.r_speed.ToString();
                hfAttitude.Value = model.DBNull_r_attitude ? "-1" : model.r_attitude.ToString();
                hfQuality.Value = model.DBNull_r_quality ? "-1" : model.r_quality.ToString();
                SOLLAZO_RepairPhoto_BLL photo=new SOLLAZO_RepairPhoto_BLL();
                rptPhoto.DataSource = photo.RepairPhoto(model.r_id);
                rptPhoto.DataBind();

                // The leader is only looked up once the request has left NOTASSIGNED.
                if (model.r_state != (int)RepairState.NOTASSIGNED)
                {
                    SOLLAZO_Leader_BLL leader = new SOLLAZO_Leader_BLL();
                    SOLLAZO_Leader_Model leaderModel = leader.GetModel(model.r_lid);
                    litLeader.Text = leaderModel.l_name;
                }
                else
                {
                    litLeader.Text = "未指派";
                }
                //报修进度
                SOLLAZO_Process_BLL process=new SOLLAZO_Process_BLL();
                rptProcess.DataSource = process.RepairProcess(model.r_id);
                rptProcess.DataBind();
                //预算和决算
                ShowRepairCost(model.r_id);
                //改派信息
                RepairReassigned(model.r_id);
            }
            
        }
    }
    /// <summary>
    /// 绑定报修费用
    /// </summary>
    /// <param name="id"></param>
    private void ShowRepairCost(Guid id)
    {
        SOLLAZO_Cost_BLL cost = new SOLLAZO_Cost_BLL();
        DataTable dt = cost.GetRepairCost(id);
        foreach (DataRow dr in dt.Rows)
        {
            // Each c_amounts value must be a non-null decimal for this unboxing cast. For example,
            // rows of 120.50 and 30 give sumAmount 150.50.
            sumAmount += (decimal)dr["c_amounts"];
        }
        // Binding happens after the loop, so sumAmount already holds the full total when the
        // repeater binds.
        rptCost.DataSource = dt;
        rptCost.DataBind();
    }
    /// <summary>
    /// 改派列表
    /// </summary>
    /// <param name="rid"></param>
    private void RepairReassigned(Guid rid)
    {
        SOLLAZO_Reassigned_BLL reassigned=new SOLLAZO_Reassigned_BLL();
        DataTable dt = reassigned.RepairReassigned(rid);
        rptReassigned.DataSource = dt;
        rptReassigned.DataBind();
    }
}
