#pragma warning disable 1591

/// <summary>
/// Leader_SOLLAZO_Reassigned_ReassignedCreate 的类
/// </summary>
public class Leader_SOLLAZO_Reassigned_ReassignedCreate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Head1 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// MainHeader1 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::leader_MainHeader MainHeader1;
    
    /// <summary>
    /// litMsg 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litMsg;
    
    /// <summary>
    /// msgPanel 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel msgPanel;
    
    /// <summary>
    /// txtWhy 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtWhy;
    
    /// <summary>
    /// btnSubmit 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    
    /// <summary>
    /// statePanel 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel statePanel;
    
    /// <summary>
    /// litTitle 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litTitle;
    
    /// <summary>
    /// litPriority 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litPriority;
    
    /// <summary>
    /// litSate 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litSate;
    
    /// <summary>
    /// litName 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litName;
    
    /// <summary>
    /// litPhone 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litPhone;
    
    /// <summary>
    /// litAddress 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litAddress;
    
    /// <summary>
    /// litDetails 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litDetails;
    
    /// <summary>
    /// rptPhoto 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rptPhoto;
    
    /// <summary>
    /// MyFooter 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::leader_MyFooter MyFooter;

    /// <summary>
    /// Requires a logged-in leader. Page_Load has no IsPostBack check, so on the submit postback
    /// the repair is reloaded and the ownership check runs again before btnSubmit_Click.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        global::Repair_BLL.SOLLAZO_Leader_BLL.NotLoginBack();
        // Without an id nothing is loaded and ViewState["key"] stays unset, so a submit only shows
        // the failure message.
        if (Request["id"] != null && Request["id"].ToString() != string.Empty) {
            // new Guid throws FormatException when id is not a valid GUID string.
            System.Guid repairId = new System.Guid(Request["id"].ToString());
            // btnSubmit_Click reads the repair id from here, not from the query string.
            this.ViewState["key"] = Request["id"].ToString();
            global::Repair_BLL.SOLLAZO_Repair_BLL repairBll = new global::Repair_BLL.SOLLAZO_Repair_BLL();
            global::Repair_Model.SOLLAZO_Repair_Model repair = repairBll.GetModel(repairId);
            //只能申请改派指派给自己的报修
            if (repair == null || repair.r_lid != global::Repair_BLL.SOLLAZO_Leader_BLL.GetLoginKey()) {
                // Redirect with endResponse true stops the request, so another leader's repair is
                // never displayed or reassigned here.
                Response.Redirect("/Leader/SOLLAZO_Repair/RepairList.aspx", true);
                return;
            }
            litTitle.Text = repair.r_title;
            litPriority.Text = global::Repair_BLL.SOLLAZO_Repair_BLL.GetPriorityHtmlLabel(repair.r_priority);
            litName.Text = repair.r_linkMan;
            litPhone.Text = repair.r_phone;
            litAddress.Text = repair.r_address;
            litDetails.Text = repair.r_description;
            litSate.Text = global::Repair_BLL.SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel(repair.r_state);
            global::Repair_BLL.SOLLAZO_RepairPhoto_BLL photoBll = new global::Repair_BLL.SOLLAZO_RepairPhoto_BLL();
            // Photos are rebound on every request, including postbacks.
            rptPhoto.DataSource = photoBll.RepairPhoto(repair.r_id);
            rptPhoto.DataBind();
        }
    }

    /// <summary>
    /// Records a reassignment request for the repair kept in ViewState. Every new request starts in
    /// the WEI_CHA_KAN state.
    /// </summary>
    protected void btnSubmit_Click(object sender, System.EventArgs e) {
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        global::Repair_Model.SOLLAZO_Reassigned_Model reassigned = new global::Repair_Model.SOLLAZO_Reassigned_Model();
        if (this.ViewState["key"] == null) {
            global::Repair_Common.MessageBox.Show(this, "设置状态失败！");
            return;
        }
        // The key was stored by Page_Load only after the repair was found and owned by the current
        // leader.
        System.Guid repairId = new System.Guid(this.ViewState["key"].ToString());
        string why = txtWhy.Text;
        global::Repair_BLL.SOLLAZO_Repair_BLL repairBll = new global::Repair_BLL.SOLLAZO_Repair_BLL();
        global::Repair_Model.SOLLAZO_Repair_Model repair = repairBll.GetModel(repairId);
        // Each submit creates a new row with its own id, so submitting twice stores two requests.
        reassigned.rd_id = System.Guid.NewGuid();
        reassigned.rd_rid = repairId;
        // Creation and update times both start at the submit time.
        reassigned.rd_cdate = System.DateTime.Now;
        reassigned.rd_udate = System.DateTime.Now;
        reassigned.rd_state = (int)global::Repair_Model.ReassignedState.WEI_CHA_KAN;
        reassigned.rd_why = why;
        // The leader is taken from the repair, which Page_Load has already matched to the
        // logged-in leader.
        reassigned.rd_lid = repair.r_lid;
        // On success the list page is shown. Otherwise the same message as a missing key is shown.
        bool success = reassignedBll.ReReassignedRequest(reassigned);
        if (success) {
            Response.Redirect("ReassignedList.aspx", true);
            return;
        }
        global::Repair_Common.MessageBox.Show(this, "设置状态失败！");
    }
}

#pragma warning restore 1591
