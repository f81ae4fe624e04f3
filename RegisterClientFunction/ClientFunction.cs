/*
 * Shared client helpers. One posts a form-encoded string to a URL and returns the trimmed reply.
 * Another builds a machine identifier from network adapter data read through WMI. The rest hash,
 * strip quotes from, or check digits in strings. GetMacCodeForKey relies on md5: it prefixes the
 * system type, takes the 16-character MD5 slice, upper-cases it and prefixes the type again. No
 * method keeps state between calls.
 */
using System;
using System.Text;
using System.Web.Security;
using System.Management;
using System.Data.SqlClient;
using System.Net;
using System.Data;

namespace RegisterClientFunction
{
    /// <summary>
    ///共用的函数
    /// </summary>
    public class ClientFunction
    {
        /// <summary>
        /// POST方式请求提交到服务器
        /// </summary>
        /// <param name="PostData">提交的字符串</param>
        /// <param name="url">请求地址</param>
        /// <param name="isProxy">是否通过代理服务器向数据库服务器请求数据</param>
        /// <returns></returns>
        public string RequestPost(string PostData, string url, bool isProxy)
        {
            string str = "";
            try
            {
                // The payload goes as a single form field named s. It is URL-encoded first, so
                // characters such as & or = inside PostData cannot split it into extra fields, and
                // is then turned into UTF-8 bytes.
                byte[] postdata = Encoding.UTF8.GetBytes("s=" + System.Web.HttpUtility.UrlEncode(PostData));
                WebClient myclient = new WebClient();
                myclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                myclient.Headers.Add("ContentLength", PostData.Length.ToString());
                // When isProxy is true the system proxy settings are used; otherwise the client's
                // own default proxy applies.
                if (isProxy)
                    myclient.Proxy = WebRequest.GetSystemWebProxy();
                byte[] responseData = myclient.UploadData(url, "POST", postdata);
                // The reply is decoded as UTF-8 and trimmed of surrounding whitespace before it is
                // returned.
                str = Encoding.UTF8.GetString(responseData);
                postdata = null; responseData = null;
                myclient.Dispose();
                return str.Trim();
            }
            catch (Exception)
            {
                // Any failure, such as a network error or a null PostData reaching
                // PostData.Length, gives the marker string Err0 instead of an exception, so
                // callers must compare the result against it.
                str = "Err0";
            }
            return str;
        }



        /// <summary>
        /// 获取客户端MAC地址,校验时使用
        /// </summary>
        /// <returns>客户端MAC地址（idString）</returns> 
        public string GetMAC()
        {
            string mac = "";
            string ip = "";
            // WMI is queried for every network adapter configuration; only adapters with IPEnabled
            // true add to the result.
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    // The MAC addresses of all enabled adapters are joined with no separator. ip
                    // keeps the first address of the last enabled adapter that has one, so two
                    // adapters give MAC1MAC2|ip-of-second.
                    mac += mo["MACAddress"].ToString();
                    string[] addresses = (string[])mo["IPAddress"]; //通过字符数组得到IP地址
                    if (addresses.Length > 0)
                        ip = addresses[0];
                }
            }
            // With no enabled adapter the result is just the separator |.
            string idString = mac + "|" + ip;
            return idString;
        }

        /// <summary>
        /// 获取key
        /// </summary>
        /// <param name="InSysType">1企业管理系统2客户管理系统</param>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetMacCodeForKey(string InSysType, string str)
        {
            str = InSysType + str;
            // With code 16, md5 returns 16 lowercase hex characters, which are upper-cased here.
            // For InSysType 1 the key is 1 followed by 16 uppercase hex characters, 17 in all.
            str = md5(str, 16).ToUpper();     //截取加密字符
            string key = InSysType + str;
            return key;
        }

        /// <summary>
        ///  MD5加密字符串算法
        /// </summary> 
        /// <param name="str">要加密字符串</param>
        /// <param name="code">16：16位，其它32位</param>
        /// <returns></returns>
        public string md5(string str, int code)
        {
            // The MD5 hex digest is 32 characters and Substring(8, 16) keeps the middle 16; any
            // code other than 16 returns all 32 in lowercase.
            if (code == 16) return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower().Substring(8, 16);
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower();
        }

        /// <summary>
        /// 过滤无效参数
        /// </summary>
        /// <param name="str">要过滤的字符串</param>
        /// <returns></returns>
        public string InitString(string str)
        {
            // Single and double quotes are removed, and null or empty input comes back as an empty
            // string, never null.
            if (!string.IsNullOrEmpty(str))
            {
                str = str.Replace("'", "");
                str = str.Replace("\"", "");
            }
            else
            {
                str = "";
            }
            return str;
        }


        /// <summary>
        /// 判断值是否是数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsNumeric(string str)
        {
            // Only ASCII digits 0 to 9 pass, so a sign, decimal point, space or full-width digit
            // gives false: -5 and 1.5 are rejected while 007 passes.
            if (str == null || str == "") { return false; }//返回值为,假，不是数字
            char[] ch = new char[str.Length];
            ch = str.ToCharArray();
            for (int i = 0; i < ch.Length; i++)
            {
                if (ch[i] < '0' || ch[i] > '9') return false;
            }
            return true;
        }

    }
}
