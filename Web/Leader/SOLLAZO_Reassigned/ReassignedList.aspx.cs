/*
 * Serves the logged-in leader's list of reassignment requests: a request either deletes one entry
 * and answers with JSON, or renders a page of rows plus per-state counts. Page_Load checks login,
 * then runs Delete when a did value is present, which ends the response, so paging and counts run
 * only on ordinary requests. GetPageInfo combines the column, join, filter and sort builders into
 * one paged query and binds the repeater and page navigation. BuilderWhere also records the parsed
 * state filter in the state field.
 */
#pragma warning disable 1591

/// <summary>
/// Leader_SOLLAZO_Reassigned_ReassignedList 的类
/// </summary>
public class Leader_SOLLAZO_Reassigned_ReassignedList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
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
    /// litState_1 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litState_1;
    
    /// <summary>
    /// litState0 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litState0;
    
    /// <summary>
    /// litState1 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litState1;
    
    /// <summary>
    /// rptData 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Repeater rptData;
    
    /// <summary>
    /// litPage 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litPage;

    /// <summary>
    /// MyFooter 控件
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件 移到代码隐藏文件。
    /// </remarks>
    protected global::leader_MyFooter MyFooter;

    /// <summary>
    /// Holds the state filter as the integer text produced by BuilderWhere, and stays empty when no
    /// valid state was requested.
    /// </summary>
    public string state = string.Empty;

    /// <summary>
    /// Cache for DeleteParams, where empty means not yet computed.
    /// </summary>
    private string RemoveParams = string.Empty;

    /// <summary>
    /// Whitelist for the sort query value; BuilderOrder ignores any sort name not listed here.
    /// </summary>
    private static readonly string[] SortableColumns = new string[] {
        "rd_id", "rd_index", "r_title", "rd_rid", "rd_lid", "rd_state", "rd_why", "rd_cdate", "rd_udate"
    };

    protected void Page_Load(object sender, System.EventArgs e) {
        global::Repair_BLL.SOLLAZO_Leader_BLL.NotLoginBack();
        if (Request["did"] != null && Request["did"].ToString() != string.Empty) {
            // Delete ends the response, so nothing after this runs on a delete request.
            Delete(Request["did"].ToString());
        }
        GetPageInfo();
        ReassignedStateNumber();
    }

    private void ReassignedStateNumber() {
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        // Each row is expected to carry rd_state and stateNumber columns, and rd_state must hold a
        // boxed int for the cast below to succeed.
        System.Data.DataTable table = reassignedBll.ReassignedStateNumber();
        foreach (System.Data.DataRow row in table.Rows) {
            int stateValue = (int)row["rd_state"];
            // States other than these three are ignored, and a state missing from the table leaves
            // its literal unchanged.
            switch (stateValue) {
            case (int)global::Repair_Model.ReassignedState.WEI_CHA_KAN:
                litState_1.Text = row["stateNumber"].ToString();
                break;
            case (int)global::Repair_Model.ReassignedState.WEI_TONG_GUO:
                litState0.Text = row["stateNumber"].ToString();
                break;
            case (int)global::Repair_Model.ReassignedState.TONG_GUO:
                litState1.Text = row["stateNumber"].ToString();
                break;
            }
        }
    }

    public string DeleteParams() {
        // Computed lazily by passing the did key to GetUrlQuery; because empty marks the value as
        // not yet computed, an empty result is recomputed on every call.
        if (RemoveParams == string.Empty) {
            RemoveParams = global::Repair_Common.StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }

    private void Delete(string did) {
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        global::Jayrock.Json.JsonObject result = new global::Jayrock.Json.JsonObject();
        // A did that is not a valid GUID makes the constructor throw before any delete is
        // attempted.
        if (reassignedBll.DeleteReassigned(new System.Guid(did))) {
            result.Accumulate("state", 1);
            result.Accumulate("data", "已成功删除该项！");
        } else {
            result.Accumulate("state", -1);
            result.Accumulate("data", "失败！取消申请失败，报修申请可能已被审核！");
        }
        // The JSON answer uses state 1 for success and -1 for failure, with the message under
        // data.
        Response.Write(result);
        Response.End();
    }

    private void GetPageInfo() {
        int page = 1;
        // These defaults apply when page or rows is absent from the request.
        int rows = 14;
        if (Request["page"] != null) {
            int.TryParse(Request["page"], out page);
        }
        if (Request["rows"] != null) {
            int.TryParse(Request["rows"], out rows);
        }
        global::Repair_BLL.SOLLAZO_Reassigned_BLL reassignedBll = new global::Repair_BLL.SOLLAZO_Reassigned_BLL();
        global::Repair_DBUtility.SqlColumn column = BuilderColumn();
        global::Repair_DBUtility.SqlFrom from = BuilderFrom();
        global::Repair_DBUtility.SqlWhere where = BuilderWhere();
        global::Repair_DBUtility.SqlOrder order = BuilderOrder();
        int total = 0;
        // Rows are numbered from 1 and both ends are inclusive: page 3 with 14 rows gives start 29
        // and end 42, while page 1 gives 1 to 14.
        int start = page == 1 ? 1 : (page - 1) * rows + 1;
        int end = start == 1 ? rows : start + rows - 1;
        // total comes back as the full match count, which markPageNav uses with page and rows to
        // build the page links.
        System.Data.DataTable table = reassignedBll.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), start, end, out total);
        rptData.DataSource = table;
        rptData.DataBind();
        global::Repair_Common.StaticOper.markPageNav(this.Page, litPage, total, page, rows, 4, 5);
    }

    private global::Repair_DBUtility.SqlColumn BuilderColumn() {
        global::Repair_DBUtility.SqlColumn column = new global::Repair_DBUtility.SqlColumn();
        column.Add("rd_id");
        column.Add("rd_index");
        column.Add("r_title");
        column.Add("rd_rid");
        column.Add("rd_lid");
        column.Add("rd_state");
        column.Add("rd_why");
        column.Add("rd_cdate");
        column.Add("rd_udate");
        return column;
    }

    private global::Repair_DBUtility.SqlFrom BuilderFrom() {
        global::Repair_DBUtility.SqlFrom from = new global::Repair_DBUtility.SqlFrom(global::Repair_DAL.SOLLAZO_Reassigned_DAL.TableName);
        // The inner join on rd_rid = r_id supplies r_title and drops any request whose repair row
        // is missing.
        from.InnerJoin(global::Repair_DAL.SOLLAZO_Reassigned_DAL.TableName, global::Repair_DAL.SOLLAZO_Repair_DAL.TableName, "rd_rid", "r_id");
        return from;
    }

    private global::Repair_DBUtility.SqlWhere BuilderWhere() {
        // The first condition limits rows to the logged-in leader's own requests.
        global::Repair_DBUtility.SqlWhere where = new global::Repair_DBUtility.SqlWhere();
        where.Add("rd_lid", global::Repair_BLL.SOLLAZO_Leader_BLL.GetLoginKey(), global::Repair_DBUtility.OperType.Equals, false);
        if (NotEmptyAndNull(Request["state"])) {
            int stateValue = 0;
            // A non-numeric state value is ignored rather than rejected; int.TryParse accepts
            // surrounding spaces, so " 2" filters on 2 and state becomes "2".
            if (int.TryParse(Request["state"].ToString(), out stateValue)) {
                state = stateValue.ToString();
                where.Add("rd_state", stateValue, global::Repair_DBUtility.OperType.Equals, false);
            }
        }
        return where;
    }

    private bool NotEmptyAndNull(object value) {
        // Whitespace-only input counts as empty.
        return value != null && value.ToString().Trim() != string.Empty;
    }

    private static bool IsSortableColumn(string column) {
        // The comparison ignores case, so "R_TITLE" passes and is then used with the caller's
        // casing.
        return System.Array.Exists(SortableColumns, c => string.Equals(c, column, System.StringComparison.OrdinalIgnoreCase));
    }

    private global::Repair_DBUtility.SqlOrder BuilderOrder() {
        global::Repair_DBUtility.SqlOrder order = new global::Repair_DBUtility.SqlOrder();
        // A custom sort needs both sort and order present and a whitelisted column; otherwise the
        // default ordering applies.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty && IsSortableColumn(Request["sort"].ToString())) {
            string sort = Request["sort"].ToString();
            // Any order value other than desc, in any letter case, sorts ascending.
            bool descending = Request["order"].ToString().ToLower() == "desc";
            order.Add(sort, descending);
            // Ascending rd_index breaks ties, giving rows with equal sort values a fixed order
            // across pages.
            order.Add("rd_index", false);
        } else {
            // With no valid custom sort, rows are ordered by rd_index with the descending flag
            // set.
            order.Add("rd_index", true);
        }
        return order;
    }
}

#pragma warning restore 1591
