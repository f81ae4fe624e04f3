/// <summary>
/// 系统管理员：改派申请列表（所有负责人的申请）
/// </summary>
public class sysadmin_SOLLAZO_Reassigned_ReassignedList : System.Web.UI.Page {

    /// <summary>
    /// The page's controls are declared in this class itself, so each field name must match a
    /// control ID in the markup.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::sysadmin_MainHeader MainHeader1;
    protected global::System.Web.UI.WebControls.Literal litState_1;
    protected global::System.Web.UI.WebControls.Literal litState0;
    protected global::System.Web.UI.WebControls.Literal litState1;
    protected global::System.Web.UI.WebControls.Repeater rptData;
    protected global::System.Web.UI.WebControls.Literal litPage;

    /// <summary>
    /// Set by GetPageInfo to the state query parameter's text when it parses as an integer; empty
    /// otherwise.
    /// </summary>
    public string state = string.Empty;

    protected void Page_Load(object sender, System.EventArgs e) {
        GetPageInfo();
        ReassignedStateNumber();
    }

    private void ReassignedStateNumber() {
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        System.Data.DataTable table = reassignedBll.ReassignedStateNumber();
        foreach (System.Data.DataRow row in table.Rows) {
            // Unboxes rd_state as int; only the three ReassignedState values below fill a literal,
            // and a state with no row keeps its literal unchanged.
            switch ((int)row["rd_state"]) {
            case (int)global::Repair_Model.ReassignedState.WEI_CHA_KAN: litState_1.Text = row["stateNumber"].ToString(); break;
            case (int)global::Repair_Model.ReassignedState.WEI_TONG_GUO: litState0.Text = row["stateNumber"].ToString(); break;
            case (int)global::Repair_Model.ReassignedState.TONG_GUO: litState1.Text = row["stateNumber"].ToString(); break;
            }
        }
    }

    private void GetPageInfo() {
        int page = 1;
        int rows = 14;
        if (Request["page"] != null) {
            int.TryParse(Request["page"], out page);
        }
        // The page size can also come from the query string; a non-numeric value makes TryParse
        // set rows to 0.
        if (Request["rows"] != null) {
            int.TryParse(Request["rows"], out rows);
        }
        global::Repair_DBUtility.SqlColumn column = new global::Repair_DBUtility.SqlColumn();
        column.Add("rd_id").Add("rd_index").Add("r_title").Add("l_name").Add("rd_state").Add("rd_why").Add("rd_cdate");
        global::Repair_DBUtility.SqlFrom from = new global::Repair_DBUtility.SqlFrom(global::Repair_DAL.SOLLAZO_Reassigned_DAL.TableName);
        // The two inner joins attach the repair (rd_rid = r_id) and the leader (rd_lid = l_id),
        // which supply r_title and l_name; a reassignment row missing either match drops out.
        from.InnerJoin(global::Repair_DAL.SOLLAZO_Reassigned_DAL.TableName, global::Repair_DAL.SOLLAZO_Repair_DAL.TableName, "rd_rid", "r_id");
        from.InnerJoin(global::Repair_DAL.SOLLAZO_Reassigned_DAL.TableName, global::Repair_DAL.SOLLAZO_Leader_DAL.TableName, "rd_lid", "l_id");
        global::Repair_DBUtility.SqlWhere where = new global::Repair_DBUtility.SqlWhere();
        int stateValue = 0;
        // Only the state filter exists here, so requests from every leader are listed.
        if (Request["state"] != null && int.TryParse(Request["state"], out stateValue)) {
            state = stateValue.ToString();
            where.Add("rd_state", stateValue, global::Repair_DBUtility.OperType.Equals);
        }
        global::Repair_DBUtility.SqlOrder order = new global::Repair_DBUtility.SqlOrder();
        order.Add("rd_index", true);
        int total = 0;
        // Bounds are 1-based and inclusive: with rows=20, page 2 gives start 21 and end 40.
        int start = page == 1 ? 1 : (page - 1) * rows + 1;
        int end = start == 1 ? rows : start + rows - 1;
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        // total receives the full match count, which markPageNav uses with page and rows to build
        // the page links.
        rptData.DataSource = reassignedBll.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), start, end, out total);
        rptData.DataBind();
        global::Repair_Common.StaticOper.markPageNav(this.Page, litPage, total, page, rows, 4, 5);
    }
}
