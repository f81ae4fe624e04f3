/*
 * Drives the leader pages of the running site through WebSession, while creating and checking data
 * directly with the BLLs. Most tests make their own leader, and where needed their own user and
 * assigned repair, with unique names, so tests sharing one database do not see each other's rows.
 * SignIn seeds the captcha in the session, posts the login form and asserts the redirect to the
 * repair list, and later requests reuse that session's cookies. Results are checked both in the
 * returned HTML or final URL and by reading the database back through the BLLs.
 */
using System;
using System.Collections.Generic;
using Repair_BLL;
using Repair_Model;
using Xunit;

// 维修负责人页面：登录、我的报修单、申请改派与撤回、修改用户名和密码
[Collection("site")]
public class LeaderTests
{
    readonly SiteFixture site;
    public LeaderTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Twelve hex characters of a new Guid keep numbers, user names and titles distinct between
    /// tests.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

    // 负责人由 BLL 建立，密码明文保存
    static SOLLAZO_Leader_Model NewLeader()
    {
        SOLLAZO_Leader_Model m = new SOLLAZO_Leader_Model();
        m.l_id = Guid.NewGuid();
        m.l_number = Unique(); m.l_name = "负责人"; m.l_user = "ld" + Unique(); m.l_pass = "pw123";
        m.l_sex = "男"; m.l_beginDate = DateTime.Today; m.l_phone = "1"; m.l_idNumber = ""; m.l_address = "";
        m.l_email = ""; m.l_specialty = ""; m.l_note = ""; m.l_cdate = DateTime.Now; m.l_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Leader_BLL().Add(m));
        return m;
    }

    // 报修单由 AddRepair 建立，再用 AssignedLeader 指派给负责人（状态 0 待处理）
    static Guid NewAssignedRepair(Guid leader, string title)
    {
        SOLLAZO_User_Model u = new SOLLAZO_User_Model();
        u.u_id = Guid.NewGuid(); u.u_name = "用户"; u.u_user = "u" + Unique(); u.u_pass = SOLLAZO_User_BLL.EncryptPass("p");
        u.u_sex = "男"; u.u_beiginDate = DateTime.Today; u.u_phone = "1"; u.u_email = ""; u.u_idNumber = ""; u.u_address = "";
        u.u_verify = 1; u.u_islogin = false; u.u_cdate = DateTime.Now; u.u_udate = DateTime.Now;
        Assert.True(new SOLLAZO_User_BLL().Add(u));
        SOLLAZO_Repair_Model r = new SOLLAZO_Repair_Model();
        r.r_id = Guid.NewGuid(); r.r_uid = u.u_id; r.r_title = title; r.r_priority = 1; r.r_linkMan = "张三";
        r.r_phone = "1"; r.r_address = "A101"; r.r_description = "灯坏了"; r.r_state = -1;
        r.r_cdate = DateTime.Now; r.r_udate = DateTime.Now;
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Assert.True(bll.AddRepair(r));
        Assert.True(bll.AssignedLeader(leader, r.r_id));
        return r.r_id;
    }

    string PostLogin(WebSession s, string user, string pass, string code)
    {
        // The captcha value is put into this browser's session before the login page is fetched
        // and posted, so a typed "1234" matches and any other code, such as "9999", does not.
        s.SetSession("CheckCode", "1234");
        return s.PostBack("/Leader/Login.aspx", new Dictionary<string, string> {
            { "txtUsername", user }, { "txtPassword", pass }, { "txtValid", code } }, "btnSubmit");
    }

    WebSession SignIn(SOLLAZO_Leader_Model l)
    {
        WebSession s = site.NewSession();
        PostLogin(s, l.l_user, l.l_pass, "1234");
        // A successful login ends, after redirects, on the repair list; any other page fails the
        // assertion.
        Assert.Equal("/Leader/SOLLAZO_Repair/RepairList.aspx", s.LastUrl.AbsolutePath);
        return s;
    }

    [Fact]
    public void SignIn_OpensRepairList()
    {
        SignIn(NewLeader());
    }

    [Fact]
    public void WrongPassword_IsRefused()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        WebSession s = site.NewSession();
        Assert.Contains("用户登录失败", PostLogin(s, l.l_user, "wrong", "1234"));
        // A refused login stays on the login page and shows the failure text.
        Assert.Equal("/Leader/Login.aspx", s.LastUrl.AbsolutePath);
    }

    [Fact]
    public void WrongCaptcha_IsRefused()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        WebSession s = site.NewSession();
        Assert.Contains("验证码错误", PostLogin(s, l.l_user, l.l_pass, "9999"));
    }

    [Fact]
    public void RepairList_WithoutLogin_SendsToLeaderLogin()
    {
        // Only the returned body is checked for the leader login address, not the URL the request
        // ended on.
        Assert.Contains("/LeaderLogin.aspx", site.NewSession().Get("/Leader/SOLLAZO_Repair/RepairList.aspx"));
    }

    [Fact]
    public void RepairList_ShowsOnlyOwnRepairs_FilteredByState()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        string mine = "我的" + Unique(), other = "别人的" + Unique();
        // The second repair belongs to another leader, so only the first title may appear; that
        // repair is pending, so it shows under state=0 but not under state=1.
        NewAssignedRepair(l.l_id, mine);
        NewAssignedRepair(NewLeader().l_id, other);
        WebSession s = SignIn(l);
        string all = s.Get("/Leader/SOLLAZO_Repair/RepairList.aspx");
        Assert.Contains(mine, all);
        Assert.DoesNotContain(other, all);
        Assert.Contains(mine, s.Get("/Leader/SOLLAZO_Repair/RepairList.aspx?state=0"));
        Assert.DoesNotContain(mine, s.Get("/Leader/SOLLAZO_Repair/RepairList.aspx?state=1"));
    }

    [Fact]
    public void AskForReassignment_ListsRequest_AndMarksRepair()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        string title = "改派" + Unique();
        Guid rid = NewAssignedRepair(l.l_id, title);
        WebSession other = SignIn(NewLeader());
        // Another leader who opens the request page for this repair is sent back to the repair
        // list without seeing its title.
        Assert.DoesNotContain(title, other.Get("/Leader/SOLLAZO_Reassigned/ReassignedCreate.aspx?id=" + rid));
        Assert.Equal("/Leader/SOLLAZO_Repair/RepairList.aspx", other.LastUrl.AbsolutePath);
        WebSession s = SignIn(l);
        string why = "不在我的区域" + Unique();
        // The owner's postback with a reason lands on the request list, which shows that reason,
        // and the repair moves into the reassignment state.
        string body = s.PostBack("/Leader/SOLLAZO_Reassigned/ReassignedCreate.aspx?id=" + rid,
            new Dictionary<string, string> { { "txtWhy", why } }, "btnSubmit");
        Assert.Equal("/Leader/SOLLAZO_Reassigned/ReassignedList.aspx", s.LastUrl.AbsolutePath);
        Assert.Contains(why, body);
        Assert.Equal((int)RepairState.REASSIGNMENT, new SOLLAZO_Repair_BLL().GetModel(rid).r_state);
    }

    // 撤回：改派申请由 BLL 建立，页面删除它，报修单回到初始状态
    [Fact]
    public void WithdrawReassignment_RemovesRequest()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        Guid rid = NewAssignedRepair(l.l_id, "撤回" + Unique());
        SOLLAZO_Reassigned_Model rd = new SOLLAZO_Reassigned_Model();
        rd.rd_id = Guid.NewGuid(); rd.rd_rid = rid; rd.rd_lid = l.l_id; rd.rd_state = -1; rd.rd_why = "撤回理由" + Unique();
        rd.rd_cdate = DateTime.Now; rd.rd_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Reassigned_BLL().ReReassignedRequest(rd));
        WebSession s = SignIn(l);
        Assert.Contains(rd.rd_why, s.Get("/Leader/SOLLAZO_Reassigned/ReassignedList.aspx"));
        // The did query answers with text containing "state":1 once spaces are stripped, and
        // afterwards the list no longer shows the reason.
        Assert.Contains("\"state\":1", s.Get("/Leader/SOLLAZO_Reassigned/ReassignedList.aspx?did=" + rd.rd_id).Replace(" ", ""));
        Assert.DoesNotContain(rd.rd_why, s.Get("/Leader/SOLLAZO_Reassigned/ReassignedList.aspx"));
        Assert.NotEqual((int)RepairState.REASSIGNMENT, new SOLLAZO_Repair_BLL().GetModel(rid).r_state);
    }

    string PostUpdatePass(WebSession s, string user, string pass, string newUser)
    {
        // Both new-password fields carry the same "new456", so between tests only the old
        // credentials and the new user name vary.
        return s.PostBack("/Leader/UpdatePass.aspx", new Dictionary<string, string> {
            { "txtUser", user }, { "txtPass", pass }, { "txtNewUser", newUser },
            { "txtNewPass", "new456" }, { "txtNewPass2", "new456" } }, "btnSubmit");
    }

    [Fact]
    public void UpdatePass_ChangesUserAndPassword()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        WebSession s = SignIn(l);
        string newUser = "nu" + Unique();
        PostUpdatePass(s, l.l_user, l.l_pass, newUser);
        Assert.Equal("/Leader/UpdatePassComplete.aspx", s.LastUrl.AbsolutePath);
        SOLLAZO_Leader_BLL bll = new SOLLAZO_Leader_BLL();
        // Logging in works with the new name and password, and no longer works with the old pair.
        Assert.NotNull(bll.LoginModel(newUser, "new456"));
        Assert.Null(bll.LoginModel(l.l_user, l.l_pass));
    }

    [Fact]
    public void UpdatePass_WrongOldPassword_IsRefused()
    {
        SOLLAZO_Leader_Model l = NewLeader();
        WebSession s = SignIn(l);
        // A wrong old password is rejected with an error text, and the original credentials keep
        // working.
        Assert.Contains("登陆用户名或密码失败", PostUpdatePass(s, l.l_user, "wrong", "nu" + Unique()));
        Assert.NotNull(new SOLLAZO_Leader_BLL().LoginModel(l.l_user, l.l_pass));
    }

    [Fact]
    public void UpdatePass_TakenUserName_IsRefused()
    {
        SOLLAZO_Leader_Model l = NewLeader(), other = NewLeader();
        WebSession s = SignIn(l);
        // A new user name already held by another leader is refused, and the account keeps its old
        // credentials.
        Assert.Contains("用户名已存在", PostUpdatePass(s, l.l_user, l.l_pass, other.l_user));
        Assert.NotNull(new SOLLAZO_Leader_BLL().LoginModel(l.l_user, l.l_pass));
    }
}
