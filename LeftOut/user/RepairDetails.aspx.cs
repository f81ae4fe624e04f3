/*
 * Shows one repair request's details when the page loads, selected by the id query value. It reads
 * the request through the repair business layer, fills literals with its fields and evaluation
 * text, and turns the three ratings into strings. It then binds repeaters to the request's photos
 * and process steps. The leader's name is looked up only once the request has left its ready
 * state.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_Model;
using Repair_BLL;
public partial class RepairPerson_RepairDetails : System.Web.UI.Page
{
    /// <summary>
    /// These rating strings are set in Page_Load, and each one stays empty when no id is given.
    /// </summary>
    public string quality = string.Empty;
    public string attitude = string.Empty;
    public string speed = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            // A value that is not a valid GUID makes this constructor throw a FormatException.
            Guid rid = new Guid(Request["id"].ToString());
            SOLLAZO_Repair_BLL rbll = new SOLLAZO_Repair_BLL();
            SOLLAZO_Repair_Model rmodel = rbll.GetModel(rid);
            this.litTitle.Text = rmodel.r_title;
            this.litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(rmodel.r_priority);
            this.litlinkMan.Text = rmodel.r_linkMan;
            this.litphone.Text = rmodel.r_phone;
            this.litaddress.Text = rmodel.r_address;
            this.litDetails.Text = rmodel.r_description;
            if (rmodel.DBNull_r_eContent)
            {
                this.litEvaluation.Text = "未评价";
            }
            else
            {
                this.litEvaluation.Text = rmodel.r_eContent;
            }
            // A null rating becomes "-1", so a speed of 4 gives "4" and a missing speed gives
            // "-1".
            this.speed = rmodel.DBNull_r_speed == true ? "-1" : rmodel.r_speed.ToString();
            this.attitude = rmodel.DBNull_r_attitude == true ? "-1" : rmodel.r_attitude.ToString();
            this.quality = rmodel.DBNull_r_quality == true ? "-1" : rmodel.r_quality.ToString();


            SOLLAZO_RepairPhoto_BLL rpbll = new SOLLAZO_RepairPhoto_BLL();
            this.rptPhoto.DataSource = rpbll.RepairPhoto(rmodel.r_id);
            this.rptPhoto.DataBind();

            if (rmodel.r_state != (int)SOLLAZO_Repair_Model.r_stateEnum.RepairReady)
            {
                //如果不是未处理状态，显示负责人信息
                SOLLAZO_Leader_BLL lbll = new SOLLAZO_Leader_BLL();
                // r_lid is read only outside the ready state; a request that is still ready shows
                // placeholder text instead.
                SOLLAZO_Leader_Model lmodel = lbll.GetModel(rmodel.r_lid);
                this.litLeader.Text = lmodel.l_name;
            }
            else
            {
                this.litLeader.Text = "未指派";
            }


            SOLLAZO_Process_BLL pbll = new SOLLAZO_Process_BLL();
            this.rptProcess.DataSource = pbll.RepairProcess(rmodel.r_id);
            this.rptProcess.DataBind();
        }
    }
}
