/*
 * Collects an evaluation for one completed repair request. Page_Load runs on every request,
 * postbacks included: it requires an id, keeps it in ViewState for the submit handler, and
 * redirects to EvaluationExist.aspx if the request is already evaluated. Otherwise it shows the
 * title and the configured notice text. The submit handler reads the chosen rating, three scores
 * and the comment, and passes them to RepairEvaluation.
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

public partial class user_Evaluation : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();

        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            string id = Request["id"].ToString();
            // btnSubmit_Click reads the id back from here on postback.
            this.ViewState["key"] = id;
            SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
            Repair_Model.SOLLAZO_Repair_Model repairModel = repairBll.GetModel(new Guid(id));
            // Because this check also runs on postback, a submit for an already evaluated request
            // is redirected before the click handler runs.
            if (repairModel.r_state == (int)Repair_Model.RepairState.COMPLETE_EVALUATION)
            {
                Response.Redirect("EvaluationExist.aspx", true);
            }
            litTitle.Text = repairModel.r_title;

            SOLLAZO_Config_BLL configBll = new SOLLAZO_Config_BLL();
            Repair_Model.SOLLAZO_Config_Model configModel = configBll.GetModel(SOLLAZO_Config_BLL.PING_JIA_XU_ZHI);
            litContent.Text = configModel.cg_content;
        }
        else
        {
            Response.Redirect("Default.aspx", true);
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Guid repairId = new Guid(this.ViewState["key"].ToString());
        string content = PageValidate.InputText(txtContent.Text, 255);
        // HaoPing is the fallback when no button is checked. The checks run in order, so a later
        // checked button overrides an earlier one.
        int evaluation = (int)Repair_Model.Evaluation.HaoPing;

        int speedValue = 0;
        int attitudeValue = 0;
        int qualityValue = 0;

        if (rbHaoPing.Checked)
        {
            evaluation = (int)Repair_Model.Evaluation.HaoPing;
        }
        if (rbZhongPing.Checked)
        {
            evaluation = (int)Repair_Model.Evaluation.ZhongPing;
        }
        if (rbChaPing.Checked)
        {
            evaluation = (int)Repair_Model.Evaluation.ChaPing;
        }
        // The score field must hold at least three comma-separated integers in the order speed,
        // attitude, quality, e.g. "5,4,3".
        string[] scoreArray = Request["score"].ToString().Split(',');
        speedValue = Convert.ToInt32(scoreArray[0]);
        attitudeValue = Convert.ToInt32(scoreArray[1]);
        qualityValue = Convert.ToInt32(scoreArray[2]);

        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();

        if (repairBll.RepairEvaluation(repairId, evaluation, speedValue, attitudeValue, qualityValue, content))
        {
            Response.Redirect("EvaluationComplete.aspx", true);
        }
        else
        {
            MessageBox.Show(this, "评论失败！");
        }


    }
}
