/*
 * Lists the signed-in user's messages, fourteen per page, ordered by le_index descending, and also
 * answers delete calls. A request carrying deleteid removes that message through Delete with the
 * login key. It writes a JSON object whose state is 1 when more than zero rows were deleted and -1
 * otherwise. Response.End then stops the page before the list is built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Repair_BLL;
using Repair_DBUtility;
using Repair_Common;

public partial class user_MyLeave : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();

        #region 删除留言
        if (Request["deleteid"] != null)
        {
            Jayrock.Json.JsonObject jsonObject = new Jayrock.Json.JsonObject();
            string deleteid = Request["deleteid"].ToString();
            SOLLAZO_Leave_BLL leaveBll = new SOLLAZO_Leave_BLL();
            // A count of zero, such as for an id that no row matches, reports state -1.
            if (leaveBll.Delete(SOLLAZO_User_BLL.GetLoginKey(), new string[] { deleteid }) > 0)
            {
                jsonObject.Accumulate("state", 1);
            }
            else
            {
                jsonObject.Accumulate("state", -1);
            }
            Response.Write(jsonObject);
            Response.End();
        }
        #endregion

        InitPage();
    }

    private void InitPage()
    {
        ///desc:初始化控件数据
        //1获取当前用户登录的uid
        //2构建sql语句where
        //3构建sql语句order
        //4构建sql语句param
        //5获取分页信息

        int page = 1;
        if (Request["page"] != null)
        {
            // int.Parse throws on a non-numeric page value.
            page = int.Parse(Request["page"].ToString());
        }
        int rows = 14;


        //where
        SOLLAZO_Leave_BLL leaveBll = new SOLLAZO_Leave_BLL();
        SqlWhere sqlWhere = new SqlWhere();
        SqlOrder sqlOrder = new SqlOrder();
        string sqlFrom = "SOLLAZO_Leave inner join SOLLAZO_User on le_uid=u_id";
        // Restricts rows to those whose le_uid equals the login key.
        sqlWhere.Add("le_uid", SOLLAZO_User_BLL.GetLoginKey(), OperType.Equals);

        //order
        sqlOrder.Add("le_index", true);
        int recordCount = 0;


        // Page 2 gives rows 15 to 28, a 1-based inclusive range.
        int startIndex = (page - 1) * rows + 1;
        int endIndex = page * rows;

        DataTable leaveTable = leaveBll.Pageing("*", sqlFrom, sqlWhere.ToWhere(), sqlOrder.ToOrder(), sqlWhere.ToParameter(), startIndex, endIndex, out recordCount);
        rptLeave.DataSource = leaveTable;
        rptLeave.DataBind();
        StaticOper.markPageNav(this, litPage, recordCount, page, rows, 4, 5);

    }
}
