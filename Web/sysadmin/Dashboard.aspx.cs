/*
 * Code-behind for an admin dashboard page that, on the first request only, loads repair statistics
 * through the business-layer classes and pushes them into literals, repeaters and public strings
 * for the markup. Page_Load calls five helpers in turn, and each builds its own business object
 * and runs one query. RepairChart is public and is not called from Page_Load. It returns a
 * JavaScript array literal of drilldown series for a 30-day state breakdown. PraisePercent keeps
 * its table in the application cache, so every visitor sees the same figures for up to 12 hours.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Text;
using System.Collections.Generic;

using Repair_BLL;
using Repair_Model;

public partial class sysadmin_Dashboard : System.Web.UI.Page
{
    /// <summary>
    /// Comma-separated list of single-quoted "MM/dd" day labels for the last 7 days, filled by
    /// RepeirCreateAndComplete and read by the markup; it is empty on postbacks because it is only
    /// filled on the first load.
    /// </summary>
    public string dayString = string.Empty;
    /// <summary>
    /// Comma-separated creation counts aligned index by index with dayString, e.g. "4,7" for two
    /// day rows.
    /// </summary>
    public string dayValueString = string.Empty;

    /// <summary>
    ///页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every query runs only on the initial GET; a postback leaves both public strings at their
        // empty defaults.
        if (!IsPostBack)
        {
            //紧急优先
            NotAssigendPriorityGroupNumber();

            //维修须知
            RepairNotice();

            //近一周的维修的创建
            RepeirCreateAndComplete();

            //评价
            RepairBadEvaluation();

            //总体好评率
            PraisePercent();
        }
    }

    /// <summary>
    /// 显示紧急的维修
    /// </summary>
    private void NotAssigendPriorityGroupNumber()
    {
        SOLLAZO_Repair_BLL bllrepair = new SOLLAZO_Repair_BLL();
        DataTable dt = bllrepair.NotAssigendPriorityGroupNumber();

        // Each row is one priority with its count; a priority missing from the result leaves its
        // literal untouched, and a priority value outside the four cases is ignored.
        foreach (DataRow dr in dt.Rows)
        {
            // The direct cast requires the column to hold a boxed int; another numeric type would
            // throw InvalidCastException.
            int priority = (int)dr["r_priority"];
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    litLiKE.Text = dr["number"].ToString();
                    break;
                case Priority.YOU_XIAN:
                    litYouXian.Text = dr["number"].ToString();
                    break;
                case Priority.PU_TONG:
                    litPuTong.Text = dr["number"].ToString();
                    break;
                case Priority.ZHAN_HUAN:
                    litZhanHuan.Text = dr["number"].ToString();
                    break;
            }

        }
    }

    /// <summary>
    /// 维修须知
    /// </summary>
    private void RepairNotice()
    {
        SOLLAZO_Config_BLL bllConfig = new SOLLAZO_Config_BLL();
        // Fetches the config entry keyed by the BAO_XIU_XU_ZHI constant and writes its content
        // into the literal as is.
        litRepairNotice.Text = bllConfig.GetModel(SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI).cg_content;
    }

    /// <summary>
    /// 状态统计
    /// </summary>
    public string RepairChart()
    {
        // Rows are per (priority, state) counts for the last 30 days; a first pass totals them and
        // a second turns each row into a drilldown point.
        SOLLAZO_Repair_BLL bllrepair = new SOLLAZO_Repair_BLL();

        //创建与当前时间差:30
        DateTime fromTime = DateTime.Now.AddDays(-30);
        DataTable dtResult = bllrepair.RepairStateGroupNumber(fromTime, DateTime.Now);
        //不同优先级的总数
        float liKeNumber = 0;
        List<string> liKeStateNames = new List<string>();
        List<string> liKeValues = new List<string>();

        float youXianNumber = 0;
        List<string> youXianStateNames = new List<string>();
        List<string> youXianValues = new List<string>();

        float puTongNumber = 0;
        List<string> puTongStateNames = new List<string>();
        List<string> puTongValues = new List<string>();

        float zhanHuanNumber = 0;
        List<string> zhanHuanStateNames = new List<string>();
        List<string> zhanHuanValues = new List<string>();

        //总数
        float sumNumber = 0;

        // The total must be known before any percentage can be built, which is why this pass runs
        // before the one below.
        foreach (DataRow drSum in dtResult.Rows)
        {
            int priority = (int)drSum["r_priority"];
            int stateNumber = (int)drSum["stateNumber"];
            // Rows whose priority matches no case still add to sumNumber, so the four top-level y
            // values can sum to less than 100.
            sumNumber += stateNumber;
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    liKeNumber += stateNumber;
                    break;
                case Priority.YOU_XIAN:
                    youXianNumber += stateNumber;
                    break;
                case Priority.PU_TONG:
                    puTongNumber += stateNumber;
                    break;
                case Priority.ZHAN_HUAN:
                    zhanHuanNumber += stateNumber;
                    break;
            }

        }

        // Each drilldown value is the row's count over the overall total, not over its priority's
        // total, so a priority's drilldown values add up to its own y. Example: total 20, with
        // LI_KE rows of 5 and 3 gives y 40.00 and drilldown values 25.00 and 15.00.
        foreach (DataRow dr in dtResult.Rows)
        {
            var priority = (int)dr["r_priority"];

            var stateNumber = (int)dr["stateNumber"];
            switch ((Priority)priority)
            {
                case Priority.LI_KE:
                    FillStateNameValue(dr, sumNumber, stateNumber, liKeStateNames, liKeValues);
                    break;
                case Priority.YOU_XIAN:
                    FillStateNameValue(dr, sumNumber, stateNumber, youXianStateNames, youXianValues);
                    break;
                case Priority.PU_TONG:
                    FillStateNameValue(dr, sumNumber, stateNumber, puTongStateNames, puTongValues);
                    break;
                case Priority.ZHAN_HUAN:
                    FillStateNameValue(dr, sumNumber, stateNumber, zhanHuanStateNames, zhanHuanValues);
                    break;
            }
        }

        {
            // Builds the series as JavaScript object literals whose keys are unquoted and whose
            // strings use single quotes. The output is not JSON and is meant to be inlined into a
            // script.
            StringBuilder sb = new StringBuilder();
            sb.Append("[");

            // Priorities with no repairs are left out entirely. This also keeps sumNumber from
            // being a divisor when the table is empty, since every priority count is then zero.
            if (liKeNumber != 0)
            {
                // Doubled braces escape literal braces for string.Format. Each entry ends with a
                // comma, and the step before the closing bracket strips the last one.
                sb.Append
                    (
                    string.Format(@"{{
                y: {0},
                color: '#d43f3a',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},",
                     (liKeNumber / sumNumber * 100).ToString("0.00"),
                      string.Join(",", liKeStateNames.ToArray()),
                      string.Join(",", liKeValues.ToArray())
                    )
                  );
            }
            if (youXianNumber != 0)
            {
                sb.Append
                    (
                    string.Format(@"{{
                y: {0},
                color: '#eea236',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},",
                     (youXianNumber / sumNumber * 100).ToString("0.00"),
                      string.Join(",", youXianStateNames.ToArray()),
                      string.Join(",", youXianValues.ToArray())
                    )
                  );
            }
            if (puTongNumber != 0)
            {
                sb.Append
               (
               string.Format(@"{{
                y: {0},
                color: '#2e6da4',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},",
                     (puTongNumber / sumNumber * 100).ToString("0.00"),
                      string.Join(",", puTongStateNames.ToArray()),
                      string.Join(",", puTongValues.ToArray())
                    )
                  );
            }
            if (zhanHuanNumber != 0)
            {
                sb.Append
                (
                 string.Format(@"{{
                y: {0},
                color: '#46b8da',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},",
                         (zhanHuanNumber / sumNumber * 100).ToString("0.00"),
                          string.Join(",", zhanHuanStateNames.ToArray()),
                          string.Join(",", zhanHuanValues.ToArray())
                        )
                 );
            }


            //remove last comma
            sb = sb.Length > 1 ? sb.Remove(sb.Length - 1, 1) : sb;


            // When no priority had repairs the builder holds only "[", the comma removal is
            // skipped, and the result is "[]".
            sb.Append("]");

            return sb.ToString();
        }
    }

    /// <summary>
    /// 填充状态和值
    /// </summary>
    /// <param name="row"></param>
    /// <param name="name"></param>
    /// <param name="value"></param>
    private void FillStateNameValue(DataRow row, float sumNumber, float stateNumber, List<string> name, List<string> value)
    {
        // The state column is unboxed as int and mapped onto RepairState. A state with no case
        // below adds neither a name nor a value, though its count is still in the priority's y.
        RepairState repairState = (RepairState)(int)row["r_state"];
        // Scales the ratio to a percentage formatted with two decimals, e.g. 3 / 20 * 100 gives
        // "15.00".
        float percent = 100.0F;
        switch (repairState)
        {
            case RepairState.NOTASSIGNED:
                // Names are wrapped in single quotes so that joining them with commas gives a
                // valid JavaScript array body.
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
        }
    }


    /// <summary>
    /// 创建与完成统计
    /// </summary>
    private void RepeirCreateAndComplete()
    {
        SOLLAZO_Repair_BLL bllrepair = new SOLLAZO_Repair_BLL();
        //创建与当前时间差:7
        DateTime fromTime = DateTime.Now.AddDays(-7);

        DataTable dt = bllrepair.RepairCreateNumber(fromTime, DateTime.Now);

        // The arrays are sized to the row count, so labels and values stay in query order and line
        // up by position.
        string[] nameArray = new string[dt.Rows.Count];
        string[] valueArray = new string[dt.Rows.Count];
        int itemPosition = 0;


        foreach (DataRow dr in dt.Rows)
        {

            // The date column may be any value Convert.ToDateTime accepts. It is shortened to
            // month/day and quoted for use as a chart category.
            var day = Convert.ToDateTime(dr["date"]).ToString("MM/dd");
            nameArray[itemPosition] = string.Format("'{0}'", day);
            valueArray[itemPosition] = dr["createNumber"].ToString();

            itemPosition++;
        }



        // With no rows both strings stay empty, which joins to an empty list in the markup.
        dayString = string.Join(",", nameArray);
        dayValueString = string.Join(",", valueArray);


    }

    /// <summary>
    /// 显示坏的评价
    /// </summary>
    private void RepairBadEvaluation()
    {
        SOLLAZO_Repair_BLL bllrepair = new SOLLAZO_Repair_BLL();
        // Binds the business-layer result straight to the repeater; the argument 4 is passed
        // through unchanged.
        DataTable dt = bllrepair.BadEvaluation(4);
        rptBadEvaluation.DataSource = dt;
        rptBadEvaluation.DataBind();
    }

    /// <summary>
    /// 显示总体好评的占比
    /// </summary>
    private void PraisePercent()
    {
        SOLLAZO_Repair_BLL bllrepair = new SOLLAZO_Repair_BLL();

        DataTable dt = null;

       // The cache belongs to the whole application, so the first request after expiry runs the
       // query and every later request reuses that same DataTable.
       if(Cache["PraisePercent"]==null)
       {
           dt = bllrepair.PraisePercent(6);
           // An absolute 12-hour expiry with no sliding window; new evaluations do not appear
           // until the entry expires or is evicted.
           Cache.Insert("PraisePercent", dt, null, DateTime.Now.AddHours(12), System.Web.Caching.Cache.NoSlidingExpiration); 
       }
        else
       {
           dt = (DataTable) Cache["PraisePercent"];  
       }
           
        // Binding happens after both branches, so the repeater receives either the fresh table or
        // the cached one.
        rptPraisePercent.DataSource = dt;
        rptPraisePercent.DataBind();
    }

}
