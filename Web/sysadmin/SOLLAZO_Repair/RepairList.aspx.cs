/*
 * Lists repair requests with filtering, sorting and paging taken from query-string values, shows a
 * count for each state in the header, and deletes one or several requests. A did or dlist value
 * short-circuits the page: it triggers a delete that writes a JSON result and ends the response,
 * so the listing never runs. Otherwise GetPageInfo builds the column, FROM, WHERE and ORDER parts
 * through the Builder methods and passes them, with the row window, to the BLL Pageing call. It
 * then binds rptData, where rptRepair_ItemDataBound fills each row's evaluation cell. StateNumber
 * then sets the header counts.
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
using Repair_DAL;
using Repair_Common;
using Jayrock.Json;
using Repair_DBUtility;
using Repair_Model;

public partial class sysadmin_SOLLAZO_Repair_RepairList : System.Web.UI.Page
{
    /// <summary>
    /// Holds the parsed state filter as text; it is empty when the state value is absent or not an
    /// integer.
    /// </summary>
    public string state = string.Empty;    //当前页码对应的报修状态
    /// <summary>
    /// Cache used by DeleteParams; it stays empty until that method first runs in a request.
    /// </summary>
    private string RemoveParams = string.Empty;    //当前Url中删除did、dilst后的参数列表(参数以?开头)
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.End inside Delete stops processing here, so a request carrying did never
        // reaches the dlist check or the listing.
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)     //did为删除的key
        {
            Delete(Request["did"].ToString());
        }

        if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty)     //dlist为删除的项
        {
            // The keys are split on commas only and passed on as strings; for example, "a,b" gives
            // two entries.
            Delete(Request["dlist"].ToString().Split(','));
        }

        GetPageInfo();    //加载信息
        StateNumber();
    }

    /// <summary>
    /// 表头处的数量统计
    /// </summary>
    private void StateNumber()
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        DataTable dt = repair.GetStateNumber();
        // Each row pairs an r_state value with its count. States without a row keep the literal's
        // markup value, and values outside the seven cases are ignored.
        foreach (DataRow dr in dt.Rows)
        {
            RepairState state = (RepairState)((int)dr["r_state"]);
            switch (state)
            {
                case RepairState.REASSIGNMENT: litstate_2.Text = dr["stateNumber"].ToString(); break;
                case RepairState.NOTASSIGNED: litstate_1.Text = dr["stateNumber"].ToString(); break;
                case RepairState.PENGDING: litstate0.Text = dr["stateNumber"].ToString(); break;
                case RepairState.PROCESSING: litstate1.Text = dr["stateNumber"].ToString(); break;
                case RepairState.REJECT: litstate2.Text = dr["stateNumber"].ToString(); break;
                case RepairState.COMPLETE: litstate3.Text = dr["stateNumber"].ToString(); break;
                case RepairState.COMPLETE_EVALUATION: litstate4.Text = dr["stateNumber"].ToString(); break;
            }
        }
    }

    /// <summary>
    /// 删除did、dilst后的参数列表(参数以?开头)
    /// </summary>
    /// <returns></returns>
    public string DeleteParams()
    {
        // An empty result from GetUrlQuery is not kept, so it is computed again on every call.
        if (RemoveParams == string.Empty)
        {
            RemoveParams = StaticOper.GetUrlQuery(this, "did");
        }
        return RemoveParams;
    }

    /// <summary>
    /// 删除指定表单
    /// </summary>
    /// <param name="did">删除的key</param>
    private void Delete(string did)
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        JsonObject json = new JsonObject();
        // new Guid throws FormatException for a malformed did before any deletion is attempted.
        if (repair.DeleteRepair(new Guid(did)))
        {
            json.Accumulate("state", 1);
            json.Accumulate("data", "已成功删除该项！");
        }
        else
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
        }
        // The JSON carries a state of 1 or -1 plus a message. Response.End stops the page so that
        // no HTML follows it.
        Response.Write(json);
        Response.End();
    }

    /// <summary>
    /// 删除指定列表表单
    /// </summary>
    /// <param name="list">删除的列表</param>
    private void Delete(string[] list)
    {
        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        JsonObject json = new JsonObject();
        int deleteLineNumber= repair.DeleteRepairList(list);
        // In this method, state is 1 whatever the outcome; the number that DeleteRepairList
        // returns goes into the message instead.
        json.Accumulate("state", 1);
        json.Accumulate("data", string.Format("共删除{0}项！",deleteLineNumber));
        Response.Write(json);
        Response.End();
    }

    /// <summary>
    /// 数据绑定事件
    /// </summary>
    protected void rptRepair_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only data items are handled.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            Literal litEvaluation = (Literal)e.Item.FindControl("litEvaluation");    //用户评价控件
            DataRowView drv = (DataRowView)e.Item.DataItem;
            int state = (int)drv["r_state"];
            // Rows in any state other than these two leave litEvaluation at its markup value.
            if (state == (int)RepairState.COMPLETE)          //已完成未评状态
            {
                litEvaluation.Text = "未评价";
            }
            else if (state == (int)RepairState.COMPLETE_EVALUATION)     //评价报表后的状态
            {
                // r_evaluation is only read in COMPLETE_EVALUATION, where it must be a non-null
                // int.
                int evaluation = (int)drv["r_evaluation"];
                litEvaluation.Text = SOLLAZO_Repair_BLL.GetEvaluationHtmlLabel(evaluation);
            }
        }
    }

    #region 加载数据
    /// <summary>
    /// 加载报修列表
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

        SOLLAZO_Repair_BLL repair = new SOLLAZO_Repair_BLL();
        SqlColumn column = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        int count = 0;
        // The window is inclusive at both ends. For page 2 with 14 rows, startRow = 15 and lastRow
        // = 28; page 1 gives rows 1 to 14.
        int startRow = page == 1 ? 1 : (page - 1) * rows + 1;   //第一页从第一行开始
        int lastRow = startRow == 1 ? rows : startRow + rows - 1;
        DataTable dt = repair.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startRow, lastRow, out count);
        rptData.DataSource = dt;
        rptData.DataBind();

        // count is the total number of matching rows, and it drives the page links.
        StaticOper.markPageNav(this, litPage, count, page, rows, 4, 5);
    }

    /// <summary>
    /// 获取查询列，以控制返回的列(应与dal返回的类对居中的属性一一对应)
    /// </summary>
    /// <returns></returns>
    private SqlColumn BuilderColumn()
    {
        SqlColumn column = new SqlColumn();
        // r_id is the only entry given a second name, "id"; every other entry lists a single name.
        column.Add(new string[] { "r_id", "id" });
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
        // The left outer join keeps requests without a matching leader; l_name is null for those
        // rows.
        from.LeftOutJoin(SOLLAZO_Repair_DAL.TableName, SOLLAZO_Leader_DAL.TableName, "r_lid", "l_id");
        return from;
    }

    /// <summary>
    /// 获取查询的条件
    /// </summary>
    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();

        #region 获取查询条件
        // Each filter adds a condition only when its value is present. Numeric filters must also
        // parse as an integer, and a value that does not is ignored rather than raising an error.
        if (NotEmptyAndNull(Request["r_index"]))
        {
            int index = 0;
            if (int.TryParse(Request["r_index"].ToString(), out index))
            {
                where.Add("r_index", Convert.ToInt32(Request["r_index"].ToString().Trim()), OperType.Equals);
            } 
        }
        // title matches by containment, while leader below must equal l_name exactly.
        if (NotEmptyAndNull(Request["title"]))
        {
            where.Add("r_title", Request["title"].ToString(), OperType.Contains);
        }
        #region 优先级
        if (NotEmptyAndNull(Request["priority"]))
        {
            int priority = 0;
            if (int.TryParse(Request["priority"].ToString(), out priority))
            {
                where.Add("r_priority", Convert.ToInt32(Request["priority"].ToString().Trim()), OperType.Equals);
            }
        }
        #endregion
        if (NotEmptyAndNull(Request["leader"]))
        {
            where.Add("l_name", Request["leader"].ToString(), OperType.Equals);
        }
        #region 状态查询条件
        if (NotEmptyAndNull(Request["state"]))
        {
            // The -1 start value is overwritten by TryParse, and the result is only used when
            // parsing succeeds.
            int stateValue = -1;
            if (int.TryParse(Request["state"].ToString(), out stateValue))
            {
                state = stateValue.ToString();
                where.Add("r_state", stateValue, OperType.Equals);
            }
        }
        #endregion

        #endregion

        return where;
    }

    /// <summary>
    /// 是否不为空且不为null
    /// </summary>
    /// <param name="value">字符串、空</param>
    /// <returns></returns>
    private bool NotEmptyAndNull(object value)
    {
        // Whitespace-only input counts as empty, so it adds no condition.
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <summary>
    /// 获取查询的排序方式
    /// </summary>
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // The sort name must be a plain identifier (a letter or underscore, then letters, digits
        // or underscores) because it is passed on as a column name. Anything else falls back to
        // the default order.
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
