/*
 * Shows the logged-in user's own repair requests as a paged, filterable and sortable list, along
 * with count badges for each state and chart data. Page_Load first checks the login, then builds
 * the list. The list is built from column, table, filter and order builders whose output is handed
 * to the repair business layer's paging query. The state counts and the last-7-day creation series
 * are filled in after that. RepairChart returns a chart array covering the last 30 days. Its
 * drilldown percentages come from FillStateNameValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Repair_BLL;
using Repair_Common;
using Repair_Model;
using Repair_DBUtility;
using Repair_DAL;
/// <summary>
/// Implementing IRequiresSessionState gives the page read/write session access, which the login
/// calls on SOLLAZO_User_BLL run alongside.
/// </summary>
public class RepairPerson_Default:System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RepairPerson_MyHeader MyHeader1;
    /// <summary>
    /// No code in this class assigns this literal.
    /// </summary>
    protected Literal litstate;
    protected Literal litstate_1;
    protected Literal litstate0;
    protected Literal litstate1;
    protected Literal litstate2;
    protected Literal litstate3;
    protected Literal litstate4;
    protected Literal litstate_2;
    protected Repeater rptRepair;
    protected Literal litPage;
    protected RepairPerson_MyFooter MyFooter1;

    //允许排序的列
    private static readonly HashSet<string> SortableColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "id", "r_id", "r_uid", "r_index", "r_title", "r_priority", "l_name", "r_linkMan", "r_phone",
        "r_address", "r_description", "r_lid", "r_state", "r_evaluation", "r_speed", "r_attitude",
        "r_quality", "r_eContent", "r_cdate", "r_udate"
    };

    /// <summary>
    /// Holds the state filter echoed back from the request, set by BuilderWhere only when the
    /// "state" value parses as an integer. Otherwise it stays empty.
    /// </summary>
    public string state = string.Empty;
    /// <summary>
    /// Filled by RepeirCreateAndComplete as a comma-joined list of single-quoted "MM/dd" labels,
    /// one per result row.
    /// </summary>
    public string dayString = string.Empty;
    /// <summary>
    /// Holds the counts that match dayString position by position, joined with commas and left
    /// unquoted, e.g. "5,2".
    /// </summary>
    public string dayValueString = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any query, so every lookup below can use GetLoginKey for the current user.
        SOLLAZO_User_BLL.NotLoginBack();
        // GetPageInfo runs before the other steps, and its BuilderWhere call is what sets the
        // state field.
        GetPageInfo();
        StateNumber();
        RepeirCreateAndComplete();
    }
    //获取状态数量
    private void StateNumber()
    {
        // The counts are limited to the logged-in user's key. Each returned row carries one
        // r_state and its stateNumber.
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DataTable dt = repairBll.GetStateNumber(SOLLAZO_User_BLL.GetLoginKey());
        foreach (DataRow row in dt.Rows)
        {
            // The r_state column must hold a boxed int, or the cast throws. A state absent from
            // the results leaves its literal at whatever text the markup gave it.
            RepairState stateKey = (RepairState)(int)row["r_state"];
            switch (stateKey)
            {
                case RepairState.已取消申请:
                    litstate_2.Text= row["stateNumber"].ToString();
                    break;
                case RepairState.已驳回申请:
                    litstate_1.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.申请保存_待处理:
                    litstate0.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.正在执行_处理中:
                    litstate1.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.维修完成_待审核:
                    litstate2.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.报修申请完结_待评价:
                    litstate3.Text = row["stateNumber"].ToString();
                    break;
                case RepairState.报修申请完完结_已评价:
                    litstate4.Text = row["stateNumber"].ToString();
                    break;
                // Other states, including 申请改派, have no badge here and are skipped.
                default:
                    break;
            }
        }
    }
    //分页显示
    private void GetPageInfo()
    {
        int page = 1;
        // Defaults to 1 and 14 when the query string omits them. A value that does not parse makes
        // TryParse write 0 into the variable.
        int rows = 14;

        if (Request["page"]!=null)
        {
            int.TryParse(Request["page"], out page);
        }

        if (Request["rows"]!=null)
        {

            int.TryParse(Request["rows"], out rows);
        }

        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        SqlColumn sqlColumn = BuilderColumn();//查询列族
        SqlFrom sqlFrom = BuilderFrom();//查询表族
        SqlWhere sqlWhere = BuilderWhere();//bulider条件
        SqlOrder sqlOrder = BuilderOrder();//bulider排序
        int totalCount = 0; //记录数

        // The range is 1-based and inclusive. For page 3 with 14 rows, fromNumber = 2*14+1 = 29
        // and toNumber = 29+14-1 = 42. Page 1 gives 1 to 14.
        int fromNumber=(page==1 ? 1 : (page - 1) * rows + 1);
        int toNumber=(fromNumber == 1 ? rows : fromNumber + rows - 1);
        // totalCount comes back through the out parameter and drives the page navigation built
        // below.
        DataTable dt = repairBll.Pageing(sqlColumn.ToColumn(),sqlFrom.ToFrom(), sqlWhere.ToWhere(), sqlOrder.ToOrder(), sqlWhere.ToParameter(),fromNumber,toNumber, out totalCount);
        rptRepair.DataSource = dt;
        rptRepair.DataBind();

        StaticOper.markPageNav(this.Page,litPage,totalCount,page,rows,4,5);

    }
    /// <summary>
    /// The selected column list. r_id is added with the alias "id", which is why SortableColumns
    /// and the repeater template use "id".
    /// </summary>
    private SqlColumn BuilderColumn()
    {
        SqlColumn sqlcolumn = new SqlColumn();
        sqlcolumn.Add("r_id", "id");
        sqlcolumn.Add("r_uid");
        sqlcolumn.Add("r_index");
        sqlcolumn.Add("r_title");
        sqlcolumn.Add("r_priority");
        sqlcolumn.Add("l_name");
        sqlcolumn.Add("r_linkMan");
        sqlcolumn.Add("r_phone");
        sqlcolumn.Add("r_address");
        sqlcolumn.Add("r_description");
        sqlcolumn.Add("r_lid");
        sqlcolumn.Add("r_state");
        sqlcolumn.Add("r_evaluation");
        sqlcolumn.Add("r_speed");
        sqlcolumn.Add("r_attitude");
        sqlcolumn.Add("r_quality");
        sqlcolumn.Add("r_eContent");
        sqlcolumn.Add("r_cdate");
        sqlcolumn.Add("r_udate");
        return sqlcolumn;

    }
    private SqlFrom BuilderFrom()
    {
        SqlFrom sqlFrom = new SqlFrom(SOLLAZO_Repair_DAL.TableName);
        // Joins each repair to its leader through r_lid = l_id, which supplies l_name.
        sqlFrom.LeftOutJoin(SOLLAZO_Repair_DAL.TableName, SOLLAZO_Leader_DAL.TableName, "r_lid", "l_id");
        return sqlFrom;
    }
    private SqlWhere BuilderWhere()
    {
        SqlWhere sqlWhere = new SqlWhere();
        
        // Every query is limited to rows whose r_uid equals the logged-in key, so a user only ever
        // lists their own requests.
        sqlWhere.Add("r_uid",SOLLAZO_User_BLL.GetLoginKey(),OperType.等于,false);
        if(NotEmptyAndNull(Request["title"]))
        {
            // A title filter is applied only for non-blank input, as a fuzzy match.
            sqlWhere.Add("r_title", Request["title"].ToString(), OperType.模糊查询,false);
        }
        if(NotEmptyAndNull(Request["state"]))
        {
            // A non-numeric "state" value adds no condition and leaves the state field empty.
            int stateKey = -1;
            if(int.TryParse(Request["state"].ToString(),out stateKey))
            {
                //始终维持的状态
                state = stateKey.ToString();
                sqlWhere.Add("r_state", stateKey, OperType.等于,false);
            }
        }
        return sqlWhere;
    }
    /// <summary>
    /// Returns true only for a non-null value whose string form is not blank after trimming.
    /// </summary>
    private bool NotEmptyAndNull(object value)
    {
        if(value!=null&&value.ToString().Trim()!=string.Empty)
        {
            return true;
        }
        return false;
    }
    private SqlOrder BuilderOrder()
    {
        SqlOrder sqlOrder = new SqlOrder();
        // A requested sort is used only when "order" is present and "sort" is one of
        // SortableColumns, matched case-insensitively. Any other name falls through to the default
        // order.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty && SortableColumns.Contains(Request["sort"].ToString()))
        {
            string sort = Request["sort"].ToString();
            // The flag is true only when "order" equals "desc", ignoring case. Any other text
            // gives false.
            Boolean order = (Request["order"].ToString().ToLower() == "desc" ? true : false);
            sqlOrder.Add(sort, order);
            // r_index is added after the chosen column as a tie-breaker, with the flag set to
            // false.
            sqlOrder.Add("r_index", false);
        }
        else
        {
            // When no valid sort is requested, the order is r_index alone with the flag set to
            // true.
            sqlOrder.Add("r_index", true);
        }
        return sqlOrder;

    }
    protected void rptRepair_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items are skipped, because only data rows have a DataItem
        // and a litEvaluation control.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            Literal litEvaluation = (Literal)e.Item.FindControl("litEvaluation");
            DataRowView drv= (DataRowView)e.Item.DataItem;
            //状态为3的时候可以评价
            int state = (int)drv["r_state"];
            if (state==(int)RepairState.维修完成_待审核)
            {
                litEvaluation.Text = string.Format("<a href='Evaluation.aspx?id={0}' class='btn btn-default btn-xs'><span class='glyphicon glyphicon-star'aria-hidden='true'></span>评价 </a>",drv["id"].ToString());
            }
            //状态为4的时候显示评分级别
            else if (state==(int)RepairState.报修申请完完结_已评价)
            {
                // Evaluated rows must carry an int in r_evaluation, or the cast throws. States
                // other than the three handled here leave the literal empty.
                int evaluation = (int)drv["r_evaluation"];
                litEvaluation.Text = SOLLAZO_Repair_BLL.GetEvaluationHtmlLabel(evaluation);
            }
            //状态为-1的时候显示取消报修
            else if (state == (int)RepairState.已取消申请)
            {
                litEvaluation.Text = string.Format("<a href='RepairDelete.aspx?id={0}' class='btn btn-default btn-xs'><span class='glyphicon glyphicon-remove'aria-hidden='true'></span>取消报修 </a>", drv["id"].ToString());
            }
        }
    }
    //报修优先程度配置图表
    public string RepairChart()
    {
        // Covers the last 30 days. This call passes no user key, unlike the list and the counts.
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DateTime startTime = DateTime.Now.AddDays(-30);
        DataTable dt = repairBll.RepairStateGroupNumber(startTime, DateTime.Now);
       
        #region 统计数据 图表数据

        //求和
        float stateNameAll1 = 0;//一级优先
        List<string> listNameAll1 = new List<string>();
        List<string> listValueAll1 = new List<string>();

        float stateNameAll2 = 0;//二级优先
        List<string> listNameAll2 = new List<string>();
        List<string> listValueAll2 = new List<string>();

        float stateNameAll3 = 0;//三级优先
        List<string> listNameAll3 = new List<string>();
        List<string> listValueAll3 = new List<string>();

        float stateNameAll4 = 0;//四级优先
        List<string> listNameAll4 = new List<string>();
        List<string> listValueAll4 = new List<string>();

        //总数量
        float dataSumAll = 0;
        //统计
        foreach (DataRow row in dt.Rows)
        {
            // The first pass only totals counts, overall and per priority. The percentages in the
            // second pass need the full total dataSumAll before any row is placed.
            var priorityKey = (int)row["r_priority"];
            var stateNumber = (int)row["stateNumber"];
            dataSumAll = dataSumAll + stateNumber;    //总和
            switch ((Repair_Model.Priority)priorityKey)
            {
                case Repair_Model.Priority.第一优先:
                    stateNameAll1 = stateNameAll1 + stateNumber;//一级优先
                    break;
                case Repair_Model.Priority.第二优先:
                    stateNameAll2 = stateNameAll2 + stateNumber;//二级优先
                    break;
                case Repair_Model.Priority.第三优先:
                    stateNameAll3 = stateNameAll3 + stateNumber;//三级优先
                    break;
                case Repair_Model.Priority.第四优先:
                    stateNameAll4 = stateNameAll4 + stateNumber;//四级优先
                    break;
                default:
                    
                    break;
            }
        }
        //启动优先总和查询报修chart
        foreach (DataRow row in dt.Rows)
        {
            // The second pass adds one drilldown label and percentage per row, grouped into its
            // priority's lists. Example: rows (priority 1, state 0, 3), (priority 1, state 1, 1)
            // and (priority 2, state 0, 4) give a total of 8. Priority 1 then gets y 50.00 with
            // drilldown 37.50 and 12.50, and priority 2 gets y 50.00 with 50.00.
            var priorityKey = (int)row["r_priority"];
            var stateNumber = (int)row["stateNumber"];
            

            switch ((Repair_Model.Priority)priorityKey)
            {
                case Repair_Model.Priority.第一优先:
                    FillStateNameValue(row, dataSumAll, stateNumber, listNameAll1, listValueAll1);
                    break;
                case Repair_Model.Priority.第二优先:
                    FillStateNameValue(row, dataSumAll, stateNumber, listNameAll2, listValueAll2);
                    break;
                case Repair_Model.Priority.第三优先:
                    FillStateNameValue(row, dataSumAll, stateNumber, listNameAll3, listValueAll3);
                    break;
                case Repair_Model.Priority.第四优先:
                    FillStateNameValue(row, dataSumAll, stateNumber, listNameAll4, listValueAll4);
                    break;
                default:
                    break;
            }
        }                    
        #endregion
        #region 生成图表 options
        //图表数据
        StringBuilder sbMy = new StringBuilder();
        sbMy.Append("[");
        // A priority with zero requests is left out of the array. Because of that, dataSumAll is
        // nonzero whenever a division below runs.
        if (stateNameAll1 != 0)
        {
            sbMy.Append(string.Format(@"{{
                y: {0},
                color: '#d43f3a',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (stateNameAll1 / dataSumAll * 100).ToString("0.00"), string.Join(",", listNameAll1.ToArray()), string.Join(",", listValueAll1.ToArray())));
        }
        if (stateNameAll2 != 0)
        {
            sbMy.Append(string.Format(@"{{
                y: {0},
                color: '#eea236',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (stateNameAll2 / dataSumAll * 100).ToString("0.00"), string.Join(",", listNameAll2.ToArray()), string.Join(",", listValueAll2.ToArray())));
        }
        if (stateNameAll3 != 0)
        {
            sbMy.Append(string.Format(@"{{
                y: {0},
                color: '#2e6da4',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (stateNameAll3 / dataSumAll * 100).ToString("0.00"), string.Join(",", listNameAll3.ToArray()), string.Join(",", listValueAll3.ToArray())));
        }
        if (stateNameAll4 != 0)
        {
            sbMy.Append(string.Format(@"{{
                y: {0},
                color: '#46b8da',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (stateNameAll4 / dataSumAll * 100).ToString("0.00"), string.Join(",", listNameAll4.ToArray()), string.Join(",", listValueAll4.ToArray())));
        }
        // Drops the trailing comma left by the last appended entry. When nothing was appended,
        // only "[" is present and the result becomes "[]".
        sbMy=sbMy.Length > 1 ? sbMy.Remove(sbMy.Length - 1, 1) : sbMy;
        sbMy.Append("]");
        return sbMy.ToString();
        #endregion
    }
    //填充stateName和stateValue
    private void FillStateNameValue(DataRow row, float sumNumber,float stateNumber, List<string> name, List<string> value)
    {
        // Each percentage is this row's count over the grand total across all priorities, not over
        // its own priority. A state outside the cases below adds to neither list, so the name and
        // value lists stay paired by index.
        RepairState state = (RepairState)(int)row["r_state"];
        float percent = 100;
        switch (state)
        {
            case RepairState.已取消申请:
                // Labels are wrapped in single quotes so that the joined list can be used directly
                // as a script array literal.
                name.Add("'未指派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.维修完成_待审核:
                name.Add("'维修完成(未评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.报修申请完完结_已评价:
                name.Add("'维修完成(已评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.申请保存_待处理:
                name.Add("'待处理'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.正在执行_处理中:

                name.Add("'处理中'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            case RepairState.已驳回申请:
                name.Add("'申请驳回'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            
            case RepairState.申请改派:
                name.Add("'申请改派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            default:
                break;
        }
    }
    //发起报修Mychart
    private void RepeirCreateAndComplete()
    {
        SOLLAZO_Repair_BLL repairBll = new SOLLAZO_Repair_BLL();
        DateTime startTime = DateTime.Now.AddDays(-7);
        // Covers the last 7 days. The arrays are sized to the row count, so there is one entry per
        // returned row, in the order the rows are returned.
        DataTable dt = repairBll.RepairCreateNumber(startTime, DateTime.Now);
        string[] Days = new string[dt.Rows.Count];
        string[] Values = new string[dt.Rows.Count];

        int i = 0;
        foreach (DataRow row in dt.Rows)
        {
            // The "date" column must convert to a DateTime. It is shown as month/day only.
            string Day = Convert.ToDateTime(row["date"]).ToString("MM/dd");
            Days[i] = string.Format("'{0}'", Day);
            Values[i] = row["createNumber"].ToString();
            i++;
        }
        //日期转Json数据
        dayString = string.Join(",", Days);
        dayValueString = string.Join(",", Values);
    }
}
