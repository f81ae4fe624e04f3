/*
 * Cancels one of the logged-in user's repair requests, named by the "id" request value, on first
 * page load, and shows the outcome in the title and content literals.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Jayrock.Json;
public class user_RepairDelete : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected RepairPerson_MyHeader MyHeader1;
    protected System.Web.UI.WebControls.Literal litTitle;
    protected System.Web.UI.WebControls.Literal litContent;
    protected RepairPerson_MyFooter MyFooter1;

	protected void Page_Load(object sender, EventArgs e)
	{
		// Runs only on the initial request, so a postback does not retry the cancellation.
		if ( !IsPostBack )
		{
		    if(Request["id"] != null&&Request["id"] != null)
            {
                Delete(Request["id"].ToString());
            }
            
		}
	}
    //取消报修
    private void Delete(string id)
    {
        Repair_BLL.SOLLAZO_Repair_BLL rBll = new Repair_BLL.SOLLAZO_Repair_BLL();
        JsonObject result = new JsonObject(); 
        Repair_BLL.SOLLAZO_User_BLL.NotLoginBack();
        System.Guid rid;
        // An id that does not parse as a Guid gives null without a database lookup, which leads to
        // the failure message.
        Repair_Model.SOLLAZO_Repair_Model repair = System.Guid.TryParse(id, out rid) ? rBll.GetModel(rid) : null;
        //只能取消自己的报修
        if(repair != null && repair.r_uid == Repair_BLL.SOLLAZO_User_BLL.GetLoginKey() && rBll.CancelRepair(rid))
        {
            // Reached only when the record exists, its owner matches the login key, and
            // CancelRepair returns true; because && short-circuits, CancelRepair is called only
            // after ownership matches.
            litTitle.Text="成功取消";
            litContent.Text = "您的报修申请已取消，提示：报修申请如果指派了维修负责人将无法取消。只能联系维修负责人让其驳回申请";
        }
        else
        {
            litTitle.Text="取消申请失败";
            litContent.Text = "报修申请取消失败，提示：报修申请如果指派了维修负责人将无法取消。只能联系维修负责人让其驳回申请";
        }
        return;
    }
}
