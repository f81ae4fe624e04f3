/*
 * Cancels one repair request whose GUID comes from the "id" query value on the first GET. It then
 * shows a success or failure title and message in two literals. Both messages remind the user that
 * a request with an assigned handler cannot be cancelled and must be rejected by that handler.
 */
using System;

using System.Web;
// JSON operation
using Jayrock;
using Jayrock.Json;
using Jayrock.Json.Conversion;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Repair_BLL;

/* -------------------------------------------------------------------
 * 参数操作	方法				返回值	           功能
 * -------------------------------------------------------------------
 * 取消单条报修申请
 * Get			Delete()        在页面显示取消结果 取消报修单
------------------------------------------------------------------- */

public partial class user_RepairDelete : System.Web.UI.Page
{
    // 删除报修申请
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["id"] != null && Request["id"] != null)
        {
            // The query value must be GUID text; anything else makes new Guid throw before
            // CancelRepair is called.
            Delete(Request["id"].ToString());
        }
    }

    /// <summary>
    /// 删除报修申请
    /// </summary>
    /// <param name="id">指定的单 GUID</param>
    private void Delete(string id)
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        
        JsonObject jo = new JsonObject();

        // 删除单条申请
        if (bll.CancelRepair(new Guid(id)))
        {
            litTitle.Text = "成功取消";
            litContent.Text = "您的报修申请已取消，提示：报修申请如果指派了维修负责人将无法取消。只能联系维修负责人让其驳回申请";
        }
        else
        {
            litTitle.Text = "取消申请失败";
            litContent.Text = "报修申请取消失败，提示：报修申请如果指派了维修负责人将无法取消。只能联系维修负责人让其驳回申请";
        }
    }
}
