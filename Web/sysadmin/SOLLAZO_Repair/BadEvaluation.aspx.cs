/*
 * Lists repair requests that have reached the COMPLETE_EVALUATION state, paged and sortable from
 * query-string values, and fills three counters with how many requests carry each evaluation
 * value. Page_Load first runs GetPageInfo. GetPageInfo builds the column, FROM, WHERE and ORDER
 * parts through the Builder methods and passes them, with the row window, to the BLL Pageing call.
 * It binds the rows to rptData and the total count to the page navigation. BuilderWhere also
 * records the parsed evaluation filter in the public state field. EvaluationStateNumber then runs
 * its own count query, so the counters do not follow the filter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_Common;
using Repair_DAL;
using Jayrock.Json;
using Repair_DBUtility;
using Repair_Model;

public partial class sysadmin_SOLLAZO_Repair_BadEvaluation : System.Web.UI.Page
{
    /// <summary>
    /// Set only when the state query value parses as an integer; otherwise it stays empty.
    /// </summary>
    public string state = string.Empty;    //用于筛选当前表单的好评、中评、差评状态
    protected void Page_Load(object sender, EventArgs e)
    {
        GetPageInfo();    //加载信息
        EvaluationStateNumber();
    }

    /// <summary>
    /// 表单上的三种评价的数量
    /// </summary>
    private void EvaluationStateNumber()
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        DataTable dt = repair.EvaluationStateNumber();
        // Each row pairs an r_evaluation value with its number. An evaluation value with no row
        // leaves its literal at the markup value, and values outside the three cases are ignored.
        foreach (DataRow dr in dt.Rows)
        {
            // The column must hold a boxed int for this unboxing cast to succeed.
            Evaluation state = (Evaluation)((int)dr["r_evaluation"]);
            switch (state)
            {
                case Evaluation.HaoPing: litHp.Text = dr["number"].ToString(); break;
                case Evaluation.ZhongPing: litZp.Text = dr["number"].ToString(); break;
                case Evaluation.ChaPing: litCp.Text = dr["number"].ToString(); break;
            }
        }
    }

    #region 加载数据
    /// <summary>
    /// 绑定表单数据
    /// </summary>
    private void GetPageInfo()
    {
        // The defaults of page 1 and 14 rows apply only when the query values are absent.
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

        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        SqlColumn column = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        int count = 0;
        // The window is inclusive at both ends. For page 3 with 14 rows, startRow = 2*14+1 = 29
        // and lastRow = 29+14-1 = 42; page 1 gives rows 1 to 14.
        int startRow = page == 1 ? 1 : (page - 1) * rows + 1;   //第一页从第一行开始
        int lastRow = startRow == 1 ? rows : startRow + rows - 1;
        // count comes back as the total number of matching rows, not the rows in this window, and
        // it drives the page links below.
        DataTable dt = repair.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startRow, lastRow, out count);
        rptData.DataSource = dt;
        rptData.DataBind();

        StaticOper.markPageNav(this, litPage, count, page, rows, 4, 5);
    }

    /// <summary>
    /// 获取查询列控制返回的列(应与dal返回的类对居中的属性一一对应)
    /// </summary>
    private SqlColumn BuilderColumn()
    {
        SqlColumn column = new SqlColumn();
        // l_name belongs to the leader table and is only reachable through the join built in
        // BuilderFrom.
        column.Add(new string[] { "r_id" });
        column.Add(new string[] { "r_uid" });
        column.Add(new string[] { "r_index" });
        column.Add(new string[] { "r_title" });
        column.Add(new string[] { "r_priority" });
        column.Add(new string[] { "l_name" });
        column.Add(new string[] { "r_linkMan" });
        column.Add(new string[] { "r_phone" });
        column.Add(new string[] { "r_address" });
        column.Add(new string[] { "r_description" });
        column.Add(new string[] { "r_lid" });
        column.Add(new string[] { "r_state" });
        column.Add(new string[] { "r_evaluation" });
        column.Add(new string[] { "r_speed" });
        column.Add(new string[] { "r_attitude" });
        column.Add(new string[] { "r_quality" });
        column.Add(new string[] { "r_eContent" });
        column.Add(new string[] { "r_cdate" });
        column.Add(new string[] { "r_udate" });
        return column;
    }

    /// <summary>
    /// 获取查询的表单，以及表单间的关系
    /// </summary>
    /// <returns></returns>
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(SOLLAZO_Repair_DAL.TableName);
        // A left outer join keeps requests whose r_lid matches no leader row; for those rows
        // l_name comes back null.
        from.LeftOutJoin(SOLLAZO_Repair_DAL.TableName, SOLLAZO_Leader_DAL.TableName, "r_lid", "l_id");
        return from;
    }

    /// <summary>
    /// 加载查询的条件
    /// </summary>
    private SqlWhere BuilderWhere()
    {
        // Every query is fixed to requests in the COMPLETE_EVALUATION state. The optional state
        // parameter narrows the list by evaluation value, not by repair state.
        SqlWhere where=new SqlWhere();
        where.Add("r_state", RepairState.COMPLETE_EVALUATION, OperType.Equals);
        if (NotEmptyAndNull(Request["state"]))
        {
            int stateValue=0;
            // A non-numeric state value is dropped without error, so the page shows all evaluated
            // requests.
            if (int.TryParse(Request["state"].ToString(),out stateValue))
            {
                state = stateValue.ToString();
                where.Add("r_evaluation", Convert.ToInt32(Request["state"].ToString().Trim()), OperType.Equals);
            }
        }
        return where;
    }

    /// <summary>
    /// 是否不为空且不为null
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private bool NotEmptyAndNull(object value)
    {
        // Whitespace-only input counts as empty, so a value of " " adds no condition.
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <summary>
    /// 获取查询的排序方式
    /// </summary>
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // The sort name must be a plain identifier: a letter or underscore, then letters, digits
        // or underscores. It is passed on as a column name, and anything else falls back to the
        // default order.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Regex.IsMatch(Request["sort"].ToString(), @"^[A-Za-z_][A-Za-z0-9_]*$"))
        {
            string sort = Request["sort"].ToString();
            // Any order value other than "desc" (case-insensitive) sorts ascending.
            bool isDesc = Request["order"].ToString().ToLower() == "desc";
            order.Add(sort, isDesc);
            // After the requested column, r_index ascending breaks ties.
            order.Add("r_index", false);
        }
        else
        {
            // Without a valid sort request, rows are ordered by r_index descending.
            order.Add("r_index", true);
        }
        return order;
    }
    #endregion
}
