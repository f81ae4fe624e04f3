/*
 * Web Forms page helpers: resolving app-relative URLs, showing alerts through MessageBox, and
 * building pager HTML. markPageNav builds its links from GetUrlQuery with the "page" parameter
 * removed, so moving between pages keeps every other parameter already in the URL.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Repair_Common
{
    /// <summary>
    /// 页面常用静态操作
    /// </summary>
    public class StaticOper
    {
        /// <summary>
        /// 把站点内路径（/x.aspx）转为带应用程序根路径的绝对路径
        /// </summary>
        public static string ResolveUrl(string url)
        {
            // Only paths starting with "/" are placed under the application. With the app at
            // "/repair", "/sysadmin/Login.aspx" becomes "/repair/sysadmin/Login.aspx"; at site
            // root "/" the trimmed prefix is empty and the path is unchanged.
            if (url.StartsWith("/"))
            {
                string root = HttpRuntime.AppDomainAppVirtualPath ?? string.Empty;
                return root.TrimEnd('/') + url;
            }
            return url;
        }

        /// <summary>
        /// 弹出提示信息
        /// </summary>
        public static void MessagePop(Page page, string msg)
        {
            MessageBox.Show(page, msg);
        }

        /// <summary>
        /// 当前Url的参数列表，去掉key参数，以?开头，每个参数后带&amp;（如 ?a=1&amp;b=2&amp;），可直接接上新参数
        /// </summary>
        public static string GetUrlQuery(Page page, string key)
        {
            StringBuilder sb = new StringBuilder("?");
            var query = page.Request.QueryString;
            foreach (string k in query.AllKeys)
            {
                // Null keys come from bare values such as "?x". Both they and the excluded key, in
                // any letter case, are dropped. For "?page=3&type=a" with key "page", the result
                // is "?type=a&".
                if (k == null || string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // For repeated keys, query[k] joins the values with commas, so "a=1&a=2" is
                // emitted as "a=1%2c2&".
                sb.Append(HttpUtility.UrlEncode(k)).Append('=').Append(HttpUtility.UrlEncode(query[k])).Append('&');
            }
            return sb.ToString();
        }

        /// <summary>
        /// 生成分页导航（链接 ?page=N，保留其他参数）
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="lit">输出分页HTML的控件</param>
        /// <param name="total">总行数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="before">当前页之前显示的页码数</param>
        /// <param name="after">当前页之后显示的页码数</param>
        public static void markPageNav(Page page, Literal lit, int total, int pageIndex, int pageSize, int before, int after)
        {
            // Ceiling division: total 45 with pageSize 10 gives 5 pages. A non-positive pageSize
            // or a zero total still shows one page.
            int pageCount = pageSize > 0 ? (total + pageSize - 1) / pageSize : 0;
            if (pageCount < 1) pageCount = 1;
            if (pageIndex < 1) pageIndex = 1;
            string url = GetUrlQuery(page, "page") + "page=";

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<span>共{0}条 第{1}/{2}页</span> ", total, pageIndex, pageCount);
            if (pageIndex > 1)
            {
                // First and previous links appear only past page 1. pageIndex itself is not capped
                // at pageCount.
                sb.AppendFormat("<a href=\"{0}1\">首页</a> <a href=\"{0}{1}\">上一页</a> ", url, pageIndex - 1);
            }
            // A window of page numbers around the current page, with the current one as plain
            // text. For pageIndex 4, before 2, after 2 and 5 pages, it lists 2 to 5.
            for (int i = Math.Max(1, pageIndex - before); i <= Math.Min(pageCount, pageIndex + after); i++)
            {
                if (i == pageIndex) sb.AppendFormat("<span>{0}</span> ", i);
                else sb.AppendFormat("<a href=\"{0}{1}\">{1}</a> ", url, i);
            }
            if (pageIndex < pageCount)
            {
                sb.AppendFormat("<a href=\"{0}{1}\">下一页</a> <a href=\"{0}{2}\">末页</a>", url, pageIndex + 1, pageCount);
            }
            lit.Text = sb.ToString();
        }
    }
}
