/*
 * Drives the public pages through a browser-like session from the shared fixture: registration,
 * user and leader login with a captcha, and the captcha image. Each test builds a unique user name
 * from a fresh GUID so runs don't collide in the shared database. Each test checks both the
 * returned HTML and the stored state read back through the business-layer classes. Login tests
 * write the "CheckCode" session value before posting, so the typed code can be matched against a
 * known value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Repair_BLL;
using Repair_Model;
using Xunit;

/// <summary>
/// Every class in the "site" collection shares one SiteFixture instance, and xUnit runs those
/// classes one after another rather than in parallel.
/// </summary>
[Collection("site")]
public class PublicTests
{
    readonly SiteFixture site;
    public PublicTests(SiteFixture site) { this.site = site; }

    /// <summary>
    /// Builds the fields of a valid registration for the given user name with both password boxes
    /// equal, so the validators pass; callers change single entries to provoke one failure.
    /// </summary>
    Dictionary<string, string> Registration(string user)
    {
        return new Dictionary<string, string> {
            { "txtu_name", "张三" }, { "txtu_user", user }, { "txtu_pass", "pass1" }, { "txtu_pass2", "pass1" },
            { "txtu_beiginDate", "2020-01-02" }, { "txtu_phone", "13800000000" }, { "txtu_email", "a@b.cn" },
            { "txtu_idNumber", "110101" }, { "txtu_address", "一号楼" } };
    }

    /// <summary>
    /// Writes a fresh code before every post because a login attempt uses up the session code, as
    /// the reuse check in the second test shows.
    /// </summary>
    string Login(WebSession browser, string user, string pass, string code)
    {
        browser.SetSession("CheckCode", "1234");
        return browser.PostBack("/Default.aspx", new Dictionary<string, string> { { "txtUser", user }, { "txtPass", pass }, { "txtValid", code } }, "btnSubmit");
    }

    [Fact]
    public void RegisterCreatesAnUnverifiedAccountAndRefusesATakenUserName()
    {
        // Eight hex characters of a new GUID keep the name unique, so the taken-name check below
        // can only hit the account created here.
        string user = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8);
        var browser = site.NewSession();
        string body = browser.PostBack("/Register.aspx", Registration(user), "btn_Submit");
        Assert.EndsWith("/RegisterComplete.aspx", browser.LastUrl.AbsolutePath);
        Assert.Contains("等待系统管理员审核", body);
        Assert.True(new SOLLAZO_User_BLL().isExistUserName(user));

        // A new session repeats the same registration, so the refusal must come from the stored
        // name and not from session state.
        body = site.NewSession().PostBack("/Register.aspx", Registration(user), "btn_Submit");
        Assert.Contains("用户名已存在", body);

        // 校验控件不通过时不保存
        Dictionary<string, string> mismatch = Registration(user + "x");
        // Only the confirm box changes, so the mismatch message alone must stop the save; the "x"
        // name is then checked as not stored.
        mismatch["txtu_pass2"] = "other";
        Assert.Contains("两次密码不一致", site.NewSession().PostBack("/Register.aspx", mismatch, "btn_Submit"));
        Assert.False(new SOLLAZO_User_BLL().isExistUserName(user + "x"));
    }

    [Fact]
    public void UserLoginWaitsForVerificationAndChecksTheCaptcha()
    {
        string user = "log" + Guid.NewGuid().ToString("N").Substring(0, 8);
        var browser = site.NewSession();
        browser.PostBack("/Register.aspx", Registration(user), "btn_Submit");

        // A fresh registration is unverified, so even the right password and code get the
        // awaiting-review message and the session key stays empty.
        Assert.Contains("尚未通过管理员审核", Login(browser, user, "pass1", "1234"));
        Assert.Equal("", browser.GetSession(SOLLAZO_User_BLL.Admin));

        // Approves the account directly through the business layer by setting u_verify to
        // VERIFY_OK, since no admin page is involved here.
        var bll = new SOLLAZO_User_BLL();
        SOLLAZO_User_Model model = bll.LoginModel(user, "pass1");
        model.u_verify = (int)UserVerify.VERIFY_OK;
        Assert.True(bll.Update(model));

        // A wrong code and a wrong password give different messages, so the captcha is checked as
        // a step of its own.
        Assert.Contains("验证码输入失败", Login(browser, user, "pass1", "9999"));
        Assert.Contains("用户登录失败", Login(browser, user, "wrong", "1234"));
        // 验证码只能用一次
        Assert.Contains("验证码输入失败", browser.PostBack("/Default.aspx", new Dictionary<string, string> { { "txtUser", user }, { "txtPass", "pass1" }, { "txtValid", "1234" } }, "btnSubmit"));
        // Verified account, fresh code and right password: the page redirects to the user home and
        // stores the user's id under the session key.
        Login(browser, user, "pass1", "1234");
        Assert.Equal("/user/Default.aspx", browser.LastUrl.AbsolutePath);
        Assert.Equal(model.u_id.ToString(), browser.GetSession(SOLLAZO_User_BLL.Admin));
    }

    [Fact]
    public void LeaderLoginRemembersTheUserName()
    {
        string user = "ld" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // The leader's password is stored as written, and the login below types the same string.
        var leader = new SOLLAZO_Leader_Model { l_id = Guid.NewGuid(), l_number = user, l_name = "李四", l_user = user, l_pass = "lp1", l_cdate = DateTime.Now, l_udate = DateTime.Now };
        Assert.True(new SOLLAZO_Leader_BLL().Add(leader));

        var browser = site.NewSession();
        Assert.Contains("/control/upload/rcode/", browser.Get("/LeaderLogin.aspx"));
        browser.SetSession("CheckCode", "5678");
        var wrong = new Dictionary<string, string> { { "txtUser", user }, { "txtPass", "wrong" }, { "txtValid", "5678" } };
        // The same fields are posted twice: the first fails on the password, the second on the
        // captcha because the first attempt used up the code.
        Assert.Contains("用户登录失败", browser.PostBack("/LeaderLogin.aspx", wrong, "btnSubmit"));
        Assert.Contains("验证码输入失败", browser.PostBack("/LeaderLogin.aspx", wrong, "btnSubmit"));
        browser.SetSession("CheckCode", "5678");
        browser.PostBack("/LeaderLogin.aspx", new Dictionary<string, string> {
            { "txtUser", user }, { "txtPass", "lp1" }, { "txtValid", "5678" }, { "cbSaveLoginInfo", "on" } }, "btnSubmit");
        Assert.Equal("/Leader/SOLLAZO_Repair/RepairList.aspx", browser.LastUrl.AbsolutePath);
        Assert.Equal(leader.l_id.ToString(), browser.GetSession(SOLLAZO_Leader_BLL.Admin));
        // Ticking cbSaveLoginInfo sets a leaderLogin cookie, and the next load of the login page
        // fills the user-name box from it.
        Assert.NotNull(browser.Cookies.GetCookies(new Uri(site.BaseUrl))["leaderLogin"]);
        Assert.Contains("value=\"" + user + "\"", browser.Get("/LeaderLogin.aspx"));
    }

    [Fact]
    public void CaptchaIsAPngAndSetsTheSessionCode()
    {
        var browser = site.NewSession();
        // Characters 1 to 3 of the body must read "PNG", and the request must leave a four-digit
        // code in the CheckCode session entry.
        Assert.Equal("PNG", browser.Get("/ValidCode.aspx").Substring(1, 3));
        Assert.Matches("^[0-9]{4}$", browser.GetSession("CheckCode"));
    }
}
