/*
 * Serves an admin page that lists user records with paging, filtering, sorting and deletion.
 * Page_Load first checks for a single (did) or comma-separated batch (dlist) delete request; each
 * delete writes a JSON state/data object and ends the response, so the listing only renders when
 * neither parameter is present. Otherwise it fills the verify-status counters, then builds column,
 * table, filter and order pieces from the query string and hands them to the BLL paging call. The
 * resulting rows bind to the repeater, and a page navigation block is written into litPage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Jayrock.Json;

using Repair_DBUtility;
using Repair_BLL;
using Repair_DAL;
using Repair_Common;

public class sysadmin_SOLLAZO_User_RepairUserList : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected sysadmin_MainHeader MainHeader1;
    protected Literal litNotValid;
    protected Literal litNo;
    protected Literal litYes;
    protected Repeater rptData;
    protected Literal litPage;

    /// <summary>
    /// Holds the parsed u_verify filter as text for the markup to read; it stays empty when that
    /// filter is absent or not an integer.
    /// </summary>
    public string verify = string.Empty;

    /// <summary>
    /// Cache for DeleteParams; filled on first call within a request.
    /// </summary>
    private string RemoveParams = string.Empty;

    /// <summary>
    /// The request's sort value must appear in this list before it is passed to SqlOrder; any other
    /// value falls back to the default ordering.
    /// </summary>
    private static readonly string[] SortColumns = new string[]
    {
        "id", "u_id", "u_index", "u_name", "u_user", "u_pass", "u_sex", "u_beiginDate",
        "u_phone", "u_email", "u_idNumber", "u_address", "u_verify", "u_islogin", "u_cdate", "u_udate"
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            Delete(Request["did"].ToString());
        }
        if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty)
        {
            Delete(Request["dlist"].ToString().Split(','));
        }
        // GetPageInfo runs after VerifyGroupNumber and reassigns litNotValid from
        // GetNotValidCount, so that later value is the one rendered.
        VerifyGroupNumber();
        GetPageInfo();
    }

    private void VerifyGroupNumber()
    {
        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        DataTable dataTable = userBll.VerifyGroupNumber();
        foreach (DataRow dataRow in dataTable.Rows)
        {
            // The integer column is cast to the enum; a value outside the three handled cases
            // leaves every literal untouched.
            Repair_Model.UserVerify verify = (Repair_Model.UserVerify)(int)dataRow["u_verify"];

            switch (verify)
            {
                case Repair_Model.UserVerify.NOT_VERRIFY:
                    litNotValid.Text = dataRow["number"].ToString();
                    break;
                case Repair_Model.UserVerify.VERIFY_NO:
                    litNo.Text = dataRow["number"].ToString();
                    break;
                case Repair_Model.UserVerify.VERIFY_OK:
                    litYes.Text = dataRow["number"].ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Computes the query-string result of GetUrlQuery for "did" once per page instance, then
    /// reuses it; an empty result is recomputed on each call.
    /// </summary>
    public string DeleteParams()
    {
        if (RemoveParams == string.Empty)
        {
            RemoveParams = Repair_Common.StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }

    /// <summary>
    /// A did that is not a valid Guid throws inside the try and is reported with the same message
    /// as a failed database delete.
    /// </summary>
    private void Delete(string did)
    {
        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        JsonObject json = new JsonObject();

        try
        {
            if (userBll.Delete(new Guid(did)))
            {
                json.Accumulate("state", 1);
                json.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                json.Accumulate("state", -1);
                json.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败，查看是否存在关联的报修申请！");
            // Ending here keeps the write after the try/catch from also running.
            Response.Write(json);
            Response.End();
        }
        Response.Write(json);
        Response.End();
    }

    /// <summary>
    /// Reports state 1 with the count returned by the BLL, even when that count is zero.
    /// </summary>
    private void Delete(string[] list)
    {
        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        JsonObject json = new JsonObject();
        int result =0;
        try
        {
            result = userBll.Delete(list);
        }
        catch (Exception)
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败，查看是否存在关联的报修申请！");
            Response.Write(json);
            Response.End();
        }
        json.Accumulate("state", 1);
        json.Accumulate("data", string.Format("共删除{0}项！", result));
        Response.Write(json);
        Response.End();
    }

    private void GetPageInfo()
    {
        int pageIndex = 1;
        int pageSize = 14;

        if (Request["page"] != null)
        {
            // A non-numeric value makes TryParse set pageIndex to 0, not keep the default of 1;
            // the same holds for pageSize below.
            int.TryParse(Request["page"], out pageIndex);
        }

        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out pageSize);
        }

        SOLLAZO_User_BLL userBll = new SOLLAZO_User_BLL();
        SqlColumn sqlColumn = BuilderColumn();
        SqlFrom sqlFrom = BuilderFrom();
        SqlWhere sqlWhere = BuilderWhere();
        SqlOrder sqlOrder = BuilderOrder();

        int total = 0;

        // Converts the page number into an inclusive row range, e.g. page 3 with 14 rows gives 29
        // to 42, page 1 gives 1 to 14; page 0 gives -13 to 0.
        int pageIndexFrom = pageIndex == 1 ? 1 : (pageIndex - 1) * pageSize + 1;
        int pageIndexTo = pageIndexFrom == 1 ? pageSize : pageIndexFrom + pageSize - 1;

        DataTable dataTable = userBll.Pageing(
          sqlColumn.ToColumn(),
          sqlFrom.ToFrom(),
          sqlWhere.ToWhere(),
          sqlOrder.ToOrder(),
          sqlWhere.ToParameter(),
          pageIndexFrom,
          pageIndexTo,
          out total
        );

        rptData.DataSource = dataTable;
        rptData.DataBind();

        Repair_Common.StaticOper.markPageNav(this.Page, litPage,
          total,
          pageIndex,
          pageSize,
          4,
          5
        );

        litNotValid.Text = userBll.GetNotValidCount().ToString();
    }

    private SqlColumn BuilderColumn()
    {
        SqlColumn sqlColumn = new SqlColumn();

        sqlColumn.Add("u_id", "id");
        sqlColumn.Add("u_index");
        sqlColumn.Add("u_name");
        sqlColumn.Add("u_user");
        sqlColumn.Add("u_pass");
        sqlColumn.Add("u_sex");
        sqlColumn.Add("u_beiginDate");
        sqlColumn.Add("u_phone");
        sqlColumn.Add("u_email");
        sqlColumn.Add("u_idNumber");
        sqlColumn.Add("u_address");
        sqlColumn.Add("u_verify");
        sqlColumn.Add("u_islogin");
        sqlColumn.Add("u_cdate");
        sqlColumn.Add("u_udate");

        return sqlColumn;
    }

    private SqlFrom BuilderFrom()
    {
        SqlFrom sqlFrom = new SqlFrom(SOLLAZO_User_DAL.TableName);

        return sqlFrom;
    }

    /// <summary>
    /// Text filters are trimmed and matched with Contains; all filters are combined, and their
    /// values travel separately through ToParameter.
    /// </summary>
    private SqlWhere BuilderWhere()
    {
        SqlWhere sqlwhere = new SqlWhere();

        if (NotEmptyAndNull(Request["u_name"]))
        {
            sqlwhere.Add("u_name", Request["u_name"].ToString().Trim(), OperType.Contains);
        }
        if (NotEmptyAndNull(Request["u_idNumber"]))
        {
            sqlwhere.Add("u_idNumber", Request["u_idNumber"].ToString().Trim(), OperType.Contains);
        }
        if (NotEmptyAndNull(Request["u_verify"]))
        {
            int verify = 0;
            if (int.TryParse(Request["u_verify"].ToString(), out verify))
            {
                this.verify = verify.ToString();
                sqlwhere.Add("u_verify", verify, OperType.Equals);
            }
        }
        if (NotEmptyAndNull(Request["u_phone"]))
        {
            sqlwhere.Add("u_phone", Request["u_phone"].ToString().Trim(), OperType.Contains);
        }

        return sqlwhere;
    }

    /// <summary>
    /// True only for a non-null value whose text is not blank after trimming.
    /// </summary>
    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    private SqlOrder BuilderOrder()
    {
        SqlOrder sqlOrder = new SqlOrder();

        // Sorting by request needs both sort and order present and sort in SortColumns; any order
        // other than "desc", in any letter case, means ascending.
        if (Request["sort"] != null
           && Request["order"] != null
           && Request["sort"].ToString() != string.Empty
           && Array.IndexOf(SortColumns, Request["sort"].ToString()) >= 0)
        {
            string sort = Request["sort"].ToString();
            bool order_desc = (Request["order"].ToString().ToLower() == "desc" ? true : false);
            sqlOrder.Add(sort, order_desc);
            // Breaks ties among equal sort values by u_index ascending.
            sqlOrder.Add("u_index", false); //第二排序
        }
        else
        {
            sqlOrder.Add("u_index", true); // true为desc倒序，false为asc顺序
        }

        return sqlOrder;
    }
}
