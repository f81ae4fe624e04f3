/*
 * Checks the application's data layer in two ways. SqlBuilderTests builds WHERE, column, FROM and
 * ORDER BY fragments and compares their exact text, spacing included, and their SqlParameter
 * lists, with no database involved. DataLayerRuleTests calls the BLL classes against the database
 * that the shared site fixture starts. Its small helpers create a user, a leader, a repair and
 * cost items with fresh keys, and the tests then assert paging, uniqueness checks, state
 * transitions, process rows and transactional saves. Because every rule test shares one database,
 * the helpers make names unique and most assertions look only at rows tied to records the test
 * itself created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Repair_BLL;
using Repair_DBUtility;
using Repair_Model;
using Xunit;

// 数据层：SqlWhere/SqlParam/SqlColumn/SqlFrom/SqlOrder 拼出的 SQL（不连数据库）
public class SqlBuilderTests
{
    [Fact]
    public void Where_joins_conditions_with_AND_numbers_parameters_and_wraps_LIKE_values()
    {
        // Each parameter name is the column plus the condition's position in the where, so r_uid
        // gets 0 and r_title gets 1; Contains stores the value wrapped in % while the SQL text
        // keeps only the placeholder.
        SqlWhere where = new SqlWhere().Add("r_uid", Guid.Empty, OperType.Equals).Add("r_title", "灯", OperType.Contains);

        Assert.Equal(" r_uid = @r_uid0 AND r_title Like @r_title1  ", where.ToWhere());
        SqlParameter[] param = where.ToParameter();
        Assert.Equal(new[] { "@r_uid0", "@r_title1" }, Array.ConvertAll(param, p => p.ParameterName));
        Assert.Equal("%灯%", param[1].Value);
    }

    [Fact]
    public void Where_from_a_request_takes_the_value_of_the_column()
    {
        // The request carries r_title both in its query string and as form data; this Add overload
        // takes the column's value from the request instead of from a literal.
        System.Web.HttpRequest request = new System.Web.HttpRequest("", "http://localhost/a.aspx?r_title=灯", "r_title=灯");
        Assert.Equal("灯", new SqlWhere().Add("r_title", request, OperType.Equals).ToParameter()[0].Value);
    }

    [Fact]
    public void Where_with_OR_and_brackets()
    {
        // The three flags on each Add supply the bracket and OR pieces of the expected text: a
        // opens the bracket, and b is joined with OR instead of the default AND and closes it.
        SqlWhere where = new SqlWhere().Add("a", 1, OperType.GreaterThanAndEquals, false, true, false)
                                       .Add("b", 2, OperType.LessThan, true, false, true);

        Assert.Equal(" (a >= @a0 OR b < @b1 ) ", where.ToWhere());
    }

    /// <summary>
    /// Each row gives an operator, the predicate it yields for column x, and the stored parameter
    /// value. The LIKE forms add % on the side or sides that may vary. isNull still yields a
    /// parameter holding "v" even though its predicate uses no placeholder.
    /// </summary>
    [Theory]
    [InlineData(OperType.NotEquals, "x <> @x0", "v")]
    [InlineData(OperType.LessThanAndEquals, "x <= @x0 ", "v")]
    [InlineData(OperType.NotContains, "x Not Like @x0 ", "%v%")]
    [InlineData(OperType.StartContains, "x Like @x0 ", "v%")]
    [InlineData(OperType.EndContains, "x Like @x0 ", "%v")]
    [InlineData(OperType.isNull, "x Is Null ", "v")]
    public void Each_operator_gives_its_predicate_and_pattern(OperType oper, string predicate, string value)
    {
        SqlWhere where = new SqlWhere().Add("x", "v", oper);

        Assert.Equal(" " + predicate + " ", where.ToWhere());
        Assert.Equal(value, where.ToParameter()[0].Value);
    }

    [Fact]
    public void Empty_where_gives_no_text_and_no_parameters()
    {
        // An empty where gives null from ToParameter rather than an empty array, which matches the
        // null the whole-table paging test passes.
        SqlWhere where = new SqlWhere();

        Assert.Equal(string.Empty, where.ToWhere());
        Assert.Null(where.ToParameter());
    }

    [Fact]
    public void Column_list_with_aliases_array_form_and_table()
    {
        // A two-element array becomes "column AS alias", a one-element array leaves the alias out,
        // and the three-string form prefixes the table; entries are joined by commas in Add order.
        SqlColumn column = new SqlColumn().Add(new[] { "r_id", "id" }).Add(new[] { "r_uid" }).Add("SOLLAZO_Leader", "l_name", "ln");

        Assert.Equal("r_id  AS  id,r_uid  ,SOLLAZO_Leader.l_name  AS  ln", column.ToColumn());
    }

    [Fact]
    public void From_with_one_left_join()
    {
        // The joined table is aliased to its own name, and the ON clause pairs the left table's
        // column with the joined table's column.
        SqlFrom from = new SqlFrom("SOLLAZO_Repair").LeftOutJoin("SOLLAZO_Repair", "SOLLAZO_Leader", "r_lid", "l_id");

        Assert.Equal("  SOLLAZO_Repair LEFT OUTER JOIN SOLLAZO_Leader as SOLLAZO_Leader ON SOLLAZO_Repair.r_lid = SOLLAZO_Leader.l_id ", from.ToFrom());
    }

    [Fact]
    public void From_with_two_inner_joins_is_bracketed()
    {
        // With a second join the whole FROM text is wrapped in parentheses, which the single-join
        // case above does not get.
        SqlFrom from = new SqlFrom("SOLLAZO_Reassigned").InnerJoin("SOLLAZO_Reassigned", "SOLLAZO_Repair", "rd_rid", "r_id")
                                                        .InnerJoin("SOLLAZO_Reassigned", "SOLLAZO_Leader", "rd_lid", "l_id");

        Assert.Equal("(   SOLLAZO_Reassigned  INNER JOIN SOLLAZO_Repair as SOLLAZO_Repair ON SOLLAZO_Reassigned.rd_rid = SOLLAZO_Repair.r_id "
                   + "  INNER JOIN SOLLAZO_Leader as SOLLAZO_Leader ON SOLLAZO_Reassigned.rd_lid = SOLLAZO_Leader.l_id )", from.ToFrom());
    }

    [Fact]
    public void Order_lists_columns_with_direction()
    {
        // A true flag gives Desc and false gives ASC, and columns keep the order in which they
        // were added.
        Assert.Equal("l_name Desc,r_index ASC", new SqlOrder().Add("l_name", true).Add("r_index", false).ToOrder());
    }
}

// 数据层：分页与各业务规则，经 SQLServerHelper/DAL/BLL 连到替身数据库
[Collection("site")]
public class DataLayerRuleTests
{
    /// <summary>
    /// The fixture is injected only so that xUnit starts the site, and with it the database and the
    /// appSettings connection string, before any BLL is called; the body stays empty.
    /// </summary>
    public DataLayerRuleTests(SiteFixture site) { }

    /// <summary>
    /// Twelve hex characters of a new Guid keep user names and leader numbers distinct across tests
    /// that share one database.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

    static SOLLAZO_User_Model NewUser()
    {
        SOLLAZO_User_Model u = new SOLLAZO_User_Model();
        // The user password goes through EncryptPass before saving, while the leader below is
        // given its password as is.
        u.u_id = Guid.NewGuid(); u.u_name = "用户"; u.u_user = "u" + Unique(); u.u_pass = SOLLAZO_User_BLL.EncryptPass("p");
        u.u_verify = 1; u.u_islogin = false; u.u_cdate = DateTime.Now; u.u_udate = DateTime.Now;
        Assert.True(new SOLLAZO_User_BLL().Add(u));
        return u;
    }

    static SOLLAZO_Leader_Model NewLeader()
    {
        SOLLAZO_Leader_Model l = new SOLLAZO_Leader_Model();
        l.l_id = Guid.NewGuid(); l.l_number = Unique(); l.l_name = "负责人"; l.l_user = "l" + Unique(); l.l_pass = "pw";
        l.l_cdate = DateTime.Now; l.l_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Leader_BLL().Add(l));
        return l;
    }

    // 新报修单（-1 未指派）；给出负责人时再指派（0 待处理）
    static Guid NewRepair(Guid uid, Guid? leader)
    {
        SOLLAZO_Repair_Model r = new SOLLAZO_Repair_Model();
        r.r_id = Guid.NewGuid(); r.r_uid = uid; r.r_title = "灯坏了"; r.r_priority = 1; r.r_state = (int)RepairState.NOTASSIGNED;
        r.r_cdate = DateTime.Now; r.r_udate = DateTime.Now;
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Assert.True(bll.AddRepair(r));
        if (leader.HasValue) Assert.True(bll.AssignedLeader(leader.Value, r.r_id));
        return r.r_id;
    }

    static Guid NewAssignedRepair() { return NewRepair(NewUser().u_id, NewLeader().l_id); }

    /// <summary>
    /// Reads the repair again on every call, so the value reflects the latest write made through
    /// any BLL.
    /// </summary>
    static int State(Guid rid) { return new SOLLAZO_Repair_BLL().GetModel(rid).r_state; }

    static List<string> Steps(Guid rid)
    {
        // Step texts come back in the order RepairProcess returns rows, which the state-change
        // test expects to be the order in which the steps were written.
        return new SOLLAZO_Process_BLL().RepairProcess(rid).Rows.Cast<DataRow>().Select(r => (string)r["p_process"]).ToList();
    }

    static SOLLAZO_Cost_Model Cost(Guid rid, string info)
    {
        // Every item gets a new c_id but the same class and the amount 12.5, so the tests tell
        // items apart only by c_info.
        return new SOLLAZO_Cost_Model { c_id = Guid.NewGuid(), c_rid = rid, c_class = (int)CostClass.CAI_LIAO, c_amounts = 12.5m,
                                        c_info = info, c_details = "", c_cdate = DateTime.Now, c_udate = DateTime.Now };
    }

    [Fact]
    public void Paging_with_a_where_counts_the_matching_rows_and_returns_the_requested_page()
    {
        Guid rid = NewAssignedRepair();
        // Five items with c_info "1" to "5" are saved in one call; the paging below relies on
        // c_index following this order.
        Assert.True(new SOLLAZO_Cost_BLL().SaveCost(new[] { "1", "2", "3", "4", "5" }.Select(i => Cost(rid, i)).ToList()));
        SqlWhere where = new SqlWhere().Add("c_rid", rid, OperType.Equals);
        int count;

        // The two numbers are the first and last row positions, inclusive, in c_index order. Rows
        // 3 to 4 of the five matching items are "3" and "4", while count still reports all 5
        // matches.
        DataTable page = new SOLLAZO_Cost_BLL().Pageing("c_index,c_info", "SOLLAZO_Cost", where.ToWhere(), "c_index", where.ToParameter(), 3, 4, out count);

        Assert.Equal(5, count);
        Assert.Equal(new[] { "3", "4" }, page.Rows.Cast<DataRow>().Select(r => (string)r["c_info"]));

        where = new SqlWhere().Add("c_rid", Guid.NewGuid(), OperType.Equals);
        // A random repair id matches nothing, so count comes back 0 and the page is an empty table
        // rather than an error.
        page = new SOLLAZO_Cost_BLL().Pageing("c_index,c_info", "SOLLAZO_Cost", where.ToWhere(), "c_index", where.ToParameter(), 1, 2, out count);
        Assert.Equal(0, count);
        Assert.Equal(0, page.Rows.Count);
    }

    [Fact]
    public void Paging_without_a_where_and_with_null_params_pages_the_whole_table()
    {
        int count;

        // An empty where string with null parameters pages the whole config table. The test
        // expects seven rows, and positions 4 to 6 by cg_index are the three named config ids.
        DataTable page = new SOLLAZO_Config_BLL().Pageing("cg_index,cg_id", "SOLLAZO_Config", "", "cg_index", null, 4, 6, out count);

        Assert.Equal(7, count);
        Assert.Equal(new[] { SOLLAZO_Config_BLL.ZHU_CE_XU_ZHI, SOLLAZO_Config_BLL.BANNER, SOLLAZO_Config_BLL.FOOTER_INFO },
                     page.Rows.Cast<DataRow>().Select(r => (Guid)r["cg_id"]));
    }

    [Fact]
    public void User_name_is_taken_unless_it_is_the_users_own()
    {
        SOLLAZO_User_Model u = NewUser();
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();

        // The one-argument check looks at every user. The (id, name) overload ignores the row with
        // that id, so a user's own name is free for that user but taken for any other id.
        Assert.True(bll.isExistUserName(u.u_user));
        Assert.False(bll.isExistUserName("x" + Unique()));
        Assert.False(bll.isExistUserName(u.u_id, u.u_user));
        Assert.True(bll.isExistUserName(Guid.NewGuid(), u.u_user));
    }

    [Fact]
    public void Leader_number_and_user_are_taken_unless_they_are_the_leaders_own()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        SOLLAZO_Leader_BLL bll = new SOLLAZO_Leader_BLL();

        // The leader overloads take the value first and the id second, the reverse of the user
        // overload above, with the same own-row rule.
        Assert.True(bll.isExistNumber(l.l_number));
        Assert.False(bll.isExistNumber("x" + Unique()));
        Assert.False(bll.isExistNumber(l.l_number, l.l_id));
        Assert.True(bll.isExistNumber(l.l_number, Guid.NewGuid()));
        Assert.True(bll.isExistUser(l.l_user));
        Assert.False(bll.isExistUser("x" + Unique()));
        Assert.False(bll.isExistUser(l.l_user, l.l_id));
        Assert.True(bll.isExistUser(l.l_user, Guid.NewGuid()));
    }

    [Fact]
    public void Only_an_unassigned_repair_can_be_cancelled_and_its_process_rows_go_with_it()
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Guid assigned = NewAssignedRepair(), unassigned = NewRepair(NewUser().u_id, null);

        // The assigned repair is refused and stays in place. Only the never-assigned repair is
        // deleted, and its empty step list shows that its process rows were removed too.
        Assert.False(bll.CancelRepair(assigned));
        Assert.NotNull(bll.GetModel(assigned));

        Assert.True(bll.CancelRepair(unassigned));
        Assert.Null(bll.GetModel(unassigned));
        Assert.Empty(Steps(unassigned));
    }

    [Fact]
    public void State_changes_follow_the_allowed_steps_and_write_process_rows()
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Guid rid = NewAssignedRepair();

        // Going straight from pending to complete is refused and leaves the state unchanged; the
        // path must pass through processing, and a completed repair can no longer be rejected.
        Assert.False(bll.RepairStateModify(rid, RepairState.COMPLETE, "跳过处理"));
        Assert.Equal((int)RepairState.PENGDING, State(rid));

        Assert.True(bll.RepairStateModify(rid, RepairState.PROCESSING, "开始"));
        Assert.True(bll.RepairStateModify(rid, RepairState.COMPLETE, "修好了"));
        Assert.Equal((int)RepairState.COMPLETE, State(rid));
        Assert.False(bll.RepairStateModify(rid, RepairState.REJECT, "已完成"));

        // Each accepted change appends one process row after the two written on creation and
        // assignment, so Rows[3] is the completion step carrying the description passed in.
        Assert.Equal(new[] { SOLLAZO_Process_BLL.REPAIR, SOLLAZO_Process_BLL.ASSIGNED, SOLLAZO_Process_BLL.PROCESSING, SOLLAZO_Process_BLL.COMPLETE }, Steps(rid));
        Assert.Equal("修好了", new SOLLAZO_Process_BLL().RepairProcess(rid).Rows[3]["p_discription"]);
    }

    [Fact]
    public void Only_a_completed_repair_can_be_evaluated_and_the_evaluation_is_a_process_row()
    {
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Guid rid = NewAssignedRepair();

        // Before completion the evaluation is refused and writes nothing, so only the creation and
        // assignment steps remain.
        Assert.False(bll.RepairEvaluation(rid, (int)Evaluation.HaoPing, 5, 4, 3, "很好"));
        Assert.Equal(2, Steps(rid).Count);

        Assert.True(bll.RepairStateModify(rid, RepairState.PROCESSING, ""));
        Assert.True(bll.RepairStateModify(rid, RepairState.COMPLETE, ""));
        Assert.True(bll.RepairEvaluation(rid, (int)Evaluation.HaoPing, 5, 4, 3, "很好"));

        SOLLAZO_Repair_Model m = bll.GetModel(rid);
        Assert.Equal((int)RepairState.COMPLETE_EVALUATION, m.r_state);
        // The evaluation kind is stored as its integer, 1 for HaoPing here, beside the three
        // scores in argument order; the last step text is EVALUATION followed by that kind's
        // bracketed label.
        Assert.Equal(new[] { 1, 5, 4, 3 }, new[] { m.r_evaluation, m.r_speed, m.r_attitude, m.r_quality });
        Assert.Equal("很好", m.r_eContent);
        Assert.Equal(SOLLAZO_Process_BLL.EVALUATION + "[好评]", Steps(rid).Last());
    }

    [Fact]
    public void Cost_items_are_saved_in_one_transaction()
    {
        SOLLAZO_Cost_BLL bll = new SOLLAZO_Cost_BLL();
        Guid rid = NewAssignedRepair();
        SOLLAZO_Cost_Model first = Cost(rid, "灯管"), clash = Cost(rid, "重复");
        // Giving the second item the first item's c_id makes its insert fail partway through the
        // save.
        clash.c_id = first.c_id;

        // The SqlException propagates out of SaveCost, and the zero row count shows that the first
        // item's insert was rolled back with it. That rollback is also why the same first item can
        // be saved again below.
        Assert.Throws<SqlException>(() => bll.SaveCost(new List<SOLLAZO_Cost_Model> { first, clash }));
        Assert.Equal(0, bll.GetRepairCost(rid).Rows.Count);

        Assert.True(bll.SaveCost(new List<SOLLAZO_Cost_Model> { first, Cost(rid, "人工") }));
        DataTable saved = bll.GetRepairCost(rid);
        Assert.Equal(new[] { "灯管", "人工" }, saved.Rows.Cast<DataRow>().Select(r => (string)r["c_info"]));
        // Rows come back in save order, and c_amounts reads back as the decimal 12.5.
        Assert.Equal(12.5m, saved.Rows[0]["c_amounts"]);
    }

    [Fact]
    public void Rejecting_a_reassignment_marks_it_rejected_and_puts_the_repair_back_to_pending()
    {
        Guid rid = NewAssignedRepair();
        SOLLAZO_Reassigned_BLL bll = new SOLLAZO_Reassigned_BLL();
        SOLLAZO_Reassigned_Model rd = new SOLLAZO_Reassigned_Model { rd_id = Guid.NewGuid(), rd_rid = rid, rd_lid = new SOLLAZO_Repair_BLL().GetModel(rid).r_lid,
            rd_state = (int)ReassignedState.WEI_CHA_KAN, rd_why = "太忙", rd_cdate = DateTime.Now, rd_udate = DateTime.Now };
        // Filing the request moves the repair into reassignment. The rejection then sets the
        // request to WEI_TONG_GUO, returns the repair to pending and appends a RE_REJECT step, and
        // a second rejection of the same request returns false.
        Assert.True(bll.ReReassignedRequest(rd));
        Assert.Equal((int)RepairState.REASSIGNMENT, State(rid));

        Assert.True(bll.ReassignedRejected(rd.rd_id, "请继续处理"));

        Assert.Equal((int)ReassignedState.WEI_TONG_GUO, bll.GetModel(rd.rd_id).rd_state);
        Assert.Equal((int)RepairState.PENGDING, State(rid));
        Assert.Equal(SOLLAZO_Process_BLL.RE_REJECT, Steps(rid).Last());
        Assert.False(bll.ReassignedRejected(rd.rd_id, "再次驳回"));
    }

    [Fact]
    public void Deleting_a_user_or_leader_that_a_repair_refers_to_fails()
    {
        SOLLAZO_User_Model u = NewUser();
        SOLLAZO_Leader_Model l = NewLeader();
        NewRepair(u.u_id, l.l_id);

        // The repair still refers to both rows, so each delete throws and neither row is removed,
        // while a fresh user with no repair deletes normally.
        Assert.Throws<SqlException>(() => new SOLLAZO_User_BLL().Delete(u.u_id));
        Assert.Throws<SqlException>(() => new SOLLAZO_Leader_BLL().Delete(l.l_id));
        Assert.NotNull(new SOLLAZO_User_BLL().GetModel(u.u_id));
        Assert.NotNull(new SOLLAZO_Leader_BLL().GetModel(l.l_id));
        Assert.True(new SOLLAZO_User_BLL().Delete(NewUser().u_id));
    }
}
