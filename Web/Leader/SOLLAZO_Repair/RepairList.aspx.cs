/*
 * Shows the logged-in leader's repair list as a paged table. Page_Load runs the login check first.
 * GetPageInfo then binds one page of that leader's repairs, optionally narrowed by the title and
 * state query parameters, and StateNumber fills the per-state counts in the header. GetPageInfo
 * also records the chosen state in the public state field.
 */
using System;
using System.Data;
using Repair_BLL;
using Repair_DAL;
using Repair_Common;
using Repair_DBUtility;
using Repair_Model;

/// <summary>
/// 组长的报修列表(登录后的首页)
/// </summary>
public partial class Leader_SOLLAZO_Repair_RepairList : System.Web.UI.Page
{
    /// <summary>
    /// Stays empty unless the state query parameter parses as an integer.
    /// </summary>
    public string state = string.Empty;    //当前页码对应的报修状态
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Leader_BLL.NotLoginBack();
        GetPageInfo();    //加载信息
        StateNumber();
    }

    /// <summary>
    /// 表头处的数量统计
    /// </summary>
    private void StateNumber()
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        DataTable dt = repair.GetLeaderStateNumber(SOLLAZO_Leader_BLL.GetLoginKey());
        foreach (DataRow dr in dt.Rows)
        {
            // Unboxes r_state as int, so the column must hold an int; states not listed below, or
            // with no row, leave their literal unchanged.
            RepairState state = (RepairState)((int)dr["r_state"]);
            switch (state)
            {
                case RepairState.REASSIGNMENT: litstate_2.Text = dr["stateNumber"].ToString(); break;
                case RepairState.PENGDING: litstate0.Text = dr["stateNumber"].ToString(); break;
                case RepairState.PROCESSING: litstate1.Text = dr["stateNumber"].ToString(); break;
                case RepairState.REJECT: litstate2.Text = dr["stateNumber"].ToString(); break;
                case RepairState.COMPLETE: litstate3.Text = dr["stateNumber"].ToString(); break;
                case RepairState.COMPLETE_EVALUATION: litstate4.Text = dr["stateNumber"].ToString(); break;
            }
        }
    }

    /// <summary>
    /// 加载本组长的报修列表
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;
        int rows = 14;
        if (Request["page"] != null)
        {
            // On a non-numeric value TryParse sets page to 0 rather than keeping 1.
            int.TryParse(Request["page"], out page);
        }

        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        SqlColumn column = new SqlColumn();
        column.Add("r_id");
        column.Add("r_index");
        column.Add("r_title");
        column.Add("r_priority");
        column.Add("r_linkMan");
        column.Add("r_phone");
        column.Add("r_address");
        column.Add("r_state");
        column.Add("r_cdate");

        SqlWhere where = new SqlWhere();
        where.Add("r_lid", SOLLAZO_Leader_BLL.GetLoginKey(), OperType.Equals);
        if (Request["title"] != null && Request["title"].Trim() != string.Empty)
        {
            where.Add("r_title", Request["title"], OperType.Contains);
        }
        int stateValue = 0;
        if (Request["state"] != null && int.TryParse(Request["state"], out stateValue))
        {
            state = stateValue.ToString();
            where.Add("r_state", stateValue, OperType.Equals);
        }

        SqlOrder order = new SqlOrder();
        order.Add("r_index", true);
        int count = 0;
        // Row bounds are 1-based and inclusive: page 3 with 14 rows gives startRow 29 and lastRow
        // 42; page 1 gives 1 to 14.
        int startRow = page == 1 ? 1 : (page - 1) * rows + 1;   //第一页从第一行开始
        int lastRow = startRow == 1 ? rows : startRow + rows - 1;
        // Pageing returns only the rows in that range and reports the full match count through
        // count, which the page navigation needs.
        DataTable dt = repair.Pageing(column.ToColumn(), new SqlFrom(SOLLAZO_Repair_DAL.TableName).ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startRow, lastRow, out count);
        rptData.DataSource = dt;
        rptData.DataBind();

        StaticOper.markPageNav(this, litPage, count, page, rows, 4, 5);
    }
}
