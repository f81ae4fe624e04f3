/*
 * Shows a paged list of leave records joined with their users, 14 per page, filtered by optional
 * title and name request values. Runs on every request, postbacks included, after
 * SOLLAZO_SystemAdmin_BLL.NotLoginBack is called.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Repair_DBUtility;

public partial class sysadmin_LeaveList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Repair_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        InitPage();
    }

    private void InitPage()
    {
        //翻页专用
        int page = 1;
        // A non-numeric page value makes int.Parse throw a FormatException.
        if (Request["page"] != null) { page = int.Parse(Request["page"]); }
        int size = 14;

        //组织HTML条件
        string viwerSQL = "SOLLAZO_Leave inner join SOLLAZO_User on le_uid=u_id";
        SqlWhere where = new SqlWhere();

        //排序
        SqlOrder order = new SqlOrder();
       order.Add("le_index",true);

        //条件赋值
        if (!string.IsNullOrEmpty(Request["title"])) { where.Add("le_title", Request["title"], OperType.Contains); }
        if (!string.IsNullOrEmpty(Request["name"])) { where.Add("u_name", Request["name"], OperType.Contains); }

        int total = 0;

        // A 1-based, inclusive row range; for example, page 3 gives rows 29 to 42.
        int beginSize = ((page - 1) * size) + 1;
        int endSize = page * size;

        Repair_BLL.SOLLAZO_Leave_BLL bll = new Repair_BLL.SOLLAZO_Leave_BLL();
        DataTable dt = bll.Pageing("*",
            viwerSQL,
            where.ToWhere(),
            order.ToOrder(),
            where.ToParameter(),
            beginSize,
            endSize,
             out total);

        this.rptData.DataSource = dt;
        this.rptData.DataBind();

        //分页使用
        Repair_Common.StaticOper.markPageNav(this, this.litPage,total, page, size, 4, 5);
    }
}
