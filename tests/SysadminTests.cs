/*
 * Tests the system administrator's sign-in side and account pages: login and licence refusal,
 * password reset by security answer, dashboard counts, account and answer changes, notice and
 * banner settings, the leave list and sign-out. Tests that change the admin record call SeedAdmin
 * before and after, so admin/admin with answer "repair" is in place for later tests in the shared
 * collection. Other tests get an admin session by writing sysKey into the session. LoggedIn treats
 * one dashboard text as the sign of a signed-in admin.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Repair_BLL;
using Repair_Model;
using Xunit;

// 系统管理员页面（第一部分）：登录与授权、重置密码、页头与首页、账号、须知与图片、请假列表、退出
[Collection("site")]
public class SysadminTests
{
    readonly SiteFixture site;
    public SysadminTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Twelve hex characters of a new GUID, used for user names and tags so filters match only this
    /// test's rows.
    /// </summary>
    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

    // 授权检查挡在登录前，管理员会话由测试页写入
    WebSession Admin()
    {
        WebSession s = site.NewSession();
        s.SetSession(SOLLAZO_SystemAdmin_BLL.Admin, SOLLAZO_SystemAdmin_BLL.sysKey.ToString());
        return s;
    }

    // 种子管理员：admin / admin，问题答案 repair
    static void SeedAdmin()
    {
        // Sets the user name and hashed password through UpdateUserAndPass, then reloads the model
        // to set sa_note, which the reset and answer tests treat as the security answer.
        SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
        Assert.True(bll.UpdateUserAndPass(SOLLAZO_SystemAdmin_BLL.sysKey, "admin", SOLLAZO_SystemAdmin_BLL.EncryptPass("admin")));
        SOLLAZO_SystemAdmin_Model m = bll.GetModel(SOLLAZO_SystemAdmin_BLL.sysKey);
        m.sa_note = "repair";
        Assert.True(bll.Update(m));
    }

    static SOLLAZO_User_Model NewUser(string name)
    {
        SOLLAZO_User_Model u = new SOLLAZO_User_Model();
        u.u_id = Guid.NewGuid(); u.u_name = name; u.u_user = "u" + Unique(); u.u_pass = SOLLAZO_User_BLL.EncryptPass("p");
        u.u_sex = "男"; u.u_beiginDate = DateTime.Today; u.u_phone = "1"; u.u_email = ""; u.u_idNumber = ""; u.u_address = "";
        u.u_verify = 1; u.u_islogin = false; u.u_cdate = DateTime.Now; u.u_udate = DateTime.Now;
        Assert.True(new SOLLAZO_User_BLL().Add(u));
        return u;
    }

    /// <summary>
    /// The dashboard shows this text only with an admin session, as the exit test relies on.
    /// </summary>
    static bool LoggedIn(string dashboard) { return dashboard.Contains("负责人好评率"); }

    [Fact]
    public void Login_AnswersLicenceRefusal_AndSetsNoSession()
    {
        WebSession s = site.NewSession();
        s.SetSession("sysCheckCode", "1234");
        // The code matches, yet the page answers with the licence refusal and leaves no admin
        // session, so the dashboard still lacks the signed-in text.
        string body = s.PostBack("/sysadmin/Login.aspx", new Dictionary<string, string> {
            { "txtUsername", "admin" }, { "txtPassword", "admin" }, { "txtValid", "1234" } }, "btnLogin");
        Assert.Contains("本软件未授权！", body);
        Assert.False(LoggedIn(s.Get("/sysadmin/Dashboard.aspx")));
    }

    [Fact]
    public void LicenceApplication_ShowsMachineForm_AndSubmitReachesNoServer()
    {
        WebSession s = site.NewSession();
        // The form must prefill both '|'-separated parts returned by GetMAC; submitting it then
        // reports a server connection failure.
        string[] macIp = new RegisterClientFunction.ClientFunction().GetMAC().Split('|');
        string form = s.Get("/sysadmin/Register.aspx");
        Assert.Contains("value=\"" + macIp[0] + "\"", form);
        Assert.Contains("value=\"" + macIp[1] + "\"", form);
        string body = s.PostBack("/sysadmin/Register.aspx", new Dictionary<string, string> {
            { "TxtUser", "admin" }, { "TxtPassword", "admin" }, { "TxtCustName", "单位" }, { "TxtContacts", "张三" },
            { "TxtQQ", "12345" }, { "TxtTelePhone", "1" }, { "TxtEmail", "a@b.cn" } }, "btnAdd");
        Assert.Contains("连接服务器异常", body);
    }

    string PostReset(WebSession s, string answer)
    {
        // Writes a fresh sysCheckCode before each reset post, since one attempt uses up the code.
        s.SetSession("sysCheckCode", "1234");
        return s.PostBack("/sysadmin/Reset.aspx", new Dictionary<string, string> {
            { "txtUsername", "admin" }, { "txtPassword2", answer }, { "txtValid", "1234" } }, "btnSubmit");
    }

    [Fact]
    public void Reset_WithRightAnswer_SetsARandomPassword_WrongAnswerRefused()
    {
        SeedAdmin();
        WebSession s = site.NewSession();
        Assert.Contains("重置失败，用户名或答案出错", PostReset(s, "wrong"));
        // 验证码只能用一次
        Assert.Contains("验证码已过期", s.PostBack("/sysadmin/Reset.aspx", new Dictionary<string, string> {
            { "txtUsername", "admin" }, { "txtPassword2", "repair" }, { "txtValid", "1234" } }, "btnSubmit"));
        // Each successful reset reports a new random password in the reply; only the latest one
        // logs in. SeedAdmin then restores the known password.
        string first = Regex.Match(PostReset(s, "repair"), "密码已重置为(\\w+)").Groups[1].Value;
        string second = Regex.Match(PostReset(s, "repair"), "密码已重置为(\\w+)").Groups[1].Value;
        Assert.NotEqual(first, second);
        Assert.Null(new SOLLAZO_SystemAdmin_BLL().LoginModel("admin", first));
        Assert.NotNull(new SOLLAZO_SystemAdmin_BLL().LoginModel("admin", second));
        SeedAdmin();
    }

    // 验证码图片把验证码写进 sysCheckCode：没有它时重置页答“验证码已过期”
    [Fact]
    public void ValidCode_WritesSysCheckCode()
    {
        WebSession s = site.NewSession();
        Dictionary<string, string> fields = new Dictionary<string, string> {
            { "txtUsername", "admin" }, { "txtPassword2", "repair" }, { "txtValid", "0000" } };
        // Before the image is loaded there is no sysCheckCode, so the reset page reports an
        // expired code. After loading it, that message is gone even though 0000 need not match.
        Assert.Contains("验证码已过期", s.PostBack("/sysadmin/Reset.aspx", fields, "btnSubmit"));
        Assert.StartsWith("\uFFFDPNG", s.Get("/sysadmin/ValidCode.aspx"));
        Assert.DoesNotContain("验证码已过期", s.PostBack("/sysadmin/Reset.aspx", fields, "btnSubmit"));
    }

    [Fact]
    public void HeaderAndDashboard_CountUnassignedRepairs()
    {
        WebSession s = Admin();
        // Reads two numbers: the unassigned count in the header text and the first cell of the
        // four-number table row. Adding one unassigned repair must raise both, for example from
        // {3, 3} to {4, 4}.
        Func<string, int[]> counts = html => new[] {
            int.Parse(Regex.Match(html, @"未指派报修：(\d+)").Groups[1].Value),
            int.Parse(Regex.Match(html, @"<tr><td>(\d+)</td><td>\d+</td><td>\d+</td><td>\d+</td></tr>").Groups[1].Value) };
        int[] before = counts(s.Get("/sysadmin/Dashboard.aspx"));
        SOLLAZO_Repair_Model r = new SOLLAZO_Repair_Model();
        r.r_id = Guid.NewGuid(); r.r_uid = NewUser("报修人").u_id; r.r_title = "首页" + Unique(); r.r_priority = (int)Priority.LI_KE;
        r.r_linkMan = "张三"; r.r_phone = "1"; r.r_address = "A101"; r.r_description = "灯坏了"; r.r_state = (int)RepairState.NOTASSIGNED;
        r.r_cdate = DateTime.Now; r.r_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Repair_BLL().AddRepair(r));
        string body = s.Get("/sysadmin/Dashboard.aspx");
        Assert.Equal(new[] { before[0] + 1, before[1] + 1 }, counts(body));
        Assert.Contains("'未指派'", body);
    }

    string PostUpdatePass(WebSession s, string pass)
    {
        // Always renames to root with password new456; only the old password varies, so a wrong
        // one is refused and the right one redirects.
        return s.PostBack("/sysadmin/UpdatePass.aspx", new Dictionary<string, string> {
            { "txtUser", "admin" }, { "txtPass", pass }, { "txtNewUser", "root" },
            { "txtNewPass", "new456" }, { "txtNewPass2", "new456" } }, "btnSubmit");
    }

    [Fact]
    public void UpdatePass_ChangesUserAndPassword_WrongOldRefused()
    {
        SeedAdmin();
        WebSession s = Admin();
        Assert.Contains("登陆用户名或密码失败！", PostUpdatePass(s, "wrong"));
        PostUpdatePass(s, "admin");
        Assert.EndsWith("/sysadmin/UpdatePassComplete.aspx", s.LastUrl.AbsolutePath);
        Assert.NotNull(new SOLLAZO_SystemAdmin_BLL().LoginModel("root", "new456"));
        SeedAdmin();
    }

    [Fact]
    public void UpdateAnswer_ChangesResetAnswer_WrongOldRefused()
    {
        SeedAdmin();
        WebSession s = Admin();
        // The old answer must match sa_note before the new one is saved.
        Assert.Contains("原问题答案错误", s.PostBack("/sysadmin/UpdateAnswer.aspx",
            new Dictionary<string, string> { { "txtPass", "wrong" }, { "txtNewPass", "blue" } }, "btnSubmit"));
        Assert.Contains("保存成功", s.PostBack("/sysadmin/UpdateAnswer.aspx",
            new Dictionary<string, string> { { "txtPass", "repair" }, { "txtNewPass", "blue" } }, "btnSubmit"));
        Assert.Equal("blue", new SOLLAZO_SystemAdmin_BLL().GetModel(SOLLAZO_SystemAdmin_BLL.sysKey).sa_note);
        SeedAdmin();
    }

    [Fact]
    public void ConfigUpdate_EditsRepairNotice_ShownOnDashboard()
    {
        WebSession s = Admin();
        string notice = "报修须知" + Unique();
        // Saving the bxxz entry redirects to the save-complete page, and the dashboard then shows
        // the new text.
        s.PostBack("/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=bxxz",
            new Dictionary<string, string> { { "txtContent", notice } }, "btnUpdate");
        Assert.EndsWith("/sysadmin/SOLLAZO_Config/SOLLAZO_Config_SaveComplete.aspx", s.LastUrl.AbsolutePath);
        Assert.Contains(notice, s.Get("/sysadmin/Dashboard.aspx"));
    }

    [Fact]
    public void ConfigUpdate_UnknownId_IsRefused()
    {
        // Any id other than a known entry gets the invalid-parameter message.
        Assert.Contains("无效参数！", Admin().Get("/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=x"));
    }

    string Upload(WebSession s, string fileName)
    {
        // Posts the same small byte array as file fuImg under the given name, so only the
        // extension differs between calls.
        return s.PostBack("/sysadmin/SOLLAZO_Config/SOLLAZO_Config_SetImg.aspx", new Dictionary<string, string>(), "btnUpdate",
            new Dictionary<string, (string, byte[])> { { "fuImg", (fileName, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 }) } });
    }

    [Fact]
    public void SetImg_UploadsBanner_RefusesOtherExtensions()
    {
        WebSession s = Admin();
        // The reply holds the stored path: the banner folder, a 36-character GUID and .png. The
        // BANNER config must equal it and the file must be served.
        string path = Regex.Match(Upload(s, "banner.png"), @"/control/upload/banner/[0-9a-f-]{36}\.png").Value;
        Assert.Equal(path, new SOLLAZO_Config_BLL().GetModel(SOLLAZO_Config_BLL.BANNER).cg_content);
        s.Get(path);
        Assert.Equal(System.Net.HttpStatusCode.OK, s.LastStatus);
        // A .txt name is refused, and the config keeps the earlier path.
        Assert.Contains("无效的图片格式！", Upload(s, "banner.txt"));
        Assert.Equal(path, new SOLLAZO_Config_BLL().GetModel(SOLLAZO_Config_BLL.BANNER).cg_content);
    }

    [Fact]
    public void LeaveList_ShowsLeaves_FilteredByTitleAndName()
    {
        string tag = Unique();
        // Two leaves share one tag, so each filter can be checked by showing one and hiding the
        // other.
        foreach (string who in new[] { "甲" + tag, "乙" + tag })
        {
            SOLLAZO_Leave_Model m = new SOLLAZO_Leave_Model();
            m.le_id = Guid.NewGuid(); m.le_title = "请假" + who; m.le_uid = NewUser(who).u_id; m.le_phone = "1"; m.le_name = who;
            m.le_time1 = DateTime.Today; m.le_time2 = DateTime.Today.AddDays(1); m.le_remark = ""; m.le_cdate = DateTime.Now; m.le_udate = DateTime.Now;
            Assert.True(new SOLLAZO_Leave_BLL().Add(m));
        }
        WebSession s = Admin();
        string all = s.Get("/sysadmin/LeaveList.aspx");
        Assert.Contains("请假甲" + tag, all);
        Assert.Contains("请假乙" + tag, all);
        string byTitle = s.Get("/sysadmin/LeaveList.aspx?title=" + Uri.EscapeDataString("请假甲" + tag));
        Assert.Contains("请假甲" + tag, byTitle);
        Assert.DoesNotContain("请假乙" + tag, byTitle);
        string byName = s.Get("/sysadmin/LeaveList.aspx?name=" + Uri.EscapeDataString("乙" + tag));
        Assert.Contains("请假乙" + tag, byName);
        Assert.DoesNotContain("请假甲" + tag, byName);
    }

    [Fact]
    public void Exit_ClearsSession()
    {
        WebSession s = Admin();
        Assert.True(LoggedIn(s.Get("/sysadmin/Dashboard.aspx")));
        // Visiting Exit.aspx drops the admin session, so the dashboard no longer shows the
        // signed-in text.
        s.Get("/sysadmin/Exit.aspx");
        Assert.False(LoggedIn(s.Get("/sysadmin/Dashboard.aspx")));
    }
}
