/*
 * Tests the pages of a signed-in repair user: filing a repair with photos, cancelling, evaluating,
 * the own-repairs list, leave requests, and changing name and password. Users, leaders and repairs
 * are created through the business layer. Instead of logging in, SignIn puts the user's id under
 * SOLLAZO_User_BLL.Admin in a new session. Row cuts the table row holding a given title out of a
 * list page, so checks on links and state text apply to that repair only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Repair_BLL;
using Repair_Model;
using Xunit;

// 报修用户页面：报修（含照片）、取消、评价、我的报修、请假与撤销、修改用户名和密码
[Collection("site")]
public class UserTests
{
    readonly SiteFixture site;
    public UserTests(SiteFixture site) { this.site = site; }

    static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

    // 已审核的报修用户，由 BLL 建立
    static SOLLAZO_User_Model NewUser()
    {
        SOLLAZO_User_Model u = new SOLLAZO_User_Model();
        // The password p123 is hashed with EncryptPass; the UpdatePass test types p123 as the old
        // password.
        u.u_id = Guid.NewGuid(); u.u_name = "用户"; u.u_user = "u" + Unique(); u.u_pass = SOLLAZO_User_BLL.EncryptPass("p123");
        u.u_sex = "男"; u.u_beiginDate = DateTime.Today; u.u_phone = "13800000000"; u.u_email = ""; u.u_idNumber = ""; u.u_address = "";
        u.u_verify = 1; u.u_islogin = false; u.u_cdate = DateTime.Now; u.u_udate = DateTime.Now;
        Assert.True(new SOLLAZO_User_BLL().Add(u));
        return u;
    }

    /// <summary>
    /// Only the id is returned, because callers just pass it to AssignedLeader.
    /// </summary>
    static Guid NewLeader()
    {
        SOLLAZO_Leader_Model m = new SOLLAZO_Leader_Model();
        m.l_id = Guid.NewGuid(); m.l_number = Unique(); m.l_name = "负责人"; m.l_user = "ld" + Unique(); m.l_pass = "pw";
        m.l_sex = "男"; m.l_beginDate = DateTime.Today; m.l_phone = "1"; m.l_idNumber = ""; m.l_address = "";
        m.l_email = ""; m.l_specialty = ""; m.l_note = ""; m.l_cdate = DateTime.Now; m.l_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Leader_BLL().Add(m));
        return m.l_id;
    }

    // 未指派的报修单（状态 -1）
    static Guid NewRepair(Guid uid, string title)
    {
        SOLLAZO_Repair_Model r = new SOLLAZO_Repair_Model();
        r.r_id = Guid.NewGuid(); r.r_uid = uid; r.r_title = title; r.r_priority = 1; r.r_linkMan = "张三";
        r.r_phone = "1"; r.r_address = "A101"; r.r_description = "灯坏了"; r.r_state = -1;
        r.r_cdate = DateTime.Now; r.r_udate = DateTime.Now;
        Assert.True(new SOLLAZO_Repair_BLL().AddRepair(r));
        return r.r_id;
    }

    WebSession SignIn(SOLLAZO_User_Model u)
    {
        WebSession s = site.NewSession();
        s.SetSession(SOLLAZO_User_BLL.Admin, u.u_id.ToString());
        return s;
    }

    // 列表中含该标题的那一行
    static string Row(string html, string title)
    {
        // The tempered part (?:(?!</tr>).)* cannot cross a row end, so the match runs from the
        // nearest <tr> before the title to the first </tr> after it; Singleline lets the dot cross
        // line breaks. For example, in "<tr>a</tr><tr>T</tr>" with title T, only "<tr>T</tr>"
        // matches. No match gives an empty string.
        return Regex.Match(html, @"<tr>(?:(?!</tr>).)*" + Regex.Escape(title) + @".*?</tr>", RegexOptions.Singleline).Value;
    }

    /// <summary>
    /// findex lists the numbers of the attached file fields, for example "1,2" for file1 and file2;
    /// files may be null when nothing is attached.
    /// </summary>
    string PostRepair(WebSession s, string title, IDictionary<string, (string, byte[])> files, string findex)
    {
        return s.PostBack("/user/Repair.aspx", new Dictionary<string, string> {
            { "txtr_title", title }, { "ddlPriority", "0" }, { "txtr_linkMan", "李四" }, { "txtr_phone", "123" },
            { "txtr_address", "B202" }, { "txtr_description", "水管漏水" }, { "findex", findex } }, "btnSubmit", files);
    }

    [Fact]
    public void Pages_WithoutLogin_SendToLogin()
    {
        // Without a session user, the reply points to the login page path.
        Assert.Contains("/Default.aspx", site.NewSession().Get("/user/Default.aspx"));
    }

    [Fact]
    public void FileRepair_WithTwoPhotos_ListedUnassigned_PhotosShown()
    {
        WebSession s = SignIn(NewUser());
        string title = "漏水" + Unique();
        byte[] jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 }, png = { 0x89, 0x50, 0x4E, 0x47, 4, 5 };
        // b.PNG is stored and shown with a lowercase .png ending, and both photos must be served.
        string list = PostRepair(s, title, new Dictionary<string, (string, byte[])> { { "file1", ("a.jpg", jpg) }, { "file2", ("b.PNG", png) } }, "1,2");
        Assert.EndsWith("/user/Default.aspx?state=-1", s.LastUrl.ToString());
        string row = Row(list, title);
        Assert.Contains("未指派", row);
        Assert.Contains("RepairDelete.aspx?id=", row);
        // The repair id is taken from the details link in its row, since the page chose it.
        string id = Regex.Match(row, @"RepairDetails\.aspx\?id=([0-9a-fA-F-]{36})").Groups[1].Value;
        string details = s.Get("/user/RepairDetails.aspx?id=" + id);
        Assert.Contains(title, details);
        List<string> photos = Regex.Matches(details, @"src=""(/control/upload/repair/[^""]+)""").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(2, photos.Count);
        Assert.Contains(photos, p => p.EndsWith(".jpg"));
        Assert.Contains(photos, p => p.EndsWith(".png"));
        foreach (string p in photos) { s.Get(p); Assert.Equal(System.Net.HttpStatusCode.OK, s.LastStatus); }
    }

    [Fact]
    public void FileRepair_TooLongTitle_IsRefused()
    {
        SOLLAZO_User_Model u = NewUser();
        WebSession s = SignIn(u);
        // 256 characters exceed the 255 limit; no rows from GetStateNumber for this user shows
        // nothing was saved.
        Assert.Contains("标题最多只能填写255个字符", PostRepair(s, new string('长', 256), null, ""));
        Assert.Equal(0, new SOLLAZO_Repair_BLL().GetStateNumber(u.u_id).Rows.Count);
    }

    [Fact]
    public void FileRepair_RefusedExtension_IsRefused()
    {
        SOLLAZO_User_Model u = NewUser();
        WebSession s = SignIn(u);
        // An .exe attachment is refused, and the repair itself is not stored.
        string body = PostRepair(s, "坏文件" + Unique(), new Dictionary<string, (string, byte[])> { { "file1", ("x.exe", new byte[] { 1 }) } }, "1");
        Assert.Contains("图片格式无效", body);
        Assert.Equal(0, new SOLLAZO_Repair_BLL().GetStateNumber(u.u_id).Rows.Count);
    }

    [Fact]
    public void CancelRepair_Unassigned_IsCancelled_Assigned_IsNot()
    {
        SOLLAZO_User_Model u = NewUser();
        string open = "可取消" + Unique(), taken = "已指派" + Unique();
        Guid openId = NewRepair(u.u_id, open), takenId = NewRepair(u.u_id, taken);
        Assert.True(new SOLLAZO_Repair_BLL().AssignedLeader(NewLeader(), takenId));
        WebSession s = SignIn(u);
        // Another user cannot cancel this repair. The owner can while it is unassigned, but not
        // once a leader is assigned; the cancelled one leaves the list.
        Assert.Contains("取消申请失败", SignIn(NewUser()).Get("/user/RepairDelete.aspx?id=" + openId));
        Assert.Contains("成功取消", s.Get("/user/RepairDelete.aspx?id=" + openId));
        Assert.Contains("取消申请失败", s.Get("/user/RepairDelete.aspx?id=" + takenId));
        string list = s.Get("/user/Default.aspx");
        Assert.DoesNotContain(open, list);
        Assert.Contains(taken, list);
    }

    [Fact]
    public void Evaluate_CompletedRepair_StoresScores_SecondVisitGoesToExist()
    {
        SOLLAZO_User_Model u = NewUser();
        string title = "评价" + Unique();
        Guid rid = NewRepair(u.u_id, title);
        SOLLAZO_Repair_BLL bll = new SOLLAZO_Repair_BLL();
        Assert.True(bll.AssignedLeader(NewLeader(), rid));
        // The repair must go through PROCESSING to COMPLETE before the list offers the evaluation
        // link.
        Assert.True(bll.RepairStateModify(rid, RepairState.PROCESSING, "开始"));
        Assert.True(bll.RepairStateModify(rid, RepairState.COMPLETE, "修好了"));
        WebSession s = SignIn(u);
        Assert.Contains("Evaluation.aspx?id=" + rid, Row(s.Get("/user/Default.aspx"), title));
        string comment = "很快" + Unique();
        // score carries speed, attitude and quality in that order, as the stored 4, 3, 5 show;
        // rbZhongPing stores r_evaluation 0 and adds a process entry naming it.
        s.PostBack("/user/Evaluation.aspx?id=" + rid, new Dictionary<string, string> {
            { "evaluation", "rbZhongPing" }, { "score", "4,3,5" }, { "txtContent", comment } }, "btnSubmit");
        Assert.EndsWith("/user/EvaluationComplete.aspx", s.LastUrl.ToString());
        SOLLAZO_Repair_Model m = bll.GetModel(rid);
        Assert.Equal((int)RepairState.COMPLETE_EVALUATION, m.r_state);
        Assert.Equal(new[] { 0, 4, 3, 5 }, new[] { m.r_evaluation, m.r_speed, m.r_attitude, m.r_quality });
        Assert.Equal(comment, m.r_eContent);
        Assert.Contains(new SOLLAZO_Process_BLL().RepairProcess(rid).Rows.Cast<DataRow>(), r => r["p_process"].ToString().Contains("中评"));
        // A second visit redirects to EvaluationExist, because the repair is already evaluated.
        s.Get("/user/Evaluation.aspx?id=" + rid);
        Assert.EndsWith("/user/EvaluationExist.aspx", s.LastUrl.ToString());
    }

    [Fact]
    public void MyList_ShowsOnlyMine_FilteredByState()
    {
        SOLLAZO_User_Model u = NewUser();
        string open = "我的未指派" + Unique(), taken = "我的待处理" + Unique(), other = "别人的" + Unique();
        NewRepair(u.u_id, open);
        Assert.True(new SOLLAZO_Repair_BLL().AssignedLeader(NewLeader(), NewRepair(u.u_id, taken)));
        NewRepair(NewUser().u_id, other);
        WebSession s = SignIn(u);
        string all = s.Get("/user/Default.aspx");
        Assert.Contains(open, all);
        Assert.Contains(taken, all);
        Assert.DoesNotContain(other, all);
        string unassigned = s.Get("/user/Default.aspx?state=-1");
        Assert.Contains(open, unassigned);
        Assert.DoesNotContain(taken, unassigned);
    }

    string PostLeave(WebSession s, string title)
    {
        return s.PostBack("/user/Leave.aspx", new Dictionary<string, string> {
            { "txtle_title", title }, { "txtle_time1", "2024-05-01 08:00" }, { "txtle_time2", "2024-05-02 18:00" }, { "txtle_remark", "回家" } }, "btnSubmit");
    }

    [Fact]
    public void Leave_FiledAndWithdrawn()
    {
        WebSession s = SignIn(NewUser());
        string title = "请假" + Unique();
        string list = PostLeave(s, title);
        Assert.EndsWith("/user/MyLeave.aspx", s.LastUrl.ToString());
        string id = Regex.Match(Row(list, title), @"deleteid=([0-9a-fA-F-]{36})").Groups[1].Value;
        // A deleteid from another user answers state -1 and keeps the leave; spaces are stripped
        // before matching the JSON. The owner's delete then answers state 1 and removes it.
        Assert.Contains("\"state\":-1", SignIn(NewUser()).Get("/user/MyLeave.aspx?deleteid=" + id).Replace(" ", ""));
        Assert.Contains(title, s.Get("/user/MyLeave.aspx"));
        Assert.Contains("\"state\":1", s.Get("/user/MyLeave.aspx?deleteid=" + id).Replace(" ", ""));
        Assert.DoesNotContain(title, s.Get("/user/MyLeave.aspx"));
    }

    [Fact]
    public void Leave_TooLongTitle_IsRefused()
    {
        WebSession s = SignIn(NewUser());
        // 51 characters exceed the 50 limit, and the leave must not appear in the list.
        string title = new string('假', 51);
        Assert.Contains("标题最多只能填写50个字符", PostLeave(s, title));
        Assert.DoesNotContain(title, s.Get("/user/MyLeave.aspx"));
    }

    [Fact]
    public void UpdatePass_ChangesUserAndPassword()
    {
        SOLLAZO_User_Model u = NewUser();
        WebSession s = SignIn(u);
        string newUser = "nu" + Unique();
        // The old name and p123 are required; afterwards only the new name and new456 log in.
        s.PostBack("/user/UpdatePass.aspx", new Dictionary<string, string> {
            { "txtUser", u.u_user }, { "txtPass", "p123" }, { "txtNewUser", newUser },
            { "txtNewPass", "new456" }, { "txtNewPass2", "new456" } }, "btnSubmit");
        Assert.EndsWith("/user/UpdatePassComplete.aspx", s.LastUrl.ToString());
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        Assert.NotNull(bll.LoginModel(newUser, "new456"));
        Assert.Null(bll.LoginModel(u.u_user, "p123"));
    }
}
