/*
 * Presents a license application form for the admin area and submits it to a remote registration
 * service. On every request Page_Load builds the key file path at the site root, and CheckDefault
 * reads any existing serialized key file, asks registerclient.CheckKeyOnline for its status, and
 * chooses a panel: the form when the status is Err2 or Err6, an error panel otherwise. A button
 * click runs btnAdd_Click, which repeats that check and validates the fields in a fixed order. It
 * then posts them as a query string through sf.RequestPost and, on a non-error reply, writes the
 * key file and updates the admin account. The info field is shared state across these steps: it is
 * loaded from the file, then filled with MAC, MACCode, HIDCode and EndTime before being
 * serialized.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Repair_BLL;

namespace Project25175
{
    /// <summary>
    /// Implementing IRequiresSessionState gives the page read/write access to session state during
    /// the request.
    /// </summary>
    public class Register : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected Label LabMsg;
        protected TextBox TxtUser;
        protected TextBox TxtPassword;
        protected TextBox TxtCustName;
        protected TextBox TxtDomainName;
        protected TextBox TxtContacts;
        protected TextBox TxtQQ;
        protected TextBox TxtTelePhone;
        protected TextBox TxtEmail;
        protected TextBox TxtIPName;
        protected TextBox TxtMAC;
        protected Button btnAdd;
        /// <summary>
        /// Shown by CheckDefault when no valid license is found, so the application form can be
        /// filled in.
        /// </summary>
        protected Panel Panel1;
        protected Label LabInfo;
        /// <summary>
        /// Shown after a successful application in btnAdd_Click, with LabInfo holding the account,
        /// customer identifier and license code.
        /// </summary>
        protected Panel Panel2;
        protected Label LabError;
        /// <summary>
        /// Shown by CheckDefault when the license check returns an error or a valid license already
        /// exists, with the reason in LabError.
        /// </summary>
        protected Panel Panel3;
        protected HtmlForm Form1;

        //MAC检查接口
        RegisterClientFunction.ClientFunction sf = new RegisterClientFunction.ClientFunction();
        //定义授权资料
        _25175RegisterClient.RegisterInfo info = new _25175RegisterClient.RegisterInfo();
        //检查KEY文件及KEY的服务类
        _25175RegisterClient.RegisterClient registerclient = new  _25175RegisterClient.RegisterClient();
        //KEY文件名称
        private string filename = "info.key";
        /// <summary>
        /// Stays empty until Page_Load runs. CheckDefault and btnAdd_Click both run after Page_Load
        /// in the page lifecycle, so they always see the full path.
        /// </summary>
        private string filepath = "";

        /// <summary>
        /// Type profile property.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // Casts the context's profile to the default profile type; the cast fails if
                // another profile type is configured.
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// //Type for Application Property.
        /// </summary>
        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // MapPath("/") resolves the application root on disk, and the key file is placed
            // directly under it. The code adds a "/" separator without checking whether the path
            // already ends with one.
            filepath = Server.MapPath("/") + "/" + filename;
            //定义系统自己的类型
            info.SysType = "A003";
            if (!Page.IsPostBack)
            {
                CheckDefault();
            }

            // Runs on postbacks as well, so the panels and messages are rebuilt on every request,
            // including before btnAdd_Click.
            CheckDefault();

            //绑定单机事件 可在请求中，不能重复提交
            btnAdd.Attributes.Add("onclick", ClientScript.GetPostBackEventReference(btnAdd, "Click") + ";this.disabled=true; this.value='请求中…';this.style.backgroundColor='#FFFFC0';");
        }
        
        /// <summary>
        /// 检查是否存在合法授权
        /// </summary>
        protected bool CheckDefault()
        {
            bool result = true;
            string resultStr = "";
            // Passed to InitDefault as a prefix for the prompt shown in LabMsg.
            string infostr = "首次申请！";

            //获取本机的MAC地址
            string getmac = sf.GetMAC();
            // GetMAC returns a '|'-separated string. Index 0 is used as the MAC address here and
            // in InitDefault, and index 1 as the IP name.
            string[] mac = getmac.Split('|');

            // When no key file exists, info keeps the fresh object holding only the SysType set in
            // Page_Load.
            if (File.Exists(filepath))
            {
                //请求服务器端返回授权结果
                try
                {
                        FileStream b = new FileStream(filepath, FileMode.Open);
                        BinaryFormatter bis = new BinaryFormatter();
                        // The as cast yields null rather than throwing if the stream holds a
                        // different type. Any exception raised while reading is swallowed by the
                        // empty catch, and info is left as it was.
                        info = bis.Deserialize(b) as _25175RegisterClient.RegisterInfo;
                        b.Close();
                }
                catch (System.Exception)
                {

                }
            }

            sf.GetMacCodeForKey(info.SysType, mac[0]);
            // The status string returned here alone decides which panel is shown and whether the
            // form may be submitted.
            string getstr = registerclient.CheckKeyOnline(info.SysType, filepath);

            //是否存在合法授权、存在合法授权为true
            switch (getstr)
            {
                // Only Err2 and Err6 set result to true; both mean "not licensed", which is the
                // state in which an application is allowed. Every other known code, and any
                // unlisted reply, blocks the form.
                case ("Err0"):
                    result = false;
                    resultStr = "服务器连接异常";
                    break;
                case ("Err1"):
                    result = false;
                    resultStr = "提交的资料不正确";
                    break;
                case ("Err2"):
                    result = true;
                    resultStr = "本软件未授权";
                    break;
                case ("Err3"):
                    result = false;
                    resultStr = "授权检查失败";
                    break;
                case ("Err4"):
                    result = false;
                    resultStr = "授权已到期";
                    break;
                case ("Err5"):
                    result = false;
                    resultStr = "授权已到期";
                    break;
                case ("Err6"):
                    result = true;
                    resultStr = "本软件未授权";
                    break;
                case ("Err7"):
                    result = false;
                    resultStr = "授权文件已损坏";
                    break;
                // Any reply that is not one of the listed error codes is treated as a valid
                // license. The MACCode loaded from the key file is shown in the message, and a
                // second application is refused.
                default:
                    result = false;
                    resultStr = "服务器已经授权，授权码为" + info.MACCode + "，不需要重复申请，若有问题请联系客服！";
                    break;
            }

            //如果检查不出一个合法的授权文件,进行授权申请界面
            if (result)
            {
                // InitDefault sets its own panel visibility, which the next three lines then
                // override. The final state is therefore Panel1 visible and the others hidden.
                InitDefault(infostr);
                Panel1.Visible = true;
                Panel2.Visible = false;
                Panel3.Visible = false;
                return true;
            }
            else
            {
                Panel1.Visible = false;
                Panel2.Visible = false;
                Panel3.Visible = true;
                LabMsg.Text = "资料检查错误";
                LabError.Text = resultStr;
                // The registration key is empty, so the same key is used on every call in this
                // class. Registering a startup script again under the same type and key does not
                // add a second copy.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "ChangeMsgClass('Danger')", true);
                return false;
            }
        }

        /// <summary>
        /// 初始化申请授权资料
        /// </summary>
        protected void InitDefault(string str)
        {
            string getmac = sf.GetMAC();
            // The request's host name pre-fills the domain field. The user may still edit it
            // before submitting.
            string domain = Request.Url.Host.ToString();

            TxtDomainName.Text = domain;
            // When no MAC string is returned, the IP and MAC fields are left empty, and
            // btnAdd_Click later refuses the application for that reason.
            if (string.IsNullOrEmpty(getmac))
            {
                LabMsg.Text = "无法申请授权！";
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "ChangeMsgClass('Danger')", true);
            }
            else
            {

                string[] sysstr = getmac.Split('|');
                // Index 1 must exist, so GetMAC has to return at least one '|' whenever it returns
                // a non-empty value.
                TxtIPName.Text = sysstr[1].ToString();
                TxtMAC.Text = sysstr[0].ToString();
                LabMsg.Text = str + "请输入授权资料";
            }

            Panel1.Visible = false;
            Panel2.Visible = true;
            Panel3.Visible = false;
        }

        /// <summary>
        /// 申请授权服务
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // A single result flag gates each validation block below. Only the first failure is
            // reported, and later checks are skipped once result is false.
            bool result = true; //申请授权资料是否符合要求
            string resultStr = "";

            string vPassword = TxtPassword.Text.ToString(); //密码
            string vUserName = TxtUser.Text.ToString(); //账号
            string vIPName = TxtIPName.Text.ToString(); //IP名称
            string vMAC = TxtMAC.Text.ToString();//取MAC地址 netbios协议
            //取客户的单位名称
            string vCustName = TxtCustName.Text.ToString();
            //域名 
            string vDomainName = TxtDomainName.Text.ToString();
            //联系人 （注册资料需要提供的项目）
            string vContacts = TxtContacts.Text.ToString();
            //QQ （注册资料需要提供的项目）
            string vQQ = TxtQQ.Text.ToString();
            //电话 （注册资料需要提供的项目）
            string vTelePhone = TxtTelePhone.Text.ToString();
            //Email （注册资料需要提供的项目）
            string vEmail = TxtEmail.Text.ToString();

            //保存信息，可用于检测时的比较
            info.MAC = vMAC;
            ///申请回来的授权码
            string macCode = "";

            //放回的HID,申请日期,到期日   返回,0   返回,1   返回,2   返回,3                   
            string[] xval;
            // These placeholders keep xval non-null; a successful reply replaces them with the
            // server's comma-separated fields.
            string[] myarray = new string[] { "1", "2", "3", "4" };
            xval = myarray;

            // Every field except the password goes through InitString. The password is validated
            // and sent exactly as typed.
            vUserName = sf.InitString(vUserName);
            vIPName = sf.InitString(vIPName);
            vMAC = sf.InitString(vMAC);
            vCustName = sf.InitString(vCustName);
            vDomainName = sf.InitString(vDomainName);
            vContacts = sf.InitString(vContacts);
            vQQ = sf.InitString(vQQ);
            vTelePhone = sf.InitString(vTelePhone);
            vEmail = sf.InitString(vEmail);

            //检测是否是没有合法授权
            if (!CheckDefault())
            {
                result = false;
                resultStr = "";
            }

            //检查录入的资料是否合理
            if (result)
            {
                if (string.IsNullOrEmpty(vUserName))
                {
                    result = false;
                    resultStr = "请输入管理员账号";
                }
                else if (vUserName.Length > 20)
                {
                    result = false;
                    resultStr = "管理员账号太长";
                }
                else if (vUserName.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vPassword))
                {
                    result = false;
                    resultStr = "请输入管理员密码";
                }
                else if (vPassword.Length > 20)
                {
                    result = false;
                    resultStr = "管理员密码太长";
                }
                else if (vPassword.IndexOf("'") >= 0)
                {
                    result = false;
                    resultStr = "管理员密码不允许使用单引号";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vCustName))
                {
                    result = false;
                    resultStr = "请输入单位名称";
                }
                else if (vCustName.Length > 30)
                {
                    result = false;
                    resultStr = "单位名称太长";
                }
                else if (vCustName.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vDomainName) || vDomainName == "http://")
                {
                    result = false;
                    resultStr = "请输入系统域名";
                }
                else if (vDomainName.Length > 50)
                {
                    result = false;
                    resultStr = "系统域名太长";
                }
                else if (vDomainName.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vContacts))
                {
                    result = false;
                    resultStr = "请输入联系人";
                }
                else if (vContacts.Length > 20)
                {
                    result = false;
                    resultStr = "联系人太长";
                }
                else if (vContacts.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vQQ))
                {
                    result = false;
                    resultStr = "请输入QQ";
                }
                else if (vQQ.Length > 20)
                {
                    result = false;
                    resultStr = "QQ太长";
                }
                else if (!sf.IsNumeric(vQQ))
                {
                    result = false;
                    resultStr = "QQ必须是数字";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vTelePhone))
                {
                    result = false;
                    resultStr = "请输入电话";
                }
                else if (vTelePhone.Length > 20)
                {
                    result = false;
                    resultStr = "电话太长";
                }
                else if (vTelePhone.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
            }

            if (result)
            {
                if (string.IsNullOrEmpty(vEmail))
                {
                    result = false;
                    resultStr = "请输入邮箱";
                }
                else if (vEmail.Length > 50)
                {
                    result = false;
                    resultStr = "邮箱太长";
                }
                else if (vEmail.IndexOf("&") >= 0)
                {
                    result = false;
                    resultStr = "不允许使用特殊字符&";
                }
                else if ((vEmail.IndexOf("@") < 0) || (vEmail.IndexOf(".") < 1))
                {
                    result = false;
                    resultStr = "邮箱格式错误";
                }
            }

            if (result)
            {
                //检查资料是否正常，防止hack
                if (string.IsNullOrEmpty(vIPName) || string.IsNullOrEmpty(vMAC))
                {
                    result = false;
                    resultStr = "无法取得完整系统资料，拒绝授权！";
                }
            }

            //如果资料检查没有问题，则向服务器发出授权申请
            if (result)
            {
                try
                {
                    //获得MACCode
                    string str = sf.GetMacCodeForKey(info.SysType, vMAC);
                    macCode = str;
                    info.MACCode = str;

                    //拼接请求URL
                    string send = "http://reg.vendor.example/RegisterServer.ashx?SysType=" + info.SysType
                    + "&IPName=" + vIPName
                    + "&MAC=" + vMAC
                    + "&UserName=" + vUserName
                    + "&Password=" + vPassword
                    + "&CustName=" + vCustName
                    + "&DomainName=" + vDomainName
                    + "&MACCode=" + str
                    + "&Contacts=" + vContacts
                    + "&QQ=" + vQQ
                    + "&TelePhone=" + vTelePhone
                    + "&Email=" + vEmail;
                    //请求授权服务
                    string posttype = "test";
                    // Field values are concatenated into the URL as they stand, with no encoding
                    // applied here, and are sent with posttype "test".
                    string strss = sf.RequestPost(posttype, send, true);

                    switch (strss)
                    {
                        case ("Err0"):
                            result = false;
                            resultStr = "连接服务器异常";
                            break;
                        case ("Err1"):
                            result = false;
                            resultStr = "提交的资料缺失";
                            break;
                        case ("Err2"):
                            result = false;
                            resultStr = "服务器返回资料错误";
                            break;
                        case ("Err3"):
                            result = false;
                            resultStr = "该MAC重复申请";
                            break;
                        case ("Err4"):
                            result = false;
                            resultStr = "服务器保存申请资料错误";
                            break;
                        case ("Err5"):
                            result = false;
                            resultStr = "该MAC已超过允许的授权次数";
                            break;
                        default:
                            // Any reply other than Err0–Err5 counts as success and is split on
                            // commas. Index 1 is later shown as the customer identifier, index 2
                            // becomes HIDCode and index 3 becomes EndTime.
                            xval = strss.Split(new Char[] { ',' });
                            result = true;
                            break;
                    }

                    if (result)
                    {
                        //将探测回来的合法授权文件资料写入Key文件
                        info.HIDCode = strss.Split(new Char[] { ',' })[2];
                        // A reply with fewer than four fields throws IndexOutOfRangeException, and
                        // an unparseable fourth field throws FormatException. Both are caught
                        // below and reported as a failed application.
                        info.EndTime = DateTime.Parse(strss.Split(new Char[] { ',' })[3]);

                        // FileMode.Create overwrites any existing key file. The file is written
                        // before the account update, so it already exists even when the password
                        // update below fails.
                        FileStream a = new FileStream(filepath, FileMode.Create);
                        BinaryFormatter bf = new BinaryFormatter();

                        bf.Serialize(a, info);
                        a.Close();

                        SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
                        // The admin account is updated under the fixed sysKey with the entered
                        // user name and the EncryptPass result, so the stored password is not the
                        // plain text.
                        bool state = bll.UpdateUserAndPass(SOLLAZO_SystemAdmin_BLL.sysKey, vUserName, SOLLAZO_SystemAdmin_BLL.EncryptPass(vPassword));

                        if (!state)
                        {
                            result = false;
                            resultStr = "密码重置失败！";
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    result = false;
                    // The exception message is appended to the shown text, and result is false, so
                    // no success panel appears.
                    resultStr="申请授权失败,请重新申请"+ex.Message;
                }
            }


            if (result)
            {
                LabMsg.Text = "申请授权成功";
                // Since the key file was written, the customer identifier comes from the server's
                // second field and the code from GetMacCodeForKey.
                LabInfo.Text = "管理员账号: " + vUserName + "<br>客户标识码: " + xval[1] + "<br>合法授权码: " + macCode;
                Panel1.Visible = false;
                Panel2.Visible = true;
                Panel3.Visible = false;
            }
            else
            {
                LabMsg.Text = resultStr;
                // On failure the panels are left as CheckDefault set them during this request, and
                // only LabMsg carries the reason.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "ChangeMsgClass('Danger')", true);
            }
        }
    }
}
