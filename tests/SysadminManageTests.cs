/*
 * Exercises the system administrator's management pages for users, leaders, repairs, costs and
 * reassignment requests. Each test gets an admin session by writing the admin key straight into
 * the session. It builds its own records through the business-layer classes with GUID-based unique
 * fields, drives a page with Get or PostBack, and reads the database back to confirm the effect.
 * NewRepair assigns a leader and then applies the given states in order, so a test needing a
 * completed repair passes PROCESSING and then COMPLETE.
 */
using System;
using System.Collections.Generic;
using Repair_BLL;
using Repair_Model;
using Xunit;

// 系统管理员页面（第二部分）：用户、负责人、报修、费用、改派申请
[Collection("site")]
public class SysadminManageTests
{
    readonly SiteFixture site;
    public SysadminManageTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Ten hex characters of a new GUID, used in names, numbers and ID numbers so that list filters
    /// and uniqueness checks match only this test's records.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

    // 授权检查挡在登录前，管理员会话由测试页写入
    WebSession Admin()
    {
        WebSession s = site.NewSession();
        // The session value is the string form of sysKey, the same key the admin record is loaded
        // by elsewhere, so the pages treat the visitor as signed in.
        s.SetSession(SOLLAZO_SystemAdmin_BLL.Admin, SOLLAZO_SystemAdmin_BLL.sysKey.ToString());
        return s;
    }

    /// <summary>
    /// Stores an unreviewed user (u_verify -1) with a password hashed by EncryptPass; the random
    /// u_idNumber lets the list page be filtered down to this one user.
    /// </summary>
    static SOLLAZO_User_Model NewUser()
    {
        SOLLAZO_User_Model u = new SOLLAZO_User_Model();
        u.u_id = Guid.NewGuid(); u.u_name = "用户" + Unique().Substring(0, 4); u.u_user = "u" + Unique(); u.u_pass = SOLLAZO_User_BLL.EncryptPass("p");
        u.u_sex = "男"; u.u_beiginDate = DateTime.Today; u.u_phone = "1"; u.u_email = ""; u.u_idNumber = Unique(); u.u_address = "";
        u.u_verify = -1; u.u_islogin = false; u.u_cdate = DateTime.Now; u.u_udate = DateTime.Now;
        Assert.True(new SOLLAZO_User_BLL().Add(u));
        return u;
    }

    /// <summary>
    /// Stores a leader whose number, name and user name are all unique, so the duplicate test can
    /// reuse one of them on purpose.
    /// </summary>
    static SOLLAZO_Leader_Model NewLeader()
    {
        SOLLAZO_Leader_Model l = new SOLLAZO_Leader_Model();
        l.l_id = Guid.NewGuid(); l.l_number = "N" + Unique(); l.l_name = "负责人" + Unique(); l.l_user = "l" + Unique(); l.l_pass = "p";
        l.l_sex = "男"; l.l_beginDate = DateTime.Today; l.l_phone = "1"; l.l_idNumber = Unique(); l.l_address = ""; l.l_email = "";
        l.l_specialty = "水电"; l.l_note = ""; l.l_cdate = DateTime.Now; l.l_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Leader_BLL().Add(l));
        return l;
    }

    // 新报修（未指派）；leader 不为空时指派并依次设置 states
    static SOLLAZO_Repair_Model NewRepair(SOLLAZO_Leader_Model leader, params RepairState[] states)
    {
        SOLLAZO_Repair_Model r = new SOLLAZO_Repair_Model();
        // Each repair gets its own new owner from NewUser, which is why deleting that owner later
        // is blocked by this repair.
        r.r_id = Guid.NewGuid(); r.r_uid = NewUser().u_id; r.r_title = "报修" + Unique(); r.r_priority = (int)Priority.PU_TONG;
        r.r_linkMan = "张三"; r.r_phone = "1"; r.r_address = "A栋"; r.r_description = "漏水"; r.r_state = (int)RepairState.NOTASSIGNED;
        r.r_cdate = DateTime.Now; r.r_udate = DateTime.Now;
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Assert.True(bll.AddRepair(r));
        // Assigning must come before the state changes; the assign test shows this step alone
        // moves the repair to PENGDING.
        if (leader != null) Assert.True(bll.AssignedLeader(leader.l_id, r.r_id));
        // Each state is saved with a note made from its enum name; for example, PROCESSING gives
        // "备注PROCESSING".
        foreach (RepairState s in states) Assert.True(bll.RepairStateModify(r.r_id, s, "备注" + s));
        return r;
    }

    /// <summary>
    /// Reloads the repair from the business layer, so assertions see what the page actually saved.
    /// </summary>
    static int State(Guid rid) { return new SOLLAZO_Repair_BLL().GetModel(rid).r_state; }

    [Fact]
    public void Verify_ApprovesThenRefusesUser()
    {
        WebSession s = Admin();
        SOLLAZO_User_Model u = NewUser();
        // The list URL filters by this user's unique ID number, with the verify value appended per
        // call, so the row link appears only when that filter matches.
        string list = "/sysadmin/SOLLAZO_User/RepairUserList.aspx?u_idNumber=" + u.u_idNumber + "&u_verify=", row = "RepairUserVerify.aspx?id=" + u.u_id;
        Assert.Contains(row, s.Get(list + "-1"));
        Assert.DoesNotContain(row, s.Get(list + "1"));   // u_verify 按等于筛选（Contains 会让 1 匹配 -1）
        // btnSubmit approves: the page returns to the unreviewed list and u_verify becomes 1;
        // btnNotSubmit on the same page then sets it to 0, and the user shows under filter 0.
        s.PostBack("/sysadmin/SOLLAZO_User/" + row, new Dictionary<string, string>(), "btnSubmit");
        Assert.EndsWith("/sysadmin/SOLLAZO_User/RepairUserList.aspx?u_verify=-1", s.LastUrl.ToString());
        Assert.Equal(1, new SOLLAZO_User_BLL().GetModel(u.u_id).u_verify);
        s.PostBack("/sysadmin/SOLLAZO_User/" + row, new Dictionary<string, string>(), "btnNotSubmit");
        Assert.Equal(0, new SOLLAZO_User_BLL().GetModel(u.u_id).u_verify);
        Assert.Contains(row, s.Get(list + "0"));
    }

    [Fact]
    public void EditUser_SavesProfile_KeepsPasswordWhenLeftEmpty()
    {
        WebSession s = Admin();
        SOLLAZO_User_Model u = NewUser();
        // No password field is sent, and afterwards the stored hash must equal the original one.
        string body = s.PostBack("/sysadmin/SOLLAZO_User/RepairUserEdit.aspx?id=" + u.u_id,
            new Dictionary<string, string> { { "txtu_name", "新名字" }, { "txtu_phone", "139" } }, "btnSubmit");
        Assert.Contains("保存成功", body);
        SOLLAZO_User_Model m = new SOLLAZO_User_BLL().GetModel(u.u_id);
        Assert.Equal("新名字", m.u_name);
        Assert.Equal("139", m.u_phone);
        Assert.Equal(u.u_pass, m.u_pass);
        // Blanking the start date is refused with the date-format message.
        Assert.Contains("日期格式不正确", s.PostBack("/sysadmin/SOLLAZO_User/RepairUserEdit.aspx?id=" + u.u_id,
            new Dictionary<string, string> { { "txtu_beiginDate", "" } }, "btnSubmit"));
    }

    [Fact]
    public void EditUser_TakenUserName_Refused()
    {
        SOLLAZO_User_Model u = NewUser(), other = NewUser();
        // Renaming u to other's user name must be refused, and u keeps its stored user name.
        string body = Admin().PostBack("/sysadmin/SOLLAZO_User/RepairUserEdit.aspx?id=" + u.u_id,
            new Dictionary<string, string> { { "txtu_user", other.u_user } }, "btnSubmit");
        Assert.Contains("用户名已存在", body);
        Assert.Equal(u.u_user, new SOLLAZO_User_BLL().GetModel(u.u_id).u_user);
    }

    [Fact]
    public void DeleteUser_AnswersJson_RefusedWhileARepairRefersToThem()
    {
        WebSession s = Admin();
        SOLLAZO_User_Model u = NewUser();
        // Deleting through ?did= answers JSON containing "state":1 and removes the row.
        Assert.Contains("\"state\":1", s.Get("/sysadmin/SOLLAZO_User/RepairUserList.aspx?did=" + u.u_id));
        Assert.Null(new SOLLAZO_User_BLL().GetModel(u.u_id));
        SOLLAZO_Repair_Model r = NewRepair(null);
        // The owner of a repair cannot be deleted: the related-repair message comes back and the
        // user remains.
        string body = s.Get("/sysadmin/SOLLAZO_User/RepairUserList.aspx?did=" + r.r_uid);
        Assert.Contains("删除失败，查看是否存在关联的报修申请！", body);
        Assert.NotNull(new SOLLAZO_User_BLL().GetModel(r.r_uid));
    }

    /// <summary>
    /// Builds the full create form from one unique string, so the name, ID number and specialty all
    /// contain it and can be searched for.
    /// </summary>
    Dictionary<string, string> LeaderFields(string number, string user)
    {
        return new Dictionary<string, string> {
            { "txtl_number", number }, { "txtl_name", "王" + number }, { "txtl_user", user }, { "txtl_pass", "p" },
            { "txtl_beginDate", "1980-01-02" }, { "txtl_phone", "138" }, { "txtl_idNumber", "ID" + number },
            { "txtl_address", "" }, { "txtl_email", "" }, { "txtl_specialty", "电工" + number }, { "txtl_note", "" } };
    }

    [Fact]
    public void CreateLeader_ThenListWithFilters_EditAndDelete()
    {
        WebSession s = Admin();
        string n = Unique();
        // A successful create redirects to the list, whose returned HTML must already show the new
        // leader.
        string list = s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderCreate.aspx", LeaderFields(n, "l" + n), "btnSubmit");
        Assert.EndsWith("/sysadmin/SOLLAZO_Leader/LeaderList.aspx", s.LastUrl.ToString());
        Assert.Contains("王" + n, list);
        // Filters combine: name plus a matching specialty keeps the row, while name plus an ID
        // number that no leader has drops it.
        Assert.Contains("王" + n, s.Get("/sysadmin/SOLLAZO_Leader/LeaderList.aspx?l_name=" + n + "&l_specialty=" + Uri.EscapeDataString("电工")));
        Assert.DoesNotContain("王" + n, s.Get("/sysadmin/SOLLAZO_Leader/LeaderList.aspx?l_name=" + n + "&l_idNumber=x" + n));

        SOLLAZO_Leader_Model l = FindLeader(n);
        string saved = s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderEdit.aspx?id=" + l.l_id,
            new Dictionary<string, string> { { "txtl_name", "李" + n } }, "btnSubmit");
        Assert.Contains("保存成功", saved);
        Assert.Equal("李" + n, new SOLLAZO_Leader_BLL().GetModel(l.l_id).l_name);
        Assert.Contains("日期格式不正确", s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderEdit.aspx?id=" + l.l_id,
            new Dictionary<string, string> { { "txtl_beginDate", "" } }, "btnSubmit"));

        // Leader delete follows the user pattern: JSON "state":1 and the record gone.
        Assert.Contains("\"state\":1", s.Get("/sysadmin/SOLLAZO_Leader/LeaderList.aspx?did=" + l.l_id));
        Assert.Null(new SOLLAZO_Leader_BLL().GetModel(l.l_id));
    }

    /// <summary>
    /// Looks the leader up by its unique number through GetAutoComplete, expects exactly one row,
    /// and loads the full model from that row's l_id.
    /// </summary>
    static SOLLAZO_Leader_Model FindLeader(string number)
    {
        System.Data.DataTable t = new SOLLAZO_Leader_BLL().GetAutoComplete(number);
        Assert.Equal(1, t.Rows.Count);
        return new SOLLAZO_Leader_BLL().GetModel(new Guid(t.Rows[0]["l_id"].ToString()));
    }

    [Fact]
    public void CreateLeader_DuplicateNumberOrUser_Refused()
    {
        WebSession s = Admin();
        SOLLAZO_Leader_Model l = NewLeader();
        string n = Unique();
        Dictionary<string, string> taken = LeaderFields(n, "l" + n);
        // Each post clashes with the existing leader on one point: its number, then its user name,
        // then a blank start date. The last two checks confirm the new leader was never stored.
        taken["txtl_number"] = l.l_number;
        Assert.Contains("编号已存在", s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderCreate.aspx", taken, "btnSubmit"));
        Assert.Contains("用户名已存在", s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderCreate.aspx", LeaderFields(n, l.l_user), "btnSubmit"));
        Dictionary<string, string> noDate = LeaderFields(n, "l" + n);
        noDate["txtl_beginDate"] = "";
        Assert.Contains("日期格式不正确", s.PostBack("/sysadmin/SOLLAZO_Leader/LeaderCreate.aspx", noDate, "btnSubmit"));
        Assert.False(new SOLLAZO_Leader_BLL().isExistUser("l" + n));
        Assert.False(new SOLLAZO_Leader_BLL().isExistNumber(n));
    }

    [Fact]
    public void RepairList_FiltersByState()
    {
        WebSession s = Admin();
        SOLLAZO_Repair_Model r = NewRepair(null);
        string row = "RepairDetails.aspx?id=" + r.r_id;
        // state=-1 lists unassigned repairs and state=0 must not list this one; the unique title
        // narrows both lists to it.
        Assert.Contains(row, s.Get("/sysadmin/SOLLAZO_Repair/RepairList.aspx?state=-1&title=" + r.r_title));
        Assert.DoesNotContain(row, s.Get("/sysadmin/SOLLAZO_Repair/RepairList.aspx?state=0&title=" + r.r_title));
    }

    [Fact]
    public void AssignRepair_ToALeaderFromTheList()
    {
        WebSession s = Admin();
        SOLLAZO_Leader_Model l = NewLeader();
        SOLLAZO_Repair_Model r = NewRepair(null);
        string form = s.Get("/sysadmin/SOLLAZO_Repair/RepairAssigned.aspx?id=" + r.r_id);
        // The form offers the new leader as an option. Posting its id in hfLeader assigns the
        // repair, returns to the unassigned list, and sets r_lid and the PENGDING state.
        Assert.Contains("<option value=\"" + l.l_id + "\">", form);
        s.PostBack("/sysadmin/SOLLAZO_Repair/RepairAssigned.aspx?id=" + r.r_id, new Dictionary<string, string> { { "hfLeader", l.l_id.ToString() } }, "btnSubmit");
        Assert.EndsWith("/sysadmin/SOLLAZO_Repair/RepairList.aspx?state=-1", s.LastUrl.ToString());
        SOLLAZO_Repair_Model m = new SOLLAZO_Repair_BLL().GetModel(r.r_id);
        Assert.Equal((int)RepairState.PENGDING, m.r_state);
        Assert.Equal(l.l_id, m.r_lid);
    }

    [Fact]
    public void RepairState_OffersAllowedStates_AndSavesWithNote_DetailsShowProcess()
    {
        WebSession s = Admin();
        SOLLAZO_Repair_Model r = NewRepair(NewLeader());
        // For an assigned repair, the form offers value 1 labelled as processing and no option
        // with value 3.
        string form = s.Get("/sysadmin/SOLLAZO_Repair/RepairState.aspx?id=" + r.r_id);
        Assert.Contains("<option value=\"1\">处理中</option>", form);
        Assert.DoesNotContain("<option value=\"3\">", form);
        s.PostBack("/sysadmin/SOLLAZO_Repair/RepairState.aspx?id=" + r.r_id,
            new Dictionary<string, string> { { "ddlState", "1" }, { "txtNote", "已上门" } }, "btnSubmit");
        Assert.EndsWith("/sysadmin/SOLLAZO_Repair/RepairList.aspx", s.LastUrl.ToString());
        Assert.Equal((int)RepairState.PROCESSING, State(r.r_id));

        // The details page shows the ASSIGNED process text and the new note and still links to the
        // state page. It has no cost link yet, unlike the completed repair in the cost test.
        string details = s.Get("/sysadmin/SOLLAZO_Repair/RepairDetails.aspx?id=" + r.r_id);
        Assert.Contains(SOLLAZO_Process_BLL.ASSIGNED, details);
        Assert.Contains("已上门", details);
        Assert.Contains("RepairState.aspx?id=" + r.r_id, details);
        Assert.DoesNotContain("SOLLAZO_Cost_Create.aspx", details);
    }

    [Fact]
    public void RepairState_CompletedRepair_OffersNoChange()
    {
        // A completed repair gets a message in place of the ddlState drop-down.
        SOLLAZO_Repair_Model r = NewRepair(NewLeader(), RepairState.PROCESSING, RepairState.COMPLETE);
        string form = Admin().Get("/sysadmin/SOLLAZO_Repair/RepairState.aspx?id=" + r.r_id);
        Assert.Contains("报修已完成，无需设置状态", form);
        Assert.DoesNotContain("ddlState", form);
    }

    [Fact]
    public void BadEvaluation_ListsByEvaluation()
    {
        SOLLAZO_Repair_Model r = NewRepair(NewLeader(), RepairState.PROCESSING, RepairState.COMPLETE);
        // Stores a ChaPing evaluation with scores 1, 1, 1; the bad-evaluation page lists it under
        // state=-1 but not under state=1, and rows=1000 keeps paging from hiding it.
        Assert.True(new SOLLAZO_Repair_BLL().RepairEvaluation(r.r_id, (int)Evaluation.ChaPing, 1, 1, 1, "太慢"));
        WebSession s = Admin();
        Assert.Contains(r.r_title, s.Get("/sysadmin/SOLLAZO_Repair/BadEvaluation.aspx?state=-1&rows=1000"));
        Assert.DoesNotContain(r.r_title, s.Get("/sysadmin/SOLLAZO_Repair/BadEvaluation.aspx?state=1&rows=1000"));
    }

    [Fact]
    public void Costs_SaveTwoItems_AnswersJson_ThenListedWithSum()
    {
        WebSession s = Admin();
        SOLLAZO_Repair_Model r = NewRepair(NewLeader(), RepairState.PROCESSING, RepairState.COMPLETE);
        Assert.Contains("/sysadmin/SOLLAZO_Cost/SOLLAZO_Cost_Create.aspx?id=" + r.r_id, s.Get("/sysadmin/SOLLAZO_Repair/RepairDetails.aspx?id=" + r.r_id));
        // Items are posted as parallel fields: itemIndex lists the suffixes 1 and 2, and each
        // suffix carries class, amount, details and info. The page answers bare JSON, and the
        // listed total is 30.5 + 12 = 42.5.
        string json = s.Post("/sysadmin/SOLLAZO_Cost/SOLLAZO_Cost_Create.aspx", new Dictionary<string, string> {
            { "key", r.r_id.ToString() }, { "itemIndex", "1,2" },
            { "class1", "1" }, { "amounts1", "30.5" }, { "details1", "上门费" }, { "info1", "" },
            { "class2", "0" }, { "amounts2", "12" }, { "details2", "水管" }, { "info2", "一米" } });
        Assert.Equal("{\"state\":1}", json.Trim());
        string page = s.Get("/sysadmin/SOLLAZO_Cost/SOLLAZO_Cost_Create.aspx?id=" + r.r_id);
        Assert.Contains("人工费用", page);
        Assert.Contains("水管", page);
        Assert.Contains("合计：42.5", page);
    }

    [Fact]
    public void Reassignment_RequestListed_ThenRejectedWithReason()
    {
        WebSession s = Admin();
        SOLLAZO_Leader_Model l = NewLeader();
        SOLLAZO_Repair_Model r = NewRepair(l);
        SOLLAZO_Reassigned_Model rd = new SOLLAZO_Reassigned_Model();
        // The request is stored directly with rd_state -1, and saving it moves the repair to
        // REASSIGNMENT.
        rd.rd_id = Guid.NewGuid(); rd.rd_rid = r.r_id; rd.rd_lid = l.l_id; rd.rd_state = -1; rd.rd_why = "不在本区";
        rd.rd_cdate = DateTime.Now; rd.rd_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Reassigned_BLL().ReReassignedRequest(rd));
        Assert.Equal((int)RepairState.REASSIGNMENT, State(r.r_id));

        string list = s.Get("/sysadmin/SOLLAZO_Reassigned/ReassignedList.aspx?state=-1&rows=1000");
        Assert.Contains(r.r_title, list);
        Assert.Contains("ReassignedRejected.aspx?id=" + rd.rd_id, list);

        // Rejecting with a reason returns to the state=0 list and marks the request WEI_TONG_GUO.
        // It also puts the repair back to PENGDING and shows the reason on the repair details.
        s.PostBack("/sysadmin/SOLLAZO_Reassigned/ReassignedRejected.aspx?id=" + rd.rd_id,
            new Dictionary<string, string> { { "txtWhy", "请继续处理" } }, "btnSubmit");
        Assert.EndsWith("/sysadmin/SOLLAZO_Reassigned/ReassignedList.aspx?state=0", s.LastUrl.ToString());
        Assert.Equal((int)ReassignedState.WEI_TONG_GUO, new SOLLAZO_Reassigned_BLL().GetModel(rd.rd_id).rd_state);
        Assert.Equal((int)RepairState.PENGDING, State(r.r_id));
        Assert.Contains("请继续处理", s.Get("/sysadmin/SOLLAZO_Repair/RepairDetails.aspx?id=" + r.r_id));
    }
}
