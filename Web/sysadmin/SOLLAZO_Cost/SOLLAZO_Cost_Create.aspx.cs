/*
 * Shows one repair task and its recorded costs, and saves new cost rows sent back by an ajax post.
 * Page_Load first fills the task details, photos and cost list when the query carries an id. It
 * then saves costs when an itemIndex value is present. SaveCost builds one cost model per listed
 * index from suffixed form fields, stores the whole list in a single call, and writes a JSON state
 * object as the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Model;
using System.Collections.Generic;
using Jayrock.Json;
using Jayrock.JsonRpc;

public class Leader_SOLLAZO_Cost_SOLLAZO_Cost_Create : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected sysadmin_MainHeader MainHeader1;
    protected Repeater rptCost;
    protected Literal litTitle;
    protected Literal litPriority;
    protected Literal litlinkMan;
    protected Literal litphone;
    protected Literal litaddress;
    protected Literal litLeader;
    protected Literal litDetails;
    protected Repeater rptPhoto;

    /// <summary>
    /// Set from the id parameter only when it is present; otherwise it stays empty.
    /// </summary>
    public string key = string.Empty;
    /// <summary>
    /// Only ShowRepairCost adds to this total, so it stays zero when no id is given.
    /// </summary>
    public decimal sumAmount = 0.0M;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"].ToString() != string.Empty)
        {
            string id = Request["id"].ToString();
            key = id;
            // The Guid constructor throws a FormatException if the id text is not a valid GUID.
            Guid rid = new Guid(id);
            ShowRepairCost(rid);
            bindRepairInfo(rid);
        }
        //保存录入费用
        if (Request["itemIndex"] != null && Request["itemIndex"].ToString() != string.Empty)
        {
            // This runs after any display binding, and it reads the task id from the key parameter
            // rather than from id.
            SaveCost(Request["itemIndex"].ToString());
        }
    }
    //显示维修任务信息
    private void bindRepairInfo(Guid rid)
    {
        SOLLAZO_Repair_BLL rBll = new SOLLAZO_Repair_BLL();
        SOLLAZO_Repair_Model rModel = rBll.GetModel(rid);
        litTitle.Text = rModel.r_title;
        litPriority.Text = SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(rModel.r_priority);
        litlinkMan.Text = rModel.r_linkMan;
        litphone.Text = rModel.r_phone;
        litaddress.Text = rModel.r_address;
        litDetails.Text = rModel.r_description;
        // A leader is looked up only for tasks that are past the NOTASSIGNED state.
        if (rModel.r_state != (int)RepairState.NOTASSIGNED)
        {
            SOLLAZO_Leader_BLL lBll = new SOLLAZO_Leader_BLL();
            SOLLAZO_Leader_Model lmodel = lBll.GetModel(rModel.r_lid);
            litLeader.Text = lmodel.l_name;
        }
        else
        {
            litLeader.Text = "未指派";
        }
        SOLLAZO_RepairPhoto_BLL rpBll = new SOLLAZO_RepairPhoto_BLL();
        rptPhoto.DataSource=rpBll.RepairPhoto(rModel.r_id);
        rptPhoto.DataBind();
    }
    //显示某个任务的维修费用信息
    private void ShowRepairCost(Guid id)
    {
        SOLLAZO_Cost_BLL cBll = new SOLLAZO_Cost_BLL();
        DataTable dt=cBll.GetRepairCost(id);
        foreach (DataRow row in dt.Rows)
        {
            // The cast needs a non-null decimal in each row; for example, rows of 10.5 and 4.5
            // give a sumAmount of 15.0.
            sumAmount += (decimal)row["c_amounts"];
        }
        rptCost.DataSource=dt;
        rptCost.DataBind();
    }
    //保存录入费用
    private void SaveCost(string itemIndex)
    {
        //费用类别实体集合
        List<SOLLAZO_Cost_Model> cList = new List<SOLLAZO_Cost_Model>();
        // An itemIndex of "1,3" reads class1, amounts1, details1 and info1, then the same four
        // fields with suffix 3.
        string[] id_array=itemIndex.Split(',');
        Guid rid = new Guid(Request["key"].ToString());
        foreach (string id in id_array)
        { 
            // A missing field makes ToString throw, and non-numeric text makes the conversion
            // throw.
            int c_class=Convert.ToInt32(Request["class"+id].ToString());
            decimal amounts=Convert.ToDecimal(Request["amounts"+id].ToString());
            string details=Request["details"+id].ToString();
            string info=Request["info"+id].ToString();
            //实体化
            SOLLAZO_Cost_Model cModel = new SOLLAZO_Cost_Model();
            cModel.c_id = Guid.NewGuid();
            cModel.c_rid = rid;
            cModel.c_class = c_class;
            cModel.c_info = info;
            cModel.c_details = details;
            cModel.c_amounts = amounts;
            cModel.c_cdate = DateTime.Now;
            cModel.c_udate = DateTime.Now;
            cList.Add(cModel);
        }
        //数据库保存
        SOLLAZO_Cost_BLL cBll = new SOLLAZO_Cost_BLL();
        bool state=cBll.SaveCost(cList);
        //ajax返回结果
        JsonObject json = new JsonObject();
        if (state)
        {
            json.Accumulate("state", 1);
        }
        else
        { 
            json.Accumulate("state", -1);
            json.Accumulate("data", "设置维修费用失败！");
        }
        // Response.End stops page processing so that only the JSON reaches the ajax caller.
        Response.Write(json);
        Response.End();
    }
}
