/*
 * Shows one repair request with its current state and leader, and lets an operator move it to a
 * next state chosen from a drop-down. Page_Load loads the request by the id query value and keeps
 * the id in ViewState. Depending on the current state, it either fills ddlState through AddItem or
 * shows a message through Msg in place of the form. btnSubmit_Click reads the key back from
 * ViewState and the chosen value from ddlState. It then calls RepairStateModify with the note and
 * redirects to the list on success.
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
public partial class sysadmin_SOLLAZO_Repair_RepairState : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        /*
         *根据ID加载报修信息...
         */
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            Guid key = new Guid(Request["id"].ToString());
            // btnSubmit_Click turns this string back into a Guid. Because Page_Load runs before
            // the click handler on postback, the value is written again each time.
            this.ViewState["key"] = Request["id"].ToString();
            SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
            SOLLAZO_Repair_Model repairModel = repair.GetModel(key);

            litTitle.Text = HttpUtility.HtmlEncode(repairModel.r_title);
            litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(repairModel.r_priority);
            litName.Text = HttpUtility.HtmlEncode(repairModel.r_linkMan);
            litPhone.Text = HttpUtility.HtmlEncode(repairModel.r_phone);
            litAddress.Text = HttpUtility.HtmlEncode(repairModel.r_address);
            litDetails.Text = HttpUtility.HtmlEncode(repairModel.r_description);
            litSate.Text = SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel(repairModel.r_state);

            SOLLAZO_RepairPhoto_BLL photo = new SOLLAZO_RepairPhoto_BLL();
            rptPhoto.DataSource = photo.RepairPhoto(repairModel.r_id);
            rptPhoto.DataBind();

            /*
             *显示当前的负责人...
             */
            if (repairModel.r_state != (int)RepairState.NOTASSIGNED)
            {
                SOLLAZO_Leader_BLL leader = new SOLLAZO_Leader_BLL();
                SOLLAZO_Leader_Model leaderModel = leader.GetModel(repairModel.r_lid);
                litLeader.Text = leaderModel.l_name;
            }
            else
            {
                litLeader.Text = "未指派";
            }

            /*
             *根据所在状态加载对应的下拉框状态值...
             */

            switch((RepairState)repairModel.r_state)
            {
                // Allowed moves: PENGDING offers PROCESSING or REJECT, and PROCESSING offers
                // COMPLETE, a return to PENGDING, or REJECT. Every other listed state shows a
                // message instead of the form.
                case RepairState.REASSIGNMENT: 
                    {
                        Msg("当前报修申请状态改派申请，无需设置状态！");
                        break;
                    }
                case RepairState.NOTASSIGNED:
                    //未指派
                    Msg("为什么出现了未指派的任务，系统流程错误！");
                    break;
                case RepairState.PENGDING:  //指派状态
                    AddItem(RepairState.PROCESSING);
                    AddItem(RepairState.REJECT);
                    break;
                case RepairState.PROCESSING:  //处理中状态
                    AddItem(RepairState.COMPLETE);
                    AddItem(RepairState.PENGDING);
                    AddItem(RepairState.REJECT);
                    break;

                case RepairState.REJECT: Msg("报修申请已驳回，无需设置状态"); break;
                case RepairState.COMPLETE: Msg("报修已完成，无需设置状态"); break;
                case RepairState.COMPLETE_EVALUATION: Msg("报修已完成，无需设置状态"); break;
            }
        }

    }
    /// <summary>
    /// 提示信息和设置面板...
    /// </summary>
    /// <param name="msg"></param>
    private void Msg(string msg)
    {
        // Showing the message hides statePanel, so only one of the two panels is ever visible.
        msgPanel.Visible = true;
        statePanel.Visible = false;
        litMsg.Text = msg;
    }
    /// <summary>
    /// 下拉框设置状态..
    /// </summary>
    /// <param name="state"></param>
    private void AddItem(RepairState state)
    {
        // Without this guard, each postback would append the same options again on top of those
        // restored from view state.
        if (IsPostBack)
        {
            return; //回发时下拉框选项已从视图状态恢复
        }
        switch (state)
        {
            // Each option's text comes from GetRepairStateName. Its value is the enum's integer as
            // a string, which btnSubmit_Click converts back.
            case RepairState.PENGDING: ddlState.Items.Add(new ListItem(SOLLAZO_Repair_BLL.GetRepairStateName(RepairState.PENGDING), ((int)RepairState.PENGDING).ToString()));break;
            case RepairState.REJECT: ddlState.Items.Add(new ListItem(SOLLAZO_Repair_BLL.GetRepairStateName(RepairState.REJECT), ((int)RepairState.REJECT).ToString())); break;
            case RepairState.PROCESSING: ddlState.Items.Add(new ListItem(SOLLAZO_Repair_BLL.GetRepairStateName(RepairState.PROCESSING), ((int)RepairState.PROCESSING).ToString())); break;
            case RepairState.COMPLETE: ddlState.Items.Add(new ListItem(SOLLAZO_Repair_BLL.GetRepairStateName(RepairState.COMPLETE), ((int)RepairState.COMPLETE).ToString())); break;
        }
    }
    /// <summary>
    /// 提交按钮
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        Guid key = new Guid(this.ViewState["key"].ToString());
        // ddlState.Text returns the selected item's value, which is the integer string of a state
        // rather than its display name.
        string state = ddlState.Text;
        string note = txtNote.Text;//设置状态备注

        // The cast to RepairState is not checked against the enum; the value relies on the options
        // that AddItem added.
        bool isOk = repair.RepairStateModify(key, (RepairState)Convert.ToInt32(state), note);
        if (isOk)
        {
            Response.Redirect("RepairList.aspx", true);
        }
        else
        {
            // On failure the page stays where it is and re-renders with the message.
            MessageBox.Show(this, "设置状态失败！");
        }

    }
}
