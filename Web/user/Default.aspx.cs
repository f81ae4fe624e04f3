/*
 * Builds the signed-in user's repair dashboard. Each load runs the login check, then binds one
 * page of the user's repair requests with optional title, state and sort filters from the query
 * string. It also fills one count literal per repair state and builds seven-day creation series
 * into dayString and dayValueString. BuilderWhere sets the public state field as a side effect of
 * GetPageInfo. RepairChart is public and separate: it returns a thirty-day priority breakdown with
 * per-state drilldown, as text for a JavaScript array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_BLL;
using Repair_Model;
using System.Data;
using Repair_DBUtility;
using Repair_Common;
using System.Text;
using System.Text.RegularExpressions;


public partial class RepairPerson_Default : System.Web.UI.Page
{
    /// <summary>
    /// Parsed state filter echoed back as text, e.g. "?state=2" gives "2". It stays empty when the
    /// parameter is missing, blank or not an integer.
    /// </summary>
    public string state = string.Empty;
    /// <summary>
    /// Comma-joined day labels, each quoted as a JavaScript string in MM/dd form. Index-aligned
    /// with dayValueString, and empty when the query returns no rows.
    /// </summary>
    public string dayString = string.Empty;
    /// <summary>
    /// Comma-joined creation counts, unquoted, one per label in dayString.
    /// </summary>
    public string dayValueString = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {

        SOLLAZO_User_BLL.NotLoginBack();

        // Runs before the other steps; BuilderWhere, called from here, is what sets the state
        // field.
        GetPageInfo();
        StateNumber();
        RepeirCreateAndComplete();

    }

    /// <summary>
    /// Copies each state's count into its literal. A state missing from the result leaves its
    /// literal as the markup set it, and unknown codes fall to the default branch.
    /// </summary>
    private void StateNumber()
    {
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DataTable stateTable = repairBll.GetStateNumber(SOLLAZO_User_BLL.GetLoginKey());
        RepairState myState;
        foreach (DataRow row in stateTable.Rows)
        {
            // The (int) unboxing requires the column to hold a boxed int; any other numeric type
            // throws InvalidCastException.
            myState = (RepairState)(int)row["r_state"];
            switch (myState)
            {
                case RepairState.REASSIGNMENT:
                    litstate_2.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.NOTASSIGNED:
                    litstate_1.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.PENGDING:
                    litstate0.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.PROCESSING:
                    litstate1.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.REJECT:
                    litstate2.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.COMPLETE:
                    litstate3.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.COMPLETE_EVALUATION:
                    litstate4.Text = row["stateNumber"].ToString();
                    break;
                default:
                    break;
            }
        }


    }

    /// <summary>
    /// Defaults are page 1 and 14 rows. int.TryParse writes 0 to its out argument on failure, so a
    /// non-numeric page or rows value becomes 0 rather than the default.
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;
        int rows = 14;
        if (Request["page"] != null)
        {
            int.TryParse(Request["page"], out page);
        }

        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out rows);
        }

        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();


        SqlColumn myColumn = this.BuilderColumn();
        SqlFrom sqlFrom = BuilderFrom();
        SqlWhere sqlWhere = this.BuilderWhere();
        SqlOrder order = this.BuilderOrder();
        int startIndex = 0;
        int endIndex = 0;

        // Converts the page number into a 1-based inclusive row range. Page 3 with 14 rows gives
        // startIndex 29 and endIndex 42; page 1 gives 1 to 14.
        startIndex = page == 1 ? 1 : (page - 1) * rows + 1;
        endIndex = startIndex == 1 ? rows : startIndex + rows - 1;
        int recordCount = 0;
        // The where text and its parameters both come from the same SqlWhere, so placeholders and
        // values stay matched. recordCount returns the total number of matching rows for the
        // pager.
        DataTable repairTable = repairBll.Pageing(myColumn.ToColumn(), sqlFrom.ToFrom(), sqlWhere.ToWhere(), order.ToOrder(), sqlWhere.ToParameter(), startIndex, endIndex, out recordCount);
        rptRepair.DataSource = repairTable;
        rptRepair.DataBind();
        // Writes the pager into litPage from the total count, current page and page size.
        StaticOper.markPageNav(this.Page, litPage, recordCount, page, rows, 4, 5);
    }

    private SqlColumn BuilderColumn()
    {
        SqlColumn myColumn = new SqlColumn();
        // Aliased to "id" because rptRepair_ItemDataBound reads rowView["id"] to build its links.
        myColumn.Add("r_id", "id");
        myColumn.Add("r_uid");
        myColumn.Add("r_index");
        myColumn.Add("r_title");
        myColumn.Add("r_priority");
        // l_name comes from the leader table joined in BuilderFrom.
        myColumn.Add("l_name");
        myColumn.Add("r_linkMan");
        myColumn.Add("r_phone");
        myColumn.Add("r_address");
        myColumn.Add("r_description");
        myColumn.Add("r_lid");
        myColumn.Add("r_state");
        myColumn.Add("r_evaluation");
        myColumn.Add("r_speed");
        myColumn.Add("r_attitude");
        myColumn.Add("r_quality");
        myColumn.Add("r_eContent");
        myColumn.Add("r_cdate");
        myColumn.Add("r_udate");
        return myColumn;
    }
    private SqlFrom BuilderFrom()
    {
        SqlFrom sqlFrom = new SqlFrom(Repair_DAL.SOLLAZO_Repair_DAL.TableName);
        // Matches r_lid to l_id, which supplies l_name for the list.
        sqlFrom.LeftOutJoin(Repair_DAL.SOLLAZO_Repair_DAL.TableName, Repair_DAL.SOLLAZO_Leader_DAL.TableName, "r_lid", "l_id");
        return sqlFrom;
    }

    private SqlWhere BuilderWhere()
    {
        SqlWhere sqlWhere = new SqlWhere();
        // The login key condition is added unconditionally, so it is always present alongside any
        // optional filters.
        sqlWhere.Add("r_uid", SOLLAZO_User_BLL.GetLoginKey(), OperType.Equals, false);
        if (NotEmptyAndNull(Request["title"]))
        {
            // Title uses OperType.Contains; a missing or whitespace-only title adds no condition.
            sqlWhere.Add("r_title", Request["title"].ToString(), OperType.Contains, false);
        }

        if (NotEmptyAndNull(Request["state"]))
        {
            int stateKey = -1;
            // A non-integer state adds no condition and leaves the state field empty.
            if (int.TryParse(Request["state"].ToString(), out stateKey))
            {
                state = stateKey.ToString();
                sqlWhere.Add("r_state", stateKey, OperType.Equals, false);
            }

        }


        return sqlWhere;

    }
    /// <summary>
    /// True only for a non-null value whose trimmed text is non-empty, so "  " counts as empty.
    /// </summary>
    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // The sort name must look like an identifier: "r_title" passes, "r_title desc" or "1x" do
        // not. Any rejected or missing value falls back to the default order.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Regex.IsMatch(Request["sort"].ToString(), "^[A-Za-z_][A-Za-z0-9_]*$"))
        {
            string sortField = Request["sort"].ToString();
            // Only "desc", in any letter case, means descending; every other order value sorts
            // ascending.
            bool isDesc = Request["order"].ToString().ToLower() == "desc" ? true : false;

            order.Add(sortField, isDesc);
            // r_index ascending breaks ties under the chosen sort field.
            order.Add("r_index", false);
        }
        else
        {
            // Default order is r_index descending.
            order.Add("r_index", true);
        }
        return order;
    }
    protected void rptRepair_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows carry a DataItem; header, footer and separator items are skipped.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            Literal litEvaluation = (Literal)e.Item.FindControl("litEvaluation");
            DataRowView rowView = (DataRowView)e.Item.DataItem;
            int r_state = (int)rowView["r_state"];
            if (r_state == (int)Repair_Model.RepairState.COMPLETE)
            {
                // Completed but unevaluated requests get a link to Evaluation.aspx carrying the
                // row id.
                litEvaluation.Text = string.Format("<a href='Evaluation.aspx?id={0}' class='btn btn-default btn-xs'><span class='glyphicon glyphicon-star'aria-hidden='true'></span>评价 </a>", rowView["id"].ToString());
            }
            else if (r_state == (int)Repair_Model.RepairState.COMPLETE_EVALUATION)
            {
                int r_evaluation = (int)rowView["r_evaluation"];
                // Evaluated requests show the label built from the stored evaluation value.
                litEvaluation.Text = SOLLAZO_Repair_BLL.GetEvaluationHtmlLabel(r_evaluation);
            }
            else if (r_state == (int)Repair_Model.RepairState.NOTASSIGNED)
            {
                // Unassigned requests get a cancel link to RepairDelete.aspx. All other states
                // leave the literal as it was.
                litEvaluation.Text = string.Format("<a href='RepairDelete.aspx?id={0}' class='btn btn-default btn-xs'><span class='glyphicon glyphicon-remove'aria-hidden='true'></span>取消报修 </a>", rowView["id"].ToString());
            }


        }
    }

    /// <summary>
    /// Reads state counts grouped by priority for the last thirty days and needs two passes. The
    /// first pass totals each priority and the grand Sum; the second uses Sum to turn every row
    /// into a percentage. Example: rows (LI_KE, NOTASSIGNED, 2), (LI_KE, COMPLETE, 3) and (PU_TONG,
    /// PENGDING, 5) give Sum 10. That yields a red slice y 50.00 with drilldown data 20.00,30.00
    /// and a blue slice y 50.00 with data 50.00. Drilldown values are shares of the grand total,
    /// not of their own slice.
    /// </summary>
    public string RepairChart()
    {
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DateTime startTime = DateTime.Now.AddDays(-30);
        DataTable dt = repairBll.RepairStateGroupNumber(startTime, DateTime.Now);

        float Red = 0F;
        List<string> redName = new List<string>();
        List<string> redValue = new List<string>();

        float Yellow = 0F;
        List<string> yellowName = new List<string>();
        List<string> yellowValue = new List<string>();

        float Blue = 0F;
        List<string> blueName = new List<string>();
        List<string> blueValue = new List<string>();

        float Sky = 0F;
        List<string> skyName = new List<string>();
        List<string> skyValue = new List<string>();

        float Sum = 0F;
        foreach (DataRow row in dt.Rows)
        {
            int priority = (int)row["r_priority"];
            int number = (int)row["stateNumber"];
            // Sum counts rows of every priority, including ones no case matches, so such rows make
            // the slices add up to less than 100.
            Sum += number;

            switch ((Priority)priority)
            {
                case Priority.LI_KE:

                    Red += number;

                    break;
                case Priority.YOU_XIAN:
                    Yellow += number;
                    break;
                case Priority.PU_TONG:
                    Blue += number;
                    break;
                case Priority.ZHAN_HUAN:
                    Sky += number;
                    break;

                default:
                    break;
            }
        }
        //状态数量
        foreach (DataRow row in dt.Rows)
        {
            //获取行的优先级
            int priority = (int)row["r_priority"];
            //获取行的状态数量
            float number = (int)row["stateNumber"];
            // Each row goes to the list pair of its priority. Both lists of a pair grow together,
            // so categories and data stay index-aligned.
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    FillStateNameValue(row, Sum, number, redName, redValue);
                    break;
                case Priority.YOU_XIAN:
                    FillStateNameValue(row, Sum, number, yellowName, yellowValue);
                    break;
                case Priority.PU_TONG:
                    FillStateNameValue(row, Sum, number, blueName, blueValue);
                    break;
                case Priority.ZHAN_HUAN:
                    FillStateNameValue(row, Sum, number, skyName, skyValue);
                    break;

                default:
                    break;
            }
        }

        StringBuilder builder = new StringBuilder();
        builder.Append("[");
        // A priority whose total is zero is left out of the array.
        if (Red != 0F)
        {
            builder.Append(string.Format(@"{{
                y: {0},
                color: '#d43f3a',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (Red / Sum * 100).ToString("0.00"), string.Join(",", redName.ToArray()), string.Join(",", redValue.ToArray())));
        }

        if (Yellow != 0F)
        {
            builder.Append(string.Format(@"{{
                y: {0},
                color: '#eea236',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (Yellow / Sum * 100).ToString("0.00"), string.Join(",", yellowName.ToArray()), string.Join(",", yellowValue.ToArray())));
        }
        if (Blue != 0F)
        {
            builder.Append(string.Format(@"{{
                y: {0},
                color: '#2e6da4',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (Blue / Sum * 100).ToString("0.00"), string.Join(",", blueName.ToArray()), string.Join(",", blueValue.ToArray())));
        }
        if (Sky != 0F)
        {
            builder.Append(string.Format(@"{{
                y: {0},
                color: '#46b8da',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (Sky / Sum * 100).ToString("0.00"), string.Join(",", skyName.ToArray()), string.Join(",", skyValue.ToArray())));
        }

        // Each slice ends with a comma, so the last one is dropped. With no slices the builder
        // holds only "[", and the result is "[]".
        builder = builder.Length > 1 ? builder.Remove(builder.Length - 1, 1) : builder;
        builder.Append("]");
        return builder.ToString();
    }

    /// <summary>
    /// Appends a quoted label and its percentage of sumNumber to the two lists together, e.g.
    /// stateNumber 3 over sumNumber 10 adds "30.00". An unknown state adds to neither list, so
    /// alignment holds.
    /// </summary>
    private void FillStateNameValue(DataRow row, float sumNumber, float stateNumber, List<string> name, List<string> value)
    {
        RepairState state = (RepairState)(int)row["r_state"];
        float percent = 100F;
        switch (state)
        {
            case RepairState.NOTASSIGNED:
                name.Add("'未指派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.COMPLETE:
                name.Add("'维修完成(未评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.COMPLETE_EVALUATION:
                name.Add("'维修完成(已评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.PENGDING:
                name.Add("'待处理'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.PROCESSING:
                name.Add("'处理中'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.REJECT:
                name.Add("'申请驳回'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.REASSIGNMENT:
                name.Add("'申请改派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;


            default:
                break;
        }
    }

    /// <summary>
    /// Reads creation counts for the last seven days and flattens them into dayString and
    /// dayValueString, one entry per returned row in row order.
    /// </summary>
    private void RepeirCreateAndComplete()
    {
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DateTime startTime = DateTime.Now.AddDays(-7);
        DataTable dt = repairBll.RepairCreateNumber(startTime, DateTime.Now);

        // Both arrays are sized to the row count, so the loop fills every slot.
        string[] dayArray = new string[dt.Rows.Count];
        string[] valueArray = new string[dt.Rows.Count];
        //将每天的日期拼接起来用于显示的
        int index = 0;
        foreach (DataRow row in dt.Rows)
        {
            string day = Convert.ToDateTime(row["date"]).ToString("MM/dd");
            // Labels are wrapped in single quotes to become JavaScript strings; counts stay bare
            // numbers.
            dayArray[index] = string.Format("'{0}'", day);
            valueArray[index] = row["createNumber"].ToString();
            index++;
        }

        dayString = string.Join(",", dayArray);
        dayValueString = string.Join(",", valueArray);
    }
}
