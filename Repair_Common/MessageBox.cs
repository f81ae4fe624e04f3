/*
 * Shows a message in a browser alert by registering a startup script on a Web Forms page.
 */
using System.Web;
using System.Web.UI;

namespace Repair_Common
{
    /// <summary>
    /// 页面提示框
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 显示提示框（alert）
        /// </summary>
        public static void Show(Page page, string msg)
        {
            string script = "<script type='text/javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>";
            // The key includes the message, so the same text registered twice on one page is shown
            // only once.
            page.ClientScript.RegisterStartupScript(page.GetType(), "msg_" + msg, script);
        }
    }
}
