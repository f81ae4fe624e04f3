/*
 * Lists leader records page by page and handles delete requests. Page_Load first looks for a
 * single id (did) or a comma-separated list (dlist); either delete writes a JSON result and ends
 * the response. Otherwise GetPageInfo assembles columns, table, filters and sort order from
 * builder objects and the query string. It fetches one page through the business layer and binds
 * it to the repeater with a page navigator.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using LeaderBll = Repair_BLL.SOLLAZO_Leader_BLL;
using LeaderModel = Repair_Model.SOLLAZO_Leader_Model;
using LeaderDal = Repair_DAL.SOLLAZO_Leader_DAL;


public partial class sysadmin_LeaderList : System.Web.UI.Page
{
    /// <summary>
    /// Whitelist for the sort query parameter, matched case-insensitively in BuilderOrder; any
    /// other value falls back to the default order.
    /// </summary>
    private static readonly string[] SortableColumns =
    {
        "id", "l_id", "l_index", "l_number", "l_name", "l_user", "l_pass", "l_sex", "l_phone",
        "l_idNumber", "l_address", "l_email", "l_specialty", "l_note", "l_cdate", "l_udate"
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        // Delete ends the response, so when did is present the dlist branch and GetPageInfo never
        // run.
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            Delete(Request["did"].ToString());
        }
        if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty)
        {
            string[] dlist = Request["dlist"].ToString().Split(',');
            Delete(dlist);
        }
        GetPageInfo();
    }
    /// <summary>
    /// Caches the query string from DeleteParams for the rest of this page instance.
    /// </summary>
    private string RemoveParams = string.Empty;

    /// <summary>
    /// 移除查询参数
    /// </summary>
    public string DeleteParams()
    {
        // An empty result from GetUrlQuery is not cached, so in that case the lookup repeats on
        // every call.
        if (RemoveParams == string.Empty)
        {
            RemoveParams = Repair_Common.StaticOper.GetUrlQuery(Page, "did");
        }
        return RemoveParams;
    }

    /// <summary>
    /// 删除
    /// </summary>
    private void Delete(string did)
    {
        LeaderBll bll = new LeaderBll();
        JsonObject callback = new JsonObject();
        try
        {
            // A did that is not a valid Guid makes new Guid throw, which lands in the catch and
            // reports the related-repair-request message.
            if (bll.Delete(new Guid(did)))
            {
                // The JSON reply uses state 1 for success and -1 for failure, with a user message
                // in data.
                callback.Accumulate("state", 1);
                callback.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                callback.Accumulate("state", -1);
                callback.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            callback.Accumulate("state", -1);
            callback.Accumulate("data", "删除失败，查看是否存在关联的报修申请！");
            // The catch writes its own reply and ends the response, so the write after the try
            // does not also run.
            Response.Write(callback);
            Response.End();
        }

        Response.Write(callback);
        Response.End();
    }
    /// <summary>
    /// 批量删除
    /// </summary>
    private void Delete(string[] list)
    {
        LeaderBll bll = new LeaderBll();
        JsonObject callback = new JsonObject();
        int count = 0;
        try
        {
            // The business layer returns how many records were deleted; that count goes into the
            // reply message.
            count = bll.Delete(list);
        }
        catch (Exception)
        {
            callback.Accumulate("state", -1);
            callback.Accumulate("data", "删除失败，查看是否存在关联的报修申请！");
            Response.Write(callback);
            Response.End();
        }

        // A count of 0 is still reported with state 1.
        callback.Accumulate("state", 1);
        callback.Accumulate("data", string.Format("共删除{0}项！", count));
        Response.Write(callback);
        Response.End();
    }

    /// <summary>
    /// 获取页面分页信息
    /// </summary>
    private void GetPageInfo()
    {
        // A page or rows value that is not numeric makes TryParse set the value to 0, not keep
        // these defaults.
        int pageIndex = 1;//页码
        int pageSize = 14;//分页大小
        if (Request["page"] != null)
            int.TryParse(Request["page"], out pageIndex);//获取当前页面
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out pageSize);//每页显示的条数

        LeaderBll bll = new LeaderBll();
        var cols = BuilderColumn();
        var tbs = BuilderFrom();
        var where = BuilderWhere();
        var order = BuilderOrder();
        int count = 0; //总记录数
        // The indexes are 1-based and inclusive. For example, page 3 with 14 rows gives firstIndex
        // (3-1)*14+1 = 29 and lastIndex 29+14-1 = 42; page 1 gives 1 to 14.
        int firstIndex = pageIndex == 1 ? 1 : (pageIndex - 1) * pageSize + 1;
        // The firstIndex == 1 branch gives the same result as the general formula, pageSize.
        int lastIndex = firstIndex == 1 ? pageSize : firstIndex + pageSize - 1;

        //分页获取记录
        DataTable dt = bll.Pageing(cols.ToColumn(), tbs.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), firstIndex, lastIndex, out count);

        rptData.DataSource = dt;
        rptData.DataBind();
        // count is the total number of matching records, set through the out parameter, and is
        // used to build the page links.
        Repair_Common.StaticOper.markPageNav(Page, litPage, count, pageIndex, pageSize, 4, 5);
    }

    /// <summary>
    /// 构建查询列
    /// </summary>
    private Repair_DBUtility.SqlColumn BuilderColumn()
    {
        Repair_DBUtility.SqlColumn cols = new Repair_DBUtility.SqlColumn();
        // l_id is selected under the alias id, which is why id also appears in SortableColumns.
        cols.Add("l_id", "id");
        cols.Add("l_index");
        cols.Add("l_number");
        cols.Add("l_name");
        cols.Add("l_user");
        cols.Add("l_pass");
        cols.Add("l_sex");
        cols.Add("l_phone");
        cols.Add("l_idNumber");
        cols.Add("l_address");
        cols.Add("l_email");
        cols.Add("l_specialty");
        cols.Add("l_note");
        cols.Add("l_cdate");
        cols.Add("l_udate");


        return cols;
    }
    /// <summary>
    /// 查询表名
    /// </summary>
    private Repair_DBUtility.SqlFrom BuilderFrom()
    {
        Repair_DBUtility.SqlFrom from = new Repair_DBUtility.SqlFrom(LeaderDal.TableName);
        return from;
    }

    /// <summary>
    /// 构建查询条件
    /// </summary>
    private Repair_DBUtility.SqlWhere BuilderWhere()
    {
        Repair_DBUtility.SqlWhere where = new Repair_DBUtility.SqlWhere();

        // Each filter is applied only when its query value is non-blank, and it matches with
        // Contains on the trimmed text.
        if (NotEmptyAndNull(Request["l_name"]))
        {
            where.Add("l_name", Request["l_name"].ToString().Trim(), Repair_DBUtility.OperType.Contains);
        }
        if (NotEmptyAndNull(Request["l_idNumber"]))
        {
            where.Add("l_idNumber", Request["l_idNumber"].ToString().Trim(), Repair_DBUtility.OperType.Contains);
        }
        if (NotEmptyAndNull(Request["l_specialty"]))
        {

            where.Add("l_specialty", Request["l_specialty"].ToString().Trim(), Repair_DBUtility.OperType.Contains);
        }

        return where;
    }

    private bool NotEmptyAndNull(Object value)
    {
        // A value that is only whitespace counts as empty.
        return value != null && (value.ToString().Trim() != String.Empty);
    }
    /// <summary>
    /// 构建排序
    /// </summary>
    private Repair_DBUtility.SqlOrder BuilderOrder()
    {
        Repair_DBUtility.SqlOrder order = new Repair_DBUtility.SqlOrder();
        // Sorting by a request field needs both sort and order present and sort in the whitelist.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && SortableColumns.Contains(Request["sort"].ToString(), StringComparer.OrdinalIgnoreCase))
        {
            string filed = Request["sort"].ToString();//排序字段  
            // Any order value other than desc, in any letter case, sorts ascending.
            bool isDesc = Request["order"].ToString().ToLower() == "desc";//是否降序  

            order.Add(filed, isDesc); //获取排序
            // l_index ascending is added second to break ties within the chosen column.
            order.Add("l_index", false); //获取排序
        }
        else
        {
            // Without a valid sort request, the list is ordered by l_index descending.
            order.Add("l_index", true);
        }
        return order;
    }


}
