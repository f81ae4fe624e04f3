/*
 * Fills the admin dashboard's controls on the first request only, with each loader creating its
 * own BLL object and writing to its own controls, so the call order in Page_Load does not matter.
 * It shows counts of unassigned requests per priority, a notice text read from config, a 7-day
 * series of created requests, a repeater of bad evaluations and a repeater of praise percentages.
 * The praise table is kept in the application cache for 12 hours. RepairChart is public and runs
 * apart from Page_Load; it returns a JavaScript array literal of objects for a two-level pie
 * chart, one outer slice per priority and inner slices per repair state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Repair_Model;
using System.Data;
using System.Text;

public partial class sysadmin_Dashboard : System.Web.UI.Page
{
    /// <summary>
    /// Comma-separated, single-quoted "MM/dd" labels set by RepeirCreateAndComplete; because that
    /// runs only on the first request, the field stays empty on postbacks.
    /// </summary>
    public string dayString = string.Empty;
    /// <summary>
    /// Comma-separated creation counts in the same order as the labels in dayString.
    /// </summary>
    public string dayValueString = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The loaders run only on the initial request, not on postbacks.
        if (!IsPostBack)
        {
            NotAssigendPriorityGroupNumber();
            RepairNotice(); 
            RepeirCreateAndComplete();
            RepairBadEvaluation();
            PraisePercent();
        }
    }
    //统计未指派优先级的数量
    private void NotAssigendPriorityGroupNumber()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        DataTable dt=bll.NotAssigendPriorityGroupNumber();
        foreach (DataRow row in dt.Rows)
        {
            // The cast needs r_priority to come back as a boxed int; another numeric type or
            // DBNull throws InvalidCastException.
            int priority = (int)row["r_priority"];
            // Rows with a priority outside the four known values are skipped, and a priority with
            // no row leaves its literal untouched.
            switch (priority)
            {
                case (int)Priority.LI_KE:
                    litLiKE.Text = row["number"].ToString();
                    break;
                case (int)Priority.YOU_XIAN:
                    litYouXian.Text = row["number"].ToString();
                    break;
                case (int)Priority.PU_TONG:
                    litPuTong.Text = row["number"].ToString();
                    break;
                case (int)Priority.ZHAN_HUAN:
                    litZhanHuan.Text = row["number"].ToString();
                    break;

            }
        }
    }

    //获取通知
    private void RepairNotice()
    {
        Repair_BLL.SOLLAZO_Config_BLL bll = new Repair_BLL.SOLLAZO_Config_BLL();
        // Shows the cg_content of the config entry selected by the BAO_XIU_XU_ZHI key.
        this.litRepairNotice.Text = bll.GetModel(Repair_BLL.SOLLAZO_Config_BLL.BAO_XIU_XU_ZHI).cg_content;
    }

    //报修状态分布图
    public string RepairChart()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        DateTime beginDate = DateTime.Now.AddDays(-30);
        // Covers the last 30 days up to now; each row carries r_priority, r_state and stateNumber.
        DataTable dt = bll.RepairStateGroupNumber(beginDate, DateTime.Now);
        float liKeSumNumber = 0;
        List<string> liKeStateNameList = new List<string>();
        List<string> liKeStateValueList = new List<string>();

        float youXianSumNumber = 0;
        List<string> youXianStateNameList = new List<string>();
        List<string> youXianStateValueList = new List<string>();

        float puTongSumNumber = 0;
        List<string> puTongStateNameList = new List<string>();
        List<string> puTongStateValueList = new List<string>();

        float zhanHuanSumNumber = 0;
        List<string> zhanHuanStateNameList = new List<string>();
        List<string> zhanHuanStateValueList = new List<string>();

        // Grand total across all priorities, so every outer and inner percentage is a share of the
        // whole, not of its own priority.
        float sumNumber = 0;
        // 循环所有请求
        foreach (DataRow row in dt.Rows)
        {
            int priority = (int)row["r_priority"];
            int stateNumber = (int)row["stateNumber"];
            sumNumber += stateNumber;
            switch (priority)
            {
                case (int)Priority.LI_KE:
                    liKeSumNumber += stateNumber;
                    break;
                case (int)Priority.YOU_XIAN:
                    youXianSumNumber += stateNumber;
                    break;
                case (int)Priority.PU_TONG:
                    puTongSumNumber += stateNumber;
                    break;
                case (int)Priority.ZHAN_HUAN:
                    zhanHuanSumNumber += stateNumber;
                    break;
                default:
                    break;
            }
        }
        //已经统计报修单数量，将详细的报修状态添加到集合中
        foreach (DataRow row in dt.Rows)
        {
            int priority = (int)row["r_priority"];
           // Held as a float so the division in FillStateNameValue is floating-point, not integer
           // division.
           float stateNumber = (int)row["stateNumber"];
           switch (priority)
           {
               case (int)Priority.LI_KE:
                   FillStateNameValue(row, sumNumber, stateNumber, liKeStateNameList,liKeStateValueList);
                   break;
               case (int)Priority.YOU_XIAN:
                   FillStateNameValue(row,sumNumber,stateNumber,youXianStateNameList,youXianStateValueList);
                   break;
               case (int)Priority.PU_TONG:
                   FillStateNameValue(row, sumNumber, stateNumber, puTongStateNameList,puTongStateValueList);
                   break;
               case (int)Priority.ZHAN_HUAN:
                   FillStateNameValue(row, sumNumber, stateNumber, zhanHuanStateNameList,zhanHuanStateValueList);
                   break;
               default:
                   break;
           }
        }
        
        //拼接成数据
        StringBuilder sb = new StringBuilder();
        sb.Append("[");
        // Only priorities with a nonzero sum get an object; for example, LI_KE 3 and PU_TONG 1
        // give sumNumber 4 and y values 75.00 and 25.00, with no objects for the other two.
        if (liKeSumNumber!=0)
        {
            // The doubled braces emit literal { and }; {1} takes the already-quoted state names
            // and {2} their percentages, and every object ends with a comma.
            sb.Append(string.Format(@"{{
                y: {0},
                color: '#d43f3a',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (liKeSumNumber / sumNumber*100).ToString("0.00"), string.Join(",", liKeStateNameList.ToArray()), string.Join(",", liKeStateValueList.ToArray())));
            
        }
        if (youXianSumNumber != 0)
        {
            sb.Append(string.Format(@"{{
                y: {0},
                color: '#eea236',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (youXianSumNumber / sumNumber * 100).ToString("0.00"), string.Join(",", youXianStateNameList.ToArray()), string.Join(",", youXianStateValueList.ToArray())));
        }

        if (puTongSumNumber != 0)
        {
            sb.Append(string.Format(@"{{
                y: {0},
                color: '#2e6da4',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (puTongSumNumber / sumNumber * 100).ToString("0.00"), string.Join(",", puTongStateNameList.ToArray()), string.Join(",", puTongStateValueList.ToArray())));
        }

        if (zhanHuanSumNumber != 0)
        {
            sb.Append(string.Format(@"{{
                y: {0},
                color: '#46b8da',
                drilldown: {{
                    name: '申请状态',
                    categories: [{1}],
                    data: [{2}]

                }}
            }},", (zhanHuanSumNumber / sumNumber * 100).ToString("0.00"), string.Join(",", zhanHuanStateNameList.ToArray()), string.Join(",", zhanHuanStateValueList.ToArray())));
        }
        //去除最后一个,
        sb = sb.Length > 1 ? sb.Remove(sb.Length - 1, 1) : sb;
        // The line above removes the trailing comma only when an object was appended (length above
        // 1); with no rows the result is "[]".
        sb.Append("]");
        return sb.ToString();
    }

    //将饼状图的第二层每一个细分块的数据存储
    private void FillStateNameValue(DataRow row,float sumNumber,float stateNumber,List<string> name,List<string> value)
    {
        // The r_state value is cast to RepairState; a state not listed below adds to neither list,
        // so names and values stay paired by index.
        RepairState state = (RepairState)(int)row["r_state"];
        // Turns the fraction into a percentage; for example, stateNumber 2 of sumNumber 8 gives
        // 25.00.
        float percent = 100;
        switch (state)
        {
                //未指派
            case RepairState.NOTASSIGNED:
                // The name is wrapped in single quotes so it drops straight into the JavaScript
                // categories array.
                name.Add("'未指派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //已经完成未评价
            case RepairState.COMPLETE:
                name.Add("'维修完成(未评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //已经完成已评价
            case RepairState.COMPLETE_EVALUATION:
                name.Add("'维修完成(已评价)'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //新建待处理
            case RepairState.PENGDING:
                name.Add("'待处理'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //正在处理
            case RepairState.PROCESSING:
                name.Add("'处理中'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //申请驳回
            case RepairState.REJECT:
                name.Add("'申请驳回'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
                //申请改派
            case RepairState.REASSIGNMENT:
                name.Add("'申请改派'");
                value.Add((stateNumber / sumNumber * percent).ToString("0.00"));
                break;
            default:
                break;
        }
    }

    //今天报修情况 折线图（今天向前推7天的各个报修数量，通过日期分组）
    private void RepeirCreateAndComplete()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        DateTime beginDate = DateTime.Now.AddDays(-7);
        // Asks for creation counts from 7 days ago up to now; each row carries a date and a
        // createNumber.
        DataTable dt = bll.RepairCreateNumber(beginDate, DateTime.Now);
        // Two parallel arrays, both indexed by count, so label i and value i belong to the same
        // row.
        string[] days = new string[dt.Rows.Count];
        string[] numbers = new string[dt.Rows.Count];
        int count = 0;
        foreach (DataRow row in dt.Rows)
        {
           // In a custom format the "/" is replaced by the current culture's date separator.
           string day=Convert.ToDateTime(row["date"]).ToString("MM/dd");
           days[count] = string.Format("'{0}'",day);
            numbers[count]=row["createNumber"].ToString();
            count++;
        }
        dayString = string.Join(",", days);
        dayValueString = string.Join(",", numbers);
    }

    //不满意评价的绑定
    private void RepairBadEvaluation()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        DataTable dt = bll.BadEvaluation(4);
        // The table is bound as returned; the repeater's template decides which columns are shown.
        this.rptBadEvaluation.DataSource = dt;
        this.rptBadEvaluation.DataBind();
    }

    //表扬率
    private void PraisePercent()
    {
        Repair_BLL.SOLLAZO_Repair_BLL bll = new Repair_BLL.SOLLAZO_Repair_BLL();
        DataTable dt = null;
        // The application cache is shared by every user and request, so the stored table is reused
        // until it expires.
        if (Cache["PraisePercent"] == null)
        {
            dt = bll.PraisePercent(6);
            // Absolute expiry 12 hours after insertion, with no sliding renewal, so the figures
            // shown can be up to 12 hours old.
            Cache.Insert("PraisePercent", dt, null, System.DateTime.Now.AddHours(12), System.Web.Caching.Cache.NoSlidingExpiration);
        }
        else
        {
            dt = (DataTable)Cache["PraisePercent"];
        }
        this.rptPraisePercent.DataSource = dt;
        this.rptPraisePercent.DataBind(); 
    }
}
